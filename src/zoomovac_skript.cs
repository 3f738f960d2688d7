/*
 * Points the main camera at the sibling "zoom_bod" while the torso is inside this trigger and
 * move_controller_script.facing_right is true. Leaving the trigger while zooming restores the saved
 * target after 2 s. Turning to face left while zooming restores it after 0.1 s. Restoring also sets
 * the swing speed back, then slides this object 50 units up and disables its collider, so nothing
 * shown lets it zoom again.
 */
using UnityEngine;

public class zoomovac_skript : MonoBehaviour
{
	bool zoomovanie = false;

	GameObject target_zaloha;
	Awesome2DCamera awe;
	float cas_enteru;


	// Start is called before the first frame update
	void Start()
	{
		// ziskam target z hlavnej kamery
		LeanTween.delayedCall(1,()=>{
			// The camera target is read one second after Start rather than at once.
			target_zaloha = Camera.main.GetComponent<Awesome2DCamera>().target;
		});

		awe = Camera.main.GetComponent<Awesome2DCamera>();
	}


	void FixedUpdate()
	{
		// zoomovanie is cleared before the call, so the restore is scheduled only once per zoom.
		if (zoomovanie == true && move_controller_script.facing_right == false)
		{
			zoomovanie = false;
			ukonci_zoomovanie(0.1f);
		}
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.name == "torso" && (move_controller_script.facing_right == true))
		{

			// zrusim vsetky prebiehajuce animacie na tomto objekte
			LeanTween.cancel(this.gameObject);

			cas_enteru = Time.time;
			zoomovanie = true;

			awe.rychlost_svengu = 0.3f;
			awe.target = this.transform.parent.Find("zoom_bod").gameObject;

			// zmenim border_right_docasny
			awe.border_right_docasny = this.transform.parent.Find("zoom_bod").position.x;


		}

	}

	void OnTriggerExit(Collider other)
	{
		if (other.name == "torso" && zoomovanie)
		{
			zoomovanie = false;
			ukonci_zoomovanie(2);
		}
		
	}


	void ukonci_zoomovanie (float cas)
	{

			// Bound to this.gameObject so that LeanTween.cancel in OnTriggerEnter can drop it.
			LeanTween.delayedCall(this.gameObject, cas, ()=>{

				// vratim target kamery tam kde bol
				awe.target = target_zaloha;

				// vratim rychlost svengu
				awe.rychlost_svengu = awe.rychlost_svengu_zaloha;

				// presuniem zoom box smerom hore, vypnem ho a ten bude ostavat zabudnuty az do konca
				LeanTween.moveY(this.gameObject, transform.position.y +50,2).setOnComplete(()=>{
					GetComponent<Collider>().enabled =false;
				});

		});	

	}




}//-------- skript koniec-----
