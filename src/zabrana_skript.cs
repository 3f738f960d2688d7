/*
 * Destroys its own GameObject oneskorenie seconds after the object named "ragdoll_panko" comes
 * closer than min_vzd. The znicene flag ends the check after the first time, so only one delayed
 * destroy is ever scheduled.
 */
using UnityEngine;

public class zabrana_skript : MonoBehaviour
{
	GameObject panko;
	bool znicene = false;
	public float min_vzd = 5;

	public float oneskorenie;
	float vzdialenost;



    // Start is called before the first frame update
    void Start()
    {
		panko = GameObject.Find("ragdoll_panko");	
    }


	void FixedUpdate ()
	{
		if (znicene)
			return;

		// The positions are converted to Vector2, so the distance ignores z.
		vzdialenost = (Vector2.Distance(transform.position, panko.transform.position));

		// znici seba samu ak je panko blizsie ako min_vzd od tej zabrany
		if (vzdialenost < min_vzd)
		{
			print("znicene = true");
			znicene = true;

			LeanTween.delayedCall(oneskorenie,()=>{				
				Destroy(gameObject);								
			});
		}
	}

}//--------- skript koniec-------------------
