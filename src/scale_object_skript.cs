/*
 * A resize handle for the "obdlznik" selection rectangle. OnMouseDown stops camera dragging and
 * records the cursor's world point and obdlznik's scale. It then creates a temporary "skalar"
 * object under obdlznik2 and moves every mys_detektor beneath obdlznik2 into it. OnMouseDrag turns
 * cursor movement into per-axis ratios in obdlznik's local space, clamps them and, if needed,
 * equalises them. The ratios are applied both to obdlznik and, divided by 100, to skalar, so the
 * grouped objects resize with the rectangle. OnMouseUp returns the objects to obdlznik2 with their
 * new world scale, destroys skalar and clears the selection. skalar exists only between down and
 * up.
 */
using UnityEngine;

public class scale_object_skript : MonoBehaviour
{
    private Vector3 screenPoint;
    float _lockedYPosition;
    private float pov_uhol;


    private Transform ikona_move;
    private Transform ikona_right;
    private Transform ikona_left;
    private Transform obdlznik2;
    private Transform obdlznik;
    private Transform edge_right;
    private Transform edge_left;

    Vector3 start_point;
    Vector3 end_point;
    Vector3 start_scale;
    private GameObject skalar;
    private Vector3 start_ikona_left_position;
    private Vector3 start_ikona_right_position;



    // Start is called before the first frame update
    void Start()
    {
        ikona_move = GameObject.Find("ikony").transform.Find("ikona_move");
        ikona_right = ikona_move.Find("ikona_right");
        ikona_left = ikona_move.Find("ikona_left");






        obdlznik2 = GameObject.Find("obdlznik2").transform;
        obdlznik = GameObject.Find("obdlznik").transform;
        edge_right = obdlznik.Find("edge_right");
        edge_left = obdlznik.Find("edge_left");



    }

    private Vector3 old_pos_ikona_left;
    private void OnMouseDown()
    {

        if (transform.parent.parent.parent != null)
        {
            if (transform.parent.parent.parent.name == "menu")
            {
                return;
            }
        }

        Camera.main.GetComponent<drag_camera_skript>().enabled = false;

        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;




        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint);



        start_point = cursorPosition;
        start_scale = obdlznik.localScale;

        //vytvorenie skalaru ako noveho parenta pre mys_detektor
        skalar = new GameObject();
        // skalar sits at obdlznik2's origin, so scaling pivots about that point.
        skalar.transform.parent = obdlznik2;
        skalar.name = "skalar";
        skalar.transform.localPosition = Vector3.zero;
        skalar.transform.rotation = obdlznik2.rotation;

        // With exactly four children, skalar takes the first mys_detektor's rotation, so scaling
        // follows that object's own axes.
        if (obdlznik2.childCount == 4) //obdlznik2 ma 4 deti, setka + skalar 
        {
            skalar.transform.rotation = obdlznik2.GetComponentsInChildren<mys_detektor>(true)[0].transform.rotation;
            print("nastavujem rotaciu podla jedineho objektu");
        }



        // Inactive and nested detectors are included, and nested ones become direct children of
        // skalar. Setting parent keeps world transforms.
        mys_detektor[] scriptDetektor = obdlznik2.GetComponentsInChildren<mys_detektor>(true);
        foreach (mys_detektor s in scriptDetektor)
        {
            s.transform.parent = skalar.transform;
            print("presuvam do skalar..............");
        }


        start_ikona_left_position = ikona_left.position;
        start_ikona_right_position = ikona_right.position;
    }

    public void OnMouseDrag()
    {
        if (transform.parent.parent.parent != null)
        {
            if (transform.parent.parent.parent.name == "menu")
            {
                return;
            }
        }

        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;

        //drag
        Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint);


        end_point = cursorPosition;




        float pomer_x = 1;
        float pomer_y = 1;

        bool je_obed = false;

        int uhol = Mathf.RoundToInt(Mathf.Abs(obdlznik.rotation.eulerAngles.z));
        if ((uhol == 90) || (uhol == 270))
        {
            //je obed 90 alebo 270
            je_obed = true;
        }



        // The ratio is the end point over the start point in obdlznik's local space. A start local
        // x of 2 and an end of 3 give 1.5, so a start scale x of 4 becomes 6. Crossing the centre
        // gives a negative ratio, which the clamp below raises.
        pomer_x = obdlznik.InverseTransformPoint(end_point).x / obdlznik.InverseTransformPoint(start_point).x;
        pomer_y = obdlznik.InverseTransformPoint(end_point).y / obdlznik.InverseTransformPoint(start_point).y;


        float min_velkost = 0.01f;
        // The move icon hides once both axes fall below 0.03.
        if ((start_scale.x * pomer_x) < min_velkost * 3 && (start_scale.y * pomer_y) < min_velkost * 3)
        {
            ikona_move.GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {
            ikona_move.GetComponent<SpriteRenderer>().enabled = true;
        }
        if ((start_scale.x * pomer_x) < min_velkost)
        {
            // The clamp keeps each axis at 0.01 or more. For example, start_scale.x = 2 gives
            // pomer_x = 0.005.
            pomer_x = min_velkost / start_scale.x;
        }
        if ((start_scale.y * pomer_y) < min_velkost)
        {
            pomer_y = min_velkost / start_scale.y;
        }

        //ak treba zachovat pomer stran pri edit prvku
        if (drag_camera_skript.selected.GetComponent<vlastnosti_obj>().moj_keep_ratio)
        {
            // Keeping the aspect ratio sets both ratios to the larger one. This reads
            // vlastnosti_obj from the static selected object.
            if (pomer_x > pomer_y)
            {
                pomer_y = pomer_x;
            }

            if (pomer_y > pomer_x)
            {
                pomer_x = pomer_y;
            }
        }




        obdlznik.localScale = new Vector3(start_scale.x * pomer_x, start_scale.y * pomer_y, start_scale.z);
        // For example, a ratio of 1.5 gives skalar an x scale of 0.015, while z is always 1.
        skalar.transform.localScale = new Vector3(pomer_x, pomer_y, 100f) / 100;
    }

    private void OnMouseUp()
    {
        if (transform.parent.parent.parent != null)
        {
            if (transform.parent.parent.parent.name == "menu")
            {
                return;
            }
        }

        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;






        //sadanie setky s obdlznikom2    





        mys_detektor[] scriptDetektor = skalar.GetComponentsInChildren<mys_detektor>(true);
        // Children are moved out before skalar is destroyed. Destroying skalar would also destroy
        // anything still under it.
        foreach (mys_detektor s in scriptDetektor)
        {
            s.transform.parent = obdlznik2;
            print("presuvam naspat do obdlznik2.............");
        }

        Destroy(skalar);


        Camera.main.GetComponent<drag_camera_skript>().enabled = true;

        Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
    }
}
