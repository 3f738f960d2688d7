/*
 * A hazard that, on Start, plays its motor sound and turns on the Animation of each direct child
 * that has one. Start also caches the ragdoll's move_controller_script. On contact with body parts
 * tagged "koncatina" or "ud", it knocks the part away, shakes the camera, fires a particle spray
 * at the contact point and starts two sounds. FixedUpdate stops those sounds 1.2 s after the last
 * hit. Hitting a "koncatina" limb zeroes its zivot, and hitting the torso sets the ragdoll mrtvy.
 * While the rider lives, wheel or frame hits on the "bike" layer push the part back and make
 * segway, cart or pogo riders fall off.
 */
using UnityEngine;

public class motorovka_skript : MonoBehaviour
{


    Transform striekacka;
    PlaySound ps;

    // Start is called before the first frame update
    void Start()
    {
        striekacka = transform.Find("striekacka");
        ps = transform.Find("gramec").GetComponent<PlaySound>();
        if (ps != null) { ps.zahraj("motorovka01"); }

        //zapina animaciu motora
        foreach (Transform t in transform)
        {
            if (t.GetComponent<Animation>() != null)
            {
                t.GetComponent<Animation>().enabled = true;
            }
        }


        mc = GameObject.Find("panko/ragdoll_panko").GetComponent<move_controller_script>();
    }

    /// <summary>
    /// This holds the time of the latest body hit. Every hit refreshes it, so hits at 3.0 s and 3.5
    /// s stop the sounds only after 4.7 s.
    /// </summary>
    float cas_zaciatku_hrania;
    bool zvuk_spusteny = false;
    private void FixedUpdate()
    {
        // zvuk_spusteny makes the stop calls run once per burst instead of every physics step.
        if(Time.time > cas_zaciatku_hrania + 1.2f && zvuk_spusteny)
        {
            zvuk_spusteny = false;
            ps.zastav("pila_iskra");
            ps.zastav("striekanie01");
        }
    }

    move_controller_script mc;
    private void OnCollisionEnter(Collision collision)
    {
        // Every contact point is handled, so one collision with several points can repeat the
        // knockback and effects.
        foreach (ContactPoint contact in collision.contacts)
        {

            if (contact.otherCollider.tag == "koncatina" || contact.otherCollider.tag == "ud")
            {
                Rigidbody rb = contact.otherCollider.GetComponent<Rigidbody>();
                // The Vector2 conversion drops z. With the body at (3,4) and the hazard at (0,0),
                // smer is (0.6,0.8), so the velocity becomes (12,16,0).
                Vector2 smer = (rb.position - transform.position).normalized;
                rb.velocity = smer * 20f;
                Camera.main.GetComponent<Awesome2DCamera>().shakeDuration = 0.5f;
                Camera.main.GetComponent<Awesome2DCamera>().shakeAmount = 0.08f;
                striekacka.position = contact.point;
                // The spray's forward axis is aimed along the knockback direction.
                striekacka.rotation = Quaternion.LookRotation(smer);
                striekacka.GetComponent<ParticleSystem>().Play();

                // The sounds start only when no burst is running, while the timer below is always
                // refreshed.
                if (!zvuk_spusteny)
                {
                    ps.zahraj("pila_iskra");
                    ps.zahraj("striekanie01");
                }

                cas_zaciatku_hrania = Time.time;
                zvuk_spusteny = true;
            }


            if (contact.otherCollider.tag == "koncatina")
            {
                if(contact.otherCollider.GetComponent<napatie_skript>() != null)
                {
                    contact.otherCollider.GetComponent<napatie_skript>().zivot = 0;
                }


                if (contact.otherCollider.name == "torso")
                {
                    GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().mrtvy = true;
                }
            }



            if (contact.otherCollider.gameObject.layer == LayerMask.NameToLayer("bike"))
            {
                if (contact.otherCollider.name.IndexOf("koleso") > -1 || contact.otherCollider.name.IndexOf("kostra") > -1)
                {


                    if (!mc.mrtvy)
                    {
                        // This direction points from the part toward the hazard. It is negated
                        // when applied below, so the part is pushed away at 20.
                        Vector2 smer = (transform.position - contact.otherCollider.transform.position).normalized;

                        if (contact.otherCollider.GetComponent<napatie_bike>() != null)
                        {
                            contact.otherCollider.GetComponent<napatie_bike>().odtrhni_koleso = true;
                        }


                        // These three name checks are independent. A parent name containing more
                        // than one keyword would run each matching branch.
                        if (contact.otherCollider.transform.parent.name.IndexOf("segway") > -1)
                        {
                            print("motorovka a koleso pri segway");
                            mc.odpadni = true;
                            contact.otherCollider.transform.parent.GetComponent<segway_skript>().vysadni_z_biku();
                        }
                        if (contact.otherCollider.transform.parent.name.IndexOf("cart") > -1)
                        {
                            print("motorovka a koleso pri cart");
                            mc.odpadni = true;
                            contact.otherCollider.transform.parent.GetComponent<cart_skript>().vysadni_z_biku();
                        }
                        if (contact.otherCollider.transform.parent.name.IndexOf("pogo") > -1)
                        {
                            print("motorovka a koleso pri pogo");
                            mc.odpadni = true;
                            contact.otherCollider.transform.parent.GetComponent<pogo_skript>().vysadni_z_biku();
                        }

                        contact.otherCollider.GetComponent<Rigidbody>().velocity = smer * -20f;
                    }

                    ps.zahraj("pila_iskra");
                    // The spark sound plays on any wheel or frame hit, even after death, and is
                    // stopped 0.6 s later.
                    LeanTween.delayedCall(0.6f, () => ps.zastav("pila_iskra"));
                }
            }

        }
    }
}
