/*
 * Same crush detection, but with one test point, the capsule's own center in world space. Three
 * consecutive positive half-second checks set je_drteny and set urvi on the napatie_skript of the
 * same object.
 */
using System.Collections.Generic;
using UnityEngine;
using YG;
using System;
using Random = System.Random;
using System.Linq;

public class dotyk_drtenie2 : MonoBehaviour
{

    /// <summary>
    /// Goes up when a qualifying collision starts and down when it ends; the crush check itself
    /// does not read it.
    /// </summary>
    [HideInInspector] public int pocet_dotykov;
    CapsuleCollider kapsla;
    public bool je_drteny;
    bool doslo_k_drteniu;
    public List<Collider> objekty = new List<Collider>();
    public int pocet_drtiacich_cyklov;
    float casik = 0.25f;
    Vector3 stred_kapsly;    

    // Start is called before the first frame update
    void Start()
    {
        kapsla = GetComponent<CapsuleCollider>();
        // The local center is stored once; TransformPoint turns it into the current world point at
        // every check, so the point follows the moving capsule.
        stred_kapsly = kapsla.center;
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.GetComponent<Rigidbody>() != null &&
            collision.collider.GetComponent<dobrak_skript>() == null)
        {
            if (collision.collider.gameObject.tag == "poda" ||
            collision.collider.gameObject.tag == "piest")
            {
                pocet_dotykov++;
                if (!objekty.Contains(collision.collider))
                {
                    objekty.Add(collision.collider);
                }
            }
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.GetComponent<Rigidbody>() != null &&
           collision.collider.GetComponent<dobrak_skript>() == null)
        {
            if (collision.collider.gameObject.tag == "poda" ||
           collision.collider.gameObject.tag == "piest")
            {
                pocet_dotykov--;
            }
        }
    }

    private void FixedUpdate()
    {
        casik -= Time.deltaTime;
        if (casik < 0)
        {
            casik = 0.5f;
            cekni_drtenie();
        }
    }

    void cekni_drtenie()
    {
        if (Time.timeSinceLevelLoad < 3)
        {
            return;
        }
        doslo_k_drteniu = false;
        // A trigger receives no collision events, so while the capsule is a trigger the list is
        // emptied and no crushing can register.
        if (kapsla.isTrigger)
        {
            objekty.Clear();
        }
        foreach (Collider item in objekty)
        {
            if (item != null)
            {
                if (item.bounds.Contains(kapsla.transform.TransformPoint(stred_kapsly)))
                {
                    doslo_k_drteniu = true;
                }                
            }
        }



        if (doslo_k_drteniu)
        {
            pocet_drtiacich_cyklov++;
        }
        else
        {
            pocet_drtiacich_cyklov = 0;
        }

        // With checks 0.5 seconds apart, three hits in a row mean the center stayed covered for
        // about a second; a single miss resets the count.
        if (pocet_drtiacich_cyklov > 2)
        {
            je_drteny = true;
            print("je_drteny " + name);
            // Throws if this object has no napatie_skript component.
            GetComponent<napatie_skript>().urvi = true;
        }
        else
        {
            je_drteny = false;
        }
    }


}
