using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// L8 hazards and L13 impact sounds: each hazard built as its scripts read it, placed in the sample
// level beside the hero and driven by the contacts, frames and positions of a player's run.
public class PrekazkyTesty : LevelZaklad
{
	// the sample level as level 1 starts it (level 9: the hero stands at x 20)
	void Spust() { Spust(1); }

	static Rigidbody Rb(GameObject go) { return go.GetComponent<Rigidbody>(); }
	static napatie_skript Np(string meno) { return Cast(meno).GetComponent<napatie_skript>(); }
	static bool Krv(string cast) { return Cast(cast).transform.Cast<Transform>().Any(t => t.name.StartsWith("krv") && t.gameObject.activeSelf); }

	// an object of the level at a world position
	static GameObject Obj(string meno, Vector3 kde, params Type[] k) { return Sceny.Obj(meno, null, kde, k); }
	static GameObject Pod(string meno, GameObject rodic, params Type[] k) { return Sceny.Obj(meno, rodic.transform, k); }
	static void Naraz(GameObject a, GameObject b, Vector3 v) { EngineHost.Dotyk(a, b, "Enter", false, v); }
	static void Vstup(GameObject a, GameObject b, string faza = "Enter") { EngineHost.Dotyk(a, b, faza, true, Vector3.zero); }

	// ---- L8

	[Fact]
	public void L8_kolizia_smrt_zabije_odhodi_a_urve_koncatinu()
	{
		Spust();
		GameObject sklo = Obj("sklo", new Vector3(1, 1, 0), typeof(BoxCollider), typeof(kolizia_smrt));
		EngineHost.Krok();
		Naraz(sklo, Cast("front_hand"), Vector3.right * 4);
		Assert.True(mc.mrtvy);
		Assert.True(Krv("torso") && Krv("head"));
		Assert.Equal(-120f, Rb(Cast("front_hand")).velocity.y);
		Assert.True(mc.odpadni);
		EngineHost.Bez(0.1f);
		Assert.False(Np("front_hand").mimo_tela);
		EngineHost.Bez(0.16f);
		Assert.True(Np("front_hand").mimo_tela && Krv("front_hand"));
		Vstup(sklo, Cast("back_foot_r"));
		Assert.Equal(-120f, Rb(Cast("back_foot_r")).velocity.y);
		Assert.Empty(EngineHost.Chyby);
	}

	// a part other than hand, head or foot only kills; a pinned limb is not loose; smrt_pri_pade off does not throw
	[Theory]
	[InlineData("front_arm_lower", false, true, true, 0f, false)]
	[InlineData("front_hand", true, true, false, 0f, false)]
	[InlineData("front_hand", false, false, true, 0f, true)]
	public void L8_kolizia_smrt_vetvy(string cast, bool fixnuta, bool priPade, bool mrtvy, float vy, bool urvana)
	{
		Spust();
		kolizia_smrt ks = Obj("sklo", new Vector3(1, 1, 0), typeof(BoxCollider), typeof(kolizia_smrt)).GetComponent<kolizia_smrt>();
		ks.smrt_pri_pade = priPade;
		if (fixnuta) Cast(cast).AddComponent<FixedJoint>();
		EngineHost.Krok();
		Naraz(ks.gameObject, Cast(cast), Vector3.right * 4);
		Assert.Equal(mrtvy, mc.mrtvy);
		Assert.Equal(vy, Rb(Cast(cast)).velocity.y);
		EngineHost.Bez(0.3f);
		Assert.Equal(urvana, Np(cast).mimo_tela);
	}

	// the spike body is found on the trigger itself, its parent or its grandparent
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void L8_kolizia_spikes_napichne_koncatinu(int hlbka)
	{
		Spust();
		GameObject telo = Obj("ostne", new Vector3(0, -0.5f, 0), typeof(Rigidbody)), hroty = telo;
		for (int i = 0; i < hlbka; i++) hroty = Pod("hroty" + i, hroty);
		hroty.AddComponent<BoxCollider>().isTrigger = true;
		hroty.AddComponent<kolizia_spikes>();
		EngineHost.Krok();
		Vstup(hroty, Cast("back_foot_r"));
		ConfigurableJoint j = Cast("back_foot_r").GetComponent<ConfigurableJoint>();
		Assert.Same(Rb(telo), j.connectedBody);
		Assert.Equal(new[] { 2500f, 650f }, new[] { j.breakForce, j.breakTorque });
		Assert.All(new[] { j.xMotion, j.yMotion, j.zMotion, j.angularZMotion }, m => Assert.Equal(ConfigurableJointMotion.Limited, m));
		Assert.True(mc.mrtvy && mc.odpadni);
		Assert.True(Krv("torso") && Krv("head"));
		EngineHost.Bez(0.26f);
		Assert.True(Np("back_foot_r").mimo_tela);
		Assert.Empty(EngineHost.Chyby);
	}

	// a swinging hammer 5 units from the arm: (3,4) away gives the fling (12,16)
	kolizia_ubytok_zivota Kladivo(Vector3 kde, float rychlost, bool telo = true)
	{
		GameObject k = Obj("kladivo", kde, typeof(BoxCollider));
		if (telo) k.AddComponent<Rigidbody>().velocity = new Vector3(rychlost, 0, 0);
		kolizia_ubytok_zivota ku = k.AddComponent<kolizia_ubytok_zivota>();
		ku.ubytok_zivota = 30;
		ku.odhod_pri_dotyku = true;
		ku.odpadni_pri_dotyku = true;
		EngineHost.Krok();
		return ku;
	}

	[Fact]
	public void L8_kolizia_ubytok_zivota_zrani_a_odhodi()
	{
		Spust();
		GameObject ruka = Cast("front_arm_lower");
		kolizia_ubytok_zivota ku = Kladivo(ruka.transform.position - new Vector3(3, 4, 0), 5);
		Naraz(ku.gameObject, ruka, Vector3.right * 5);
		Assert.Equal(70f, Np("front_arm_lower").zivot);
		Assert.Equal(12f, Rb(ruka).velocity.x, 3);
		Assert.Equal(16f, Rb(ruka).velocity.y, 3);
		Assert.True(mc.odpadni);
		GameObject crevo = Obj("crevo", new Vector3(1, 0, 0), typeof(Rigidbody), typeof(CapsuleCollider));
		crevo.tag = "ud";
		Naraz(ku.gameObject, crevo, Vector3.right * 5);
		Assert.Equal(60f, Rb(crevo).velocity.magnitude, 3);
		Assert.Empty(EngineHost.Chyby);
	}

	// slip: the torso (no napatie_skript) loses ubytok_zivota per hit, it is not set to -ubytok_zivota
	[Fact]
	public void L8_kolizia_ubytok_zivota_z_torsa()
	{
		Spust();
		kolizia_ubytok_zivota ku = Kladivo(new Vector3(3, 2, 0), 5);
		Naraz(ku.gameObject, Cast("torso"), Vector3.left * 5);
		Naraz(ku.gameObject, Cast("torso"), Vector3.left * 5);
		EngineHost.Krok();
		Assert.Equal(40f, mc.torso_zivot);
		Assert.False(mc.mrtvy);
	}

	// a resting hazard with a body neither hurts nor flings (slip: the fling had no speed gate); one without a body always hurts
	[Theory]
	[InlineData(true, 100f, 0f)]
	[InlineData(false, 70f, 20f)]
	public void L8_kolizia_ubytok_zivota_brana_rychlosti(bool telo, float zivot, float odhod)
	{
		Spust();
		GameObject ruka = Cast("front_arm_lower");
		kolizia_ubytok_zivota ku = Kladivo(ruka.transform.position + Vector3.right, 0.05f, telo);
		Naraz(ku.gameObject, ruka, Vector3.zero);
		Assert.Equal(zivot, Np("front_arm_lower").zivot);
		Assert.Equal(odhod, Rb(ruka).velocity.magnitude, 3);
	}

	// a saw (motorovka_skript, or motorovka2_skript with its parts under podmotorovka)
	static GameObject Pila(int typ, Vector3 kde, out PlaySound ps)
	{
		GameObject p = Obj("motorovka", kde, typeof(BoxCollider), typeof(Rigidbody));
		p.AddComponent(typ == 1 ? typeof(motorovka_skript) : typeof(motorovka2_skript));
		Pod("motor", p, typeof(Animation)).GetComponent<Animation>().enabled = false;
		GameObject casti = typ == 1 ? p : Pod("podmotorovka", p);
		Pod("striekacka", casti, typeof(ParticleSystem));
		ps = Sceny.Zvuky(casti.transform, "motorovka01", "pila_iskra", "striekanie01");
		Sceny.Slucky(ps, false, "motorovka01", "pila_iskra", "striekanie01");
		return p;
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void L8_motorovka_odhodi_a_zabije(int typ)
	{
		Spust();
		GameObject ruka = Cast("front_arm_upper");
		PlaySound ps;
		GameObject pila = Pila(typ, ruka.transform.position + Vector3.left * 2, out ps);
		Transform striekacka = ps.transform.parent.Find("striekacka");
		EngineHost.Krok();
		Assert.True(ps.is_playing("motorovka01"));
		Assert.True(pila.transform.Find("motor").GetComponent<Animation>().enabled);

		Naraz(pila, ruka, Vector3.right * 8);
		Assert.Equal(new Vector3(20, 0, 0), Rb(ruka).velocity);
		Awesome2DCamera kam = Camera.main.GetComponent<Awesome2DCamera>();
		Assert.Equal(new[] { 0.5f, 0.08f }, new[] { kam.shakeDuration, kam.shakeAmount });
		Assert.Equal(ruka.transform.position + Vector3.left, striekacka.position);
		Assert.True(striekacka.GetComponent<ParticleSystem>().isPlaying);
		Assert.True(ps.is_playing("pila_iskra") && ps.is_playing("striekanie01"));
		EngineHost.Krok();
		Assert.True(Np("front_hand").mimo_tela);
		Assert.False(mc.mrtvy);

		// the torso a second later: dead, and the sparks last 1.2 s after the last hit
		EngineHost.Bez(1);
		Naraz(pila, Cast("torso"), Vector3.right * 8);
		Assert.True(mc.mrtvy);
		EngineHost.Bez(1.1f);
		Assert.True(ps.is_playing("pila_iskra"));
		EngineHost.Bez(0.2f);
		Assert.False(ps.is_playing("pila_iskra") || ps.is_playing("striekanie01"));
		Assert.True(ps.is_playing("motorovka01"));
		Assert.Empty(EngineHost.Chyby);
	}

	// a ride's wheel (layer bike) is marked torn and flung away while the rider lives; sparks for 0.6 s
	[Fact]
	public void L8_motorovka_odtrhne_koleso()
	{
		Spust();
		GameObject kolo = Pod("koleso01", Obj("bike01", new Vector3(4, 0, 0)), typeof(Rigidbody), typeof(SphereCollider), typeof(napatie_bike));
		kolo.layer = LayerMask.NameToLayer("bike");
		PlaySound ps;
		GameObject pila = Pila(1, new Vector3(4, 2, 0), out ps);
		EngineHost.Krok();
		Naraz(pila, kolo, Vector3.up * 3);
		Assert.True(kolo.GetComponent<napatie_bike>().odtrhni_koleso);
		Assert.Equal(new Vector3(0, -20, 0), Rb(kolo).velocity);
		Assert.True(ps.is_playing("pila_iskra"));
		Assert.False(ps.is_playing("striekanie01"));
		EngineHost.Bez(0.62f);
		Assert.False(ps.is_playing("pila_iskra"));

		// the rider killed by the saw: the wheel is left alone, the sparks still fly
		Naraz(pila, Cast("torso"), Vector3.right * 3);
		EngineHost.Bez(1.3f);
		Assert.True(mc.mrtvy && !ps.is_playing("pila_iskra"));
		kolo.GetComponent<napatie_bike>().odtrhni_koleso = false;
		Rb(kolo).velocity = Vector3.zero;
		Naraz(pila, kolo, Vector3.up * 3);
		Assert.False(kolo.GetComponent<napatie_bike>().odtrhni_koleso);
		Assert.Equal(Vector3.zero, Rb(kolo).velocity);
		Assert.True(ps.is_playing("pila_iskra"));
		Assert.Empty(EngineHost.Chyby);
	}

	// the hero walks one unit on under the crusher; both lower legs carry crush detectors
	dotyk_drtenie Drtic(Type[] typ, string tag)
	{
		Cast("front_leg_lower").AddComponent<dotyk_drtenie2>();
		GameObject noha = Cast("back_leg_lower");
		Pod("detektor_drtenia1", noha).transform.localPosition = new Vector3(0, 0.3f, 0);
		Pod("detektor_drtenia2", noha).transform.localPosition = new Vector3(0, -0.3f, 0);
		dotyk_drtenie dd = noha.AddComponent<dotyk_drtenie>();
		EngineHost.Krok();
		GameObject.Find("panko").transform.position += Vector3.right;
		GameObject piest = Obj("drtic", new Vector3(21.1f, 8, 0), typ);
		piest.tag = tag;
		piest.GetComponent<BoxCollider>().size = new Vector3(1, 0.8f, 1);
		EngineHost.Bez(0.5f);
		piest.transform.position = new Vector3(21.1f, 0.35f, 0);
		foreach (string n in new[] { "front_leg_lower", "back_leg_lower", "" }) Naraz(piest, Cast(n), Vector3.down * 3);
		return dd;
	}

	[Fact]
	public void L8_drtic_zastavi_a_rozdrvi_nohy()
	{
		Spust(9);
		dotyk_drtenie dd = Drtic(new[] { typeof(Rigidbody), typeof(BoxCollider), typeof(drtic_skript) }, "piest");
		GameObject piest = GameObject.Find("drtic");
		Assert.True(Physics.GetIgnoreCollision(Cast("").GetComponent<Collider>(), piest.GetComponent<Collider>()));
		Assert.True(piest.GetComponent<drtic_skript>().aktivny);
		Naraz(piest, Obj("zastavovac01", new Vector3(21, -1, 0), typeof(BoxCollider)), Vector3.down * 3);
		Assert.False(piest.GetComponent<drtic_skript>().aktivny);
		Assert.Equal(1, dd.pocet_dotykov);

		EngineHost.Bez(3.6f - Time.timeSinceLevelLoad);
		Assert.False(dd.je_drteny);
		EngineHost.Bez(0.5f);
		Assert.True(dd.je_drteny);
		Assert.False(Np("front_leg_lower").mimo_tela);
		EngineHost.Bez(0.5f);
		Assert.True(Np("front_leg_lower").mimo_tela); // slip: the capsule's centre tested in world space
		Assert.Contains("je_drteny front_leg_lower", log);

		// the crusher goes up: the next check lets the leg go
		EngineHost.Dotyk(piest, Cast("back_leg_lower"), "Exit", false, Vector3.zero);
		piest.transform.position += Vector3.up * 5;
		EngineHost.Bez(0.5f);
		Assert.False(dd.je_drteny);
		Assert.Equal(0, dd.pocet_dotykov);
		Assert.Empty(EngineHost.Chyby);
	}

	// no crushing by a "good" body, a body without Rigidbody or an untagged one; legs gone trigger in a
	// fall are not crushed by dotyk_drtenie2 (its twin still counts them)
	[Theory]
	[InlineData("dobrak", "piest")]
	[InlineData("bez_tela", "piest")]
	[InlineData("", "Untagged")]
	[InlineData("trigger", "poda")]
	public void L8_drtenie_nerata(string co, string tag)
	{
		Spust(9);
		List<Type> typ = new List<Type> { typeof(BoxCollider) };
		if (co != "bez_tela") typ.Add(typeof(Rigidbody));
		if (co == "dobrak") typ.Add(typeof(dobrak_skript));
		if (co == "trigger") mc.aktivuj_nohy(false);
		dotyk_drtenie dd = Drtic(typ.ToArray(), tag);
		Assert.Equal(co == "trigger" ? 1 : 0, dd.pocet_dotykov);
		EngineHost.Bez(5);
		Assert.Equal(co == "trigger", dd.je_drteny);
		Assert.False(Np("front_leg_lower").mimo_tela);
	}

	[Fact]
	public void L8_zaplava_stupa_utopi_a_nadnasa()
	{
		Spust();
		GameObject voda = Obj("voda", new Vector3(0, -7, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(zaplava_skript));
		voda.GetComponent<Collider>().isTrigger = true;
		voda.GetComponent<zaplava_skript>().vrchna_poloha = 0;
		EngineHost.Bez(0.1f);
		Assert.Equal(Vector3.zero, Rb(voda).velocity);
		GameObject.Find("panko").transform.position += Vector3.up * 2; // the hero climbs: 11 units above
		EngineHost.Krok();
		Assert.Equal(new Vector3(0, 1.2f, 0), Rb(voda).velocity);

		Vstup(voda, Cast("back_arm_lower")); // before death a limb only gets wet
		Assert.Equal(0f, Rb(Cast("back_arm_lower")).drag);
		Vstup(voda, Cast("head"));
		Assert.True(mc.mrtvy);
		Assert.False(voda.GetComponent<Collider>().enabled);
		EngineHost.Bez(0.32f);
		Assert.True(voda.GetComponent<Collider>().enabled);
		Assert.True(_game.failed_vybehlo);

		GameObject ruka = Cast("back_arm_lower");
		Vstup(voda, ruka);
		Vstup(voda, Cast("front_foot_r"));
		Assert.Equal(new[] { 7f, 1f }, new[] { Rb(ruka).drag, Rb(ruka).angularDrag });
		Assert.False(Rb(ruka).useGravity || Rb(Cast("")).useGravity);
		Assert.Equal(new Vector3(0, 3, 0), ruka.GetComponent<ConstantForce>().force);
		Assert.Equal(new Vector3(0, -100, 0), Cast("front_foot_r").GetComponent<ConstantForce>().force);
		EngineHost.Bez(3.1f);
		Assert.Equal(90f, Cast("").transform.eulerAngles.z, 1);
		EngineHost.Bez(13);
		Assert.Equal(new Vector3(0, 1, 0), ruka.GetComponent<ConstantForce>().force);
		Assert.True(Rb(ruka).useGravity);

		voda.transform.position = Vector3.zero;
		EngineHost.Krok();
		Assert.True(Rb(voda).isKinematic);
		Assert.Empty(EngineHost.Chyby);
	}

	[Fact]
	public void L8_buoyancy_nadnasa_vo_vode()
	{
		Spust();
		GameObject bedna = Obj("bedna", new Vector3(5, 0, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(Buoyancy));
		GameObject voda = Obj("voda01", new Vector3(5, -2, 0), typeof(BoxCollider));
		EngineHost.Krok();
		Vstup(bedna, GameObject.Find("zem"));
		Assert.Equal(0f, Rb(bedna).drag);
		Vstup(bedna, voda);
		Assert.Equal(new[] { 5f, 2f }, new[] { Rb(bedna).drag, Rb(bedna).angularDrag });
		EngineHost.Bez(1);
		Assert.Equal(11f, Rb(bedna).velocity.y, 2);
		Vstup(bedna, voda, "Exit");
		EngineHost.Bez(1);
		Assert.Equal(11f, Rb(bedna).velocity.y, 2);
		Assert.Equal(new[] { 0.05f, 0.05f }, new[] { Rb(bedna).drag, Rb(bedna).angularDrag });
	}

	[Fact]
	public void L8_delo_vystreli_raz_za_3_s()
	{
		Spust();
		Transform bordel = Obj("bordel", Vector3.zero).transform;
		GameObject delo = Obj("delo", new Vector3(3, 1, 0), typeof(BoxCollider));
		delo.GetComponent<Collider>().isTrigger = true;
		Pod("delova_gula", delo, typeof(Rigidbody), typeof(SphereCollider)).transform.localPosition = new Vector3(1, 0.5f, 0);
		Animation hlaven = Pod("hlaven", Pod("stojan", delo), typeof(Animation)).GetComponent<Animation>();
		GameObject vybuch = Pod("vybuch01", delo, typeof(ParticleSystem));
		vybuch.SetActive(false);
		delo.AddComponent<delo_skript>();
		EngineHost.Krok();
		Vstup(delo, Cast(""));
		Assert.Equal(0, bordel.childCount);

		Vstup(delo, Cast("front_hand"));
		Assert.True(hlaven.isPlaying && vybuch.activeSelf);
		GameObject gula = bordel.GetChild(0).gameObject;
		Assert.True(gula.activeSelf);
		Assert.Equal(new Vector3(4, 1.5f, 0), gula.transform.position);
		EngineHost.Bez(1);
		Vstup(delo, Cast("front_hand"));
		Assert.Equal(1, bordel.childCount);
		EngineHost.Bez(1.05f);
		Assert.Equal("poda", gula.tag);
		Assert.False(vybuch.activeSelf);
		Vstup(delo, Cast("head"));
		Assert.Equal(1, bordel.childCount);
		EngineHost.Bez(1);
		Vstup(delo, Cast("head"));
		Assert.Equal(2, bordel.childCount);
		Assert.Empty(EngineHost.Chyby);
	}

	// pocet_crepin + 1 shards fly out at 90° steps with the falling vase's speed (cut to 0.3 above 10 up) and fade
	[Theory]
	[InlineData(5f, 1f)]
	[InlineData(20f, 0.3f)]
	public void L8_crepiny_sa_rozletia_a_zmiznu(float vy, float podiel)
	{
		Spust();
		Transform bordel = Obj("bordel", Vector3.zero).transform;
		GameObject vaza = Obj("vaza", new Vector3(3, 1, 0), typeof(Rigidbody));
		Rb(vaza).velocity = new Vector3(0, vy, 0);
		GameObject crepiny = Pod("crepiny", vaza);
		Pod("crepina", crepiny, typeof(Rigidbody), typeof(SpriteRenderer));
		Sceny.Zvuky(crepiny.transform, "sklo01", "sklo02");
		crepiny.AddComponent<crepiny_skript>();
		EngineHost.Krok();
		Assert.Equal(5, bordel.childCount);
		Assert.Null(crepiny.transform.Find("crepina"));
		Assert.Equal(1, crepiny.GetComponentsInChildren<AudioSource>().Sum(a => a.pocetJednorazovych));
		for (int i = 0; i < 5; i++)
		{
			Rigidbody c = Rb(bordel.GetChild(i).gameObject);
			Vector3 v = c.velocity - new Vector3(0, vy * podiel, 0);
			Assert.InRange(v.magnitude, 3.99f, 12.01f);
			Assert.Equal(Quaternion.Euler(0, 0, 90 * i) * Vector3.right, v.normalized);
			Assert.InRange(c.angularVelocity.z, -2000, 2000);
		}
		EngineHost.Bez(7.1f);
		Assert.Equal(0, bordel.childCount);
		Assert.Empty(EngineHost.Chyby);
	}

	[Fact]
	public void L8_zabrana_zmizne_ked_sa_hrdina_priblizi()
	{
		Spust();
		GameObject zabrana = Obj("zabrana", new Vector3(6, 2, 0), typeof(zabrana_skript));
		zabrana.GetComponent<zabrana_skript>().oneskorenie = 1;
		EngineHost.Bez(0.5f);
		Assert.DoesNotContain("znicene = true", log);
		GameObject.Find("panko").transform.position += Vector3.right * 1.5f;
		EngineHost.Bez(0.9f);
		Assert.True(zabrana != null);
		EngineHost.Bez(0.2f);
		Assert.True(zabrana == null);
		Assert.Single(log, l => l == "znicene = true");
	}

	[Fact]
	public void L8_kyvadlo_otoci_silu_za_90_stupnami()
	{
		Spust();
		GameObject k = Obj("kyvadlo", new Vector3(5, 5, 0), typeof(Rigidbody), typeof(ConstantForce), typeof(kyvadlo_skript));
		ConstantForce cf = k.GetComponent<ConstantForce>();
		cf.relativeForce = new Vector3(4, 0, 0);
		foreach (float[] u in new[] { new[] { 45f, 4 }, new[] { 100f, -4 }, new[] { 45f, -4 }, new[] { 250f, 4 } })
		{
			k.transform.eulerAngles = new Vector3(0, 0, u[0]);
			EngineHost.Krok();
			Assert.Equal(new Vector3(u[1], 0, 0), cf.relativeForce);
		}
	}

	[Fact]
	public void L8_max_linear_velocity_obmedzi_rychlost()
	{
		Spust();
		GameObject g = Obj("gula", new Vector3(5, 5, 0), typeof(Rigidbody), typeof(max_linear_velocity));
		g.GetComponent<max_linear_velocity>().max = 10;
		Rb(g).velocity = new Vector3(6, 8, 0) * 3;
		EngineHost.Krok();
		Assert.Equal(new Vector3(6, 8, 0), Rb(g).velocity);
		Rb(g).velocity = new Vector3(3, 4, 0);
		EngineHost.Krok();
		Assert.Equal(new Vector3(3, 4, 0), Rb(g).velocity);
	}

	// a breakable gut bleeds when flung fast, at most every half second; the plain gut does not
	[Fact]
	public void L8_crevo_krvaca_pri_rychlosti()
	{
		Spust();
		GameObject crevo = Obj("crevo_breakable", new Vector3(3, 0, 0), typeof(Rigidbody), typeof(crevo_skript));
		GameObject obycajne = Obj("crevo", new Vector3(4, 0, 0), typeof(Rigidbody), typeof(crevo_skript));
		EngineHost.Krok();
		Rb(crevo).velocity = Rb(obycajne).velocity = Vector3.right * 11;
		EngineHost.Bez(1.1f);
		Assert.Equal(2, Hral("blood"));
		Rb(crevo).velocity = Vector3.right * 9;
		EngineHost.Bez(1);
		Assert.Equal(2, Hral("blood"));
	}

	// ---- L13

	// an elevator cabin with its loop; kinematic, its speed is its position change
	GameObject Kabina(bool kinematicka)
	{
		GameObject k = Obj("kabina", new Vector3(5, 0, 0), typeof(Rigidbody));
		Rb(k).isKinematic = kinematicka;
		Sceny.Zvuky(k.transform, "elevator_loop").transform.Find("elevator_loop").GetComponent<AudioSource>().volume = 0.8f;
		k.AddComponent<zvuk_podla_rychlosti>();
		EngineHost.Krok();
		return k;
	}

	static AudioSource Loop(GameObject k) { return k.transform.Find("gramec/elevator_loop").GetComponent<AudioSource>(); }

	[Fact]
	public void L13_zvuk_podla_rychlosti_kinematickej_kabiny()
	{
		Spust();
		GameObject k = Kabina(true);
		Assert.True(Loop(k).isPlaying);
		Assert.Equal(0f, Loop(k).volume);
		for (int i = 0; i < 5; i++)
		{
			k.transform.position += Vector3.up * 0.03f;
			EngineHost.Krok();
		}
		Assert.Equal(0.8f, Loop(k).volume);
		k.transform.position += Vector3.up * 0.01f;
		EngineHost.Krok();
		Assert.Equal(0f, Loop(k).volume);
	}

	// body speed above min_velocity, per axis when one is off
	[Fact]
	public void L13_zvuk_podla_rychlosti_osi()
	{
		Spust();
		GameObject k = Kabina(false);
		zvuk_podla_rychlosti z = k.GetComponent<zvuk_podla_rychlosti>();
		// vx, vy, smer_x, smer_y, volume
		foreach (float[] r in new[] { new[] { 0.6f, 0.5f, 1, 1, 0.8f }, new[] { 0.6f, 0.5f, 0, 1, 0 }, new[] { 0.6f, 0.5f, 1, 0, 0 }, new[] { 0.8f, 0, 1, 0, 0.8f } })
		{
			Rb(k).velocity = new Vector3(r[0], r[1], 0);
			z.smer_x = r[2] == 1;
			z.smer_y = r[3] == 1;
			EngineHost.Krok();
			Assert.Equal(r[4], Loop(k).volume);
		}
	}

	// a crate that thuds on the ground, with an earthquake near the camera
	static GameObject Bedna(Vector3 kde)
	{
		GameObject b = Obj("bedna", kde, typeof(Rigidbody), typeof(BoxCollider));
		Sceny.Zvuky(b.transform, "buch01", "buch02", "buch03");
		kolizia_zvuk kz = b.AddComponent<kolizia_zvuk>();
		kz.tagy = new[] { "poda" };
		kz.zvuky_string = new[] { "buch01", "buch02", "buch03" };
		kz.zemetrasenie = true;
		return b;
	}

	static int Buchla(GameObject b) { return b.GetComponentsInChildren<AudioSource>().Sum(a => a.pocetJednorazovych); }

	[Fact]
	public void L13_kolizia_zvuk_buchne_a_zatrasie()
	{
		Spust();
		GameObject b = Bedna(new Vector3(3, 0, 0)), zem = GameObject.Find("zem");
		EngineHost.Bez(0.2f);
		Naraz(b, zem, Vector3.down * 5);
		Assert.Equal(1, Buchla(b));
		Awesome2DCamera kam = Camera.main.GetComponent<Awesome2DCamera>();
		Assert.Equal(new[] { 0.4f, 0.07f }, new[] { kam.shakeDuration, kam.shakeAmount });
		Naraz(b, zem, Vector3.down * 5);
		Assert.Equal(1, Buchla(b));
		Assert.Empty(EngineHost.Chyby);
	}

	// a soft or untagged hit is quiet; a trigger uses the crate's own speed; far from the camera no earthquake
	[Fact]
	public void L13_kolizia_zvuk_vetvy()
	{
		Spust();
		GameObject b = Bedna(new Vector3(3, 0, 0)), dalsia = Bedna(new Vector3(30, 0, 0)), zem = GameObject.Find("zem");
		EngineHost.Bez(0.2f);
		Naraz(b, zem, Vector3.down * 0.9f);
		Naraz(b, Cast("torso"), Vector3.down * 5);
		Vstup(b, zem);
		Assert.Equal(0, Buchla(b));
		Rb(b).velocity = Vector3.down * 2;
		Vstup(b, zem);
		Assert.Equal(1, Buchla(b));
		Camera.main.GetComponent<Awesome2DCamera>().shakeDuration = 0;
		Naraz(dalsia, zem, Vector3.down * 5);
		Assert.Equal(1, Buchla(dalsia));
		Assert.Equal(0f, Camera.main.GetComponent<Awesome2DCamera>().shakeDuration);
	}

	// the limbs thud on the ground only while the hero lies, not while standing or getting up
	[Fact]
	public void L13_kolizia_zvuk_hit_koncatina_iba_v_lahu()
	{
		Spust();
		GameObject torso = Cast("torso"), zem = GameObject.Find("zem");
		EngineHost.Bez(0.5f);
		Naraz(torso, zem, Vector3.down * 5);
		Assert.Equal(0, Hral("telo_hit"));

		Rb(torso).velocity = Vector3.right * 3;
		torso.transform.position += Vector3.right * 2;
		EngineHost.Krok();
		Assert.True(move_controller_script.spadnuty && !move_controller_script.vstavanie);
		Naraz(torso, zem, Vector3.down * 5);
		Naraz(torso, zem, Vector3.down * 5);
		Assert.Equal(1, Hral("telo_hit"));
		EngineHost.Bez(0.2f);
		Naraz(torso, zem, Vector3.down * 0.5f);
		Naraz(torso, GameObject.Find("vlajka1"), Vector3.down * 5);
		Assert.Equal(1, Hral("telo_hit"));
		Naraz(Cast("head"), zem, Vector3.down * 5);
		Assert.Equal(2, Hral("telo_hit"));

		Rb(torso).velocity = Vector3.zero;
		EngineHost.Bez(0.2f);
		Assert.True(move_controller_script.spadnuty && move_controller_script.vstavanie);
		Naraz(torso, zem, Vector3.down * 5);
		Assert.Equal(2, Hral("telo_hit"));
	}
}
