/*
 * Runs a hazard object. On start it plays its sound and enables the Animation on every direct
 * child. When a collider tagged "koncatina" or "ud" touches it, the body is flung away, the camera
 * shakes, a particle spray is placed at the contact point and two sounds start. FixedUpdate stops
 * those sounds 1.2 s after the last hit, and a "koncatina" contact also sets that limb's life to
 * zero, with the torso marking the ragdoll dead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class motorovka2_skript : MonoBehaviour
{
    private Transform striekacka;
    private PlaySound ps;
    private float cas_zaciatku_hrania;
    /// <summary>
    /// True while the hit sounds play; collisions set it and FixedUpdate clears it.
    /// </summary>
    private bool zvuk_spusteny;
	void Start ()
    {
        striekacka = transform.Find("podmotorovka/striekacka");
        ps = transform.Find("podmotorovka/gramec").GetComponent<PlaySound>();
        if (ps != null)
        {
            ps.zahraj("motorovka01");
        }

        foreach (Transform c in transform)
        {
            if (c.GetComponent<Animation>() != null)
            {
                c.GetComponent<Animation>().enabled = true;
            }
        }
    }
    private void FixedUpdate()
    {
        // Every hit resets cas_zaciatku_hrania, so continuous contact keeps the sounds going; a
        // last hit at t=10.0 stops them at the first fixed step after t=11.2.
        if (Time.time > cas_zaciatku_hrania + 1.2f && zvuk_spusteny)
        {
            zvuk_spusteny = false;
            ps.zastav("pila_iskra");
            ps.zastav("striekanie01");
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            if (contact.otherCollider.tag == "koncatina" || contact.otherCollider.tag == "ud")
            {
                Rigidbody rb = contact.otherCollider.GetComponent<Rigidbody>();
                // The normalized 3D offset is stored in a Vector2, which drops z, so the new
                // velocity has zero z and its speed falls below 20 when there was a z offset.
                Vector2 dir = (rb.position - transform.position).normalized;
                rb.velocity = dir*20f;
                Camera.main.GetComponent<Awesome2DCamera>().shakeDuration = 0.5f;
                Camera.main.GetComponent<Awesome2DCamera>().shakeAmount = 0.08f;
                striekacka.position = contact.point;
                // dir is widened back to a Vector3 with z=0, so the spray's forward axis points
                // along the push direction.
                striekacka.rotation = Quaternion.LookRotation(dir);
                striekacka.GetComponent<ParticleSystem>().Play();
                // The sounds start only on the first hit of a burst, so repeated contacts do not
                // restart them.
                if (!zvuk_spusteny)
                {
                    ps.zahraj("pila_iskra");
                    ps.zahraj("striekanie01");
                }
                cas_zaciatku_hrania = Time.time;
                zvuk_spusteny = true;
            }
            // Limbs lose all life in addition to being pushed.
            if (contact.otherCollider.tag == "koncatina")
            {
                if (contact.otherCollider.GetComponent<napatie_skript>() != null)
                {
                    contact.otherCollider.GetComponent<napatie_skript>().zivot = 0f;
                }

                if (contact.otherCollider.name == "torso")
                {
                    GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>().mrtvy = true;
                }
            }
        }
    }
}
