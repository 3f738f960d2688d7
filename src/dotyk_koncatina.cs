/*
 * Ground contact of one ragdoll limb. Counts the contacts with the ground ("poda") and untagged
 * objects as dotyk_kolo does: dotyk is true while any lasts, cas_nedotyku is the time in seconds
 * since the limb last touched.
 */
using UnityEngine;

public class dotyk_koncatina : MonoBehaviour
{
    public bool dotyk;
    public float cas_nedotyku;
    private int pocet_dotykov;

    void Update()
    {
        if (dotyk)
        {
            cas_nedotyku = 0;
        }
        else
        {
            cas_nedotyku += Time.deltaTime;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.tag == "poda" ||
            collision.collider.gameObject.tag == "Untagged")
        {
            pocet_dotykov++;
            dotyk = true;
            cas_nedotyku = 0;
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.gameObject.tag == "poda" ||
            collision.collider.gameObject.tag == "Untagged")
        {
            pocet_dotykov--;
            dotyk = pocet_dotykov > 0;
        }
    }
}
