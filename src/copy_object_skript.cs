/*
 * Editor copy button. kopiruj clones every selected object under obdlznik2 into a temporary holder
 * and gives each clone a new id. The originals go back under editacia, and the clones become the
 * new selection inside obdlznik2, which then slides by (2,2,0). The main camera's
 * drag_camera_skript holds the shared counters and selection; its zakaz_drag flag blocks camera
 * dragging while copying. Hero copies are removed, and group lists are rebuilt at the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class copy_object_skript : MonoBehaviour
{
    GameObject ikona_move;
    GameObject ikona_rotate;
    GameObject ikona_copy;
    GameObject ikona_delete;
    GameObject ikona_mirror;
    GameObject obdlznik;
    GameObject copy;

    void Start()
    {
        ikona_move = GameObject.Find("ikony/ikona_move");
        ikona_rotate = ikona_move.transform.Find("ikona_rotate").gameObject;
        ikona_copy = ikona_move.transform.Find("ikona_copy").gameObject;
        ikona_delete = ikona_move.transform.Find("ikona_delete").gameObject;
        ikona_mirror = ikona_move.transform.Find("ikona_mirror").gameObject;
        obdlznik = GameObject.Find("obdlznik");

        // The sprite and collider show only when the great-grandparent is editacia; with no
        // great-grandparent both are left as they are.
        if (transform.parent.parent.parent != null)
        {
            if (transform.parent.parent.parent.name != "editacia")
            {
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<CircleCollider2D>().enabled = false;
            }
            else
            {
                GetComponent<SpriteRenderer>().enabled = true;
                GetComponent<CircleCollider2D>().enabled = true;
            }
        }

        this.gameObject.SetActive(false);
    }

    void OnMouseDown()
    {
        if (transform.parent.parent.parent != null)
        {
            // A click on the copy button inside the menu does nothing.
            if (transform.parent.parent.parent.name == "menu") { return; }
        }
        kopiruj();
    }

    public void kopiruj()
    {
        print("kopirujem..........");
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        obdlznik.GetComponent<Collider>().enabled = false;
        Transform obdlznik2 = GameObject.Find("obdlznik2").transform;
        Transform editacia = GameObject.Find("editacia").transform;

        GameObject temp = new GameObject();
        temp.name = "docasny";

        // Any group_skript in the selection, even a nested one, bumps poradove_cislo_group, once
        // per copy action.
        if (obdlznik2.GetComponentsInChildren<group_skript>().Length > 0)
        {
            //Je to group, niekolkokrat objekt
            drag_camera_skript.poradove_cislo_group++; //zvys cislo, aby nova skupina mala ine poradie
        }

        foreach (Transform child in obdlznik2)
        {
            // Icons and selection rectangles are children of obdlznik2 too, so names containing
            // ikona or obdlznik are skipped.
            if (child.name.IndexOf("ikona") == -1 && child.name.IndexOf("obdlznik") == -1)
            {
                //kvoli kopruj objektu s textu, aby neskoru kopruval vsetko

                //dany objekt sa nectis, ale povodny
                copy = Instantiate(child.gameObject, temp.transform, true);
                // Instantiate adds (Clone) to the name; restoring the name keeps the later hero
                // check working.
                copy.name = child.gameObject.name;

                //daj kopii ine poradove cislo
                drag_camera_skript.id++;
                // Ids come from the shared counter: if it stands at 41, the copies get 42, 43 and
                // so on.
                copy.GetComponent<vlastnosti_obj>().vars.id = drag_camera_skript.id;

                //object group - zrus originalne cisla a group cisla v kopii, aby neskor bolo jednoduchsie hrat
                if (copy.GetComponent<group_skript>() != null)
                {
                    // A group_skript on the copy's root is emptied and takes the new group number,
                    // so the clone leaves the original group and joins the copied one, as
                    // group_skript on deeper children does.
                    copy.GetComponent<group_skript>().objekty.Clear();
                    copy.GetComponent<group_skript>().poradove_cislo = drag_camera_skript.poradove_cislo_group;
                    copy.GetComponent<vlastnosti_obj>().vars.group_number = drag_camera_skript.poradove_cislo_group;
                }

            }

            //dej vyberovy prostok nejak posunuty, potom ho dam, aby to matklo
            Vector3 offset=new Vector3(2,2,0);

            // This and the tween run once per child of obdlznik2, icons included. Each pass
            // reparents obdlznik and starts a new move of obdlznik2, whose completion re-enables
            // drag.
            obdlznik.transform.parent = obdlznik2;
            obdlznik.transform.localPosition = Vector2.zero;

            LeanTween.move(obdlznik2.gameObject, obdlznik2.position+offset, 0.3f).setOnComplete(() =>
            {
                Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
            });
        }

        //presun originalne objekty v obdlznik2 na editaciu
        for (int i = obdlznik2.childCount - 1; i >= 0; i--)
        {
            // The loop walks from the last index down because moving a child to editacia shrinks
            // obdlznik2's child list.
            Transform child = obdlznik2.GetChild(i);
            if (child.name.IndexOf("ikona") == -1 && child.name.IndexOf("obdlznik") == -1)
            {
                child.SetParent(editacia);
            }
        }

        //odznac, aby sa ikony nemali
        Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();

        save_load sload = editacia.GetComponent<save_load>();
        int vsetkych = temp.transform.childCount;
        //kopiruju objekty z temp objektu a posuvam do obdlznik2
        for (int i = temp.transform.childCount-1; i >=0; i--)
        {
            Transform child= temp.transform.GetChild(i);
            // Each copy is selected before it is moved in, so the selection becomes the copies
            // while the originals stay in place.
            Camera.main.GetComponent<drag_camera_skript>().oznac_objekt(child.gameObject);
            child.SetParent(obdlznik2);

            // je hero v skopirovanych objektoch?

            if (child.name == "hero")
            {
                //odstran heroa, lebo nemozno kopirovat
                Destroy(child.gameObject);

                //povedz ze niektore objekty boli zlikvidovane
                sload.info_load_prid("some objects can not be copied");
                print(String.Empty);

                //ak bol iba hero oznaceny, deaktivuj opravovaci stvorec
                if (vsetkych==1)
                {
                    //deaktivuj prekraslovac
                    LeanTween.cancel(obdlznik2.gameObject);
                    // If the hero was the only copy, the selection is now empty. So the tween and
                    // the rectangle are undone, everything is unselected, and the icons are
                    // detached to editacia.
                    Camera.main.GetComponent<drag_camera_skript>().odprac_obdlznik();

                    //odznac vsetko, aby sa neskor nezacali posuvat objekty opravovacim stvorcom
                    Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
                    
                    //odpoj ikony
                    ikona_move.transform.parent = editacia;

                    //povol dalsie objekty oznacit
                    Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
                }

            }

        }

        //vymazat temp objekt
        Destroy(temp);

        //nastav vsetky objekty v prave skopirovanej group na novu group
        nastav_objekty_v_prave_skopirovanej_group();

        // Drag is re-enabled here as well as when the tween finishes.
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
    }

    /// <summary>
    /// Works in two passes. The first collects every group_skript under obdlznik2, at any depth,
    /// whose poradove_cislo equals the current group counter. The second gives each of those the
    /// same full list, itself included.
    /// </summary>
    private void nastav_objekty_v_prave_skopirovanej_group()
    {
        //najdi vsetky objekty, ktore patria do poslednej skopirovanej group a daj ich do jedneho zoznamu
        List<GameObject> objekty = new List<GameObject>();
        Transform obdlznik2 = GameObject.Find("obdlznik2").transform;
        group_skript[] vsetky_skopirovane_v_obdlzniku = obdlznik2.GetComponentsInChildren<group_skript>();
        foreach (var item in vsetky_skopirovane_v_obdlzniku) //vytvor zoznam objektov
        {
            if (item.poradove_cislo==drag_camera_skript.poradove_cislo_group)
            {
                objekty.Add(item.gameObject);
            }
        }
        foreach (var item in vsetky_skopirovane_v_obdlzniku) //dej vsetkym group skriptom referenciu na vytvoreny zorznam v prvom forcykle
        {
            if (item.poradove_cislo == drag_camera_skript.poradove_cislo_group)
            {
                item.objekty.Clear(); //nepotrebne ale pre istotu
                item.objekty.AddRange(objekty);
            }
        }
    }

    void OnMouseUp()
    {
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
    }


}
