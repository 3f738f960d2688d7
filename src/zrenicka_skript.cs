/*
 * Each frame turns the child "zrenicka" about z so that its x axis points along the direction from
 * the ragdoll's head to the pupil.
 */
using UnityEngine;

public class zrenicka_skript : MonoBehaviour
{
	Transform zrenicka;
	Transform hlava;

	// Start is called before the first frame update
	void Start()
    {
		zrenicka = transform.Find("zrenicka");	
		hlava = GameObject.Find("panko/ragdoll_panko/head").transform;
    }


    void Update()
    {
		Vector2 smer;
		float uhol;

		smer.x = zrenicka.position.x - hlava.position.x;
		smer.y = zrenicka.position.y - hlava.position.y;


		// For example, pupil at (0,0) with head at (-1,0) gives (1,0), so 0°. A head straight
		// below the pupil gives 90°.
		uhol = Mathf.Atan2(smer.y, smer.x) * Mathf.Rad2Deg;


		zrenicka.rotation = Quaternion.Euler(0,0,uhol);
	}
}//------ skript koniec--------
