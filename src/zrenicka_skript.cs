/*
 * Each frame turns the child "zrenicka" about z so that its x axis points along the direction from
 * the ragdoll's head to the pupil.
 */
using UnityEngine;

public class zrenicka_skript : MonoBehaviour
{
	Transform zrenicka;
	Transform panko;

	// Start is called before the first frame update
	void Start()
    {
		zrenicka = transform.Find("zrenicka");	
		panko = GameObject.Find("panko/ragdoll_panko/head").transform;
    }


    void Update()
    {
		Vector2 pozicia;
		float uhol;

		pozicia.x = zrenicka.position.x - panko.position.x;
		pozicia.y = zrenicka.position.y - panko.position.y;


		// For example, pupil at (0,0) with head at (-1,0) gives (1,0), so 0°. A head straight
		// below the pupil gives 90°.
		uhol = Mathf.Atan2(pozicia.y, pozicia.x) * Mathf.Rad2Deg;


		zrenicka.rotation = Quaternion.Euler(0,0,uhol);
	}
}//------ skript koniec--------
