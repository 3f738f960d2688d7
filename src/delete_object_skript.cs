/*
 * Deletes the objects gathered under obdlznik2 when this icon is clicked, and hands the survivors
 * back to editacia. Start shows the sprite and collider only when the great-grandparent is named
 * "editacia", then deactivates the GameObject, so other code has to activate it before it can be
 * clicked. OnMouseDown runs vymaz, and OnMouseUp clears drag_camera_skript.zakaz_drag. Both do
 * nothing when the great-grandparent is "menu".
 */
using UnityEngine;

public class delete_object_skript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Only the third ancestor is null-checked, so the parent and grandparent must exist for
		// this expression to be read at all.
		if (transform.parent.parent.parent!=null)  
		{

			if (transform.parent.parent.parent.name!="editacia") 
			{
				GetComponent<SpriteRenderer>().enabled = false;
				GetComponent<CircleCollider2D>().enabled = false;
			}
			else 
			{
				GetComponent<SpriteRenderer>().enabled = true;
				GetComponent<CircleCollider2D>().enabled = true;
			}
		}
		gameObject.SetActive(false);
	}

	void OnMouseDown()
	{
	if (transform.parent.parent.parent!=null)  	
	{
	if (transform.parent.parent.parent.name=="menu") return;			
	}

		vymaz();



	}



public void vymaz()
	{
		Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=true;

		Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled=false;
		Transform obdlznik2= GameObject.Find("obdlznik2").transform;
		Transform editacia= GameObject.Find("editacia").transform;
		drag_camera_skript drag_camera_skript = Camera.main.GetComponent<drag_camera_skript>();
		save_load save_load=editacia.GetComponent<save_load>();
		foreach (Transform child in obdlznik2)
		{

			// Children whose names contain "ikona", and the ones named "hero" or "obdlznik", are
			// kept. A "hero" child also posts a message, cancels tweens on obdlznik2 and clears
			// the drag and selection state.
			if (child.name.IndexOf("ikona")==-1 && child.name!="hero" && child.name!="obdlznik")
				 {
				 Destroy(child.gameObject);
				} 
				else if (child.name=="hero")
				{
					save_load.info_load_prid("some object can not be deleted");
					LeanTween.cancel(obdlznik2.gameObject);
		 Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=false;
				 	Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
	
				}
			
				// This sits inside the loop, so odprac_obdlznik runs once for each child of
				// obdlznik2.
				Camera.main.GetComponent<drag_camera_skript>().odprac_obdlznik();
		}


		// The loop counts down because SetParent takes a child out of obdlznik2 and shifts the
		// indices after it. Destroy takes effect only at the end of the frame, so the children
		// marked above are still here and are moved too.
		for(int i = obdlznik2.childCount -1; i >=0 ; i--)
		{
			Transform child = obdlznik2.GetChild(i);
			child.SetParent(editacia, true);
		}
		Camera.main.GetComponent<drag_camera_skript>().enabled=true;

		Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
		Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=false;


	}




	void OnMouseUp()
	{	
		if (transform.parent.parent.parent!=null)  	
	{
	if (transform.parent.parent.parent.name=="menu") 
	{
		print("pustil som vytiahnuty.... "+name);
		return;
	}			
	}

		Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=false;


	}




}
