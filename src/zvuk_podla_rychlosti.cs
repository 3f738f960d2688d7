/*
 * Starts the zvuk_string sound through the PlaySound on the child "gramec". Each frame it then
 * switches that sound between its original volume and silence, depending on whether the speed is
 * above min_velocity. The speed comes from the Rigidbody's velocity, or from the position change
 * per frame while the body is kinematic. smer_x and smer_y limit the speed to a single axis.
 */
using UnityEngine;

public class zvuk_podla_rychlosti : MonoBehaviour
{
	PlaySound ps;
	Rigidbody rb;
	AudioSource aso;
	float rychlost;
	float original_volume;

	public float min_velocity = 0.7f;
	public string zvuk_string = "elevator_loop";

	Vector2 newpos;
	Vector2 oldpos;			// pri odstavenych rigidbodies
	Vector2 pseudorychlost; // pri odstavenych rigidbodies

	public bool smer_x=true;
	public bool smer_y=true;
									 

    // Start is called before the first frame update
    void Start()
    {
		ps = transform.Find("gramec").GetComponent<PlaySound>();
		rb = GetComponent<Rigidbody>();
		aso = transform.Find("gramec/" + zvuk_string).GetComponent<AudioSource>();
		// Saved once, so later un-muting restores the clip's volume as it was at Start.
		original_volume = aso.volume;


		ps.zahraj(zvuk_string);

		// Seeds the previous position so the first kinematic frame measures from the starting
		// point.
		oldpos = transform.position;
    }


	void Update ()
	{
		rychlost = rb.velocity.magnitude;



		// uprava rychlosti pre smer X ci Y
		if (smer_x == false)
		{
			// With smer_x off, only the vertical speed counts. With smer_y off, only the
			// horizontal speed counts.
			rychlost = Mathf.Abs(rb.velocity.y);
		}

		if (smer_y == false)
		{
			rychlost = Mathf.Abs(rb.velocity.x);
		}

		if (smer_x == false && smer_y == false)
		{
			Debug.LogError("CHYBA - vypnute obe osi -nebude hrat zvuk");
		}




		if (rb.isKinematic == true)
		{
			newpos = transform.position;
			// For example, moving 0.02 units in a 0.016 s frame gives 1.25 units/s, which is above
			// the default 0.7, so the sound plays.
			pseudorychlost = (newpos - oldpos) / Time.deltaTime;
			oldpos = newpos;


			newpos = transform.position;
			rychlost = pseudorychlost.magnitude;


			// uprava rychlosti pre smer X ci Y
			if (smer_x == false)
			{
				rychlost = Mathf.Abs(pseudorychlost.y);
			}

			if (smer_y == false)
			{
				rychlost = Mathf.Abs(pseudorychlost.x);
			}

		}


		if (rychlost > min_velocity)
		{
			aso.volume = original_volume;
		}
		else
		{
			aso.volume = 0;
		}
	}
}
