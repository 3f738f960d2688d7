/*
 * On start, plays one randomly chosen child sound of "gramec" if that child exists. Then it clones
 * the "crepina" template into a fan of directions, gives each clone a velocity and a spin, and
 * reparents it under "bordel". Each clone fades and is destroyed later, and the template itself is
 * removed.
 */
using System.Collections.Generic;
using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class crepiny_skript : MonoBehaviour
{
    public int pocet_crepin = 4;    
    public float rychlost = 10;
    public int uhlova_rychlost = 2000;
    PlaySound ps;
    public float max_uhol = 360;
    public float min_uhol;
    [Tooltip("cas po ktorom sa crepina sama znici")]
    public float cas_destroy = 3;    
    GameObject vzor;

    // Start is called before the first frame update
    void Start()
    {        
        Transform bordel = GameObject.Find("bordel").transform;
        if (transform.Find("gramec") != null)
        {
            ps = transform.Find("gramec").GetComponent<PlaySound>();
            zahraj();
        }
                
        vzor = transform.Find("crepina").gameObject;
        // Angle step between shards: with the defaults (0 to 360 degrees, 4 shards) it is 90, so i
        // = 1 aims at 90 degrees.
        float dif = (max_uhol - min_uhol) / pocet_crepin;
        
        // i runs from 0 to pocet_crepin inclusive, which makes pocet_crepin + 1 clones.
        for (int i = 0; i <= pocet_crepin; i++)
        {
            float z = min_uhol + i * dif;
            GameObject g = Instantiate(vzor, vzor.transform.position, vzor.transform.rotation);
            Quaternion rot = Quaternion.Euler(0, 0, z);
            Vector3 smer = rot * Vector3.right;
            // Random speed offset: with rychlost 10, the bounds passed are -6 and 2, so a shard
            // flies somewhat slower or slightly faster than 10.
            float rch = _moje.random_range((int)(rychlost * -0.6f), (int)(rychlost * 0.2f));
            Vector2 rch_parent = Vector2.zero;
            // transform.parent must exist; if it has a Rigidbody, its velocity is added so the
            // shards move with the breaking object.
            if (transform.parent.GetComponent<Rigidbody>() != null)
            {
                rch_parent = transform.parent.GetComponent<Rigidbody>().velocity;
            }            
            // A fast upward parent velocity such as (0, 20) is scaled to (0, 6).
            if (rch_parent.y > 10)
            {
                rch_parent = rch_parent * 0.3f;
            }
            g.GetComponent<Rigidbody>().velocity = (Vector2)smer * (rychlost + rch) + rch_parent;
            g.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0,
                _moje.random_range(uhlova_rychlost * -1, uhlova_rychlost));
            g.transform.parent = bordel;
            // Each clone fades to transparent over 1 second after roughly cas_destroy seconds plus
            // a random offset, then LeanTween destroys it.
            LeanTween.alpha(g, 0, 1).setDelay(cas_destroy + _moje.random_range(-3, 3)).setDestroyOnComplete(true);
        }
        Destroy(vzor);        
    }    

    void zahraj()
    {   
        List<string> nazvy_zvukov = new List<string>();
        foreach (Transform item in transform.Find("gramec"))
        {
            nazvy_zvukov.Add(item.name);
        }
        int r = _moje.random_range(0, nazvy_zvukov.Count - 1);
        ps.zahraj_shot(nazvy_zvukov[r]);
    }

}
