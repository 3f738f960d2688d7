/*
 * Builds a background grid once, at Start, by cloning the template lines "mreza/zvisle" and
 * "mreza/vodorovne". It makes 145 vertical lines at x = 0, 10, … 1440, and 17 horizontal lines
 * stepping down 10 units each from the template's y.
 */
using UnityEngine;

public class mreza_skript : MonoBehaviour
{
    private GameObject zvisle;
    private GameObject vodorovne;

    private void Start()
    {
        zvisle = GameObject.Find("mreza/zvisle");
        vodorovne = GameObject.Find("mreza/vodorovne");

        for (int i = 0; i < 145; i++)
        {
            // The clone is created under the template and then moved to the template's parent, so
            // clones end up as siblings. They keep the template's other coordinates.
            GameObject ciara = Instantiate(zvisle, zvisle.transform);
            Vector3 position = zvisle.transform.position;
            position.x = i * 10;
            ciara.transform.position = position;
            ciara.transform.parent = zvisle.transform.parent;
        }

        // With i = 0 the first clone sits exactly on the template line.
        for (int i = 0; i < 17; i++)
        {
            GameObject ciara = Instantiate(vodorovne, vodorovne.transform);
            Vector3 position = vodorovne.transform.position;
            position.y -= i * 10;
            ciara.transform.position = position;
            ciara.transform.parent = vodorovne.transform.parent;
        }


    }
}
