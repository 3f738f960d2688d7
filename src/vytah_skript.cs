using UnityEngine;
using YG;
using System;
using Random = System.Random;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves an elevator with a ConfigurableJoint: faza 1 sets the target to (0, poloha1, 0), faza 2
/// sets it to (0, poloha2, 0), and both clear the connected body; faza 0 leaves the joint
/// unchanged. Each change of faza arms one "elevator_stop" sound, played on the next contact with a
/// collider whose name contains "zastavovac_vytahu".
/// </summary>
public class vytah_skript : MonoBehaviour
{
    public float poloha1 = 5;
    public float poloha2 = -5;
    public int faza;
    int faza_zaloha;
    ConfigurableJoint joint;
    bool buchnutie_dorazu_mozne;

    // Start is called before the first frame update
    void Start()
    {
        joint = GetComponent<ConfigurableJoint>();        
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {        
        // faza and faza_zaloha both start at 0, so no stop sound is armed until faza changes for
        // the first time.
        if (faza_zaloha != faza)
        {
            buchnutie_dorazu_mozne = true;
        }
        faza_zaloha = faza;

        if (faza == 1)
        {
            joint.targetPosition = new Vector3(0, poloha1, 0);            
            joint.connectedBody = null;
        }
        if (faza == 2)
        {
            joint.targetPosition = new Vector3(0, poloha2, 0);
            joint.connectedBody = null;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint kontakt in collision.contacts)
        {
            if (kontakt.otherCollider.name.IndexOf("zastavovac_vytahu") > -1 && buchnutie_dorazu_mozne)
            {
                buchnutie_dorazu_mozne = false;
                transform.Find("gramec").GetComponent<PlaySound>().zahraj_shot("elevator_stop");
            }
        }
    }
}
