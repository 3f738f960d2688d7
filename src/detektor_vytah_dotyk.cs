/*
 * Detector on an elevator's trigger that drives vytah_skript.faza. A torso entering (only while on
 * a bike, when iba_na_bike is set) sets faza 2 one second later and plays "elevator_start"; a
 * torso leaving sets faza 1 one second later. While the torso is inside, the torso and right feet
 * are pulled toward the detector's x. Wheels named with "koleso01" or "koleso02" get a high
 * angular drag and damped x velocity until they leave.
 */
using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class detektor_vytah_dotyk : MonoBehaviour
{
    bool dotyk;
    Rigidbody torso;
    Rigidbody back_foot_r;
    Rigidbody front_foot_r;
    public bool iba_na_bike;
    move_controller_script mcs;
    public bool centrovanie_panka = true;
    /// <summary>
    /// One saved drag value serves both wheels; whichever wheel entered last sets the value that is
    /// restored to either.
    /// </summary>
    float zaloha_angular_drag;
    Rigidbody dotknute_koleso01;
    Rigidbody dotknute_koleso02;
    vytah_skript vs;

    // Start is called before the first frame update
    void Start()
    {
         torso = GameObject.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();
         back_foot_r = GameObject.Find("ragdoll_panko/back_foot_r").GetComponent<Rigidbody>();
         front_foot_r = GameObject.Find("ragdoll_panko/front_foot_r").GetComponent<Rigidbody>();
         mcs = GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>();
        vs = transform.parent.GetComponent<vytah_skript>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // Every 2 seconds while faza is below 2, drags are restored, the wheel references are
        // cleared and the collider is switched off for 0.1 seconds. Re-enabling it makes
        // OnTriggerEnter report bodies still inside, which rebuilds this state. The null check
        // covers a collider removed in the meantime.
        if (vs.faza < 2)
        {            
            casovac_refresovania += Time.deltaTime;
            if (casovac_refresovania > 2)
            {
                casovac_refresovania = 0;
                GetComponent<Collider>().enabled = false;
                dotyk = false;
                if (dotknute_koleso01 != null)
                {                    
                    dotknute_koleso01.angularDrag = zaloha_angular_drag;
                }
                if (dotknute_koleso02 != null)
                {                    
                    dotknute_koleso02.angularDrag = zaloha_angular_drag;
                }
                dotknute_koleso01 = null;
                dotknute_koleso02 = null;
                LeanTween.delayedCall(0.1f, () =>
                {
                    if (GetComponent<Collider>() != null)
                    {
                        GetComponent<Collider>().enabled = true;
                    }                    
                });
            }
        }


        if (centrovanie_panka && dotyk && !move_controller_script.spadnuty && !mcs.bike && Input.GetAxis("Horizontal") == 0)
        {
            // Only the torso offset is limited by nastav_rozdiel. A torso 0.4 to the right gives
            // rozdiel -0.4 and a force of -40, but at 1.5 away the offset exceeds max_rozdiel and
            // there is no pull. The feet offsets are not limited.
            rozdiel = transform.position.x - torso.position.x;
            nastav_rozdiel();
            torso.AddForce(new Vector3(rozdiel * 100, 0, 0));
            rozdiel = transform.position.x - back_foot_r.position.x;
            back_foot_r.AddForce(new Vector3(rozdiel * 50, 0, 0));
            rozdiel = transform.position.x - front_foot_r.position.x;
            front_foot_r.AddForce(new Vector3(rozdiel * 50, 0, 0));
        }

        // While the elevator body moves slower than 5, a touched wheel loses 10% of its x velocity
        // each step, for example 10, then 9, then 8.1.
        if (dotknute_koleso01 != null)
        {            
            if (transform.parent.GetComponent<Rigidbody>().velocity.magnitude < 5)
            {                
                dotknute_koleso01.velocity = new Vector2(dotknute_koleso01.velocity.x * 0.9f, dotknute_koleso01.velocity.y);
            }
        }
        if (dotknute_koleso02 != null)
        {            
            if (transform.parent.GetComponent<Rigidbody>().velocity.magnitude < 5)
            {                
                dotknute_koleso02.velocity = new Vector2(dotknute_koleso02.velocity.x * 0.9f, dotknute_koleso02.velocity.y);
            }
        }
    }

    float max_rozdiel = 1;
    float rozdiel;
    float casovac_refresovania;

    private void OnTriggerEnter(Collider other)
    {
        // && binds tighter than ||, so this means: torso and not bike-only, or torso and bike-only
        // while riding.
        if (other.name == "torso" && iba_na_bike == false || 
            (other.name == "torso" && iba_na_bike == true && mcs.bike))
        {            
            if (move_controller_script.spadnuty == false)
            {
                dotyk = true;

                // Cancels the faza = 1 call that OnTriggerExit queued on this gameObject, so
                // leaving and re-entering within a second does not switch the phase back.
                LeanTween.cancel(gameObject);
                LeanTween.delayedCall(1, () =>
                {
                    transform.parent.GetComponent<vytah_skript>().faza = 2;
                    // The start sound plays only if "gramec" exists and its "elevator_start"
                    // source is not already playing.
                    if (transform.parent.Find("gramec") != null)
                        if (!transform.parent.Find("gramec/elevator_start").GetComponent<AudioSource>().isPlaying)
                        {
                            transform.parent.Find("gramec").GetComponent<PlaySound>().zahraj_shot("elevator_start");
                        }
                });
            }            
        }
        if (other.name.IndexOf("koleso01") > -1)
        {
            // The original drag is saved first so that exit or the periodic refresh can put it
            // back.
            zaloha_angular_drag = other.GetComponent<Rigidbody>().angularDrag;
            other.GetComponent<Rigidbody>().angularDrag = 20;
            dotknute_koleso01 = other.GetComponent<Rigidbody>();
        }
        if (other.name.IndexOf("koleso02") > -1)
        {
            zaloha_angular_drag = other.GetComponent<Rigidbody>().angularDrag;
            other.GetComponent<Rigidbody>().angularDrag = 20;
            dotknute_koleso02 = other.GetComponent<Rigidbody>();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "torso")
        {
            dotyk = false;
            LeanTween.delayedCall(gameObject, 1, () =>
            {
                transform.parent.GetComponent<vytah_skript>().faza = 1;
            });
        }
        if (other.name.IndexOf("koleso01") > -1)
        {            
            other.GetComponent<Rigidbody>().angularDrag = zaloha_angular_drag;
            dotknute_koleso01 = null;
        }
        if (other.name.IndexOf("koleso02") > -1)
        {
            other.GetComponent<Rigidbody>().angularDrag = zaloha_angular_drag;
            dotknute_koleso02 = null;
        }
    }
    
    void nastav_rozdiel()
    {
        if (mcs.bike)
        {
            return;
        }
        if (rozdiel > max_rozdiel)
        {
            rozdiel = 0;
        }
        if (rozdiel < max_rozdiel * - 1)
        {
            rozdiel = 0;
        }
    }
}
