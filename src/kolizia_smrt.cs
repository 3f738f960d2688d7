/*
 * Turns any contact with a ragdoll limb into death. Trigger and collision contacts both go through
 * vyhodnot, which marks the character found at panko as dead and shows its blood. Hand, head and
 * foot parts are then thrown downward while smrt_pri_pade is set, and after a short delay their napatie_skript life is set to
 * zero. panko is looked up once in Start, so the ragdoll must exist by then.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//na votrelenie a smrt cez skenu
public class kolizia_smrt : MonoBehaviour
{
    private Rigidbody rb;
    private GameObject panko;
    public bool smrt_pri_pade=true;

    // Start is called before the first frame update
    void Start()
    {
        rb = this.GetComponent<Rigidbody>();
        panko = GameObject.Find("panko/ragdoll_panko");
    }

    void OnTriggerEnter(Collider other)
    {
        vyhodnot(other);

    }

    void OnCollisionEnter(Collision collision)
    {
        vyhodnot(collision.collider);
    }


    /// <summary>
    /// Only loose limbs count: a collider tagged koncatina that has its own Rigidbody and no
    /// FixedJoint. Any other contact is ignored.
    /// </summary>
    void vyhodnot(Collider other)
    {
        if (other.tag == "koncatina")
        {
            if (other.GetComponent<Rigidbody>() != null && other.GetComponent<FixedJoint>() == null)
            {
                if (panko==null) { return; }
                // The mrtvy flag makes the torso and head blood switch on only on the first lethal
                // hit; later hits skip this block.
                if (!panko.GetComponent<move_controller_script>().mrtvy)
                {
                    //po prvom krvavom zasahu
                    panko.GetComponent<move_controller_script>().mrtvy = true;
                    panko.transform.Find("torso/krv01").gameObject.SetActive(true);
                    panko.transform.Find("head/krv").gameObject.SetActive(true);
                }
                //zapni vsetko dole s krvou
                Transform[] casti = other.gameObject.GetComponentsInChildren<Transform>();
                foreach (Transform item in casti)
                {
                    if (item.name.IndexOf("krv")>-1)
                    {
                        item.gameObject.SetActive(true);
                    }
                }
                Rigidbody koncatina = other.GetComponent<Rigidbody>();
                // This is a substring match on the name, so a part named e.g. hand_L also counts.
                if (other.name.IndexOf("hand")>-1 || other.name.IndexOf("head")>-1 || other.name.IndexOf("foot")>-1)
                {
                    //vystrel ho smerom dole po udreni
                    if (smrt_pri_pade) { koncatina.velocity += new Vector3(0, -120, 0); }
                    // The closure keeps koncatina, so the delayed call reaches the same limb 0.2 s
                    // later, whatever has hit since.
                    LeanTween.delayedCall(0.2f, () => { if (koncatina.GetComponent<napatie_skript>() != null) { koncatina.GetComponent<napatie_skript>().zivot = 0; } });
                }
                panko.GetComponent<move_controller_script>().odpadni = true;
            }
        }
    }
}
