/*
 * Marks a goal object: when a collider tagged "koncatina" enters its trigger, or the C key is
 * pressed, it is pushed along +x and, oneskorenie seconds later, zavolaj_well_done is called on
 * the _game component of the main camera.
 */
using UnityEngine;
using YG;
using System;
using Random = System.Random;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ciel_skript : MonoBehaviour
{
    bool trigger_nastaveny;
    public float oneskorenie = 0.5f;
    GameObject panko;
    move_controller_script mcs;
    bool dotknute;

    // Start is called before the first frame update
    void Start()
    {                
    }

    // Update is called once per frame
    void Update()
    {        
        // Unity accepts a MeshCollider as a trigger only when it is convex, so both flags are set
        // together, once, as soon as the collider is found.
        if (!trigger_nastaveny && GetComponent<MeshCollider>() != null)
        {            
            GetComponent<MeshCollider>().convex = true;
            GetComponent<MeshCollider>().isTrigger = true;
            trigger_nastaveny = true;            
        }

        // Unlike OnTriggerEnter, this path does not check dotknute, so every press pushes again
        // and schedules another call.
        if (Input.GetKeyDown(KeyCode.C))
        {
            dotknute = true;
            GetComponent<Rigidbody>().AddForce(Vector2.right * 10000);
            LeanTween.delayedCall(oneskorenie, () =>
            {                
                Camera.main.GetComponent<_game>().zavolaj_well_done();
            });            
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // dotknute limits the trigger path to one push and one delayed call per object.
        if (other.tag == "koncatina" && !dotknute)
        {
            dotknute = true;
            GetComponent<Rigidbody>().AddForce(Vector2.right * 10000);
            LeanTween.delayedCall(oneskorenie, () =>
            {
                Camera.main.GetComponent<_game>().zavolaj_well_done();
            });
        }
    }
}
