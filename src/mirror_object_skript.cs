/*
 * A click handle that mirrors its grandparent horizontally by negating its local x scale. Start
 * shows the handle only when its great-grandparent is named "editacia", then deactivates the
 * handle's own GameObject. When the mirrored object is the "obdlznik2" selection, all of its
 * children are moved to "editacia" and the camera script clears the selection. Children named "me"
 * or "oponent" then get their rotation and x-scale sign reset. Clicks under a "menu" ancestor are
 * ignored, and mouse-up re-allows camera dragging.
 */
using UnityEngine;

public class mirror_object_skript : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // The parent and grandparent must exist, or these chains throw before the null check is
        // reached.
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
        gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {

        if (transform.parent.parent.parent != null)
        {
            if (transform.parent.parent.parent.name == "menu")
            {
                return;
            }
        }


        zrkadluj();

    }

    public void zrkadluj()
    {
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;

        Vector3 scale = transform.parent.parent.localScale;
        scale.x *= -1;
        transform.parent.parent.localScale = scale;

        if (transform.parent.parent.name == "obdlznik2")
        {
            Transform obdlznik2 = GameObject.Find("obdlznik2").transform;
            Transform editacia = GameObject.Find("editacia").transform;
            // The loop runs backwards because each SetParent removes a child from obdlznik2 and
            // shifts the later indices. A forward loop would skip every other child.
            for (int i = obdlznik2.childCount - 1; i >= 0; i--)
            {
                Transform child = obdlznik2.GetChild(i);
                // worldPositionStays is true, so each child keeps its mirrored world pose once it
                // leaves the flipped parent.
                child.SetParent(editacia, true);
            }
            for (int i = editacia.childCount - 1; i >= 0; i--)
            {
                Transform child = editacia.GetChild(i);
                if (child.name == "me" || child.name == "oponent")
                {
                    child.rotation = Quaternion.Euler(0, 0, 0);
                    // Only a negative x scale is made positive. For example, (-1, 2, 1) becomes
                    // (1, 2, 1), so these two are never left mirrored.
                    child.localScale = new Vector3(Mathf.Abs(child.localScale.x), child.localScale.y, child.localScale.z);
                }
            }
            Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
        }

    }

    private void OnMouseUp()
    {
        if (transform.parent.parent.parent != null)
        {
            if (transform.parent.parent.parent.name == "menu")
            {
                print("pustil som vytiahnuty.... " + name);
                return;
            }
        }

        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
    }
}
