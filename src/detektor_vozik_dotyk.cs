/*
 * Keeps the ragdoll on a cart. Trigger events on "torso" set dotyk, and FixedUpdate measures how
 * long contact, or its absence, has lasted. After more than a second of contact it pulls the torso
 * and right feet toward the detector and drives both wheels in the facing direction. More than two
 * seconds without contact, or a fallen player, sets the wheels' maxAngularVelocity to 0 so they
 * cannot spin. The wheels are found as siblings of the detector's parent, which is the cart body.
 */
using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class detektor_vozik_dotyk : MonoBehaviour
{
    bool dotyk;
    Rigidbody torso;
    Rigidbody back_foot_r;
    Rigidbody front_foot_r;
    Rigidbody kolo1;
    Rigidbody kolo2;
    Rigidbody vozik;
    float trvanie_dotyku;
    float trvanie_nedotyku;

    // Start is called before the first frame update
    void Start()
    {
        torso = GameObject.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();
        back_foot_r = GameObject.Find("ragdoll_panko/back_foot_r").GetComponent<Rigidbody>();
        front_foot_r = GameObject.Find("ragdoll_panko/front_foot_r").GetComponent<Rigidbody>();
        kolo1 = transform.parent.parent.Find("vozik_koleso_lave").GetComponent<Rigidbody>();
        kolo2 = transform.parent.parent.Find("vozik_koleso_prave").GetComponent<Rigidbody>();
        vozik = transform.parent.GetComponent<Rigidbody>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        float min_trvanie_dotyku = 1;
        float max_trvanie_nedotyku = 2;

        if (dotyk)
        {
            trvanie_dotyku += Time.deltaTime;
            trvanie_nedotyku = 0;
        }
        else
        {
            trvanie_nedotyku += Time.deltaTime;
            trvanie_dotyku = 0;
        }

        // Example: with the detector at x 2 and the torso at x 1.5, rozdiel is 0.5 and the torso
        // gets a force of 70 toward the detector. The pull applies only while there is no
        // horizontal input.
        if (trvanie_dotyku > min_trvanie_dotyku && !move_controller_script.spadnuty)
        {
            if (Input.GetAxis("Horizontal") == 0)
            {
                float rozdiel = transform.position.x - torso.position.x;                
                torso.AddForce(new Vector3(rozdiel * 140, 0, 0));
                rozdiel = transform.position.x - back_foot_r.position.x;
                back_foot_r.AddForce(new Vector3(rozdiel * 80, 0, 0));
                rozdiel = transform.position.x - front_foot_r.position.x;
                front_foot_r.AddForce(new Vector3(rozdiel * 80, 0, 0));
                
            }
            int dir = 1;
            if (move_controller_script.facing_right == false)
            {
                dir = -1;
            }

            // Torque is applied only below speed 3, and the wheels' spin is capped at 10.
            if (vozik.velocity.magnitude < 3)
            {
                kolo1.maxAngularVelocity = 10;
                kolo2.maxAngularVelocity = 10;   
                kolo1.AddTorque(Vector3.forward * -20 * dir);
                kolo2.AddTorque(Vector3.forward * -20 * dir);

            }
        }

        if (trvanie_nedotyku > max_trvanie_nedotyku || move_controller_script.spadnuty)
        {
            kolo1.maxAngularVelocity = 0;
            kolo2.maxAngularVelocity = 0;
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        // Contact starts only if the player has not fallen, and its duration restarts from 0 on
        // each entry.
        if (other.name == "torso" && move_controller_script.spadnuty == false)
        {
            dotyk = true;
            trvanie_dotyku = 0;            
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "torso")
        {
            trvanie_nedotyku = 0;
            dotyk = false;
        }
    }
}
