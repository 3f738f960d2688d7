// The level's rides as their prefabs hold them, one builder per ride over one frame: the ride's
// script on the root (drawn in a SortingGroup); kostra, the frame body, with the rider's joints
// (front/back_riaditko_joint for the hands, sedatko_joint for the torso, front/back_pedal_joint for
// the feet: each a body with a HingeJoint, a ConfigurableJoint and the ride's napatie_*), the prompt
// sipka/sipka01/press_space, gramec with the ride's sounds, and ragdoll_bike: the rider's pose (a
// *_rag copy of each hero part at its place in the hero prefab, which the script's fields point at)
// with ragdoll_bike_collider, the trigger that tells a blocked seat; pedale with the feet's places
// front_pedal/bod and back_pedal/bod; the wheels koleso01/koleso02, hinged to kostra, with the
// ride's napatie_*, a ground counter and a friction material. The frame, joints, pedals and wheels
// are tagged and layered "bike". Also the elevator with its stops, the wagon and zabrana_bike_skript.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using TMPro;

public static class Jazdy
{
	// Each stage's scene (level001, level002, ...) holds one ride (bike, pogo, segway, cart in turn)
	// at the start of sub-level 4, so a hero starting there is on it at once; every scene holds the
	// elevator and the wagon in sub-level 6.
	public static void Postav()
	{
		int stage;
		int.TryParse(SceneManager.GetActiveScene().name.Substring(5), out stage);
		Vector3 p = new Vector3(61, -1, 0);
		switch ((stage + 3) % 4)
		{
			case 0: Bicykel(p); Zabrana(p + new Vector3(5, 1, 0), 180); break; // keeps an empty bike from rolling on
			case 1: Pogo(p); break;
			case 2: Segway(p); break;
			default: Vozik(p); break;
		}
		Vytah(new Vector3(104, -1, 0));
		Vagon(new Vector3(110, -1, 0));
	}

	public static GameObject Bicykel(Vector3 p) { return Jazda("bike", typeof(bike_skript), typeof(napatie_bike), p, true, "bike"); }
	public static GameObject Segway(Vector3 p) { return Jazda("segway", typeof(segway_skript), typeof(napatie_segway), p, false, "bike", "pogo"); }
	public static GameObject Vozik(Vector3 p) { return Jazda("cart", typeof(cart_skript), typeof(napatie_cart), p, true, "bike"); }

	// the pogo stick's wheel springs on a ConfigurableJoint that the jump slackens
	public static GameObject Pogo(Vector3 p)
	{
		GameObject go = Jazda("pogo", typeof(pogo_skript), typeof(napatie_pogo), p, false, "bike", "pogo", "pogo2");
		go.transform.Find("koleso02").gameObject.AddComponent<ConfigurableJoint>().yDrive = new JointDrive { positionSpring = 2000 };
		return go;
	}

	static GameObject Jazda(string meno, Type skript, Type napatie, Vector3 p, bool predne_koleso, params string[] zvuky)
	{
		GameObject root = Sceny.Obj(meno, null, p, typeof(SortingGroup));
		GameObject kostra = Telo("kostra", root.transform, new Vector3(0, 1.2f, 0), typeof(BoxCollider));
		kostra.GetComponent<BoxCollider>().size = new Vector3(2.4f, 0.3f, 1);
		Transform k = kostra.transform;
		Klb("front_riaditko_joint", k, 0.3f, 0.9f, napatie, null);
		Klb("back_riaditko_joint", k, 0.2f, 0.9f, napatie, null);
		Klb("sedatko_joint", k, 0, 1.2f, napatie, null);
		Klb("front_pedal_joint", k, 0.3f, -0.6f, napatie, null);
		Klb("back_pedal_joint", k, 0.1f, -0.6f, napatie, null);

		Sceny.Obj("press_space", Sceny.Obj("sipka01", Sceny.Obj("sipka", k, new Vector3(0, 3.6f, 0)).transform, typeof(SpriteRenderer)).transform,
			typeof(TextMeshPro)).GetComponent<TextMeshPro>().text = "press space";
		Sceny.Slucky(Sceny.Zvuky(k, zvuky), true, "bike");

		// the rider's pose: the hero's parts where the hero prefab has them, the torso above the seat
		GameObject rag = Sceny.Obj("ragdoll_bike", k, new Vector3(0, 1.8f, 0));
		GameObject det = Sceny.Obj("ragdoll_bike_collider", rag.transform, typeof(BoxCollider), typeof(ragdoll_bike_collider_dotyk));
		det.GetComponent<BoxCollider>().isTrigger = true;
		det.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
		det.GetComponent<BoxCollider>().size = new Vector3(1.2f, 3.4f, 1);
		Transform vzor = ((GameObject)Resources.Load("panko")).transform.Find("ragdoll_panko");
		Component s = root.AddComponent(skript);
		foreach (FieldInfo f in skript.GetFields())
		{
			if (f.Name == "rag") f.SetValue(s, rag);
			if (!f.Name.EndsWith("_rag")) continue;
			Vector3 miesto = vzor.Find(f.Name.Substring(0, f.Name.Length - 4).Replace("foot", "foot_r")).localPosition;
			f.SetValue(s, Sceny.Obj(f.Name, rag.transform, miesto));
		}

		Transform pedale = Telo("pedale", root.transform, new Vector3(0, 0.6f, 0)).transform;
		Sceny.Obj("bod", Sceny.Obj("front_pedal", pedale, new Vector3(0.35f, 0, 0)).transform, new Vector3(0, -0.2f, 0));
		Sceny.Obj("bod", Sceny.Obj("back_pedal", pedale, new Vector3(0.15f, 0, 0)).transform, new Vector3(0, -0.2f, 0));

		PhysicMaterial guma = new PhysicMaterial { name = "guma", dynamicFriction = 1, staticFriction = 1 };
		if (predne_koleso) Klb("koleso01", root.transform, 1.2f, 0.6f, napatie, guma);
		Klb("koleso02", root.transform, -1.2f, 0.6f, napatie, guma);
		return root;
	}

	// a body of the ride, tagged and on the layer "bike"
	static GameObject Telo(string meno, Transform rodic, Vector3 poloha, params Type[] komponenty)
	{
		GameObject go = Sceny.Obj(meno, rodic, poloha, komponenty);
		go.AddComponent<Rigidbody>();
		go.tag = "bike";
		go.layer = LayerMask.NameToLayer("bike");
		return go;
	}

	// a rider's joint (no material), or a wheel hinged to kostra that counts its ground contacts
	static void Klb(string meno, Transform rodic, float x, float y, Type napatie, PhysicMaterial guma)
	{
		GameObject go = Telo(meno, rodic, new Vector3(x, y, 0), typeof(HingeJoint));
		go.GetComponent<HingeJoint>().axis = Vector3.forward;
		if (guma == null) go.AddComponent<ConfigurableJoint>();
		else
		{
			go.AddComponent<SphereCollider>().radius = 0.6f;
			go.GetComponent<SphereCollider>().sharedMaterial = guma;
			go.GetComponent<HingeJoint>().connectedBody = rodic.Find("kostra").GetComponent<Rigidbody>();
			go.AddComponent<dotyk_kolo>();
		}
		go.AddComponent(napatie);
	}

	// pushes an empty bike inside it along its x axis (turned by uhol)
	public static GameObject Zabrana(Vector3 p, float uhol)
	{
		GameObject z = Sceny.Obj("zabrana_bike", null, p, typeof(MeshCollider), typeof(zabrana_bike_skript));
		z.transform.eulerAngles = new Vector3(0, 0, uhol);
		return z;
	}

	// the lift: a body on a ConfigurableJoint whose target vytah_skript moves, its sounds (the loop
	// heard while it moves), the detector of the hero's torso and of wheels above it, and the stops
	// it knocks on up and down
	public static GameObject Vytah(Vector3 p)
	{
		GameObject v = Sceny.Obj("vytah", null, p, typeof(Rigidbody), typeof(BoxCollider), typeof(ConfigurableJoint));
		v.GetComponent<BoxCollider>().size = new Vector3(4, 0.4f, 1);
		Sceny.Slucky(Sceny.Zvuky(v.transform, "elevator_start", "elevator_stop", "elevator_loop"), false, "elevator_loop");
		GameObject d = Sceny.Obj("detektor", v.transform, new Vector3(0, 1.5f, 0), typeof(BoxCollider), typeof(detektor_vytah_dotyk));
		d.GetComponent<BoxCollider>().isTrigger = true;
		d.GetComponent<BoxCollider>().size = new Vector3(3.6f, 2.6f, 1);
		vytah_skript vs = v.AddComponent<vytah_skript>();
		vs.poloha1 = 0;
		vs.poloha2 = 6;
		v.AddComponent<zvuk_podla_rychlosti>();
		Sceny.Obj("zastavovac_vytahu_dole", null, p + new Vector3(0, -0.4f, 0), typeof(BoxCollider));
		Sceny.Obj("zastavovac_vytahu_hore", null, p + new Vector3(0, 6.4f, 0), typeof(BoxCollider));
		return v;
	}

	// the wagon: the body vozik with the torso's detector on it, its two wheels hinged to it
	public static GameObject Vagon(Vector3 p)
	{
		GameObject w = Sceny.Obj("vagon", null, p);
		GameObject vozik = Sceny.Obj("vozik", w.transform, new Vector3(0, 1, 0), typeof(Rigidbody), typeof(BoxCollider));
		vozik.GetComponent<BoxCollider>().size = new Vector3(3, 0.6f, 1);
		GameObject d = Sceny.Obj("detektor_vozik", vozik.transform, new Vector3(0, 1.3f, 0), typeof(BoxCollider), typeof(detektor_vozik_dotyk));
		d.GetComponent<BoxCollider>().isTrigger = true;
		d.GetComponent<BoxCollider>().size = new Vector3(2.6f, 2, 1);
		foreach (string strana in new[] { "vozik_koleso_lave", "vozik_koleso_prave" })
		{
			GameObject kolo = Sceny.Obj(strana, w.transform, new Vector3(strana.EndsWith("lave") ? -1 : 1, 0.4f, 0),
				typeof(Rigidbody), typeof(SphereCollider), typeof(HingeJoint));
			kolo.GetComponent<SphereCollider>().radius = 0.4f;
			kolo.GetComponent<HingeJoint>().connectedBody = vozik.GetComponent<Rigidbody>();
		}
		return w;
	}
}
