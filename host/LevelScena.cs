// The sample level, used for every levelNNN scene: the camera with the level manager, prvky with
// six sub-levels side by side (the hero's outline, a border on each side, a flag), the ground, the
// hero spawner and the hero prefab under Resources "panko", the controls and texts on Canvas, the
// well-done and failed panels on hlavicka/Canvas, the stopwatch and the swipe detector; the goal by
// each flag, and in sub-level 1 a zoom box aimed at the first goal and an offset zoom box; the rides
// (Jazdy) and the hazards, sound objects and props (Prekazky).
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class LevelScena
{
	public static void Postav()
	{
		Camera cam = Sceny.Kamera();
		_game game = cam.gameObject.AddComponent<_game>();
		Awesome2DCamera awe = cam.gameObject.AddComponent<Awesome2DCamera>();
		awe.offset = new Vector3(0, 1, 0);
		awe.velkost = 7;
		cam.orthographicSize = awe.velkost;
		EngineHost.Prefab("panko", Panko.Postav);

		// sub-level n: outline at x 20(n-1), border at 20n-5 (and -5), flag at 20n-8; listed out of order
		Transform prvky = Sceny.Obj("prvky", null).transform;
		foreach (int n in new[] { 4, 0, 1, 6, 2, 5, 3 })
		{
			Sceny.Obj("borderciatko" + n, prvky, new Vector3(20 * n - 5, 0, 0), typeof(SpriteRenderer));
			if (n == 0) continue;
			Sceny.Obj("panko_obrys0" + n, prvky, new Vector3(20 * (n - 1), 2, 0), typeof(SpriteRenderer));
			GameObject vlajka = Sceny.Obj("vlajka" + n, prvky, new Vector3(20 * n - 8, 1, 0), typeof(SpriteRenderer));
			// the goal: ciel_skript makes its mesh collider a trigger and pushes its body
			Sceny.Obj("ciel", vlajka.transform, typeof(Rigidbody), typeof(MeshCollider), typeof(ciel_skript)).GetComponent<ciel_skript>().oneskorenie = 1;
		}
		GameObject zem = Sceny.Obj("zem", null, new Vector3(55, -1.5f, 0), typeof(BoxCollider), typeof(SpriteRenderer));
		zem.tag = "poda";
		zem.GetComponent<BoxCollider>().size = new Vector3(130, 1, 1);
		Sceny.Obj("vytvor_panka", null, typeof(vytvor_panka_skript));

		Transform canvas = Sceny.Ui("Canvas", null, 0, 0, typeof(Canvas)).transform;
		Sceny.Zvuky(canvas, "button_over", "button_click");
		Transform ovl = Sceny.Ui("ovladanie", canvas, 0, 0, typeof(_ovladanie)).transform;
		Transform pose = Sceny.Ui("pose_btn", ovl, 800, -400, typeof(Image)).transform;
		Sceny.Ui("vypln", Sceny.Ui("obr", pose, 0, 0, typeof(Image)).transform, 0, 0, typeof(Image)).GetComponent<Image>().color = new Color(1, 1, 1, 0);
		Sceny.Obj("particles_pose", pose, typeof(ParticleSystem));
		Transform info = Sceny.Ui("info_menu", canvas, 0, 300).transform;
		Sceny.Text("ulohy1_txt", info, "");
		Sceny.Text("ulohy2_txt", info, "");
		Sceny.Text("napoveda_txt", canvas, "").alpha = 0;

		Transform hlavicka = Sceny.Ui("Canvas", Sceny.Obj("hlavicka", null).transform, 0, 0, typeof(Canvas)).transform;
		GameObject wd = Panel("well_done", hlavicka, game);
		wd.AddComponent<well_done_skript>().limity = new[] { 30, 35, 40, 45, 50, 60 };
		Panel("failed", hlavicka, game);

		GameObject stopky = Sceny.Obj("stopky", null, new Vector3(0, 4, 0), typeof(stopky_skript));
		Sceny.Obj("txt", stopky.transform, typeof(TextMeshPro)).GetComponent<TextMeshPro>().text = "0";
		Sceny.Obj("swipe", null, typeof(SwipeManager));

		// zoom boxes (triggers for the torso): zoom_box aims the camera at its sibling zoom_bod
		Transform zoom = Sceny.Obj("zoomovac", null, new Vector3(8, 0, 0)).transform;
		Sceny.Obj("zoom_box", zoom, typeof(BoxCollider), typeof(zoomovac_skript)).GetComponent<BoxCollider>().isTrigger = true;
		Sceny.Obj("zoom_bod", zoom, new Vector3(4, 2, 0));
		GameObject zo = Sceny.Obj("zoomovac_offsetu", null, new Vector3(3, 0, 0), typeof(BoxCollider), typeof(zoomovac_offsetu_skript));
		zo.GetComponent<BoxCollider>().isTrigger = true;
		zo.GetComponent<zoomovac_offsetu_skript>().new_offset = new Vector3(0, 2, 0);
		zo.GetComponent<zoomovac_offsetu_skript>().new_zoom = 9;
		Jazdy.Postav();
		Prekazky.Postav();
	}

	// a panel below the screen, slid in by _game, with its menu button
	static GameObject Panel(string meno, Transform rodic, _game game)
	{
		GameObject p = Sceny.Ui(meno, rodic, 0, -1080, typeof(Image));
		Sceny.Text("nadpis_txt", p.transform, meno == "failed" ? "failed" : "well done");
		Sceny.Tlacidlo("menu_btn", Sceny.Ui("buttons", p.transform, 0, -200).transform, game.menu_btn_click);
		p.SetActive(false);
		return p;
	}
}
