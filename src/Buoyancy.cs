/*
 * Makes a rigidbody float while it overlaps a trigger whose name starts with "voda". Entering that
 * trigger sets a flag and raises drag, each physics step then pushes the body up, and leaving
 * restores low drag.
 */
using UnityEngine;

public class Buoyancy : MonoBehaviour
{
    public float UpwardForce = 11f;
 
    bool isInWater;
 
    void OnTriggerEnter(Collider collider)
    {
   if (collider.name.IndexOf("voda")==0){     
        isInWater = true;
        GetComponent<Rigidbody>().drag = 5f;
        GetComponent<Rigidbody>().angularDrag = 2f;
   }
    }
 
    void OnTriggerExit(Collider collider)
    {
   if (collider.name.IndexOf("voda")==0){
        isInWater = false;
        GetComponent<Rigidbody>().drag = 0.05f;
        GetComponent<Rigidbody>().angularDrag = 0.05f;
   }
    }
 
    void FixedUpdate()
    {       
        if (isInWater)
        {
            // ForceMode.Acceleration ignores mass, so every body in water gains 11 units/s²
            // upward, which is more than Unity's default gravity of 9.81.
            GetComponent<Rigidbody>().AddForce(Vector3.up * UpwardForce, ForceMode.Acceleration);
        }
    }

}
