/*
 * Plays a blood effect through the ragdoll's move_controller_script whenever a piece whose name
 * contains "breakable" moves faster than 10, at most once every 0.5 seconds.
 */
using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class crevo_skript : MonoBehaviour
{    
    Rigidbody rb;
    Transform panko;
    move_controller_script mcs;
    float cas_posledneho_hrania;
    public Rigidbody pripojene_body;
    public bool mimo_tela;
    bool is_breakable;

    // Start is called before the first frame update
    void Start()
    {        
        panko = GameObject.Find("ragdoll_panko").transform;
        mcs = panko.GetComponent<move_controller_script>();
        rb = GetComponent<Rigidbody>();        
        if (name.IndexOf("breakable") > -1)
        {
            is_breakable = true;
        }                                                                          
    }

    

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {        
        // Inside FixedUpdate, Time.deltaTime is the fixed physics step, so this sums the seconds
        // since the last play.
        cas_posledneho_hrania += Time.deltaTime;
        if (is_breakable)
        {           
            if (rb.velocity.magnitude > 10 && cas_posledneho_hrania > 0.5f)
            {
                mcs.zahraj_blood();
                cas_posledneho_hrania = 0;
            }
        }                
    }
}
