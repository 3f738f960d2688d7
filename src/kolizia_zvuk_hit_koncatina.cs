/*
 * Plays hit sounds when a ragdoll limb strikes tagged objects, through the PlaySound at
 * head/gramec under the limb's parent. It uses the same speed threshold and cooldown as
 * kolizia_zvuk, but only while the character is lying down.
 */
using UnityEngine;
using UnityEngine.UI;

public class kolizia_zvuk_hit_koncatina : MonoBehaviour
{
    private PlaySound ps;
    public string[] tagy;
    public string[] zvuky_string;
    public float rychlost_buchnutia = 1;
    public float min_cas = 0.1f;
    private float cas_posledneho_hrania=0;
    private move_controller_script mcs;

    void Start()
    {
        ps = transform.parent.Find("head/gramec").GetComponent<PlaySound>();
        mcs= GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>();
    }

    private void FixedUpdate()
    {
        cas_posledneho_hrania += Time.deltaTime;
    }

    void OnCollisionEnter(Collision collision)
    {
        // These are static flags on move_controller_script. Sound plays only while spadnuty is set
        // and vstavanie is not, so normal moving and getting up stay quiet.
        if (!move_controller_script.spadnuty || move_controller_script.vstavanie){
            return;
        }
        foreach (string tag in this.tagy)
        {
            foreach (ContactPoint contact in collision.contacts) //kvoli hrane uklon sa
            {
                if (contact.otherCollider.tag == tag)
                {
                    // Needs a relative speed above rychlost_buchnutia and more than min_cas since
                    // the last sound; resetting the timer then blocks the other contacts of this
                    // call.
                    if (collision.relativeVelocity.magnitude > rychlost_buchnutia && cas_posledneho_hrania > min_cas)
                    {
                        zahraj();
                        cas_posledneho_hrania = 0; //restart casovacu
                    }
                }

            } //foreach
        }
    }


    private void zahraj()
    {
        //zahrej vhodnu uder
        int rand=_moje.random_range(1, zvuky_string.Length);
        // Only 1, 2 or 3 picks a sound, so at most the first three entries of zvuky_string play.
        if (rand==1)
        {
            ps.zahraj_shot(this.zvuky_string[0]);
        }
        if (rand==2)
        {
            ps.zahraj_shot(this.zvuky_string[1]);
        }
        if (rand==3)
        {
            ps.zahraj_shot(this.zvuky_string[2]);
        }
    }



}
