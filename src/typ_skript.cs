/*
 * Applies the chosen character look (_menu.typ, from 1 to 6) to a body part. It swaps the sprite
 * to obr[typ-1], and for the torso, head and foot parts it renumbers child renderers' sorting
 * orders from the part's original order plus a type-specific offset, so layering changes per
 * character. The torso also calls the neck's nastav_typ, and the head shows only its matching eye
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class typ_skript : MonoBehaviour
{
    public Sprite[] obr;
    private int default_sortingorder;
    private int pripocet;
    private bool typ_nastaveny;
    
    private void Awake()
    {
        // Captured once in Awake, so repeated nastav_typ calls start from the original order
        // instead of piling offsets on top of each other.
        default_sortingorder = GetComponent<SpriteRenderer>().sortingOrder;
    }
    public void nastav_typ()
    {
        // obr needs at least typ entries; typ 1 selects obr[0].
        GetComponent<SpriteRenderer>().sprite = obr[_menu.typ-1];

        if (name == "torso")
        {
            int posun_poradia = 0;
            if (_menu.typ==1||_menu.typ==3||_menu.typ==4||_menu.typ==5||_menu.typ==6)
            {
                posun_poradia = 450;
            }

            
            // The list includes this transform and inactive children. For a torso with default
            // order 10 and typ 3, the offset is 450, so the first counted transform gets 461 and
            // the next gets 462.
            Transform[] boneTransforms = GetComponentsInChildren<Transform>(true);
            pripocet = 0;
            foreach (Transform t in boneTransforms)
            {
                if (t.name.IndexOf("neck") == -1 && t.name.IndexOf("leg") == -1)
                {
                    pripocet++;
                    t.GetComponent<Renderer>().sortingOrder = (default_sortingorder + posun_poradia) + pripocet;
                }
                // The neck is left out of this renumbering but runs its own nastav_typ, which
                // takes whichever branch matches its name.
                if (t.name == "neck")
                {
                    t.GetComponent<typ_skript>().nastav_typ();
                }

            }
        }



        if (name == "head")
        {
            int posun_poradia = 0;
            if (_menu.typ == 1 || _menu.typ == 2 || _menu.typ == 5 || _menu.typ == 6)
            {
                posun_poradia = 460;
            }

            Transform[] boneTransforms = GetComponentsInChildren<Transform>(true);
            pripocet = 0;
            foreach (Transform t in boneTransforms)
            {
                // Eyes are skipped here and placed separately at the end of the method.
                if (t.name.IndexOf("neck") == -1 && t.name.IndexOf("leg") == -1 && t.name.IndexOf("oko") == -1 && t.GetComponent<Renderer>()!=null)
                {
                    pripocet++;
                    t.GetComponent<Renderer>().sortingOrder = (default_sortingorder + posun_poradia) + pripocet;
                }
            }
        }

        if (name.IndexOf("foot") > -1)
        {
            int posun_poradia = 0;
            if (_menu.typ == 2)
            {
                posun_poradia = 150;
            }

            Transform[] boneTransforms = GetComponentsInChildren<Transform>(true);
            pripocet = 0;
            foreach (Transform t in boneTransforms)
            {
                if (t.name.IndexOf("neck") == -1 && t.name.IndexOf("leg") == -1 && t.name.IndexOf("oko") == -1 && t.GetComponent<Renderer>() != null)
                {
                    pripocet++;
                    t.GetComponent<Renderer>().sortingOrder = (default_sortingorder + posun_poradia) + pripocet;
                }
            }
        }



        if (name=="head")
        {
            transform.Find("head_oko01").gameObject.SetActive(false);
            transform.Find("head_oko02").gameObject.SetActive(false);
            transform.Find("head_oko03").gameObject.SetActive(false);
            transform.Find("head_oko04").gameObject.SetActive(false);
            transform.Find("head_oko05").gameObject.SetActive(false);
            transform.Find("head_oko06").gameObject.SetActive(false);

            // "head_oko0" plus typ gives head_oko01 through head_oko06 for types 1 to 6, and the
            // chosen eye is drawn 2 above the head.
            transform.Find("head_oko0" + _menu.typ).gameObject.SetActive(true);

            transform.Find("head_oko0" + _menu.typ).GetComponent<SpriteRenderer>().sortingOrder = GetComponent<SpriteRenderer>().sortingOrder + 2;

        }
    }
}
