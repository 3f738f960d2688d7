/*
 * Editor camera. Pans the camera with the held left mouse button unless zakaz_drag or
 * nedraguj_lebo_ikona blocks it (the latter only for the current press) or the script is disabled.
 * Holds the selection: oznac_objekt moves an object into obdlznik2, centres obdlznik2 on the
 * selection's bounds with the rectangle obdlznik around them and ikony/ikona_move at the centre,
 * and shows the icons that every selected object's moj_*_able allows. odznac_vsetko returns the
 * objects to editacia and hides the icons (by sprite and collider; they stay active) and the
 * rectangle. id and poradove_cislo_group are the last object id and group number, taken from
 * editacia at start.
 */
using UnityEngine;

public class drag_camera_skript : MonoBehaviour
{
	public bool zakaz_drag;
	public bool nedraguj_lebo_ikona;
	[HideInInspector]
	public GameObject obdlznik;

	public static int id;
	public static int poradove_cislo_group;
	public static GameObject selected;

	Camera kamera;
	Vector3 mys_predtym;
	Transform obdlznik2;
	Transform editacia;
	Transform transformator;
	Transform ikony;
	Transform ikona_move;

	void Awake()
	{
		kamera = GetComponent<Camera>();
		obdlznik = GameObject.Find("obdlznik");
		obdlznik2 = GameObject.Find("obdlznik2").transform;
		editacia = GameObject.Find("editacia").transform;
		transformator = GameObject.Find("transformator").transform;
		ikony = GameObject.Find("ikony").transform;
		ikona_move = ikony.Find("ikona_move");

		// Counters continue from the objects already placed.
		id = 0;
		poradove_cislo_group = 0;
		foreach (vlastnosti_obj v in editacia.GetComponentsInChildren<vlastnosti_obj>(true)) { id = Mathf.Max(id, v.vars.id); }
		foreach (group_skript g in editacia.GetComponentsInChildren<group_skript>(true)) { poradove_cislo_group = Mathf.Max(poradove_cislo_group, g.poradove_cislo); }
	}

	void OnEnable()
	{
		mys_predtym = Input.mousePosition;
	}

	void Update()
	{
		Vector3 mys = Input.mousePosition;
		// The grabbed point stays under the mouse.
		if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && !zakaz_drag && !nedraguj_lebo_ikona)
		{
			Vector3 posun = kamera.ScreenToWorldPoint(mys_predtym) - kamera.ScreenToWorldPoint(mys);
			posun.z = 0;
			transform.position += posun;
		}
		mys_predtym = mys;
		if (!Input.GetMouseButton(0)) { nedraguj_lebo_ikona = false; }

		// The scale icons sit on the rectangle's edges while it is scaled.
		if (ikona_move.parent == obdlznik2)
		{
			ikona_move.Find("ikona_left").position = obdlznik.transform.Find("edge_left").position;
			ikona_move.Find("ikona_right").position = obdlznik.transform.Find("edge_right").position;
		}
	}

	static bool je_objekt(Transform t)
	{
		return t.name.IndexOf("ikona") == -1 && t.name.IndexOf("obdlznik") == -1 && t.name != "skalar";
	}

	public void oznac_objekt(GameObject go)
	{
		selected = go;
		go.transform.SetParent(obdlznik2, true);

		Bounds b = go.GetComponent<Collider>().bounds;
		bool sc = true, ro = true, co = true, de = true;
		foreach (Transform t in obdlznik2)
		{
			if (!je_objekt(t)) continue;
			b.Encapsulate(t.GetComponent<Collider>().bounds);
			vlastnosti_obj v = t.GetComponent<vlastnosti_obj>();
			sc &= v.moj_scale_able; ro &= v.moj_rotate_able; co &= v.moj_copy_able; de &= v.moj_delete_able;
		}

		// obdlznik2 moves to the centre; its children keep their places.
		Vector3 stred = new Vector3(b.center.x, b.center.y, obdlznik2.position.z);
		Vector3 posun = stred - obdlznik2.position;
		obdlznik2.position = stred;
		foreach (Transform t in obdlznik2) { t.position -= posun; }

		Transform o = obdlznik.transform;
		o.SetParent(obdlznik2, true);
		o.localPosition = Vector3.zero;
		o.localRotation = Quaternion.identity;
		Vector3 s = obdlznik2.lossyScale;
		o.localScale = new Vector3(b.size.x / s.x, b.size.y / s.y, o.localScale.z);
		ukaz_obdlznik(true);

		// Straight and at its own size, whatever rotation or mirror the last selection left on it.
		ikona_move.SetParent(obdlznik2, true);
		ikona_move.localPosition = Vector3.zero;
		ikona_move.localRotation = Quaternion.identity;
		ikona_move.localScale = new Vector3(1 / s.x, 1 / s.y, 1);
		ukaz_ikonu(ikona_move, true);
		ukaz_ikonu(ikona_move.Find("ikona_rotate"), ro);
		ukaz_ikonu(ikona_move.Find("ikona_copy"), co);
		ukaz_ikonu(ikona_move.Find("ikona_delete"), de);
		ukaz_ikonu(ikona_move.Find("ikona_mirror"), true);
		ukaz_ikonu(ikona_move.Find("ikona_left"), sc);
		ukaz_ikonu(ikona_move.Find("ikona_right"), sc);
	}

	// Hidden by sprite and collider only: an inactive icon would miss the release of its own press.
	void ukaz_ikonu(Transform t, bool ukaz)
	{
		t.gameObject.SetActive(true);
		t.GetComponent<SpriteRenderer>().enabled = ukaz;
		t.GetComponent<CircleCollider2D>().enabled = ukaz;
	}

	void ukaz_obdlznik(bool ukaz)
	{
		foreach (Renderer r in obdlznik.GetComponentsInChildren<Renderer>(true)) { r.enabled = ukaz; }
		obdlznik.GetComponent<Collider>().enabled = ukaz;
	}

	public void odznac_vsetko()
	{
		for (int i = obdlznik2.childCount - 1; i >= 0; i--)
		{
			Transform t = obdlznik2.GetChild(i);
			if (je_objekt(t)) { t.SetParent(editacia, true); }
		}
		selected = null;

		ikona_move.SetParent(ikony, true);
		foreach (Transform t in ikona_move) { ukaz_ikonu(t, false); }
		ukaz_ikonu(ikona_move, false);
		odprac_obdlznik();

		// A mirror or rotation of the last selection does not carry over to the next one.
		Vector3 s = obdlznik2.localScale;
		s.x = Mathf.Abs(s.x);
		obdlznik2.localScale = s;
		obdlznik2.rotation = Quaternion.identity;
	}

	public void odprac_obdlznik()
	{
		ukaz_obdlznik(false);
	}

	/// <summary>
	/// The objects picked into transformator join the selection.
	/// </summary>
	public void multiple_btn_click()
	{
		for (int i = transformator.childCount - 1; i >= 0; i--)
		{
			oznac_objekt(transformator.GetChild(i).gameObject);
		}
	}
}
