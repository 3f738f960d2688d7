/*
 * Swings a pendulum by flipping the x direction of its ConstantForce's relative force each time
 * the z angle passes ±90 degrees. The size of the force is kept.
 */
using UnityEngine;

public class kyvadlo_skript : MonoBehaviour
{
    void Start()
    {

    }


    void FixedUpdate()
    {
        float uhol = this.transform.rotation.eulerAngles.z;
        // eulerAngles.z lies in 0 to 360; for example 250 becomes -110, which is past -90 and
        // flips the force to +x.
        if (uhol > 180) { uhol = uhol - 360; }
        if (uhol < -180) { uhol = uhol + 360; }

        if (uhol < -90)
        {
            this.GetComponent<ConstantForce>().relativeForce = Vector3.right * Mathf.Abs(this.GetComponent<ConstantForce>().relativeForce.x);
        }
        if (uhol > 90)
        {
            this.GetComponent<ConstantForce>().relativeForce = Vector3.right * -1 * Mathf.Abs(this.GetComponent<ConstantForce>().relativeForce.x);
        }
    }

}
