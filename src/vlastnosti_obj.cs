/*
 * Holds the per-object settings record vars and the component vlastnosti_obj that carries it,
 * along with flags named ukaz_ and moj_. Start finds the optional limit markers and hides them.
 * Each frame Update draws a LineRenderer line to connected_body. For names containing "joint01" or
 * "joint02" it also shows the markers at the angle or range limits when those limits are on.
 * mys_detektor sets connected_body and vars.connected_body_id, and gives vars.id its value from a
 * static counter.
 */
using UnityEngine;


// zobrazene pri kazdom objekte

[System.Serializable]
public class vars {  // pouzite na ukladanie a nacitavanie objektov

	public string name;
	/// <summary>
	/// The default of 1 is replaced when an object is spawned from the menu.
	/// </summary>
	public int id = 1;
	public int group_number;
	public Vector3 position;
	public Vector3 rotation;
	public Vector3 scale;
	public Color color = Color.white;
	public bool soft;
	public bool collide = true;
	public bool staticc = true;
	public float density = 1;
	public int hero = 1;

	public bool limit_angle;
	public float upper_angle = 180;
	public float lower_angle = -180;
	public bool use_motor;
	public float motor_torque = 10;
	public float timer;
	public float motor_speed = 10;
	public bool limit_range;
	public float upper_range = 2f;
	public float lower_range = -2f;
	public bool use2_motor;
	public float motor_force = 100;
	public float motor2_speed = 10;
	/// <summary>
	/// A plain int copy of the connected object's vars.id, set together with connected_body.
	/// </summary>
	public int connected_body_id;

	public string text = "text";

	public string description=string.Empty; // opisuje objekt

	public int background = 1; 

}




public class vlastnosti_obj : MonoBehaviour {


	public vars vars;  // musim ju dat takto aby sa tu nedefinovali premenne vytvaraju sa tam
	[Header("------------------------")]
	public bool ukaz_color = true;
	public bool ukaz_collide = true;
	public bool ukaz_static = true;
	public bool ukaz_soft;
	public bool ukaz_density = true;
	public bool ukaz_hero;

	public bool ukaz_limit_angle;
	public bool ukaz_upper_angle;
	public bool ukaz_lower_angle;
	public bool ukaz_use_motor;
	public bool ukaz_motor_torque;
	public bool ukaz_timer;
	public bool ukaz_motor_speed;

	public bool ukaz_limit_range;
	public bool ukaz_upper_range;
	public bool ukaz_lower_range;
	public bool ukaz_use2_motor;
	public bool ukaz_motor_force;
	public bool ukaz_motor2_speed;

	public bool ukaz_input_field;

	// moje vlastnosti do budocnost.....
	public bool moj_scale_able = true;
	public bool moj_rotate_able = true;
	public bool moj_copy_able = true;
	public bool moj_delete_able = true;
	[Header("------------------------")]
	public bool moj_keep_ratio;

	public Transform obr_limit_lower;
	public Transform obr_limit_upper;

	public Rigidbody connected_body;



	// Use this for initialization
	void Start () {

		obr_limit_lower = transform.Find("obr_limit_lower");
		obr_limit_upper = transform.Find("obr_limit_upper");
		// Only the lower marker is checked, so an object that has obr_limit_lower must also have
		// obr_limit_upper, or SetActive on it throws.
		if (obr_limit_lower!=null)
		{
			obr_limit_lower.gameObject.SetActive(false);
			obr_limit_upper.gameObject.SetActive(false);
		}


	}

	// Update is called once per frame
	void Update () {

		// toto netusim preco ale niektore ovladace to nadvihoval hore aby nemal 45 stupnov
		if (moj_rotate_able==false) transform.rotation=Quaternion.Euler(Vector3.zero);

		// When connected_body is set, a LineRenderer is required; only the else branch checks for
		// one. The markers are updated only in this branch, so without a connection they keep the
		// state Start gave them.
		if (connected_body!=null)
		{
			GetComponent<LineRenderer>().enabled=true;
			Vector3[] konce_ciary = new Vector3[2];
			konce_ciary[0]=transform.position;
			konce_ciary[1]=connected_body.position;
			GetComponent<LineRenderer>().SetPositions(konce_ciary);


			// ukazuju limit jointov
			if (name.IndexOf("joint01")>-1)
			{
				if (vars.limit_angle==true) 
					{
						obr_limit_lower.gameObject.SetActive(true);
						obr_limit_upper.gameObject.SetActive(true);
						// The limit angles are set as world rotations, independent of the joint's
						// own rotation.
						obr_limit_lower.rotation=Quaternion.Euler(new Vector3(0,0,vars.lower_angle));
						obr_limit_upper.rotation=Quaternion.Euler(new Vector3(0,0,vars.upper_angle));
					}
					else {
						obr_limit_lower.gameObject.SetActive(false);
						obr_limit_upper.gameObject.SetActive(false);
				}
	
			}
			if (name.IndexOf("joint02")>-1)
			{
				if (vars.limit_range==true) 
					{
						obr_limit_lower.gameObject.SetActive(true);
						obr_limit_upper.gameObject.SetActive(true);
						// The marker height follows the range and the object's world X scale. For
						// example, lower_range -2 with lossyScale.x 0.05 gives y = -2 × 0.05 × 0.8
						// = -0.08.
						obr_limit_lower.localPosition=new Vector3(-0.7f,vars.lower_range*transform.lossyScale.x*0.8f,0);
						obr_limit_upper.localPosition=new Vector3(-0.7f,vars.upper_range*transform.lossyScale.x*0.8f,0);
					}
					else {
						obr_limit_lower.gameObject.SetActive(false);
						obr_limit_upper.gameObject.SetActive(false);
				}
	
			}




		}
			else
		{
			if (GetComponent<LineRenderer>()!=null) 	GetComponent<LineRenderer>().enabled=false;
		}





	}
}
