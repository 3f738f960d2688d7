// The sample level's hazards, sound objects and props as the level's scene holds them, one builder
// each, along the sub-levels (sub-level n runs from x 20n-25 to 20n-5, its hero starts at 20n-20):
// 1: the bar to hang on, the fall catcher below, a masked picture;
// 2: a crate that thuds (and shakes the camera), the crusher over its stop, the second saw;
// 3: a vase that breaks as the level opens, glass that kills, a barrier that goes as the hero comes,
//    the pendulum hammer on its rope, nails that hurt, spikes;
// 4: the saw in front of the ride; 5: the flood with a floating barrel, the cannon.
// bordel takes what the cannon and the vase throw out.
using System;
using UnityEngine;

public static class Prekazky
{
	public static void Postav()
	{
		Sceny.Obj("bordel", null);
		Hrazda(new Vector3(5, 5, 0));
		Sceny.Obj("antipadacik", null, new Vector3(0, -12, 0), typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
		Obraz(new Vector3(6, 3, 0));
		Bedna(new Vector3(24, -0.5f, 0));
		Drtic(new Vector3(27, -1, 0));
		Pila("motorovka2", typeof(motorovka2_skript), new Vector3(31, 0, 0));
		Vaza(new Vector3(42, 0, 0));
		Sceny.Obj("sklo", null, new Vector3(44, -0.5f, 0), typeof(BoxCollider), typeof(kolizia_smrt));
		Sceny.Obj("zabrana", null, new Vector3(46, 1, 0), typeof(BoxCollider), typeof(zabrana_skript)).GetComponent<zabrana_skript>().oneskorenie = 1;
		Kyvadlo(new Vector3(48, 7, 0));
		Zranuje(Sceny.Obj("klince", null, new Vector3(50, -0.8f, 0), typeof(BoxCollider)));
		Ostne(new Vector3(52, -1, 0));
		Pila("motorovka", typeof(motorovka_skript), new Vector3(70, 0, 0));
		Voda(new Vector3(85, -7, 0));
		Delo(new Vector3(87, 0, 0));
	}

	// a fixed bar that the hands' dotyk_konzola takes for the grab
	static void Hrazda(Vector3 p)
	{
		GameObject h = Sceny.Obj("hrazda", null, p, typeof(Rigidbody), typeof(BoxCollider));
		h.tag = "konzola";
		h.GetComponent<Rigidbody>().isKinematic = true;
		h.GetComponent<BoxCollider>().isTrigger = true;
	}

	// a picture drawn only within its mask, with the mask's materials under Resources "maska/"
	static void Obraz(Vector3 p)
	{
		foreach (string m in new[] { "sprite_masked", "sprite_mask", "sprite_mask_collor_off" })
		{
			EngineHost.ZaregistrujZdroj("maska/" + m, new Material((Shader)null) { name = m });
		}
		GameObject o = Sceny.Obj("obraz", null, p, typeof(SpriteRenderer), typeof(maska_skript));
		o.GetComponent<maska_skript>().maska = Sceny.Obj("maska", o.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
	}

	// a crate that thuds on the ground, with an earthquake near the camera
	static void Bedna(Vector3 p)
	{
		GameObject b = Sceny.Obj("bedna", null, p, typeof(Rigidbody), typeof(BoxCollider));
		Sceny.Zvuky(b.transform, "buch01", "buch02", "buch03");
		kolizia_zvuk kz = b.AddComponent<kolizia_zvuk>();
		kz.tagy = new[] { "poda" };
		kz.zvuky_string = new[] { "buch01", "buch02", "buch03" };
		kz.zemetrasenie = true;
	}

	// the crusher: its piston (tagged piest) high above the stop that ends its stroke on the ground
	static void Drtic(Vector3 p)
	{
		Transform d = Sceny.Obj("drtic", null, p).transform;
		GameObject piest = Sceny.Obj("piest", d, new Vector3(0, 7, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(drtic_skript));
		piest.tag = "piest";
		piest.GetComponent<BoxCollider>().size = new Vector3(2, 3, 1);
		Sceny.Obj("zastavovac", d, typeof(BoxCollider));
	}

	// a saw: its motor animation, the blood spray and its looping sounds (under podmotorovka for motorovka2_skript)
	static void Pila(string meno, Type skript, Vector3 p)
	{
		GameObject pila = Sceny.Obj(meno, null, p, typeof(BoxCollider), skript);
		Sceny.Obj("motor", pila.transform, typeof(Animation)).GetComponent<Animation>().enabled = false;
		Transform casti = skript == typeof(motorovka_skript) ? pila.transform : Sceny.Obj("podmotorovka", pila.transform).transform;
		Sceny.Obj("striekacka", casti, typeof(ParticleSystem));
		Sceny.Slucky(Sceny.Zvuky(casti, "motorovka01", "pila_iskra", "striekanie01"), false, "motorovka01", "pila_iskra", "striekanie01");
	}

	// a vase whose shards (crepiny) fly into bordel as the level opens, with the vase's speed
	static void Vaza(Vector3 p)
	{
		GameObject c = Sceny.Obj("crepiny", Sceny.Obj("vaza", null, p, typeof(Rigidbody)).transform, typeof(crepiny_skript));
		Sceny.Obj("crepina", c.transform, typeof(Rigidbody), typeof(SpriteRenderer));
		Sceny.Zvuky(c.transform, "sklo01", "sklo02");
	}

	// the pendulum: a hammer hinged 4 below its hook, swung by its constant force, drawn on a rope
	static void Kyvadlo(Vector3 p)
	{
		GameObject hak = Sceny.Obj("hak", null, p);
		GameObject k = Sceny.Obj("kyvadlo", hak.transform, new Vector3(0, -4, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(HingeJoint), typeof(ConstantForce), typeof(kyvadlo_skript));
		k.GetComponent<ConstantForce>().relativeForce = new Vector3(4, 0, 0);
		Zranuje(k);
		Sceny.Obj("lano", hak.transform, typeof(LineRenderer), typeof(line_skript)).GetComponent<line_skript>().objekty.AddRange(new[] { hak, k });
	}

	// a hazard that takes 30 life a hit, flings the part and fells the hero
	static void Zranuje(GameObject go)
	{
		kolizia_ubytok_zivota ku = go.AddComponent<kolizia_ubytok_zivota>();
		ku.ubytok_zivota = 30;
		ku.odhod_pri_dotyku = true;
		ku.odpadni_pri_dotyku = true;
	}

	// spikes: the trigger hroty on a strip on the spike block's body, which pins the limbs it impales
	static void Ostne(Vector3 p)
	{
		GameObject lista = Sceny.Obj("lista", Sceny.Obj("ostne", null, p, typeof(Rigidbody)).transform);
		Sceny.Obj("hroty", lista.transform, new Vector3(0, 0.5f, 0), typeof(BoxCollider), typeof(kolizia_spikes)).GetComponent<BoxCollider>().isTrigger = true;
	}

	// the flood, rising once the hero is 10 units above or below it, up to y 4; a barrel floats in it (speed capped)
	static void Voda(Vector3 p)
	{
		GameObject voda = Sceny.Obj("voda", null, p, typeof(Rigidbody), typeof(BoxCollider), typeof(zaplava_skript));
		voda.GetComponent<BoxCollider>().isTrigger = true;
		voda.GetComponent<BoxCollider>().size = new Vector3(20, 10, 1);
		voda.GetComponent<zaplava_skript>().vrchna_poloha = 4;
		Sceny.Obj("sud", null, p + new Vector3(3, 4, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(Buoyancy), typeof(max_linear_velocity)).GetComponent<max_linear_velocity>().max = 15;
	}

	// the cannon: a limb in its trigger fires a copy of its ball into bordel, at most every 3 s
	static void Delo(Vector3 p)
	{
		GameObject delo = Sceny.Obj("delo", null, p, typeof(BoxCollider), typeof(delo_skript));
		delo.GetComponent<BoxCollider>().isTrigger = true;
		Sceny.Obj("delova_gula", delo.transform, new Vector3(1, 0.5f, 0), typeof(Rigidbody), typeof(SphereCollider));
		Sceny.Obj("hlaven", Sceny.Obj("stojan", delo.transform).transform, typeof(Animation));
		Sceny.Obj("vybuch01", delo.transform, typeof(ParticleSystem)).SetActive(false);
	}
}
