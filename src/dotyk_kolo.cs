/*
 * Counts a wheel's current contacts with colliders tagged "poda" or "Untagged": each contact start
 * adds one and each end removes one, so a value above zero means the wheel is touching such a
 * surface.
 */
using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class dotyk_kolo : MonoBehaviour
{
    public int pocet_dotykov;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.tag == "poda" ||
            collision.collider.gameObject.tag == "Untagged")            
        {
            pocet_dotykov++;            
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.gameObject.tag == "poda" ||
            collision.collider.gameObject.tag == "Untagged")
        {
            pocet_dotykov--;            
        }
    }
}
