// The level editor (E1-E10) as the level_editor scene joins its scripts. The mouse is given as
// Unity gives it: the button state, then OnMouseDown/OnMouseOver to the object under the pointer
// in the frame of the press, OnMouseDrag while held, OnMouseUp/OnMouseOver on release.
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor rebuilds the level_editor scene
/// before every test and no test sees another's objects.
/// </summary>
public class EditorTesty : Zaklad
{
	public EditorTesty()
	{
		Sceny.Zaregistruj();
		EngineHost.Spusti("level_editor");
		// One step is run so the scene's scripts have started before a test touches them.
		EngineHost.Krok();
	}

	// No script may have thrown on the way.
	public override void Dispose() { base.Dispose(); Assert.Empty(EngineHost.Chyby); }

	/// <summary>
	/// Tests also use this to prove an object is gone, by asserting a null result.
	/// </summary>
	static GameObject O(string cesta) { return Prikazy.Najdi(cesta); }
	/// <summary>
	/// Read from the main camera on each use, not cached.
	/// </summary>
	static drag_camera_skript Dcs { get { return Camera.main.GetComponent<drag_camera_skript>(); } }
	static Transform Obdlznik2 { get { return O("obdlznik2").transform; } }
	static TextMeshProUGUI Info { get { return O("Canvas/info_load_txt").GetComponent<TextMeshProUGUI>(); } }

	/// <summary>
	/// Tells whether an icon under ikona_move is shown, by its SpriteRenderer being enabled.
	/// </summary>
	static bool Sprite(string ikona) { return O("ikona_move/" + ikona).GetComponent<SpriteRenderer>().enabled; }
	/// <summary>
	/// Compares x and y within 0.001 and ignores z; the vector is printed when the check fails.
	/// </summary>
	static void Blizko(float x, float y, Vector3 v) { Assert.True(Mathf.Abs(v.x - x) < 1e-3f && Mathf.Abs(v.y - y) < 1e-3f, v.ToString()); }
	/// <summary>
	/// Turns a world point into a screen point through the main camera, so the pointer lands over
	/// that spot of the level.
	/// </summary>
	static void Mys(Vector3 svet) { EngineHost.Mys(Camera.main.WorldToScreenPoint(svet)); }
	/// <summary>
	/// Menu items are seen through menu_camera, so their screen point must come from that camera
	/// and not the main one.
	/// </summary>
	static void MysMenu(GameObject go) { EngineHost.Mys(O("menu/menu_camera").GetComponent<Camera>().WorldToScreenPoint(go.transform.position)); }
	/// <summary>
	/// Sends go the events of a press; DontRequireReceiver lets the object lack handlers without an
	/// error.
	/// </summary>
	static void Dole(GameObject go) { EngineHost.Drz(KeyCode.Mouse0, true); go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver); go.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver); }
	static void Hore(GameObject go) { EngineHost.Drz(KeyCode.Mouse0, false); go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver); go.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver); }
	/// <summary>
	/// A step between press and release lets scripts see the button held for one frame, and a step
	/// after the release lets them react to it.
	/// </summary>
	static void Klik(GameObject go) { Dole(go); EngineHost.Krok(); Hore(go); EngineHost.Krok(); }
	// A click on a placed object where it lies.
	static void Oznac(string meno) { GameObject go = O("editacia/" + meno); Mys(go.transform.position); Klik(go); }
	// Drags a selection icon from one world point to another.
	static void Tahaj(string ikona, Vector3 od, Vector3 kam)
	{
		// An empty ikona gives the move icon itself; "/ikona_rotate" and the like give its
		// children.
		GameObject go = O("obdlznik2/ikona_move" + ikona);
		Mys(od); Dole(go); EngineHost.Krok();
		// OnMouseDrag is sent once, after the pointer has reached kam, so the script reads the end
		// position in that frame.
		Mys(kam); go.SendMessage("OnMouseDrag"); EngineHost.Krok();
		Hore(go); EngineHost.Krok();
	}
	/// <summary>
	/// The 0.3 s wait lets the tab finish moving before a test reads its position.
	/// </summary>
	static void Zalozka(string tab) { GameObject b = O(tab + "/button_btn"); MysMenu(b); Klik(b); EngineHost.Bez(0.3f); }
	// Opens the tab, pulls the item out and lets it go at a world point; returns the new object.
	static GameObject Vytiahni(string tab, string item, Vector3 kam)
	{
		Zalozka(tab);
		GameObject i = O(tab + "/" + item + "_menu");
		MysMenu(i); Dole(i); EngineHost.Krok();
		// The new object is taken as the last child of editacia.
		GameObject novy = O("editacia").transform.Cast<Transform>().Last().gameObject;
		Mys(kam); EngineHost.Krok();
		// The release goes to the new object, which follows the pointer until this release, as E1
		// shows.
		Hore(novy); EngineHost.Krok();
		return novy;
	}

	[Fact]
	public void E1_zalozka_sa_vysunie_zatvori_a_napoveda_je_raz()
	{
		Zalozka("objects");
		// Opened, the objects tab rises from -250 to -150 while the joints tab drops to -350.
		Assert.Equal(-150, O("menu/objects").transform.localPosition.y, 3);
		Assert.Equal(-350, O("menu/joints").transform.localPosition.y, 3);
		Assert.True(O("objects/button_btn/close01").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Dcs.zakaz_drag);
		Assert.Equal(" drag object to the screen ", Info.text);
		Assert.Equal(1, Info.alpha);

		Zalozka("objects");
		Assert.Equal(-250, O("menu/objects").transform.localPosition.y, 3);
		Assert.Equal(-250, O("menu/joints").transform.localPosition.y, 3);
		Assert.False(O("objects/button_btn/close01").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Dcs.zakaz_drag);

		// After 3 s the hint has faded, and reopening the tab leaves its alpha at 0, so the hint
		// shows only the first time.
		EngineHost.Bez(3);
		Zalozka("objects");
		Assert.Equal(-150, O("menu/objects").transform.localPosition.y, 3);
		Assert.Equal(0, Info.alpha);
	}

	[Fact]
	public void E1_vytiahnuty_objekt_ide_za_mysou_do_pustenia()
	{
		Zalozka("objects");
		GameObject i = O("objects/box_object_menu");
		MysMenu(i); Dole(i); EngineHost.Krok();
		GameObject novy = O("editacia").transform.Cast<Transform>().Last().gameObject;
		Assert.Equal("box_object", novy.name);
		// In a fresh scene the first new object gets id 9; later ones count up, 10 and 11 in the
		// next test.
		Assert.Equal(9, novy.GetComponent<vlastnosti_obj>().vars.id);
		Blizko(2, 2, novy.transform.localScale);
		Mys(new Vector3(12, 3, 0)); EngineHost.Krok();
		Blizko(12, 3, novy.transform.position);
		Hore(novy); EngineHost.Krok();
		// Once released, moving the pointer on to x 20 leaves the object at x 12, and the tab is
		// back at -250.
		Mys(new Vector3(20, 3, 0)); EngineHost.Krok();
		Blizko(12, 3, novy.transform.position);
		Assert.Equal(-250, O("menu/objects").transform.localPosition.y, 3);
	}

	[Fact]
	public void E1_mierka_podla_druhu_a_teren_sa_postavi()
	{
		GameObject kolo = Vytiahni("objects", "kolo_object_zmensit50", new Vector3(12, 5, 0));
		GameObject klb = Vytiahni("joints", "joint01", new Vector3(14, 5, 0));
		GameObject teren = Vytiahni("objects", "terrain_zmensit10", new Vector3(16, 5, 0));
		// Each kind gets its own scale: the box 2 by 2 above, the wheel and the joint 1 by 1, the
		// terrain 4 by 1.
		Blizko(1, 1, kolo.transform.localScale);
		Blizko(1, 1, klb.transform.localScale);
		Blizko(4, 1, teren.transform.localScale);
		Assert.Equal(new[] { 9, 10, 11 }, new[] { kolo, klb, teren }.Select(g => g.GetComponent<vlastnosti_obj>().vars.id));
		Ferr2DT_PathTerrain f = teren.GetComponent<Ferr2DT_PathTerrain>();
		// The terrain's vertex colour is white at alpha 200 of 255, and its mesh is built exactly
		// once.
		Assert.Equal((Color)new Color32(255, 255, 255, 200), f.vertexColor);
		Assert.Equal(1, f.buildCount);
	}

	[Fact]
	public void E2_klik_oznaci_objekt_s_ikonami_podla_vlastnosti()
	{
		Oznac("box_object");
		Assert.Equal("box_object", drag_camera_skript.selected.name);
		Assert.Equal("obdlznik2", drag_camera_skript.selected.transform.parent.name);
		// Selecting moves the object under obdlznik2, which stands where the box lay, at (10, 2).
		Blizko(10, 2, Obdlznik2.position);
		Assert.True(O("obdlznik2/ikona_move").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Sprite("ikona_left"));
		Assert.True(Sprite("ikona_rotate"));

		Oznac("hero");
		Assert.Equal("hero", drag_camera_skript.selected.name);
		// A plain click on the hero releases the box from obdlznik2; the hero's icons show copy
		// and delete but not left or rotate.
		Assert.Null(O("obdlznik2/box_object"));
		Assert.False(Sprite("ikona_left"));
		Assert.False(Sprite("ikona_rotate"));
		Assert.True(Sprite("ikona_copy"));
		Assert.True(Sprite("ikona_delete"));
	}

	[Fact]
	public void E2_klik_pod_ikonou_alebo_menu_neoznaci()
	{
		Oznac("kolo_object");
		GameObject box = O("editacia/box_object");
		box.transform.position = O("obdlznik2/kolo_object").transform.position;
		// The box now lies where the selected wheel's icons are, so this click keeps the wheel
		// selected and leaves the box in editacia.
		Mys(box.transform.position); Klik(box);
		Assert.Equal("kolo_object", drag_camera_skript.selected.name);
		Assert.Equal("editacia", box.transform.parent.name);

		Dcs.odznac_vsetko();
		MysMenu(O("objects/button_btn"));
		// The box is put under the pointer while the pointer is over the menu button, so the press
		// on it raises nedraguj_lebo_ikona and selects nothing.
		box.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 10);
		Dole(box);
		Assert.True(Dcs.nedraguj_lebo_ikona);
		EngineHost.Krok(); Hore(box); EngineHost.Krok();
		Assert.Null(drag_camera_skript.selected);
		Assert.Equal(-250, O("menu/objects").transform.localPosition.y, 3);
	}

	[Fact]
	public void E3_presun_drzi_uchop_a_teren_sa_prichyti()
	{
		Oznac("box_object");
		// The box moves by the pointer's shift of (3, 1) and keeps the grab offset: (10, 2)
		// becomes (13, 3).
		Tahaj("", new Vector3(10.5f, 2.5f, 0), new Vector3(13.5f, 3.5f, 0));
		Blizko(13, 3, O("box_object").transform.position);

		Oznac("terrain_zmensit10");
		// The pointer moves by (2.3, 2.4), yet the terrain ends on the whole coordinates (18, -4).
		Tahaj("", new Vector3(15, -7, 0), new Vector3(17.3f, -4.6f, 0));
		Blizko(18, -4, O("terrain_zmensit10").transform.position);
	}

	[Fact]
	public void E4_rotacia_podla_uhla_mysi_po_5_stupnoch()
	{
		Oznac("box_object");
		Vector3 stred = new Vector3(10, 2, 0);
		float r = Mathf.Sqrt(2);
		// A point at angle a on a circle of radius √2 around the box's centre, so 45° is the
		// corner (11, 3).
		Vector3 uhol(float a) { return stred + new Vector3(Mathf.Cos(a * Mathf.Deg2Rad), Mathf.Sin(a * Mathf.Deg2Rad), 0) * r; }
		// The turn snaps to 5° steps: 32° gives 30, and the rotation also clears the selection.
		Tahaj("/ikona_rotate", uhol(45), uhol(45 + 32));
		Assert.Equal(30, O("editacia/box_object").transform.eulerAngles.z, 2);
		Assert.Null(drag_camera_skript.selected);

		Oznac("box_object");
		// From 30, a turn of -13° gives 17, which snaps to 15.
		Tahaj("/ikona_rotate", uhol(90), uhol(90 - 13));
		Assert.Equal(15, O("editacia/box_object").transform.eulerAngles.z, 2);

		// After a half turn the next selection's icons stand straight, copy and delete below.
		Oznac("box_object");
		Tahaj("/ikona_rotate", uhol(45), uhol(45 + 180));
		Oznac("kolo_object");
		Assert.Equal(0, O("obdlznik2/ikona_move").transform.eulerAngles.z, 2);
		Blizko(25, 0.5f, O("ikona_move/ikona_delete").transform.position);
	}

	[Fact]
	public void E5_skala_podla_pomeru_mysi_s_minimom()
	{
		Oznac("box_object");
		// The pointer's distance from the centre x 10 grows from 1 to 2, so the x scale doubles
		// from 2 to 4 and y stays 2; no skalar object is left behind.
		Tahaj("/ikona_right", new Vector3(11, 1, 0), new Vector3(12, 1, 0));
		Assert.Equal(new Vector3(4, 2, 1), O("editacia/box_object").transform.localScale);
		Assert.Null(O("skalar"));

		Oznac("box_object");
		// This drag ends on the box's centre, and the box ends at the minimum scale of 1 by 1.
		Tahaj("/ikona_left", new Vector3(8, 1, 0), new Vector3(10, 2, 0));
		Assert.Equal(new Vector3(1, 1, 1), O("editacia/box_object").transform.localScale);
	}

	[Fact]
	public void E5_zachovany_pomer_stran()
	{
		Oznac("kolo_object");
		// The wheel's x and y scale change together, ending at 4 by 4.
		Tahaj("/ikona_right", new Vector3(26, 1, 0), new Vector3(27, 1, 0));
		Assert.Equal(new Vector3(4, 4, 1), O("editacia/kolo_object").transform.localScale);
	}

	[Fact]
	public void E6_kopia_ma_nove_id_a_posunie_sa()
	{
		Oznac("box_object");
		Klik(O("ikona_move/ikona_copy"));
		EngineHost.Bez(0.4f);
		// The copy becomes the selection under obdlznik2, shifted by (2, 2), while the original
		// stays at (10, 2) in editacia.
		GameObject kopia = drag_camera_skript.selected;
		Assert.Equal("box_object", kopia.name);
		Assert.Equal(9, kopia.GetComponent<vlastnosti_obj>().vars.id);
		Assert.Equal("obdlznik2", kopia.transform.parent.name);
		Blizko(12, 4, kopia.transform.position);
		Blizko(10, 2, O("editacia/box_object").transform.position);
		Assert.False(Dcs.zakaz_drag);
	}

	[Fact]
	public void E6_hrdina_sa_nekopiruje()
	{
		Oznac("hero");
		Klik(O("ikona_move/ikona_copy"));
		EngineHost.Bez(0.4f);
		// Only one hero remains, no selection marker is left under obdlznik2, and camera drag is
		// allowed again.
		Assert.Single(O("editacia").transform.Cast<Transform>().Where(t => t.name == "hero"));
		Assert.Equal("some objects can not be copied", Info.text);
		Assert.Empty(Obdlznik2.GetComponentsInChildren<mys_detektor>());
		Assert.False(Dcs.zakaz_drag);
	}

	// the group's object selected, or its members picked straight into the selection
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void E6_kopia_skupiny_dostane_nove_cislo_a_spolocny_zoznam(bool clenovia)
	{
		GameObject skupina = O("editacia/skupina_object");
		GameObject[] dosky = skupina.GetComponentsInChildren<group_skript>().Select(g => g.gameObject).ToArray();
		// Copying either way must give the same result.
		foreach (GameObject go in clenovia ? dosky : new[] { skupina }) Dcs.oznac_objekt(go);
		O("ikona_move/ikona_copy").GetComponent<copy_object_skript>().kopiruj();
		EngineHost.Krok();
		// The group counter rises to 2; both copies carry 2 and list each other, while the
		// originals keep 1 and their own list.
		Assert.Equal(2, drag_camera_skript.poradove_cislo_group);
		group_skript[] kopie = Obdlznik2.GetComponentsInChildren<group_skript>();
		Assert.Equal(2, kopie.Length);
		foreach (group_skript g in kopie)
		{
			Assert.Equal(2, g.poradove_cislo);
			Assert.Equal(kopie.Select(k => k.gameObject), g.objekty);
		}
		Assert.Equal(1, dosky[0].GetComponent<group_skript>().poradove_cislo);
		Assert.Equal(dosky, dosky[1].GetComponent<group_skript>().objekty);
	}

	[Fact]
	public void E7_zmaze_vyber_okrem_hrdinu()
	{
		Dcs.oznac_objekt(O("editacia/box_object"));
		Dcs.oznac_objekt(O("editacia/hero"));
		Klik(O("ikona_move/ikona_delete"));
		// The box is deleted and the hero stays in editacia, with a message and the selection
		// cleared.
		Assert.Null(O("box_object"));
		Assert.Equal("editacia", O("hero").transform.parent.name);
		Assert.Equal("some object can not be deleted", Info.text);
		Assert.Null(drag_camera_skript.selected);
	}

	[Fact]
	public void E8_zrkadli_vyber_no_me_ostane_neotocene()
	{
		Dcs.oznac_objekt(O("editacia/box_object"));
		Dcs.oznac_objekt(O("editacia/me"));
		Klik(O("ikona_move/ikona_mirror"));
		// The box's x scale flips from 2 to -2, "me" keeps 1, and the selection is emptied.
		Assert.Equal(-2, O("editacia/box_object").transform.localScale.x, 3);
		Assert.Equal(1, O("editacia/me").transform.localScale.x, 3);
		Assert.Equal(0, Obdlznik2.childCount);

		// The next selection's copy icon stands left again, and the camera pans.
		Oznac("kolo_object");
		Blizko(23.8f, 0.5f, O("ikona_move/ikona_copy").transform.position);
		EngineHost.Mys(new Vector2(900, 500));
		EngineHost.Drz(KeyCode.Mouse0, true); EngineHost.Krok();
		EngineHost.Mys(new Vector2(800, 500)); EngineHost.Krok();
		// The camera starts at x 15; dragging 100 pixels left pans it right by 100 × 20 / 1080,
		// the view's world height (twice orthographicSize) over 1080 screen pixels.
		Assert.Equal(15 + 100 * 20f / 1080, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void E9_klb_pusteny_na_teleso_sa_pripoji_a_kresli_ciaru()
	{
		GameObject kolo = Vytiahni("objects", "kolo_object_zmensit50", new Vector3(12, 6, 0));
		GameObject klb = Vytiahni("joints", "joint01", new Vector3(12.2f, 6, 0));
		vlastnosti_obj v = klb.GetComponent<vlastnosti_obj>();
		// A joint dropped 0.2 from the wheel connects to it and records the wheel's id 9.
		Assert.Same(kolo.GetComponent<Rigidbody>(), v.connected_body);
		Assert.Equal(9, v.vars.connected_body_id);
		EngineHost.Krok();
		LineRenderer l = klb.GetComponent<LineRenderer>();
		Assert.True(l.enabled);
		// After one step the joint's line is shown, its second point on the wheel at (12, 6).
		Blizko(12, 6, l.GetPosition(1));

		GameObject volny = Vytiahni("joints", "joint01", new Vector3(20, 8, 0));
		// A joint dropped far from any body stays unconnected, and its line is hidden.
		Assert.Null(volny.GetComponent<vlastnosti_obj>().connected_body);
		EngineHost.Krok();
		Assert.False(volny.GetComponent<LineRenderer>().enabled);
	}

	[Fact]
	public void E9_limity_uhla_a_rozsahu()
	{
		GameObject k1 = Vytiahni("joints", "joint01", new Vector3(25, 2, 0));
		GameObject k2 = Vytiahni("joints", "joint02", new Vector3(25.8f, 2, 0));
		EngineHost.Krok();
		// The second joint, dropped at x 25.8, connects to the placed kolo_object.
		Assert.Same(O("kolo_object").GetComponent<Rigidbody>(), k2.GetComponent<vlastnosti_obj>().connected_body);
		// The items carry their limits, so the marks show once connected.
		Assert.True(k1.transform.Find("obr_limit_upper").gameObject.activeSelf);
		// The lower mark turns to 180°, and the second joint's marks sit at y -1.6 and 1.6.
		Assert.Equal(180, k1.transform.Find("obr_limit_lower").eulerAngles.z, 2);
		Assert.Equal(new Vector3(-0.7f, -1.6f, 0), k2.transform.Find("obr_limit_lower").localPosition);
		Assert.Equal(new Vector3(-0.7f, 1.6f, 0), k2.transform.Find("obr_limit_upper").localPosition);
		// Switching the angle limit off hides the marks after one step.
		k1.GetComponent<vlastnosti_obj>().vars.limit_angle = false;
		EngineHost.Krok();
		Assert.False(k1.transform.Find("obr_limit_lower").gameObject.activeSelf);
	}

	[Fact]
	public void E10_mriezka_ikony_podla_zoomu_a_posun_kamery()
	{
		Transform[] zvisle = O("mreza").transform.Cast<Transform>().Where(t => t.name == "zvisle(Clone)").ToArray();
		Transform[] vodorovne = O("mreza").transform.Cast<Transform>().Where(t => t.name == "vodorovne(Clone)").ToArray();
		// The grid lines are clones found by name under mreza: 145 vertical ones ending at x 1440
		// and 17 horizontal ones ending at y -80.
		Assert.Equal(145, zvisle.Length);
		Assert.Equal(17, vodorovne.Length);
		Assert.Equal(1440, zvisle[144].position.x);
		Assert.Equal(-80, vodorovne[16].position.y, 3);

		Camera.main.orthographicSize = 20;
		EngineHost.Krok();
		// At orthographicSize 20 the icons are drawn at scale 2 after one step.
		Assert.Equal(new Vector3(2, 2, 2), O("ikona_move/ikona_rotate").transform.localScale);

		Vector3 kam = Camera.main.transform.position;
		EngineHost.Mys(new Vector2(900, 500));
		EngineHost.Drz(KeyCode.Mouse0, true); EngineHost.Krok(); EngineHost.Krok();
		EngineHost.Mys(new Vector2(800, 500)); EngineHost.Krok();
		// With orthographicSize 20 the view is 40 high, so the same 100-pixel drag pans twice as
		// far: 100 × 40 / 1080.
		Assert.Equal(kam.x + 100 * 40f / 1080, Camera.main.transform.position.x, 3);

		// With zakaz_drag set, moving the pointer further leaves the camera where it was.
		Dcs.zakaz_drag = true;
		EngineHost.Mys(new Vector2(700, 500)); EngineHost.Krok();
		Assert.Equal(kam.x + 100 * 40f / 1080, Camera.main.transform.position.x, 3);
	}
}
