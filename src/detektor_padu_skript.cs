/*
 * Measures how far the ragdoll torso has dropped since it last rose or touched support. Each
 * physics step the detector moves to the torso, and the reference height follows it while it is
 * rising, touching "poda"-tagged ground or overlapping an "antipadacik" object. vyska_padu is that
 * reference minus the current height. These static values can be read by other scripts, and
 * antipadacik contacts drive the controller's falling and hurt calls.
 */
using UnityEngine;

public class detektor_padu_skript : MonoBehaviour {
bool dotyk_zachrancu = false;
public static float poloha_dotyk = 0f;
[HideInInspector]
public static bool dotyk = false;
/// <summary>
/// A counter rather than a flag, so leaving one of two overlapping ground triggers keeps dotyk
/// true.
/// </summary>
int pocet_dotykov = 0;

public static float vyska_padu = 0;

public static float vyska_faza1 = 3.5f;
public static float vyska_faza2 = 10f;

Rigidbody torso_rb;

move_controller_script mc;





// Use this for initialization
void Start () {
torso_rb = GameObject.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();
mc = GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>();
}
	
	void FixedUpdate () {
transform.position = torso_rb.transform.position;

if (pocet_dotykov>0){
dotyk = true;
}
else{
dotyk = false;
}

// While any of these conditions holds, vyska_padu stays at 0; it grows only during a descent, e.g.
// reference 5 with torso at 1.5 gives 3.5.
if (torso_rb.velocity.y>0 || dotyk_zachrancu == true || dotyk == true){
poloha_dotyk = transform.position.y;
}

vyska_padu = poloha_dotyk-transform.position.y;


}

void OnTriggerEnter(Collider other){
if (other.gameObject.tag=="poda"){
pocet_dotykov +=1;
}

if (other.gameObject.name.IndexOf("antipadacik")>-1 && mc.bike == false){
dotyk_zachrancu = true;
mc.odpadni = true;
mc.zacni_rotovat_pri_pade();
mc.zahraj_falling();
move_controller_script.smrt_padom = false;
}

if (other.gameObject.name.IndexOf("antipadacik")>-1 && mc.bike == true){
dotyk_zachrancu = true;

move_controller_script.smrt_padom = false;
}
}

void OnTriggerExit(Collider other){
if (other.gameObject.tag=="poda"){
pocet_dotykov -=1;
}

if (other.gameObject.name.IndexOf("antipadacik")>-1 && mc.bike == false){
dotyk_zachrancu = false;
mc.zastav_falling();
mc.zahraj_hurt();
move_controller_script.smrt_padom = false;
mc.odpadni = false;
}

if (other.gameObject.name.IndexOf("antipadacik")>-1 && mc.bike == true){
dotyk_zachrancu = false;
move_controller_script.smrt_padom = false;
mc.odpadni = false;
// On a bike, the reference height is reset to the current position, so the measured fall restarts
// from 0 here.
poloha_dotyk = transform.position.y;
vyska_padu = poloha_dotyk-transform.position.y;
}
}

}
