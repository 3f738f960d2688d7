/*
 * Crusher that sets aktivny to false when it hits an object whose name contains "zastavovac".
 * After first contact with a collider named with "ragdoll_panko", it ignores collisions between
 * that collider and its own.
 */
using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class drtic_skript : MonoBehaviour
{
    public bool aktivny = true;
    public float min_cas_drtenia = 1;
    public float max_rychlost_drtenia = 0.5f;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.name.IndexOf("zastavovac") > -1)
        {
            aktivny = false;
        }      
        if (collision.collider.gameObject.name.IndexOf("ragdoll_panko") > -1)
        {
            Physics.IgnoreCollision(collision.collider, GetComponent<Collider>());
        }
    }
}
