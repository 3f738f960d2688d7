/*
 * Impales ragdoll limbs on a spike trigger. A loose limb that enters gets blood and marks the
 * character dead, just as a lethal hit does. It is then pinned to the spike's Rigidbody with a
 * breakable ConfigurableJoint, so it hangs there until enough force tears it off. The spike body
 * is searched on this object, then its parent, then its grandparent, because the trigger collider
 * can sit on a child of the moving hazard.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//na votrelenie a smrt cez skenu
public class kolizia_spikes : MonoBehaviour
{
    private Rigidbody rb;
    private GameObject panko;

    // Start is called before the first frame update
    void Start()
    {
        rb = this.GetComponent<Rigidbody>();
        panko = GameObject.Find("panko/ragdoll_panko");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "koncatina")
        {
            if (other.GetComponent<Rigidbody>()!=null && other.GetComponent<FixedJoint>()==null)
            {
                if (!panko.GetComponent<move_controller_script>().mrtvy)
                {
                    //po prvom krvavom zasahu
                    panko.GetComponent<move_controller_script>().mrtvy = true;
                    panko.transform.Find("torso/krv01").gameObject.SetActive(true);
                    panko.transform.Find("head/krv").gameObject.SetActive(true);
                }

                //zapni vsetko dole s krvou
                Transform[] casti=other.gameObject.GetComponentsInChildren<Transform>();
                foreach (Transform item in casti)
                {
                    if (item.name.IndexOf("krv")>-1)
                    {
                        item.gameObject.SetActive(true);
                    }
                }

                Rigidbody koncatina= other.GetComponent<Rigidbody>();

                // The joint is added to the limb, not to the spike, and points back at the spike
                // through connectedBody.
                ConfigurableJoint klb= koncatina.gameObject.AddComponent<ConfigurableJoint>();
                klb.xMotion = ConfigurableJointMotion.Limited;
                klb.yMotion = ConfigurableJointMotion.Limited;
                klb.zMotion = ConfigurableJointMotion.Limited;
                klb.angularZMotion = ConfigurableJointMotion.Limited;

                // The joint breaks once a force over 2500 or a torque over 650 acts on it, and
                // that frees the limb from the spike.
                klb.breakForce = 2500;
                klb.breakTorque = 650;
                klb.projectionMode = JointProjectionMode.PositionAndRotation;
                klb.projectionDistance = 0f;
                klb.projectionAngle = 0f;


                if (rb == null && transform.parent != null) {
                    rb = transform.parent.GetComponent<Rigidbody>();
                }
                if (rb == null && transform.parent != null && transform.parent.parent != null) {
                    rb = transform.parent.parent.GetComponent<Rigidbody>();
                }
                // If none of the three levels had a Rigidbody, connectedBody stays null, and Unity
                // then anchors the joint to the world instead.
                klb.connectedBody = rb;


                if (other.name.IndexOf("hand")>-1 || other.name.IndexOf("head")>-1 || other.name.IndexOf("foot")>-1)
                {

                    // koncatina is checked here because the limb object may be destroyed during
                    // the 0.2 s wait; Unity's null comparison covers that case.
                    LeanTween.delayedCall(0.2f, () => { if (koncatina != null && koncatina.GetComponent<napatie_skript>() != null) { koncatina.GetComponent<napatie_skript>().zivot = 0; } });
                }
                panko.GetComponent<move_controller_script>().odpadni = true;
            }
        }
    }


}
