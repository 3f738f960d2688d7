/*
 * Lets the user drag this handle's parent in the editor, following the cursor at the offset where
 * it was grabbed. The camera's drag_camera_skript is switched off during the drag so the view does
 * not pan, and switched back on afterwards. OnMouseDown records that offset and checks whether the
 * "obdlznik2" selection holds a terrain object; OnMouseDrag then snaps the position using that
 * result. Update handles a separate pull-out mode, driven by the public vytahovanie flag, which
 * ends on left-button release. Handles whose grandparent is named "menu" ignore all mouse input.
 */
using UnityEngine;

public class drag_object_skript : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    float _lockedYPosition;
    public bool vytahovanie;
    private bool vyber_obsahuje_teren;
    private GameObject ikona_rotate;
    float grid_scale = 2;

    private void Start()
    {
        // A handle nested below a grandparent starts hidden and unclickable. The handle must have
        // a parent, or this line throws.
        if (transform.parent.parent != null)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<CircleCollider2D>().enabled = false;
        }
        ikona_rotate = GameObject.Find("ikona_rotate");
    }

    private void Update()
    {
        if (!vytahovanie) return;


        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
        transform.parent.position = cursorPosition;

        // This is repeated every frame while pulling, so the camera stays off even if something
        // else re-enables it.
        Camera.main.GetComponent<drag_camera_skript>().enabled = false;


        // On release the pull ends, camera dragging comes back and every selection is cleared
        // through odznac_vsetko.
        if (Input.GetMouseButtonUp(0))
        {
            vytahovanie = false;
            Camera.main.GetComponent<drag_camera_skript>().enabled = true;
            Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
        }
    }

    private void OnMouseDown()
    {
        if (transform.parent.parent != null)
        {
            if (transform.parent.parent.name == "menu")
            {
                return;
            }
        }

        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;

        _lockedYPosition = screenPoint.y;
        // Example: the parent is at (5,3,0) and the cursor's world point is (4,1,0), so the offset
        // is (1,2,0). Adding it back each frame keeps the grab point under the cursor.
        offset = gameObject.transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        //zistenie ci je v obdlzniku terrain
        Transform obdlznik2 = GameObject.Find("obdlznik2").transform;
        // The loop returns at the first child whose name contains "terrain", so the flag stays
        // true once set.
        vyber_obsahuje_teren = false;
        foreach (Transform t in obdlznik2)
        {
            if (t.name.IndexOf("terrain") > -1)
            {
                vyber_obsahuje_teren = true;
                return;
            }
            else
            {
                vyber_obsahuje_teren = false;
            }

        }
    }

    public void OnMouseDrag()
    {
        if (transform.parent.parent != null)
        {
            if (transform.parent.parent.name == "menu")
            {
                return;
            }
        }

        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;

        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;


        //prichytavanie pohybu ikoniek
        if (transform.parent.name.IndexOf("terrain") > -1 || vyber_obsahuje_teren)
        {
            // Full grid snap. With grid_scale 2, x = 3.4 gives Round(1.7) = 2, so x becomes 4.
            // Mathf.Round rounds halves to even, so x = 5 gives Round(2.5) = 2, so x becomes 4.
            cursorPosition = new Vector3(Mathf.Round(cursorPosition.x / grid_scale) * grid_scale, Mathf.Round(cursorPosition.y / grid_scale) * grid_scale, Mathf.Round(cursorPosition.z / grid_scale) * grid_scale);//presne
        }
        else
        {
            // Non-terrain objects move freely in x and y; only z is snapped to the grid.
            cursorPosition = new Vector3(cursorPosition.x, cursorPosition.y, Mathf.Round(cursorPosition.z / grid_scale) * grid_scale);
        }


        transform.parent.position = cursorPosition;
        Camera.main.GetComponent<drag_camera_skript>().enabled = false;
    }

    private void OnMouseUp()
    {
        if (transform.parent.parent != null)
        {
            if (transform.parent.parent.name == "menu")
            {
                print("pustil som vytiahnuty.... " + name);
                return;
            }
        }
        // Menu handles return earlier, so only editor handles give camera dragging back here.
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
        Camera.main.GetComponent<drag_camera_skript>().enabled = true;

        vytahovanie = false;

    }

}
