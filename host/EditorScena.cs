// The "level_editor" scene: the editor camera (pans, holds the selection), editacia with the placed
// objects and the hero, the selection (obdlznik, obdlznik2, transformator), the icons with their
// scripts, the item menu with its own camera and two tabs, the grid and the info text.
using System;
using UnityEngine;

public static class EditorScena
{
	public static void Postav()
	{
		Camera kamera = Sceny.Kamera();
		kamera.orthographicSize = 10;
		kamera.transform.position = new Vector3(15, 0, -10);
		// Pulled objects land on the camera's own plane (ScreenToWorldPoint at depth 0), so the
		// editor camera draws and picks from behind it.
		kamera.nearClipPlane = -20;
		kamera.gameObject.AddComponent<drag_camera_skript>();

		Transform canvas = Sceny.Ui("Canvas", null, 0, 0).transform;
		Sceny.Text("info_load_txt", canvas, "");

		// The level being edited; ids and the group number go on from these.
		Transform editacia = Sceny.Obj("editacia", null, typeof(save_load)).transform;
		vlastnosti_obj hero = Objekt("hero", editacia, 5, -5, 1, 1, true);
		hero.transform.localScale = new Vector3(1, 2, 1);
		hero.ukaz_hero = true;
		hero.moj_scale_able = false;
		hero.moj_rotate_able = false;
		Objekt("box_object", editacia, 10, 2, 2, 2, true);
		Objekt("me", editacia, 20, -5, 1, 3, true).moj_scale_able = false;
		Teren("terrain_zmensit10", editacia, 15, -7, 4, 1, 4);
		Objekt("kolo_object", editacia, 25, 2, 2, 5, true).moj_keep_ratio = true;
		// A group: its members (with group_skript) under one object.
		Transform skupina = Objekt("skupina_object", editacia, 6, 5, 1, 6, false).transform;
		vlastnosti_obj a = Objekt("plank_object", skupina, -1, 0, 1, 7, true), b = Objekt("plank_object", skupina, 2, 0, 1, 8, true);
		foreach (vlastnosti_obj v in new[] { a, b })
		{
			v.vars.group_number = 1;
			group_skript g = v.gameObject.AddComponent<group_skript>();
			g.poradove_cislo = 1;
			g.objekty.Add(a.gameObject);
			g.objekty.Add(b.gameObject);
		}

		// The selection: the rectangle with its corners and edges, its holder (kept at 100, as
		// scale_object_skript's skalar expects) and the holder of picked objects.
		GameObject obdlznik = Sceny.Obj("obdlznik", null, typeof(SpriteRenderer), typeof(BoxCollider));
		obdlznik.GetComponent<SpriteRenderer>().enabled = false;
		obdlznik.GetComponent<BoxCollider>().enabled = false;
		Sceny.Obj("roh1", obdlznik.transform, new Vector3(-0.5f, 0.5f, 0));
		Sceny.Obj("roh3", obdlznik.transform, new Vector3(0.5f, 0.5f, 0));
		Sceny.Obj("edge_left", obdlznik.transform, new Vector3(-0.5f, -0.5f, 0));
		Sceny.Obj("edge_right", obdlznik.transform, new Vector3(0.5f, -0.5f, 0));
		Sceny.Obj("obdlznik2", null).transform.localScale = new Vector3(100, 100, 1);
		Sceny.Obj("transformator", null);

		// The icons, hidden until something is selected; they keep their size to the zoom.
		Transform move = Ikona("ikona_move", Sceny.Obj("ikony", null).transform, 0, 0, typeof(drag_object_skript)).transform;
		Ikona("ikona_rotate", move, 0, 0, typeof(velkost_podla_kamery), typeof(rotate_object_skript)).GetComponent<rotate_object_skript>().cislo_rohu = 3;
		Ikona("ikona_copy", move, -1.2f, -1.5f, typeof(velkost_podla_kamery), typeof(copy_object_skript));
		Ikona("ikona_delete", move, 0, -1.5f, typeof(velkost_podla_kamery), typeof(delete_object_skript));
		Ikona("ikona_mirror", move, 1.2f, -1.5f, typeof(velkost_podla_kamery), typeof(mirror_object_skript));
		Ikona("ikona_left", move, 0, 0, typeof(velkost_podla_kamery), typeof(scale_object_skript));
		Ikona("ikona_right", move, 0, 0, typeof(velkost_podla_kamery), typeof(scale_object_skript));
		foreach (velkost_podla_kamery v in move.GetComponentsInChildren<velkost_podla_kamery>()) v.koef = 10;

		// The item menu, seen by its own camera one unit to a pixel; tabs at the bottom.
		Transform menu = Sceny.Obj("menu", null, new Vector3(0, -5000, 0)).transform;
		Sceny.Obj("menu_camera", menu, new Vector3(0, 0, -10), typeof(Camera)).GetComponent<Camera>().orthographicSize = 540;
		Transform objekty = Zalozka("objects", menu, -800);
		Objekt("box_object_menu", objekty, 0, -340, 40, 1, true);
		Objekt("kolo_object_zmensit50_menu", objekty, 100, -340, 50, 1, true).moj_keep_ratio = true;
		Teren("terrain_zmensit10_menu", objekty, 200, -340, 40, 10, 1);
		Transform klby = Zalozka("joints", menu, -600);
		Klb("joint01_menu", klby, 0);
		Klb("joint02_menu", klby, 100);

		// The grid: one line of each kind, which mreza_skript repeats.
		Transform mreza = Sceny.Obj("mreza", null, typeof(mreza_skript)).transform;
		Ciara("zvisle", mreza, 0, 0, new Vector3(0, 80, 0));
		Ciara("vodorovne", mreza, 720, 80, new Vector3(720, 0, 0));
	}

	static void Teren(string meno, Transform rodic, float x, float y, float sirka, float vyska, int id)
	{
		vlastnosti_obj t = Objekt(meno, rodic, x, y, 1, id, false);
		t.transform.localScale = new Vector3(sirka, vyska, 1);
		t.gameObject.AddComponent<Ferr2DT_PathTerrain>();
	}

	// A placed object or a menu item: sprite, collider, body, properties, mouse detector, and the
	// hidden move icon that carries it while it is pulled out of the menu.
	static vlastnosti_obj Objekt(string meno, Transform rodic, float x, float y, float mierka, int id, bool teleso)
	{
		GameObject go = Sceny.Obj(meno, rodic, new Vector3(x, y, 0), typeof(SpriteRenderer), typeof(BoxCollider));
		go.transform.localScale = new Vector3(mierka, mierka, 1);
		if (teleso) go.AddComponent<Rigidbody>().isKinematic = true;
		vlastnosti_obj v = go.AddComponent<vlastnosti_obj>();
		v.vars = new vars { name = meno.Replace("_menu", ""), id = id };
		go.AddComponent<mys_detektor>();
		Ikona("ikona_move", go.transform, 0, 0, typeof(drag_object_skript));
		return v;
	}

	// A joint item: its line to the connected body and its two limit marks; joint01 holds an angle
	// limit, joint02 a range limit.
	static void Klb(string meno, Transform tab, float x)
	{
		vlastnosti_obj v = Objekt(meno, tab, x, -340, 25, 1, false);
		v.moj_scale_able = false;
		v.ukaz_color = v.ukaz_density = false;
		v.vars.limit_angle = v.ukaz_limit_angle = v.ukaz_upper_angle = v.ukaz_lower_angle = meno.StartsWith("joint01");
		v.vars.limit_range = v.ukaz_limit_range = v.ukaz_upper_range = v.ukaz_lower_range = meno.StartsWith("joint02");
		v.gameObject.AddComponent<LineRenderer>().enabled = false;
		Sceny.Obj("obr_limit_lower", v.transform, typeof(SpriteRenderer));
		Sceny.Obj("obr_limit_upper", v.transform, typeof(SpriteRenderer));
	}

	// A tab: its button (with the close mark) sticks out above the items.
	static Transform Zalozka(string meno, Transform menu, float x)
	{
		Transform tab = Sceny.Obj(meno, menu, new Vector3(x, -250, 0)).transform;
		GameObject btn = Sceny.Obj("button_btn", tab, new Vector3(0, -240, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(mys_detektor));
		btn.GetComponent<BoxCollider2D>().size = new Vector2(160, 60);
		Sceny.Obj("close01", btn.transform, new Vector3(60, 0, 0), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		return tab;
	}

	static GameObject Ikona(string meno, Transform rodic, float x, float y, params Type[] skripty)
	{
		GameObject go = Sceny.Obj(meno, rodic, new Vector3(x, y, 0), typeof(SpriteRenderer), typeof(CircleCollider2D));
		go.GetComponent<SpriteRenderer>().enabled = false;
		go.GetComponent<CircleCollider2D>().enabled = false;
		foreach (Type t in skripty) go.AddComponent(t);
		return go;
	}

	static void Ciara(string meno, Transform mreza, float x, float y, Vector3 polovica)
	{
		LineRenderer c = Sceny.Obj(meno, mreza, new Vector3(x, y, 5), typeof(LineRenderer)).GetComponent<LineRenderer>();
		c.useWorldSpace = false;
		c.SetPositions(new[] { -polovica, polovica });
	}
}
