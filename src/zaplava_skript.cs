/*
 * Raises the water body at rychlost once the ragdoll is more than 10 units away vertically, and
 * stops it by making it kinematic at vrchna_poloha. Once voda_spustena is set, nothing shown
 * clears it. In the trigger, colliders that have a Buoyancy component are skipped. A "head"
 * entering sets mrtvy, unless _game.failed_vybehlo is already true. After failed_vybehlo is set,
 * limbs tagged "koncatina" or "ud" get heavy drag, lose gravity and float up on a ConstantForce.
 * Some seconds later the force is weakened and gravity comes back.
 */
using UnityEngine;

public class zaplava_skript : MonoBehaviour
{
	Rigidbody rb;
	bool voda_spustena=false;


	public float vrchna_poloha = 197;
	public float rychlost = 1.2f;
	Rigidbody panko;
	GameObject torso;


	// Start is called before the first frame update
	void Start()
    {
		rb = GetComponent<Rigidbody>();
		panko = GameObject.Find("panko/ragdoll_panko").GetComponent<Rigidbody>();
		torso = panko.transform.Find("torso").gameObject;
    }
    

	void FixedUpdate()
	{
		// spusti vodu kedy panko (jeho pozicia na y) je od vody vzdialena o pocet metrov
		if (Mathf.Abs(rb.position.y - panko.position.y) > 10)
		{
			voda_spustena = true;
		}

		if (voda_spustena)
		{
			// The velocity is set again every step, so gravity and collisions never change the
			// rise speed.
			rb.velocity = Vector2.up*rychlost;
		}


		// pri dosiahnuti urcitej vysky sa voda zastavi
		if (transform.position.y >= vrchna_poloha)
		{
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}



	private void OnTriggerEnter (Collider collider)
	{
		if (collider.GetComponent<Rigidbody>() != null)
		{
			if (collider.GetComponent<Buoyancy>() == null)
			{
				// ak voda ochyti hlavu, znici sa
				if (collider.name == "head" &&  _game.failed_vybehlo != true)
				{
					panko.GetComponent<move_controller_script>().mrtvy = true;
					// Disabling the collider and enabling it again 0.3 s later makes Unity report
					// OnTriggerEnter again for colliders still inside. That lets the limb branch
					// below run for them.
					GetComponent<Collider>().enabled = false;
					LeanTween.delayedCall(0.3f,()=>{
						GetComponent<Collider>().enabled = true;
					});
				}


				if (_game.failed_vybehlo)
				{
					// riesi sa tvar,deti, a udrzanie panka pod vodou 
					if (collider.tag == "koncatina" || collider.tag == "ud")
					{
						collider.GetComponent<Rigidbody>().drag = 7;
						collider.GetComponent<Rigidbody>().angularDrag = 1;
						collider.GetComponent<Rigidbody>().useGravity = false;
						panko.useGravity = false;

						// The ConstantForce check means a limb that enters again gets no second
						// force, rotation or timer.
						if (collider.GetComponent<ConstantForce>() == null)
						{
							ConstantForce cf = collider.gameObject.AddComponent<ConstantForce>();
							cf.force = Vector2.up*3;

							LeanTween.rotateZ(panko.gameObject, 90, 3);
							// Waits for a delay from _moje.random_range(7,16), then weakens the
							// lift to 1 and turns this limb's gravity back on. Rigidbody drag and
							// panko's gravity stay as set above.
							LeanTween.delayedCall(_moje.random_range(7,16),()=>{
								cf.force = Vector2.up*1;
								collider.GetComponent<Rigidbody>().useGravity = true;
							});

						}
					}
				}
			}
		}
	}
}
