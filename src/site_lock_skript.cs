/*
 * Checks whether the build is running under allowed domains. Awake compares
 * Application.absoluteURL with domainMustContain, where a file: URL or an empty URL also counts as
 * allowed. After 0.2 s it reads a second URL through the native __Internal function get_url and
 * checks that as well. The static hra_ukradnuta is -1 before the check, 1 if either check fails
 * and 0 otherwise, and nastav_logo reads it. Debug lines are written to the cheat menu text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Runtime.InteropServices;
using TMPro;

public class site_lock_skript : MonoBehaviour
{

    [DllImportAttribute("__Internal", EntryPoint = "get_url")]
    private static extern string get_url();


    public string[] domainMustContain;

    private string skutocna_url;

    public static int hra_ukradnuta = -1;



    /// <summary>
    /// Both checks start out blocked and are cleared only when a match is found, so an empty
    /// domainMustContain keeps both blocked.
    /// </summary>
    private bool zablokovanie1 = true;
    private bool zablokovanie2 = true;

    private TextMeshProUGUI url_text;

    public bool simulovanie_ukradnutia_v_editore;

    // Use this for initialization
    void Awake ()
    {
        transform.Find("site_lock").gameObject.SetActive(false);


        skutocna_url = Application.absoluteURL;  

        foreach (string s in domainMustContain)
        {
            // One matching entry is enough; a file: URL or an empty URL passes whenever the list
            // has at least one entry.
            if (skutocna_url.IndexOf(s) > -1|| skutocna_url.IndexOf("file:") > -1||skutocna_url==string.Empty)
            {
                zablokovanie1 = false;
            }
        }


        // The second check runs 0.2 s after Awake, so hra_ukradnuta stays -1 until then.
        LeanTween.delayedCall(0.2f, () =>
        {
            CheckWithJavaScript();
        });



    }

    
    

    /// <summary>
    /// Shows the site_lock overlay with the current URL and freezes game time by setting timeScale
    /// to 0.
    /// </summary>
    void ukaz_site_lock()
    {
        GameObject go = transform.Find("site_lock").gameObject;
        go.SetActive(true);
        url_text = go.transform.Find("url_text").GetComponent<TextMeshProUGUI>();
        print("url: " + skutocna_url);
        url_text.text = "url: " + skutocna_url;

        Time.timeScale = 0;
    }



    void CheckWithJavaScript()
    {


        string url = string.Empty;

        Text url_txt = GameObject.Find("Canvas/cheat_menu/url_txt").GetComponent<Text>();
        url_txt.text = string.Empty;

        url_txt.text = url_txt.text + "Application.absoluteURL: " + Application.absoluteURL + "\n";

        // get_url is bound to "__Internal", so it only resolves in a build that links a native or
        // plugin function with that name.
        url = get_url();


        // The second check runs only when the first passed; otherwise zablokovanie2 stays true.
        if (zablokovanie1 == false)
        {
            foreach (string s in domainMustContain)
            {
                if (url.IndexOf(s) > -1 || url==string.Empty)
                {
                    zablokovanie2 = false;
                }
            }
        }



        url_txt.text = url_txt.text + "iframe_url: " + url + "\n";

        if (zablokovanie1 == true || zablokovanie2 == true)
        {
            hra_ukradnuta = 1;

        }
        else
        {
            hra_ukradnuta = 0;
        }


        url_txt.text = url_txt.text + "hra_ukradnuta: " + hra_ukradnuta + "\n";

        print("hra_ukadnuta (site_lock_skript) :" + hra_ukradnuta+"     time: "+ Time.time);



        url_txt.text = url_txt.text + "cesta: " + Application.persistentDataPath+"/levelky";


    }







}
