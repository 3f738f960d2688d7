/*
 * Stores in the static konzola_go, shared by all instances, the last object tagged "konzola" whose
 * trigger was entered; leaving any such trigger clears it.
 */
using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class dotyk_konzola : MonoBehaviour
{
    public static GameObject konzola_go;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "konzola")
        {
            konzola_go = other.gameObject;            
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "konzola")
        {
            konzola_go = null;
        }
    }
}
