/*
 * On a ride's kostra/ragdoll_bike/ragdoll_bike_collider, the trigger where the rider sits.
 * pocet_dotykov counts the solid ground and untagged colliders inside it (as dotyk_kolo counts
 * contacts); the rider's own body and the ride's parts (tagged "bike") are not counted. The ride
 * scripts refuse to mount while it is above 0 and nudge an empty ride free.
 */
using UnityEngine;

public class ragdoll_bike_collider_dotyk : MonoBehaviour
{
    public int pocet_dotykov;

    private void OnTriggerEnter(Collider other)
    {
        if (pocita_sa(other))
        {
            pocet_dotykov++;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (pocita_sa(other) && pocet_dotykov > 0)
        {
            pocet_dotykov--;
        }
    }

    bool pocita_sa(Collider other)
    {
        return !other.isTrigger && (other.tag == "poda" || other.tag == "Untagged")
            && other.GetComponentInParent<move_controller_script>() == null;
    }
}
