/*
 * Pushes a physics body on the "bike" layer along this object's local x axis for as long as it
 * stays inside this object's trigger. On its first physics step, FixedUpdate turns the
 * MeshCollider into a convex trigger. After that, OnTriggerEnter and OnTriggerExit keep a count of
 * the qualifying colliders and a reference to the Rigidbody that entered last. While that count is
 * positive, each physics step adds a force to that body. When iba_prazdny_bike is true, only bikes
 * whose bike_skript.obsadeny is false get pushed.
 */
using UnityEngine;

public class zabrana_bike_skript : MonoBehaviour
{
	bool trigger_nastaveny = false;

	/// <summary>
	/// Decremented on exit. dotknute_rb is cleared only when the count reaches zero, so with two
	/// bikes inside, the one that entered last stays the target.
	/// </summary>
	int pocet_dotykov = 0;
	Rigidbody dotknute_rb;
	public bool iba_prazdny_bike = true;


    // Start is called before the first frame update
    void Start()
    {

	}

	void FixedUpdate ()
	{
		if (!trigger_nastaveny)
		{
			// Trigger events need a convex MeshCollider, so no enter or exit events arrive before
			// this first FixedUpdate has run.
			GetComponent<MeshCollider>().convex = true;
			GetComponent<MeshCollider>().isTrigger = true;

			trigger_nastaveny = true;
		}


		if (pocet_dotykov > 0 && dotknute_rb != null)
		{
			if (!iba_prazdny_bike || (iba_prazdny_bike && !dotknute_rb.transform.parent.GetComponent<bike_skript>().obsadeny))
			{
				Vector2 smer;
				float uhol_z = transform.rotation.eulerAngles.z;

				// Rotates the world right vector by the object's z angle. For example, a z angle
				// of 90 gives (0, 1), a straight upward push.
				smer = (Quaternion.Euler(0,0,uhol_z)*Vector3.right);

				// Applied every physics step with the default ForceMode, so the push keeps
				// building for as long as the bike stays inside.
				dotknute_rb.AddForce(smer*300);
			}
		}
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Rigidbody>() != null)
		{
			if (other.gameObject.layer == LayerMask.NameToLayer("bike"))
			{
				if (other.transform.parent.GetComponent<bike_skript>() != null)
				{
					pocet_dotykov++;
					dotknute_rb = other.GetComponent<Rigidbody>();
				}
			}
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Rigidbody>() != null)
		{
			if (other.gameObject.layer == LayerMask.NameToLayer("bike"))
			{
				if (other.transform.parent.GetComponent<bike_skript>() != null)
				{
					pocet_dotykov--;

					if (pocet_dotykov <= 0)
					{
						dotknute_rb = null;
					}
				}
			}
		}
	}
}
