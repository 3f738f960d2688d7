using System.Linq;
using UnityEngine;
using Xunit;

// L8 hazards and L13 sound objects: the sample level's own, driven by the contacts, frames and
// positions of a player's run (level n of stage 1 starts the hero in sub-level n, at x 20n-20).
public class PrekazkyTesty : LevelZaklad
{
	static Rigidbody Rb(GameObject go) { return go.GetComponent<Rigidbody>(); }
	static napatie_skript Np(string meno) { return Cast(meno).GetComponent<napatie_skript>(); }
	static bool Krv(string cast) { return Cast(cast).transform.Cast<Transform>().Any(t => t.name.StartsWith("krv") && t.gameObject.activeSelf); }

	static void Naraz(GameObject a, GameObject b, Vector3 v) { EngineHost.Dotyk(a, b, "Enter", false, v); }
	static void Vstup(GameObject a, GameObject b, string faza = "Enter") { EngineHost.Dotyk(a, b, faza, true, Vector3.zero); }

	// ---- L8

	[Fact]
	public void L8_kolizia_smrt_zabije_odhodi_a_urve_koncatinu()
	{
		Spust(1);
		GameObject sklo = O("sklo");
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
		Spust(1);
		kolizia_smrt ks = O("sklo").GetComponent<kolizia_smrt>();
		ks.smrt_pri_pade = priPade;
		if (fixnuta) Cast(cast).AddComponent<FixedJoint>();
		Naraz(ks.gameObject, Cast(cast), Vector3.right * 4);
		Assert.Equal(mrtvy, mc.mrtvy);
		Assert.Equal(vy, Rb(Cast(cast)).velocity.y);
		EngineHost.Bez(0.3f);
		Assert.Equal(urvana, Np(cast).mimo_tela);
	}

	// the spike body is found on the trigger itself, its parent or its grandparent (the scene's spike
	// block); a spike at the top with no body pins to the world
	[Theory]
	[InlineData("ostne/lista/hroty")]
	[InlineData("ostne/lista")]
	[InlineData("ostne")]
	[InlineData("")]
	public void L8_kolizia_spikes_napichne_koncatinu(string telo)
	{
		Spust(1, uprav: () => { if (telo == "") O("hroty").transform.SetParent(null); else if (telo != "ostne") O(telo).AddComponent<Rigidbody>(); });
		Vstup(O("hroty"), Cast("back_foot_r"));
		ConfigurableJoint j = Cast("back_foot_r").GetComponent<ConfigurableJoint>();
		Assert.Same(telo == "" ? null : Rb(O(telo)), j.connectedBody);
		Assert.Equal(new[] { 2500f, 650f }, new[] { j.breakForce, j.breakTorque });
		Assert.All(new[] { j.xMotion, j.yMotion, j.zMotion, j.angularZMotion }, m => Assert.Equal(ConfigurableJointMotion.Limited, m));
		Assert.True(mc.mrtvy && mc.odpadni);
		Assert.True(Krv("torso") && Krv("head"));
		EngineHost.Bez(0.26f);
		Assert.True(Np("back_foot_r").mimo_tela);
		Assert.Empty(EngineHost.Chyby);
	}

	// the nails 5 units from the arm: (3,4) away gives the fling (12,16)
	[Fact]
	public void L8_kolizia_ubytok_zivota_zrani_a_odhodi()
	{
		Spust(1);
		GameObject ruka = Cast("front_arm_lower"), klince = O("klince");
		klince.transform.position = ruka.transform.position - new Vector3(3, 4, 0);
		Naraz(klince, ruka, Vector3.right * 5);
		Assert.Equal(70f, Np("front_arm_lower").zivot);
		Assert.Equal(12f, Rb(ruka).velocity.x, 3);
		Assert.Equal(16f, Rb(ruka).velocity.y, 3);
		Assert.True(mc.odpadni);
		Assert.Empty(EngineHost.Chyby);
	}

	// the torso (no napatie_skript) loses ubytok_zivota per hit, it is not set to -ubytok_zivota
	[Fact]
	public void L8_kolizia_ubytok_zivota_z_torsa()
	{
		Spust(1);
		Naraz(O("klince"), Cast("torso"), Vector3.left * 5);
		Naraz(O("klince"), Cast("torso"), Vector3.left * 5);
		EngineHost.Krok();
		Assert.Equal(40f, mc.torso_zivot);
		Assert.False(mc.mrtvy);
	}

	// the pendulum's hammer near rest neither hurts nor flings (the fling is gated by speed); the
	// nails, without a body, always hurt
	[Theory]
	[InlineData("kyvadlo", 100f, 0f)]
	[InlineData("klince", 70f, 20f)]
	public void L8_kolizia_ubytok_zivota_brana_rychlosti(string co, float zivot, float odhod)
	{
		Spust(1);
		GameObject ruka = Cast("front_arm_lower"), k = O(co);
		k.transform.position = ruka.transform.position + Vector3.right;
		if (co == "kyvadlo") Rb(k).velocity = Vector3.right * 0.05f;
		Naraz(k, ruka, Vector3.zero);
		Assert.Equal(zivot, Np("front_arm_lower").zivot);
		Assert.Equal(odhod, Rb(ruka).velocity.magnitude, 3);
	}

	// motorovka_skript, and motorovka2_skript with its parts under podmotorovka
	[Theory]
	[InlineData("motorovka")]
	[InlineData("motorovka2")]
	public void L8_motorovka_odhodi_a_zabije(string meno)
	{
		Spust(1);
		GameObject ruka = Cast("front_arm_upper"), pila = O(meno);
		PlaySound ps = pila.GetComponentInChildren<PlaySound>();
		Transform striekacka = ps.transform.parent.Find("striekacka");
		pila.transform.position = ruka.transform.position + Vector3.left * 2;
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

	// the bike's wheel (layer bike) is marked torn and flung away while the rider lives; sparks for 0.6 s
	[Fact]
	public void L8_motorovka_odtrhne_koleso()
	{
		Spust(1);
		GameObject kolo = O("bike/koleso01"), pila = O("motorovka");
		PlaySound ps = pila.GetComponentInChildren<PlaySound>();
		pila.transform.position = kolo.transform.position + Vector3.up * 2;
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

	// the hero in sub-level 2 stands under the crusher, whose piston comes down on both lower legs
	dotyk_drtenie Drtic()
	{
		EngineHost.Bez(0.5f);
		GameObject piest = O("drtic/piest");
		O("panko").transform.position = new Vector3(27, 2, 0);
		piest.transform.position = new Vector3(27, 0.5f, 0);
		foreach (string n in new[] { "front_leg_lower", "back_leg_lower", "" }) Naraz(piest, Cast(n), Vector3.down * 3);
		return Cast("back_leg_lower").GetComponent<dotyk_drtenie>();
	}

	[Fact]
	public void L8_drtic_zastavi_a_rozdrvi_nohy()
	{
		Spust(2);
		dotyk_drtenie dd = Drtic();
		GameObject piest = O("drtic/piest");
		Assert.True(Physics.GetIgnoreCollision(Cast("").GetComponent<Collider>(), piest.GetComponent<Collider>()));
		Assert.True(piest.GetComponent<drtic_skript>().aktivny);
		Naraz(piest, O("drtic/zastavovac"), Vector3.down * 3);
		Assert.False(piest.GetComponent<drtic_skript>().aktivny);
		Assert.Equal(1, dd.pocet_dotykov);

		EngineHost.Bez(3.6f - Time.timeSinceLevelLoad);
		Assert.False(dd.je_drteny);
		EngineHost.Bez(0.5f);
		Assert.True(dd.je_drteny);
		Assert.False(Np("front_leg_lower").mimo_tela);
		EngineHost.Bez(0.5f);
		Assert.True(Np("front_leg_lower").mimo_tela); // the capsule's centre tested in world space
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
		Spust(2);
		GameObject piest = O("drtic/piest");
		piest.tag = tag;
		if (co == "bez_tela") Object.Destroy(Rb(piest));
		if (co == "dobrak") piest.AddComponent<dobrak_skript>();
		if (co == "trigger") mc.aktivuj_nohy(false);
		dotyk_drtenie dd = Drtic();
		Assert.Equal(co == "trigger" ? 1 : 0, dd.pocet_dotykov);
		EngineHost.Bez(5);
		Assert.Equal(co == "trigger", dd.je_drteny);
		Assert.False(Np("front_leg_lower").mimo_tela);
	}

	// the flood in sub-level 5, 9 units below the hero
	[Fact]
	public void L8_zaplava_stupa_utopi_a_nadnasa()
	{
		Spust(5);
		GameObject voda = O("voda");
		EngineHost.Bez(0.1f);
		Assert.Equal(Vector3.zero, Rb(voda).velocity);
		O("panko").transform.position += Vector3.up * 2; // the hero climbs: 11 units above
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

		voda.transform.position = new Vector3(85, 4, 0); // its top position
		EngineHost.Krok();
		Assert.True(Rb(voda).isKinematic);
		Assert.Empty(EngineHost.Chyby);
	}

	// the barrel in the flood (the flood leaves it alone)
	[Fact]
	public void L8_buoyancy_nadnasa_vo_vode()
	{
		Spust(5);
		GameObject sud = O("sud"), voda = O("voda");
		Vstup(sud, O("zem"));
		Assert.Equal(0f, Rb(sud).drag);
		Vstup(sud, voda);
		Assert.Equal(new[] { 5f, 2f }, new[] { Rb(sud).drag, Rb(sud).angularDrag });
		EngineHost.Bez(1);
		Assert.Equal(11f, Rb(sud).velocity.y, 2);
		Vstup(sud, voda, "Exit");
		EngineHost.Bez(1);
		Assert.Equal(11f, Rb(sud).velocity.y, 2);
		Assert.Equal(new[] { 0.05f, 0.05f }, new[] { Rb(sud).drag, Rb(sud).angularDrag });
	}

	[Fact]
	public void L8_delo_vystreli_raz_za_3_s()
	{
		Spust(5);
		Transform bordel = O("bordel").transform;
		GameObject delo = O("delo"), vybuch = O("delo/vybuch01");
		Animation hlaven = O("delo/stojan/hlaven").GetComponent<Animation>();
		System.Func<int> gule = () => bordel.Cast<Transform>().Count(t => t.name.StartsWith("delova_gula"));
		Vstup(delo, Cast(""));
		Assert.Equal(0, gule());

		Vstup(delo, Cast("front_hand"));
		Assert.True(hlaven.isPlaying && vybuch.activeSelf);
		GameObject gula = bordel.Find("delova_gula(Clone)").gameObject;
		Assert.True(gula.activeSelf);
		Assert.Equal(delo.transform.position + new Vector3(1, 0.5f, 0), gula.transform.position);
		EngineHost.Bez(1);
		Vstup(delo, Cast("front_hand"));
		Assert.Equal(1, gule());
		EngineHost.Bez(1.05f);
		Assert.Equal("poda", gula.tag);
		Assert.False(vybuch.activeSelf);
		Vstup(delo, Cast("head"));
		Assert.Equal(1, gule());
		EngineHost.Bez(1);
		Vstup(delo, Cast("head"));
		Assert.Equal(2, gule());
		Assert.Empty(EngineHost.Chyby);
	}

	// as the level opens the vase's pocet_crepin + 1 shards fly out at 90° steps with its speed (cut
	// to 0.3 above 10 up) and fade
	[Theory]
	[InlineData(5f, 1f)]
	[InlineData(20f, 0.3f)]
	public void L8_crepiny_sa_rozletia_a_zmiznu(float vy, float podiel)
	{
		Spust(1, uprav: () => Rb(O("vaza")).velocity = new Vector3(0, vy, 0));
		Transform bordel = O("bordel").transform, crepiny = O("vaza/crepiny").transform;
		Assert.Equal(5, bordel.childCount);
		Assert.Null(crepiny.Find("crepina"));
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

	// the barrier 6 units from the hero's start in sub-level 3
	[Fact]
	public void L8_zabrana_zmizne_ked_sa_hrdina_priblizi()
	{
		Spust(3);
		GameObject zabrana = O("zabrana");
		EngineHost.Bez(0.5f);
		Assert.DoesNotContain("znicene = true", log);
		O("panko").transform.position += Vector3.right * 1.5f;
		EngineHost.Bez(0.9f);
		Assert.True(zabrana != null);
		EngineHost.Bez(0.2f);
		Assert.True(zabrana == null);
		Assert.Single(log, l => l == "znicene = true");
	}

	[Fact]
	public void L8_kyvadlo_otoci_silu_za_90_stupnami()
	{
		Spust(1);
		GameObject k = O("kyvadlo");
		ConstantForce cf = k.GetComponent<ConstantForce>();
		foreach (float[] u in new[] { new[] { 45f, 4 }, new[] { 100f, -4 }, new[] { 45f, -4 }, new[] { 250f, 4 } })
		{
			k.transform.eulerAngles = new Vector3(0, 0, u[0]);
			EngineHost.Krok();
			Assert.Equal(new Vector3(u[1], 0, 0), cf.relativeForce);
		}
	}

	// the barrel's speed is capped at 15
	[Fact]
	public void L8_max_linear_velocity_obmedzi_rychlost()
	{
		Spust(5);
		GameObject g = O("sud");
		Rb(g).velocity = new Vector3(6, 8, 0) * 3;
		EngineHost.Krok();
		Assert.Equal(new Vector3(9, 12, 0), Rb(g).velocity);
		Rb(g).velocity = new Vector3(3, 4, 0);
		EngineHost.Krok();
		Assert.Equal(new Vector3(3, 4, 0), Rb(g).velocity);
	}

	// the glass's bloody kill brings out the breakable gut, which the nails fling at 60 (a ud part,
	// with no speed gate); it bleeds while fast, at most every half second; the plain gut does not
	[Fact]
	public void L8_crevo_krvaca_pri_rychlosti()
	{
		Spust(1);
		Naraz(O("sklo"), Cast("torso"), Vector3.right * 4);
		GameObject crevo = Cast("torso/krv01/crevo_breakable"), obycajne = Cast("").transform.Find("creva/crevo01").gameObject;
		obycajne.transform.parent.gameObject.SetActive(true);
		Rb(obycajne).velocity = Vector3.right * 11;
		int krv = Hral("blood");
		Naraz(O("klince"), crevo, Vector3.right * 5);
		Assert.Equal(60f, Rb(crevo).velocity.magnitude, 3);
		EngineHost.Bez(1.1f);
		Assert.Equal(krv + 2, Hral("blood"));
		Rb(crevo).velocity = Vector3.right * 9;
		EngineHost.Bez(1);
		Assert.Equal(krv + 2, Hral("blood"));
		Assert.Empty(EngineHost.Chyby);
	}

	// ---- L13

	// the elevator's loop, at its volume while the elevator moves
	static AudioSource Loop() { return O("vytah/gramec/elevator_loop").GetComponent<AudioSource>(); }

	// kinematic, its speed is its position change
	[Fact]
	public void L13_zvuk_podla_rychlosti_kinematickej_kabiny()
	{
		Spust(1);
		GameObject k = O("vytah");
		Rb(k).isKinematic = true;
		EngineHost.Krok();
		Assert.True(Loop().isPlaying);
		Assert.Equal(0f, Loop().volume);
		for (int i = 0; i < 5; i++)
		{
			k.transform.position += Vector3.up * 0.03f;
			EngineHost.Krok();
		}
		Assert.Equal(1f, Loop().volume);
		k.transform.position += Vector3.up * 0.01f;
		EngineHost.Krok();
		Assert.Equal(0f, Loop().volume);
	}

	// body speed above min_velocity, per axis when one is off
	[Fact]
	public void L13_zvuk_podla_rychlosti_osi()
	{
		Spust(1);
		GameObject k = O("vytah");
		zvuk_podla_rychlosti z = k.GetComponent<zvuk_podla_rychlosti>();
		// vx, vy, smer_x, smer_y, volume
		foreach (float[] r in new[] { new[] { 0.6f, 0.5f, 1, 1, 1 }, new[] { 0.6f, 0.5f, 0, 1, 0 }, new[] { 0.6f, 0.5f, 1, 0, 0 }, new[] { 0.8f, 0, 1, 0, 1 } })
		{
			Rb(k).velocity = new Vector3(r[0], r[1], 0);
			z.smer_x = r[2] == 1;
			z.smer_y = r[3] == 1;
			EngineHost.Krok();
			Assert.Equal(r[4], Loop().volume);
		}
	}

	static int Buchla(GameObject b) { return b.GetComponentsInChildren<AudioSource>().Sum(a => a.pocetJednorazovych); }

	// the crate in sub-level 2, near the camera
	[Fact]
	public void L13_kolizia_zvuk_buchne_a_zatrasie()
	{
		Spust(2);
		GameObject b = O("bedna"), zem = O("zem");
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
		Spust(2);
		GameObject b = O("bedna"), zem = O("zem");
		EngineHost.Bez(0.2f);
		Naraz(b, zem, Vector3.down * 0.9f);
		Naraz(b, Cast("torso"), Vector3.down * 5);
		Vstup(b, zem);
		Assert.Equal(0, Buchla(b));
		Rb(b).velocity = Vector3.down * 2;
		Vstup(b, zem);
		Assert.Equal(1, Buchla(b));
		Camera.main.GetComponent<Awesome2DCamera>().shakeDuration = 0;
		b.transform.position += Vector3.right * 30;
		EngineHost.Bez(0.2f);
		Naraz(b, zem, Vector3.down * 5);
		Assert.Equal(2, Buchla(b));
		Assert.Equal(0f, Camera.main.GetComponent<Awesome2DCamera>().shakeDuration);
	}
	// the limbs thud on the ground only while the hero lies, not while standing or getting up
	[Fact]
	public void L13_kolizia_zvuk_hit_koncatina_iba_v_lahu()
	{
		Spust(1);
		GameObject torso = Cast("torso"), zem = O("zem");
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
