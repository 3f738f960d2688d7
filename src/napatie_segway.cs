/*
 * Does the same stretch check as napatie_pogo, but for a segway_skript vehicle. The ratio of the
 * current to the rest distance between this body and its joint's connected body is scaled by 1000.
 * A part whose name lacks "koleso" unseats the rider above 5000, starting 1 s after mounting. A
 * "koleso" part above 1200 (1020 once the ragdoll is dead), and more than 2 s after level load,
 * breaks the vehicle and removes its joint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class napatie_segway : MonoBehaviour
{
    private Joint klb;
    private float vzd;
    private float vzd_povod;
    private float napatie;
    private Rigidbody rb;
    private Rigidbody connected_rb;
    private Transform panko;
    private move_controller_script mc;
    private bool aktivovany;
    private segway_skript bs;
    [HideInInspector]
    public Vector3 povodna_poloha;
    public float cas_nasadnutia;
    
    
    
    void Start ()
    {
        panko = GameObject.Find("ragdoll_panko").transform;
        klb = GetComponent<HingeJoint>();
        rb = GetComponent<Rigidbody>();

        // A wheel hangs directly under the segway_skript object, while the other parts sit one
        // level deeper.
        if (name.IndexOf("koleso") > -1)
        {
            bs = transform.parent.GetComponent<segway_skript>();
        }
        else
        {
            bs = transform.parent.parent.GetComponent<segway_skript>();
        }

        povodna_poloha = transform.localPosition;
    }
	
    private void OnEnable()
    {
        // On the first enable aktivovany is still false, so this only takes effect on re-enables,
        // where it resets the rest length and mount time.
        nastav_hodnoty();
    }

    void FixedUpdate ()
    {
        if (klb==null)
        {
            return;
        }
        // The first fixed step captures the rest distance after Start has assigned klb and rb.
        if (aktivovany==false)
        {
            aktivovany = true;
            nastav_hodnoty();
        }
        
        
        
        
        vzd = Vector3.Distance(connected_rb.position,rb.position);
        napatie = vzd/vzd_povod;


        // A body at twice its rest distance gives 2000, which is under the 5000 limit for
        // non-wheel parts but over the 1200 limit for wheels.
        float napo = (int)Mathf.Abs(napatie * 1000f);

        if (name.IndexOf("koleso")==-1 && napo>5000f&& Time.time > cas_nasadnutia + 1)
        {
            print(name+" napo:   "+napo);
            bs.vysadni_z_biku();
            mc.odpadni = true;
        }


        float kompenzacia_mrtviaka = 1f;
        if (mc.mrtvy==true)
        {
            kompenzacia_mrtviaka = 0.85f;
        }

        // Wheels also wait until 2 s after level load before they can break.
        if (name.IndexOf("koleso") > -1 && napo > 1200f*kompenzacia_mrtviaka && Time.timeSinceLevelLoad > 2 )
        {
            print(name+" napo:   "+napo);
            if (bs.obsadeny)
            {
                bs.vysadni_z_biku();
                mc.odpadni = true;

            }
            bs.bike_rozbity = true;
            // Destroying the joint makes the null check at the top return early on any later step.
            Destroy(klb);
            enabled = false;
            return;
        }


    }

    void nastav_hodnoty()
    {
        if (aktivovany==true)
        {
            
            if (klb != null)
            {
                cas_nasadnutia = Time.time;
                connected_rb = klb.connectedBody;

                mc = panko.GetComponent<move_controller_script>();

                vzd_povod = Vector3.Distance(connected_rb.position, rb.position);
            }
        }
    }

}
