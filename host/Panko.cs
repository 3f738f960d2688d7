// The hero prefab "panko" as its prefab file holds it: ragdoll_panko (the body capsule with the move
// controller) and its limbs tagged "koncatina", each hinged to the next one up the chain to the torso
// and thudding on the ground (kolizia_zvuk_hit_koncatina), each but the head torn off when crushed
// (dotyk_drtenie2), the lower legs also with crush detectors at their ends (dotyk_drtenie); in the
// torso's blood a breakable gut;
// the animation rig animacia_panko, whose bones carry the limbs' names (HingeJointTarget copies
// them); the hand joints for bars, the crawl helper cupacik, the guts (tagged "ud", hidden until
// torn out), the fall detector, and head/gramec with every sound the hero's scripts play.
using UnityEngine;

public static class Panko
{
	// name, joined to, x, y, mass
	static readonly object[][] koncatiny =
	{
		new object[] { "torso", null, 0f, 0f, 3f },
		new object[] { "head", "torso", 0f, 1.25f, 1f },
		new object[] { "front_arm_upper", "torso", 0.1f, 0.3f, 0.5f },
		new object[] { "front_arm_lower", "front_arm_upper", 0.1f, -0.35f, 0.4f },
		new object[] { "front_hand", "front_arm_lower", 0.1f, -0.9f, 0.2f },
		new object[] { "back_arm_upper", "torso", -0.1f, 0.3f, 0.5f },
		new object[] { "back_arm_lower", "back_arm_upper", -0.1f, -0.35f, 0.4f },
		new object[] { "back_hand", "back_arm_lower", -0.1f, -0.9f, 0.2f },
		new object[] { "front_leg_upper", "torso", 0.1f, -0.95f, 0.8f },
		new object[] { "front_leg_lower", "front_leg_upper", 0.1f, -1.65f, 0.6f },
		new object[] { "front_foot_r", "front_leg_lower", 0.35f, -2.3f, 0.3f },
		new object[] { "back_leg_upper", "torso", -0.1f, -0.95f, 0.8f },
		new object[] { "back_leg_lower", "back_leg_upper", -0.1f, -1.65f, 0.6f },
		new object[] { "back_foot_r", "back_leg_lower", 0.15f, -2.3f, 0.3f },
	};

	static readonly string[] zvuky =
	{
		"mjump01", "fjump01", "footstep01", "footstep02", "telo_hit01", "telo_hit02", "telo_hit03", "telo_hit04",
		"blood01", "blood02", "blood03", "blood04", "blood05", "mhurt01", "mhurt02", "mhurt03", "mhurt04", "mhurt05",
		"fhurt01", "fhurt02", "fhurt03", "fhurt04", "fhurt05", "kost01", "kost02", "kost03", "striekanie01",
		"falling01", "falling01_female"
	};

	public static GameObject Postav()
	{
		GameObject panko = Sceny.Obj("panko", null);
		// the ragdoll first, so that its parts come before the rig's bones of the same names
		GameObject rag = Sceny.Obj("ragdoll_panko", panko.transform, typeof(Rigidbody), typeof(CapsuleCollider));
		rag.GetComponent<Rigidbody>().mass = 10;
		CapsuleCollider cap = rag.GetComponent<CapsuleCollider>();
		cap.center = new Vector3(0, -1.88f, 0);
		cap.radius = 0.6f;
		GameObject anim = Sceny.Obj("animacia_panko", panko.transform, typeof(Animator), typeof(pankoControllerScript));

		foreach (object[] k in koncatiny)
		{
			string meno = (string)k[0];
			GameObject go = Sceny.Obj(meno, rag.transform, new Vector3((float)k[2], (float)k[3], 0), typeof(Rigidbody),
				meno == "head" ? typeof(SphereCollider) : typeof(CapsuleCollider), typeof(SpriteRenderer), typeof(typ_skript), typeof(dotyk_koncatina));
			go.tag = "koncatina";
			go.GetComponent<Rigidbody>().mass = (float)k[4];
			go.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
			go.GetComponent<typ_skript>().obr = Obrazky(meno);
			Sceny.Obj(meno == "torso" ? "krv01" : "krv", go.transform, typeof(SpriteRenderer)).SetActive(false);
			kolizia_zvuk_hit_koncatina hit = go.AddComponent<kolizia_zvuk_hit_koncatina>();
			hit.tagy = new[] { "poda" };
			hit.zvuky_string = new[] { "telo_hit01", "telo_hit02", "telo_hit03" };
			if (k[1] == null) continue;

			// the limb's bone, under the bone of the limb it hangs on
			Transform hore = anim.transform.Find(KostCesta((string)k[1]));
			Sceny.Obj(meno, hore != null ? hore : anim.transform).transform.position = go.transform.position;
			HingeJoint hj = go.AddComponent<HingeJoint>();
			hj.connectedBody = rag.transform.Find((string)k[1]).GetComponent<Rigidbody>();
			hj.axis = Vector3.forward;
			hj.limits = new JointLimits { min = -90, max = 90 };
			go.AddComponent<HingeJointTarget>().animacia_panko = anim.transform;
			go.AddComponent<napatie_skript>();
			if (meno != "head") go.AddComponent<dotyk_drtenie2>();
			if (meno.EndsWith("leg_lower"))
			{
				Sceny.Obj("detektor_drtenia1", go.transform, new Vector3(0, 0.3f, 0));
				Sceny.Obj("detektor_drtenia2", go.transform, new Vector3(0, -0.3f, 0));
				go.AddComponent<dotyk_drtenie>();
			}
			if (meno.EndsWith("hand")) go.AddComponent<dotyk_konzola>();
			if (meno.EndsWith("foot_r")) go.AddComponent<ConstantForce>().force = new Vector3(0, -100, 0);
		}

		Transform torso = rag.transform.Find("torso"), head = rag.transform.Find("head");
		Sceny.Obj("neck", torso, new Vector3(0, 0.7f, 0), typeof(SpriteRenderer), typeof(typ_skript)).GetComponent<typ_skript>().obr = Obrazky("neck");
		for (int i = 1; i <= 6; i++)
		{
			GameObject oko = Sceny.Obj("head_oko0" + i, head, new Vector3(0.15f, 0.1f, 0), typeof(SpriteRenderer), typeof(zrenicka_skript));
			Sceny.Obj("zrenicka", oko.transform, new Vector3(0.05f, 0, 0), typeof(SpriteRenderer));
		}
		Sceny.Zvuky(head, zvuky);
		// the breakable gut that comes out with the torso's blood: hidden with krv01 when the move
		// controller wakes, it is not found among the ud parts whose parents that hides
		Sceny.Obj("crevo_breakable", torso.Find("krv01"), typeof(Rigidbody), typeof(CapsuleCollider), typeof(SpriteRenderer), typeof(crevo_skript)).tag = "ud";

		foreach (string j in new[] { "front_hand_joint", "back_hand_joint" })
		{
			Sceny.Obj(j, rag.transform, typeof(Rigidbody), typeof(HingeJoint)).GetComponent<HingeJoint>().axis = Vector3.forward;
		}
		Sceny.Obj("cupacik", rag.transform, new Vector3(0.8f, -0.6f, 0), typeof(Rigidbody), typeof(SphereCollider));
		GameObject crevo = Sceny.Obj("crevo01", Sceny.Obj("creva", rag.transform).transform, typeof(Rigidbody), typeof(CapsuleCollider), typeof(SpriteRenderer), typeof(crevo_skript));
		crevo.tag = "ud";

		GameObject det = Sceny.Obj("detektor_padu", panko.transform, typeof(Rigidbody), typeof(SphereCollider), typeof(detektor_padu_skript));
		det.GetComponent<Rigidbody>().isKinematic = true;
		det.GetComponent<SphereCollider>().isTrigger = true;

		// the controller last: its Awake looks up everything above
		move_controller_script mc = rag.AddComponent<move_controller_script>();
		mc.cap = cap;
		foreach (System.Reflection.FieldInfo f in typeof(move_controller_script).GetFields())
		{
			if (f.Name.EndsWith("_rag")) f.SetValue(mc, rag.transform.Find(f.Name.Substring(0, f.Name.Length - 4).Replace("foot", "foot_r")).gameObject);
		}
		return panko;
	}

	// the bone's path under animacia_panko: the chain of limbs it hangs on, below the torso
	static string KostCesta(string meno)
	{
		string cesta = meno;
		foreach (object[] k in koncatiny)
		{
			if ((string)k[0] == meno && k[1] != null && (string)k[1] != "torso") cesta = KostCesta((string)k[1]) + "/" + meno;
		}
		return cesta;
	}

	// the six heroes' looks of one part
	static Sprite[] Obrazky(string meno)
	{
		Sprite[] s = new Sprite[6];
		for (int i = 0; i < 6; i++) s[i] = new Sprite { name = meno + "0" + (i + 1) };
		return s;
	}
}
