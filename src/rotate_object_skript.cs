/*
 * Turns the grandparent object around its parent's position so it follows the cursor's angle, in
 * 5-degree steps. Update pins the handle to corner roh1 or roh3 of "obdlznik" according to
 * cislo_rohu. OnMouseDown stores pov_uhol, the current z angle of obdlznik2 minus the cursor's
 * angle, and OnMouseDrag adds it back, so the object keeps its rotation at the moment of grabbing
 * instead of jumping to the cursor. Dragging disables drag_camera_skript, and OnMouseUp enables it
 * again and clears the selection.
 */
using UnityEngine;

public class rotate_object_skript : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	private float _lockedYPosition;

	private Transform ikona_move;

	public float step=10;
	private float pov_uhol;
	public bool rotacia_stlacena;


	Transform roh1;
	Transform roh3;
	Transform obdlznik2;

public int cislo_rohu;

public 	int pocet_kliknuti_rotate;

	// Use this for initialization
	void Start () {

		ikona_move = GameObject.Find("ikona_move").transform;

		roh1=GameObject.Find("obdlznik/roh1").transform;
		roh3=GameObject.Find("obdlznik/roh3").transform;
		obdlznik2=GameObject.Find("obdlznik2").transform;

		// Unlike the delete icon, visibility depends on the grandparent being named "editacia".
		if (transform.parent.parent!=null) 
		{
			if (transform.parent.parent.name!="editacia") 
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


	}
	
	void Update() {


	if (cislo_rohu==1) transform.position=roh1.position;
	if (cislo_rohu==3) transform.position=roh3.position;


	}




	void OnMouseDown () {

	rotacia_stlacena=true;		

	if (transform.parent.parent.parent!=null)  	
	{
	if (transform.parent.parent.parent.name=="menu") return;			
	}

		Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=true;
		Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled=false;


		Vector3 mouse = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
        Vector3 f = Camera.main.ScreenToWorldPoint(mouse);

		// Atan2 gives the angle in degrees, from -180 to 180, from the parent's position to the
		// cursor.
		float uhol=Mathf.Atan2(f.y-transform.parent.position.y, f.x-transform.parent.position.x) * Mathf.Rad2Deg;

pocet_kliknuti_rotate++;
print("pocet_kliknuti_rotate :"+pocet_kliknuti_rotate);
if (pocet_kliknuti_rotate>1) 
{
  pov_uhol=obdlznik2.rotation.eulerAngles.z -uhol;
 }
 else
 {
 	pov_uhol=obdlznik2.rotation.eulerAngles.z -uhol;
 }

print("pov_uhol:"+pov_uhol);

	}




	public void OnMouseDrag() 	{

	if (transform.parent.parent.parent!=null)  	
	{
	if (transform.parent.parent.parent.name=="menu") return;			
	}

		Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled=false;
		Vector3 mouse = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
        Vector3 f = Camera.main.ScreenToWorldPoint(mouse)+offset;
		float uhol=Mathf.Atan2(f.y-transform.parent.position.y, f.x-transform.parent.position.x) * Mathf.Rad2Deg;

		uhol+=pov_uhol;

		float stup = 5;
		// Rounds to the nearest 5 degrees. For example, 47.3 becomes round(9.46) × 5 = 45.
		uhol=Mathf.Round(uhol/stup)*stup;

		// The rotation is applied to the grandparent, while the angle is measured around the
		// parent and offset from obdlznik2's rotation.
		transform.parent.parent.rotation= Quaternion.Euler(0f,0f,uhol);	
		Camera.main.GetComponent<drag_camera_skript>().enabled=false;

		}


	void OnMouseUp()
	{	
		rotacia_stlacena=false;

		if (transform.parent.parent.parent!=null)  	
		{
			if (transform.parent.parent.parent.name=="menu") return;			
		}

		Camera.main.GetComponent<drag_camera_skript>().zakaz_drag=false;
		Camera.main.GetComponent<drag_camera_skript>().enabled=true;
		Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
	}




}
