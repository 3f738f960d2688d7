using UnityEngine;
using YG;
using System;
using Random = System.Random;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Watches how far a cart part's HingeJoint is stretched. On the first physics step it records the
/// distance to the connected body, and each later step divides the current distance by that
/// baseline. A non-wheel part stretched past ten times throws the rider off, after a one-second
/// grace period. A wheel stretched past 1.6 times breaks off, marks the cart as broken and disables
/// this script.
/// </summary>
public class napatie_cart : MonoBehaviour
{
    Joint klb;
    float vzd;
    float vzd_povod;
    float napatie;
    Rigidbody rb;
    Rigidbody connected_rb;
    Transform panko;
    move_controller_script mc;
    bool aktivovany;
    cart_skript bs;
    [HideInInspector] public Vector3 povodna_poloha;
    public float cas_nasadnutia;

    // Start is called before the first frame update
    void Start()
    {
        panko = GameObject.Find("ragdoll_panko").transform;
        klb = GetComponent<HingeJoint>();
        rb = GetComponent<Rigidbody>();
        // Wheels sit directly under the cart_skript object; other parts sit one level deeper.
        if (name.IndexOf("koleso") > -1)
        {
            bs = transform.parent.GetComponent<cart_skript>();
        }
        else
        {
            bs = transform.parent.parent.GetComponent<cart_skript>();
        }
        povodna_poloha = transform.localPosition;
    }

    /// <summary>
    /// On the first enable aktivovany is still false, so nothing happens here; on later re-enables
    /// the baseline and cas_nasadnutia are recorded again.
    /// </summary>
    private void OnEnable()
    {
        nastav_hodnoty();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        if (klb == null)
        {
            return;
        }
        if (!aktivovany)
        {
            aktivovany = true;
            nastav_hodnoty();
        }

        vzd = Vector3.Distance(connected_rb.position, rb.position);
        napatie = vzd / vzd_povod;       
        

        // Example: a baseline of 0.5 and a current distance of 0.8 give napatie 1.6 and napo 1600.
        float napo = (int)Mathf.Abs(napatie * 1000);

        if (name.IndexOf("koleso") == -1 && napo > 10000 && 
            Time.time > cas_nasadnutia + 1)
        {            
            print(name + " napo:   " + napo);
            bs.vysadni_z_biku();
            mc.odpadni = true;
        }

        float kompenzacia_mrtviaka = 1;
        if (mc.mrtvy)
        {
            kompenzacia_mrtviaka = 0.85f;
        }
        // A dead ragdoll lowers the wheel threshold to 1360, and the check waits until 2 seconds
        // after the level loads.
        if (name.IndexOf("koleso") > -1 && napo > 1600 * kompenzacia_mrtviaka && Time.timeSinceLevelLoad > 2)
        {
            print(name + " napo:   " + napo);
            if (bs.obsadeny)
            {
                bs.vysadni_z_biku();
                mc.odpadni = true;
            }
            bs.bike_rozbity = true;      
            Destroy(klb);
            enabled = false;            
        }        
    }

    void nastav_hodnoty()
    {
        if (aktivovany && klb != null)
        {
            cas_nasadnutia = Time.time;
            connected_rb = klb.connectedBody;
            mc = panko.GetComponent<move_controller_script>();
            vzd_povod = Vector3.Distance(connected_rb.position, rb.position);
        }
    }
}
