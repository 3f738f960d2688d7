/*
 * Plays a random impact sound when this object hits something tagged with one of tagy hard enough.
 * The sound goes through the PlaySound on the child gramec. A cooldown turns a burst of contacts
 * into a single sound, and _menu.zemetrasenie can also be called when the camera is near.
 */
using UnityEngine;
using UnityEngine.UI;

public class kolizia_zvuk : MonoBehaviour
{
    private PlaySound ps;
    public string[] tagy;
    public string[] zvuky_string;
    public float rychlost_buchnutia = 1;
    public float min_cas = 0.1f;
    public bool zemetrasenie;
    private float cas_posledneho_hrania=0;

    void Start()
    {
        ps = transform.Find("gramec").GetComponent<PlaySound>();
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so this counts physics time
        // since the last sound.
        cas_posledneho_hrania += Time.deltaTime;
    }

    void OnCollisionEnter(Collision collision)
    {
        foreach (string tag in this.tagy)
        {
            foreach (ContactPoint contact in collision.contacts) //kvoli hrane uklon sa
            {
                if (contact.otherCollider.tag == tag)
                {
                    // After a play the timer is 0, so further contacts in the same call fail this
                    // check whenever min_cas is zero or more.
                    if (collision.relativeVelocity.magnitude > rychlost_buchnutia && cas_posledneho_hrania > min_cas)
                    {
                        zahraj();
                        cas_posledneho_hrania = 0; //restart casovacu
                    }
                }

            } //foreach
        }
    }

    void OnTriggerEnter(Collider other)
    {
        foreach (string tag in this.tagy)
        {
            if (other.tag == tag)
            {
                // A trigger gives no relative velocity, so this object's own Rigidbody speed is
                // used instead, and the object needs one.
                if (this.GetComponent<Rigidbody>().velocity.magnitude > rychlost_buchnutia && cas_posledneho_hrania > min_cas)
                {
                    zahraj();
                    cas_posledneho_hrania = 0; //restart casovacu
                }
            }

        }
    }


    private void zahraj()
    {
        //zahrej vhodnu uder
        int rand=_moje.random_range(1, zvuky_string.Length);
        // Only the values 1, 2 and 3 play something, so at most the first three entries of
        // zvuky_string are used.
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

        // Vector2.Distance drops z, so only the XY distance to the main camera counts, and it must
        // be under 12.
        if (zemetrasenie == true && Vector2.Distance(Camera.main.transform.position,this.transform.position)<12)
        {
            _menu.zemetrasenie(0.4f,0.07f);
        }

    }



}
