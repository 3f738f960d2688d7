/*
 * When a collider named "torso" enters, tweens the main camera's Awesome2DCamera offset and
 * velkost to new_offset and new_zoom over 2 seconds. Nothing happens if _game.failed_vybehlo is
 * true.
 */
using UnityEngine;

public class zoomovac_offsetu_skript : MonoBehaviour
{
	public Vector3 new_offset = Vector3.zero;
	public float new_zoom = 5;

	Awesome2DCamera awe;


	// Start is called before the first frame update
	void Start()
	{
		awe = Camera.main.GetComponent<Awesome2DCamera>();
	}


	void Update()
	{

	}


	void OnTriggerEnter(Collider other)
	{
		// ak uz je panko mrtvy, tuto to radsej vobec nebudem spracovavat
		if (_game.failed_vybehlo)
			return;

		if (other.name == "torso")
		{
			// The tweens start from the camera's current values, so a second trigger blends on
			// from wherever an earlier tween left it.
			LeanTween.value(this.gameObject,awe.offset,new_offset,2).setOnUpdate((Vector3 vec_val)=>{
				awe.offset = vec_val;
			});

			LeanTween.value (this.gameObject, awe.velkost, new_zoom, 2).setOnUpdate((float val) =>{
				awe.velkost = val;
			});	
		}

	}




}//-------- skript koniec-----
