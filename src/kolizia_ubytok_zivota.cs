/*
 * Deals damage on contact. When a ragdoll limb hits this hazard fast enough, its napatie_skript
 * life is lowered by ubytok_zivota. If the limb has no such script, torso_zivot on the move
 * controller is lowered instead. The hit part can also be flung away from the hazard, and the
 * character made to fall.
 */
using UnityEngine;
using UnityEngine.UI;

//na ubytok zivota pri dotyku
public class kolizia_ubytok_zivota : MonoBehaviour
{
    private Rigidbody rb;
    private GameObject panko;
    private move_controller_script mcs;
    public float ubytok_zivota=100;
    public float min_rychlost = 0.1f;
    public bool odhod_pri_dotyku;
    public bool odpadni_pri_dotyku;

    // Start is called before the first frame update
    void Start()
    {
        rb = this.GetComponent<Rigidbody>();
        panko = GameObject.Find("panko/ragdoll_panko");
        mcs= panko.GetComponent<move_controller_script>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "koncatina")
        {
            // The hazard must be moving or spinning faster than min_rychlost if it has a
            // Rigidbody; a hazard without one always hurts. Example: zivot 150 and ubytok_zivota
            // 100 leave 50.
            if ((rb != null && (rb.velocity.magnitude > min_rychlost || rb.angularVelocity.magnitude > min_rychlost))||rb==null)
            {
                if (collision.gameObject.GetComponent<napatie_skript>() != null)
                {
                    collision.gameObject.GetComponent<napatie_skript>().zivot = collision.gameObject.GetComponent<napatie_skript>().zivot - ubytok_zivota;
                    if (odpadni_pri_dotyku==true)
                    {
                        panko.GetComponent<move_controller_script>().odpadni = true;
                    }
                }
                else
                {
                    mcs.torso_zivot-= ubytok_zivota;
                }
                if (odhod_pri_dotyku==true)
                {
                    Rigidbody crb = collision.gameObject.GetComponent<Rigidbody>();
                    // This is the direction from the hazard to the part, flattened to XY. An
                    // offset of (3,4) gives (0.6,0.8) and so a velocity of (12,16,0).
                    Vector2 smer = (crb.position - this.transform.position).normalized;
                    crb.velocity = smer * 20;
                }
            }
        }

        // This block runs after the first one and has no speed gate: parts tagged ud are flung
        // at 60.
        if (collision.gameObject.tag=="ud")
        {
            if (odhod_pri_dotyku == true)
            {
                Rigidbody crb = collision.gameObject.GetComponent<Rigidbody>();
                Vector2 smer = (crb.position - this.transform.position).normalized;
                crb.velocity = smer * 60;
            }
        }

    }


}
