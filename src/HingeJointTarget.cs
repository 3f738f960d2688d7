/*
 * On the ragdoll limbs that the animation drives. Each physics step the local z angle of the bone
 * of the same name under animacia_panko becomes the target of this limb's HingeJoint spring; the
 * move controller's hj_target_enabled gives the springs their strength (none: the limb goes
 * limp). A torn limb has no joint left and is no longer driven.
 */
using UnityEngine;

public class HingeJointTarget : MonoBehaviour
{
    public Transform animacia_panko;

    private HingeJoint hj;
    private Transform kost;

    void Start()
    {
        hj = GetComponent<HingeJoint>();
        kost = najdi(animacia_panko, name);
        if (hj != null)
        {
            hj.useSpring = true;
        }
    }

    void FixedUpdate()
    {
        if (hj == null || kost == null)
        {
            return;
        }
        JointSpring spr = hj.spring;
        spr.targetPosition = Mathf.DeltaAngle(0, kost.localEulerAngles.z);
        hj.spring = spr;
    }

    // kost s rovnakym menom kdekolvek pod animaciou
    Transform najdi(Transform t, string meno)
    {
        foreach (Transform c in t)
        {
            if (c.name == meno)
            {
                return c;
            }
            Transform k = najdi(c, meno);
            if (k != null)
            {
                return k;
            }
        }
        return null;
    }
}
