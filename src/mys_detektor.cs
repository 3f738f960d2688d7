/*
 * Handles mouse input on menu tabs, on menu items that spawn objects, and on objects placed under
 * editacia. A "_btn" child of a tab under "menu" raises its tab from local Y -250 to -150, slides
 * every other tab to -350, and sets the static zalozka_ukazana flag, which every instance reads. A
 * "_menu" item under a tab is cloned into editacia at the cursor and given the next id from the
 * static counter on drag_camera_skript. Clicking an object under editacia moves it under
 * transformator and selects it. Releasing the mouse over an unconnected joint tries to connect it
 * to a rigidbody.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class mys_detektor : MonoBehaviour {




	private Transform transformator;
	Transform editacia;
	Transform obdlznik2;
	/// <summary>
	/// Static, so opening a tab through one instance changes how OnMouseOver behaves in all of
	/// them. While it is true, clicks on children of editacia are ignored.
	/// </summary>
	public static bool zalozka_ukazana = false;

	Camera menu_camera;
	/// <summary>
	/// Per instance, so each tab button shows the drag hint once.
	/// </summary>
	bool help_drag_object_ukazane;

	void Start () {



		// In "test_level" the component disables itself and returns before the lookups below, so
		// menu_camera, transformator, editacia and obdlznik2 stay null.
		if (SceneManager.GetActiveScene().name=="test_level")
			{
				this.enabled=false;
				if 	(GameObject.Find("menu_camera")!=null)   GameObject.Find("menu_camera").SetActive(false); 
				return;
			
			}

		menu_camera=GameObject.Find("menu/menu_camera").GetComponent<Camera>();

		 transformator= GameObject.Find("transformator").transform;
 		 editacia= GameObject.Find("editacia").transform;
 		 obdlznik2= GameObject.Find("obdlznik2").transform;

		 // Snaps every tab to its resting position, with no tween, when the scene starts.
		 zarovnaj_vsetky_zalozky();//vyrovna vsetky zalolky

	}




	void skry_vsetky_zalozky_uplne_okrem (GameObject okrem) 
	{

		zalozka_ukazana=true;//vravi ze nejaka zalozka je ukazana a ked je ukazana tak sa neda drag kamera ani znacit objekty. .
		Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=true;
		Camera.main.GetComponent<drag_camera_skript>().odprac_obdlznik();
		Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
		GameObject menu  = GameObject.Find ("menu");
		foreach (Transform child in menu.transform)
		 		{
		 			// Leaves out the tab passed in and any child whose name contains "camera". The
		 			// close icon of the tab passed in is not hidden here; the caller handles it.
		 			if (child.gameObject!=okrem && child.name.IndexOf("camera")==-1)
		 			{
						LeanTween.moveLocalY(child.gameObject,-350,0.2f);
							if (child.Find("button_btn/close01")!=null)
								{
								child.Find("button_btn/close01").GetComponent<SpriteRenderer>().enabled = false;

								}

		 			}
		 		}

	}



	void zarovnaj_vsetky_zalozky () 
	{
		zalozka_ukazana =false;//vravi ze nejaka zalozka je ukazana a ked je ukazana tak sa neda drag kamera ani znacit objekty. .
		Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=false;
		Camera.main.GetComponent<drag_camera_skript>().nedraguj_lebo_ikona=false;
		GameObject menu  = GameObject.Find ("menu");
		foreach (Transform child in menu.transform)
		 		{


		 			// Unlike skry_vsetky_zalozky_uplne_okrem, this sets the position at once, and
		 			// it also resets nedraguj_lebo_ikona so camera dragging is allowed again.
		 			if (child.name.IndexOf("camera")==-1)
		 			{
		 				Vector3 pozicia = child.localPosition;
		 				pozicia.y=-250;
						child.localPosition = pozicia;
							if (child.Find("button_btn/close01")!=null)
										{
								child.Find("button_btn/close01").GetComponent<SpriteRenderer>().enabled = false;
							  			}
		 			}
		 		}


	
	}

	void OnMouseExit()
	{
	Camera.main.GetComponent<set_cursor>().OnMouseExit();
	}


	void OnMouseOver()
	{
		// The cursor changes on hover unless a tab is open and this object is a child of editacia.
		if (!zalozka_ukazana || (zalozka_ukazana && transform.parent.name!="editacia")) 	Camera.main.GetComponent<set_cursor>().OnMouseEnter();



	// toto nech neda scale na zelenu plosinu
	if(Input.GetMouseButtonDown(0)){


		if (zalozka_ukazana && transform.parent.name=="editacia")  return;	//toto je preto lebo mi tali oznacil editaciu ako by to tu mu zavrelo oznacovanie
	

		// Vector2.zero turns the cast into a point test at the cursor. If any 2D collider is there
		// in the main camera's view, the click is marked as an icon click and handling stops.
		RaycastHit2D[] hits  = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero );
		foreach (RaycastHit2D hit in hits)
		{
			if (hit.collider!=null){
				Camera.main.GetComponent<drag_camera_skript>().nedraguj_lebo_ikona = true;
				print("ignorujem lebo je tam nejaky collider2D");
				return;
			}
		}
		// The second pass looks through menu_camera. It ignores this object's own Collider2D and
		// never rejects objects whose names contain "_menu".
		hits  = Physics2D.RaycastAll(menu_camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero );
		foreach (RaycastHit2D hit in hits)
		{
			if (hit.collider!=null && hit.collider!=GetComponent<Collider2D>() && name.IndexOf("_menu")==-1 ){

				print("22222222ignorujem lebo je tam nejaky collider2D");

				Camera.main.GetComponent<drag_camera_skript>().nedraguj_lebo_ikona = true;
				return;
			}
		}


		print("klikol si na: "+name);

		if (name.IndexOf("_btn")>-1 && transform.parent.parent!=null  && transform.parent.parent.name=="menu") 
		{
			Camera.main.GetComponent<drag_camera_skript>().nedraguj_lebo_ikona = true;
			print("je to menu ....transform.parent.gameObject.transform.localPosition.y: "+transform.parent.localPosition.y);

			// A tab resting at -250 or hidden at -350 passes this test and opens to -150. A tab
			// already raised to -150 fails it and closes back to -250, so clicking the same button
			// twice toggles it.
			if (transform.parent.localPosition.y<-170)
			{

				zalozka_ukazana =true;//vravi ze nejaka zalozka je ukazana a ked je ukazana tak sa neda drag kamera ani znacit objekty. .
				Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=true;
				Camera.main.GetComponent<drag_camera_skript>().odprac_obdlznik();
				skry_vsetky_zalozky_uplne_okrem(transform.parent.gameObject);
				LeanTween.moveLocalY(transform.parent.gameObject,-150,0.2f);
							transform.Find("close01").GetComponent<SpriteRenderer>().enabled = true;
				if (!help_drag_object_ukazane) {editacia.GetComponent<save_load>().info_load_prid(" drag object to the screen ");help_drag_object_ukazane=true;};

			}
				else 
			{
				zarovnaj_vsetky_zalozky();	
				LeanTween.moveLocalY(transform.parent.gameObject,-250,0.2f);
							transform.Find("close01").GetComponent<SpriteRenderer>().enabled = false;

			}
		}




		if (name.IndexOf("_menu")>-1 && transform.parent!=null  && transform.parent.parent!=null  && transform.parent.parent.name=="menu") 
		{
			print("vytahujem :"+name);
		
			Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
			// The clone copies the menu item. Taking "_menu" out of its name (for example
			// "box_menu" becomes "box") means it no longer matches this branch once it is placed.
			GameObject	novy_objekt = Instantiate(gameObject, mouse,Quaternion.Euler(0,0,0)) ;
			novy_objekt.name=gameObject.name;
			novy_objekt.name=novy_objekt.name.Replace("_menu",string.Empty);
			// The counter goes up before it is assigned, so each spawned object gets a new id.
			// Joints copy that id into connected_body_id.
			drag_camera_skript.id++;
			novy_objekt.GetComponent<vlastnosti_obj>().vars.id=drag_camera_skript.id;
			if (novy_objekt.GetComponent<Ferr2DT_PathTerrain>()!=null) 
			{
				// The terrain is rebuilt with a white vertex colour at alpha 200 of 255.
				novy_objekt.GetComponent<Ferr2DT_PathTerrain>().vertexColor= new Color32(255, 255, 255, 200);
				novy_objekt.GetComponent<Ferr2DT_PathTerrain>().Build(true);
			}
			novy_objekt.transform.parent=GameObject.Find("editacia").transform;
			// The clone must have a child "ikona_move" carrying drag_object_skript, or this line
			// throws.
			novy_objekt.transform.Find("ikona_move").GetComponent<drag_object_skript>().vytahovanie=true;

			// A CircleCollider2D that is a trigger is disabled on the clone; a solid one is left
			// as it is.
			if (novy_objekt.GetComponent<CircleCollider2D>()!=null &&  novy_objekt.GetComponent<CircleCollider2D>().isTrigger)
			{
				novy_objekt.GetComponent<CircleCollider2D>().enabled=false;
				print("NEvypinam CircleCollider2D");
			}


			// The divisors stack: a name containing both "object" and "joint" (without "zmensit")
			// ends up at 1/500 of the original scale.
			if (name.IndexOf("object")>-1 && name.IndexOf("zmensit")==-1)novy_objekt.transform.localScale/=20;
			if (name.IndexOf("joint")>-1)novy_objekt.transform.localScale/=25;

			if (name.IndexOf("zmensit")>-1)
			{
				// The two characters after "zmensit" are read as the divisor, so "zmensit04"
				// divides the scale by 4. Non-digits make int.Parse throw, and fewer than two
				// characters left make Substring throw.
				string stup = name.Substring(name.IndexOf("zmensit")+7,2) ;
				float delitel = int.Parse(stup);
				novy_objekt.transform.localScale/=delitel;
			}
			



			Transform obdlznik2= GameObject.Find("obdlznik2").transform;
			Transform editacia= GameObject.Find("editacia").transform;
			for(int i = obdlznik2.childCount -1; i >=0 ; i--)
			{
				Transform child = obdlznik2.GetChild(i);
				child.SetParent(editacia, true);
			}

			Camera.main.GetComponent<drag_camera_skript>().enabled=true;


	
		}
		

// Any 2D collider under the cursor in the menu camera's view ends the handler here, before the
// selection code below runs.
if (Physics2D.Raycast(menu_camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero ).collider!=null )
		{
			print("*************************************************************");
			return;
		}

		// The order matters. obdlznik2 is emptied into editacia first, then this object moves
		// under transformator, and only after that is the selection cleared and set to this
		// object.
		if (transform.parent.name=="editacia")
			{
			for(int i = obdlznik2.childCount -1; i >=0 ; i--)
			{
				Transform child = obdlznik2.GetChild(i);
				child.SetParent(editacia, true);
			}
	
			transform.parent=transformator;

			Camera.main.GetComponent<drag_camera_skript>().multiple_btn_click();
			Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
			Camera.main.GetComponent<drag_camera_skript>().oznac_objekt(gameObject);

		}






	}


		// Because this check runs inside OnMouseOver, the release only counts when the cursor is
		// over this object.
		if(Input.GetMouseButtonUp(0))
		{

				cekuj_priradenie_nekonektnuteho_jointu();

		}
	return;


	}


	/// <summary>
	/// Runs only for objects with "joint" in their name and no connected_body yet. It switches off
	/// the object's own 3D collider so the ray cannot hit itself, takes the first 3D hit and, if
	/// that hit has a Rigidbody, stores it and copies its vars.id. The hit object must carry
	/// vlastnosti_obj. The collider is switched back on whether or not anything was hit.
	/// </summary>
	public void cekuj_priradenie_nekonektnuteho_jointu()
	{
				if (name.IndexOf("joint")>-1 && GetComponent<vlastnosti_obj>().connected_body==null)
			{
			 print("cekujem priradenie*********************************************************");
			GetComponent<Collider>().enabled=false;
			RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit) ){
                  if (hit.rigidbody!=null) {
                          GetComponent<vlastnosti_obj>().connected_body=hit.rigidbody;
                          GetComponent<vlastnosti_obj>().vars.connected_body_id=hit.rigidbody.GetComponent<vlastnosti_obj>().vars.id;
			  			}
                        }
                GetComponent<Collider>().enabled=true;
			}
	}
	




}
