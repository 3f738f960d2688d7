/*
 * Breaks bike parts off when their hinge joint stretches too far. The script compares the current
 * distance to the connected body with the distance captured at activation. For parts not named
 * "koleso", a stretch above 7x more than one second after cas_nasadnutia forces a dismount. Wheels
 * tear off above 1.2x, or when odtrhni_koleso is set, once two seconds of the level have passed.
 * Tearing off destroys the joint and disables this script.
 */
using UnityEngine;

public class napatie_bike : MonoBehaviour {
private Joint klb;
private float vzd;
private float vzd_povod;
float napatie;

private Rigidbody rb;
private Rigidbody connected_rb;

[HideInInspector]
public Vector3 povodna_poloha;

private Transform panko;

private move_controller_script mc;

/// <summary>
/// False until the first FixedUpdate, so the nastav_hodnoty call in OnEnable does nothing before
/// Start has run. Later re-enables do recapture the rest distance.
/// </summary>
private bool aktivovany = false;

private bike_skript bs;
public float cas_nasadnutia = 0;

public bool odtrhni_koleso;

// Use this for initialization
void Start () {
panko = GameObject.Find("ragdoll_panko").transform;

klb = GetComponent<HingeJoint>();

rb = GetComponent<Rigidbody>();

povodna_poloha = transform.localPosition;

if (this.name.IndexOf("koleso")>-1){
       bs = transform.parent.GetComponent<bike_skript>();
}
else{
bs = transform.parent.parent.GetComponent<bike_skript>();
}

}

void OnEnable(){
nastav_hodnoty();
}
	
	void FixedUpdate () {
if (klb == null){return;}

if (aktivovany==false){
aktivovany = true;
nastav_hodnoty();
}

vzd = Vector3.Distance(connected_rb.position,rb.position);
napatie = vzd/vzd_povod;

// Stretch ratio times 1000, truncated: a 1.5x stretch gives 1500.
float napo = (int)(Mathf.Abs(napatie*1000));



if (this.name.IndexOf("koleso")==-1 && napo>7000 && Time.time>(cas_nasadnutia+1)){
print(this.name + " napo:   " + napo);
bs.vysadni_z_biku();
mc.odpadni = true;
}






// While mc.mrtvy is set, the wheel threshold drops from 1200 to 1020, which is a 2% stretch
// instead of 20%.
float kompenzacia_mrtviaka=1f;
if (mc.mrtvy == true){
kompenzacia_mrtviaka=0.85f;
}
if (this.name.IndexOf("koleso")>-1 && napo>1200f*kompenzacia_mrtviaka || this.name.IndexOf("koleso")>-1 && odtrhni_koleso == true){
if (Time.timeSinceLevelLoad>2){
print(this.name + " napo:   " + napo);

if (bs.obsadeny == true){
// A requested tear-off leaves the rider seated; only a stretch-driven break forces a dismount.
if (odtrhni_koleso == false){
bs.vysadni_z_biku();
mc.odpadni = true;
}
}

Destroy(klb);

this.enabled = false;
odtrhni_koleso=false;
}
}
		

	}

void nastav_hodnoty(){
// Runs only once the script is activated and a joint exists. It records the time, the connected
// body and the rest distance that napatie is divided by.
if (aktivovany == true){if (klb != null){
cas_nasadnutia = Time.time;
connected_rb = klb.connectedBody;
mc = panko.GetComponent<move_controller_script>();
vzd_povod = Vector3.Distance(connected_rb.position,rb.position);
}}}
}
