/*
 * Shows one of two logo buttons based on site_lock_skript.hra_ukradnuta: Start hides both, a value
 * of 1 shows the second one and 0 shows the first. Update polls the value and reapplies it only
 * when it changes, ignoring -1 while the check has not run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class nastav_logo : MonoBehaviour
{
    GameObject norronor01_btn;
    GameObject aldelio01_btn;

    /// <summary>
    /// Starts at -1 like hra_ukradnuta, so the first real result always differs and triggers an
    /// update.
    /// </summary>
    private int hra_ukradnuta_zaloha=-1;




    // Use this for initialization
    void Start () {

        norronor01_btn = transform.Find("norronor01_btn").gameObject;
        aldelio01_btn = transform.Find("aldelio01_btn").gameObject;

        norronor01_btn.SetActive(false);
        aldelio01_btn.SetActive(false);

    }


    // Update is called once per frame
    void Update()
    {
        if (site_lock_skript.hra_ukradnuta == -1)
        {
            return;
        }

        // The buttons are toggled only when the value changes, not on every frame.
        if (site_lock_skript.hra_ukradnuta != hra_ukradnuta_zaloha)
        {
            nastav_logo_podla_ukradnutia();
        }

        hra_ukradnuta_zaloha = site_lock_skript.hra_ukradnuta;
    }

    void nastav_logo_podla_ukradnutia()
    {
        if (site_lock_skript.hra_ukradnuta==1)
        {
            norronor01_btn.SetActive(false);
            aldelio01_btn.SetActive(true);
        }
        if (site_lock_skript.hra_ukradnuta == 0)
        {
            norronor01_btn.SetActive(true);
            aldelio01_btn.SetActive(false);
        }
    }

}
