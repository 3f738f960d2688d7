/*
 * Sets up the player at scene start. It picks a number, spawns the "panko" prefab at the matching
 * outline marker and makes Awesome2DCamera follow its head. It then keeps only the nearest border
 * marker on each side of that outline and the nearest flag to its right, hides the rest, and
 * passes the border x positions to the camera as limits. The steps must run in order, because the
 * marker stored in obrys_panka during vytvor is what the border search measures from.
 */
using UnityEngine;
using System.Collections.Generic;

public class vytvor_panka_skript : MonoBehaviour
{
    Transform obrys_panka;
    Transform prvky;
    Transform nearest_left_border;
    Transform nearest_right_border;
    Transform nearest_right_vlajka;
    [Tooltip ("ak 0 tak sa ignoruje")]
    public int nutena_podlevelka = 0;
    /// <summary>
    /// Static, so other code can read the chosen number after vytvor has set it.
    /// </summary>
    public static int aktualna_podlevelka;

    void Awake()
    {
        // prvky must exist before the border and outline scans, since both walk its children.
        prvky = GameObject.Find("prvky").transform;

        vytvor();
        zisti_borderciatka();
        zneviditelni_obrysy_pankov();
    }

    public void vytvor()
    {
        int podlevelka = _menu.podlevelka(_menu.hrana_levelka);

        print("<color=red>vytvaram, podlevelka:" + podlevelka);

        if (nutena_podlevelka != 0)
        {
            print("<color=green>NUTENA PODLEVELKA!!!  "+ nutena_podlevelka+ "</color>");
            podlevelka = nutena_podlevelka;
        }

        if (_menu.whole_stage_level != 0)
        {
            podlevelka = _menu.whole_stage_level;
        }

        // Both 0 and 7 fall back to 1, so a forced 7 ends up using "panko_obrys01".
        if (podlevelka ==0 || podlevelka == 7)
        { podlevelka = 1; }



        aktualna_podlevelka = podlevelka;

        // The marker name is built from the number, so 3 looks for "panko_obrys03".
        // GameObject.Find sees only active objects, so the marker must still be active at this
        // point.
        obrys_panka = GameObject.Find("panko_obrys0"+ podlevelka).transform;

        // x and y come from the marker, while z is forced to 0.
        Vector3 poz = new Vector3(obrys_panka.position.x, obrys_panka.position.y, 0);
        GameObject go = Instantiate(Resources.Load("panko", typeof(GameObject)), poz, Quaternion.Euler(Vector3.zero)) as GameObject;
        go.name = "panko";
        go.AddComponent<vlastnosti_obj>();
        Camera.main.GetComponent<Awesome2DCamera>().target = go.transform.Find("ragdoll_panko/head").gameObject;
        // Start2 runs only after target is assigned, so the camera starts from the new head.
        Camera.main.GetComponent<Awesome2DCamera>().Start2();
        obrys_panka.gameObject.SetActive(false);
    }

    void zisti_borderciatka()
    {
        List<Transform> listik = new List<Transform>();

        // Only the direct children of prvky are examined.
        foreach (Transform bor in prvky)
        {
            if (bor.name.IndexOf("borderciatko") > -1)
            {
                listik.Add(bor);

                // The comparisons are strict, so a border at the outline's exact x counts as
                // neither left nor right and gets hidden. With the outline at x 10 and borders at
                // 2, 7, 15 and 30, the left border is 7 and the right is 15, and 2 and 30 are
                // disabled.
                if (obrys_panka.position.x > bor.position.x)
                {
                    if (nearest_left_border == null)
                    { nearest_left_border = bor; }
                    else
                    {
                        if ((obrys_panka.position.x - bor.position.x) < (obrys_panka.position.x - nearest_left_border.position.x))
                        {
                            nearest_left_border = bor;
                        }
                    }
                }

                if (obrys_panka.position.x < bor.position.x)
                {
                    if (nearest_right_border == null)
                    { nearest_right_border = bor; }
                    else
                    {
                        if ((bor.position.x - obrys_panka.position.x) < (nearest_right_border.position.x - obrys_panka.position.x))
                        {
                            nearest_right_border = bor;
                        }
                    }
                }

            }

            if (bor.name.IndexOf("vlajka") > -1)
            {
                listik.Add(bor);

                // Flags at or left of the outline are never chosen, so they end up hidden.
                if (obrys_panka.position.x < bor.position.x)
                {
                    if (nearest_right_vlajka == null)
                    { nearest_right_vlajka = bor; }
                    else
                    {
                        if ((bor.position.x - obrys_panka.position.x) < (nearest_right_vlajka.position.x - obrys_panka.position.x))
                        {
                            nearest_right_vlajka = bor;

                        }
                    }
                }

            }




        }

        foreach (Transform l in listik)
        {
            if (l != nearest_left_border && l != nearest_right_border && l!= nearest_right_vlajka)
                l.gameObject.SetActive(false);
        }

        // Needs at least one border marker on each side of the outline, otherwise the nearest
        // field stays null.
        Camera.main.GetComponent<Awesome2DCamera>().border_left = nearest_left_border.position.x;
        Camera.main.GetComponent<Awesome2DCamera>().border_right = nearest_right_border.position.x;


    }

    void zneviditelni_obrysy_pankov()
    {
        // Hides every outline marker under prvky, including the one vytvor already deactivated.
        foreach (Transform bor in prvky)
        {
            if (bor.name.IndexOf("panko_obrys0") > -1)
                bor.gameObject.SetActive(false);

        }

    }


}
