using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// L9, L10: the rides, the elevator, the wagon and the bike barrier in the level scenes, driven
// through the controls and contacts.
public class JazdyTesty : LevelZaklad
{
	GameObject jazda;

	// the stage's scene with its ride (1 bike, 2 pogo, 3 segway, 4 cart), the hero at the sub-level's start
	void Spust_jazdu(int stage, int podlevelka = 1)
	{
		Spust(7 * (stage - 1) + podlevelka);
		jazda = O(new[] { "bike", "pogo", "segway", "cart" }[stage - 1]);
	}

	GameObject J(string cesta) { return jazda.transform.Find(cesta).gameObject; }
	AudioSource Zvuk(string meno) { return J("kostra/gramec/" + meno).GetComponent<AudioSource>(); }
	Rigidbody Rb(string cesta) { return J(cesta).GetComponent<Rigidbody>(); }
	bool Obsadeny()
	{
		MonoBehaviour s = jazda.GetComponent<MonoBehaviour>();
		return (bool)s.GetType().GetField("obsadeny").GetValue(s);
	}

	// the hero walks up to the ride (torso 2 units behind the seat), and mounts with the pose button
	void Pri()
	{
		O("panko").transform.position += J("kostra/sedatko_joint").transform.position + new Vector3(-2, 0.6f, 0) - mc.torso_trans.position;
		EngineHost.Krok();
	}
	void Nasadni()
	{
		Pri();
		EngineHost.Stlac(KeyCode.Space);
		EngineHost.Bez(0.4f);
	}

	// a joint's (or wheel's) body pulled away from its connected body: pomer times as far
	void Natiahni(string cesta, float pomer)
	{
		Transform t = J(cesta).transform;
		Vector3 c = t.GetComponent<HingeJoint>().connectedBody.position;
		t.position = c + (t.position - c) * pomer;
		EngineHost.Krok();
	}

	// a crate comes into the space over the seat
	void Zablokuj()
	{
		EngineHost.Dotyk(J("kostra/ragdoll_bike/ragdoll_bike_collider"), new GameObject("debna", typeof(BoxCollider)), "Enter", true, Vector3.zero);
	}

	static void Drz(KeyCode k, float s)
	{
		EngineHost.Drz(k, true);
		EngineHost.Bez(s);
		EngineHost.Drz(k, false);
	}

	[Fact]
	public void L9_bicykel_vyzva_nasadnutie_jazda_vysadnutie()
	{
		Spust_jazdu(1);
		Assert.True(Zvuk("bike").mute);
		Pri();
		EngineHost.Bez(1);
		Assert.True(_ovladanie.pose_btn_vyfarbeny);
		Assert.Equal(1f, J("kostra/sipka/sipka01").GetComponent<SpriteRenderer>().color.a, 2);
		Assert.Equal(0.6f, O("Canvas/ovladanie/pose_btn/obr/vypln").GetComponent<UnityEngine.UI.Image>().color.a, 2);

		EngineHost.Stlac(KeyCode.Space);
		EngineHost.Bez(0.14f);
		Assert.False(Obsadeny());
		EngineHost.Bez(0.1f);
		Assert.True(Obsadeny() && mc.bike && !mc.enabled);
		HingeJoint sedlo = J("kostra/sedatko_joint").GetComponent<HingeJoint>();
		Assert.True(sedlo.gameObject.activeSelf);
		Assert.Same(Cast("torso").GetComponent<Rigidbody>(), sedlo.connectedBody);
		Assert.Equal(J("kostra/ragdoll_bike/torso_rag").transform.position, Cast("torso").transform.position);
		EngineHost.Krok();
		Assert.False(Zvuk("bike").mute);
		Assert.Equal(0.8f, Zvuk("bike").pitch, 3);

		// pedalling forward spins the pedals and drives both wheels; the sound is at full
		Drz(KeyCode.RightArrow, 0.1f);
		Assert.Equal(-20f, Rb("pedale").angularVelocity.z, 3);
		Assert.Equal(-7f, Rb("koleso01").angularVelocity.z, 3);
		Assert.Equal(-8.5f, Rb("koleso02").angularVelocity.z, 3);
		Assert.Equal(1.5f, Zvuk("bike").pitch, 3);
		EngineHost.Krok();
		Assert.Equal(PhysicMaterialCombine.Minimum, J("koleso01").GetComponent<Collider>().sharedMaterial.frictionCombine);
		// tilting forward turns the frame
		Drz(KeyCode.UpArrow, 0.04f);
		Assert.Equal(-3.75f, Rb("kostra").angularVelocity.z, 3);

		EngineHost.Stlac(KeyCode.Space);
		EngineHost.Krok();
		Assert.False(Obsadeny() || sedlo.gameObject.activeSelf);
		Assert.Null(sedlo.connectedBody);
		Assert.True(mc.enabled && mc.bike);
		EngineHost.Bez(0.5f);
		Assert.False(mc.bike);
		Assert.True(Zvuk("bike").mute);
		Assert.Empty(EngineHost.Chyby);
	}

	[Fact]
	public void L9_pogo_skok_so_zvukmi_a_kamerou()
	{
		Spust_jazdu(2);
		Nasadni();
		Assert.True(Obsadeny() && mc.nutene_move);
		EngineHost.Bez(1.5f);
		Assert.Equal(new Vector2(0, -0.6f), Camera.main.GetComponent<Awesome2DCamera>().bike_vec);

		// a jump needs the spring on the ground: slack for 0.2 s, then up until the height is reached
		Rigidbody kolo = Rb("koleso02");
		ConfigurableJoint pruzina = kolo.GetComponent<ConfigurableJoint>();
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		EngineHost.Krok();
		Assert.Equal(0, Zvuk("pogo").pocetJednorazovych);
		EngineHost.Dotyk(kolo.gameObject, O("zem"), "Enter", false, Vector3.zero);
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		Assert.Equal(1, Zvuk("pogo").pocetJednorazovych);
		Assert.Equal(-2000f, pruzina.yDrive.positionSpring);
		Rb("kostra").velocity = Vector3.up;
		EngineHost.Bez(0.22f);
		Assert.Equal(2000f, pruzina.yDrive.positionSpring);
		Assert.Equal(8 * (2.025f / 2.625f + 0.45f), Rb("kostra").velocity.y, 2);
		// landing ends the jump after 0.9 s
		EngineHost.Dotyk(kolo.gameObject, O("zem"), "Exit", false, Vector3.zero);
		EngineHost.Bez(0.5f);
		EngineHost.Dotyk(kolo.gameObject, O("zem"), "Enter", false, Vector3.zero);
		EngineHost.Bez(0.1f);
		Assert.Equal(0, Zvuk("pogo2").pocetJednorazovych);
		EngineHost.Bez(0.4f);
		Assert.Equal(1, Zvuk("pogo2").pocetJednorazovych);

		EngineHost.Stlac(KeyCode.Space);
		EngineHost.Bez(1.6f);
		Assert.False(Obsadeny());
		Assert.Equal(Vector2.zero, Camera.main.GetComponent<Awesome2DCamera>().bike_vec);
		Assert.Empty(EngineHost.Chyby);
	}

	[Fact]
	public void L9_segway_jazda_skok_a_zvuk_podla_rychlosti()
	{
		Spust_jazdu(3);
		Nasadni();
		Assert.True(Obsadeny());
		Assert.Equal(new Vector2(0, -0.15f), Camera.main.GetComponent<Awesome2DCamera>().bike_vec);
		Assert.Equal(0.2f, Zvuk("bike").pitch, 3);
		Drz(KeyCode.RightArrow, 0.04f);
		Assert.Equal(-12f, Rb("koleso02").angularVelocity.z, 3);
		Assert.Equal(-6.75f, Rb("kostra").angularVelocity.z, 3);

		// one jump until the wheel lands after 0.5 s
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Bez(0.04f);
		Assert.Equal(480f, Rb("kostra").velocity.y, 1);
		Assert.Equal(1, Zvuk("pogo").pocetJednorazovych);
		Assert.Equal(0.3f, Zvuk("bike").pitch, 3);
		Assert.Equal(0.5f, Zvuk("bike").volume, 3);
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		Assert.Equal(1, Zvuk("pogo").pocetJednorazovych);
		EngineHost.Dotyk(J("koleso02"), O("zem"), "Enter", false, Vector3.zero);
		EngineHost.Bez(0.5f);
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		Assert.Equal(2, Zvuk("pogo").pocetJednorazovych);
	}

	[Fact]
	public void L9_vozik_jazda_a_zhodenie_hlavou()
	{
		Spust_jazdu(4);
		Nasadni();
		Drz(KeyCode.RightArrow, 0.1f);
		Assert.Equal(-20f, Rb("koleso01").angularVelocity.z, 3);
		Assert.Equal(-10f, Rb("koleso02").angularVelocity.z, 3);
		Assert.Equal(2f, Zvuk("bike").pitch, 3);
		EngineHost.Dotyk(Cast("head"), O("zem"), "Enter", false, Vector3.zero);
		EngineHost.Krok();
		Assert.False(Obsadeny());
		Assert.True(mc.enabled);
		Assert.Equal(0f, Rb("koleso02").maxAngularVelocity);
	}

	// the cart's gates: a seat blocked once the 0.2 s are up, a wheel torn off, both hands gone
	[Theory]
	[InlineData("blocked", "cart is blocked!")]
	[InlineData("destroyed", "cart destroyed!")]
	[InlineData("injured", "major injury!")]
	public void L9_nasadnutie_zablokovane_rozbite_zmrzacene(string pricina, string napoveda)
	{
		Spust_jazdu(4);
		EngineHost.Bez(2);
		Pri();
		if (pricina == "destroyed") Natiahni("koleso01", 1.7f);
		if (pricina == "injured") foreach (string r in new[] { "front_hand", "back_hand" }) Cast(r).GetComponent<napatie_skript>().urvi = true;
		EngineHost.Krok();
		EngineHost.Stlac(KeyCode.Space);
		EngineHost.Bez(0.12f);
		if (pricina == "blocked") Zablokuj();
		EngineHost.Bez(0.2f);
		Assert.False(Obsadeny() || mc.bike);
		TMPro.TextMeshProUGUI txt = O("Canvas/napoveda_txt").GetComponent<TMPro.TextMeshProUGUI>();
		Assert.Equal(napoveda, txt.text);
		Assert.Equal(1f, txt.alpha);
		Assert.Equal(pricina != "injured", _ovladanie.pose_btn_vyfarbeny);
	}

	// off the bike on death, a head on the ground, a leg bent back, both feet torn off, and a blow to
	// the head ("uder": the last head life of bike_skript starts at 100)
	[Theory]
	[InlineData("smrt")]
	[InlineData("hlava")]
	[InlineData("noha")]
	[InlineData("chodidla")]
	[InlineData("uder")]
	public void L9_bicykel_vysadnutie(string pricina)
	{
		Spust_jazdu(1);
		Nasadni();
		Assert.True(Obsadeny());
		if (pricina == "smrt") mc.torso_zivot = 0;
		if (pricina == "hlava") EngineHost.Dotyk(Cast("head"), O("zem"), "Enter", false, Vector3.zero);
		if (pricina == "noha") Cast("back_leg_lower").transform.eulerAngles = new Vector3(0, 0, 30);
		if (pricina == "chodidla") foreach (string c in new[] { "front_foot_r", "back_foot_r" }) Cast(c).GetComponent<napatie_skript>().urvi = true;
		if (pricina == "uder") Cast("head").GetComponent<napatie_skript>().zivot = 80;
		EngineHost.Bez(0.04f);
		Assert.False(Obsadeny() || J("kostra/sedatko_joint").activeSelf);
		Assert.True(mc.enabled);
		Assert.Equal(pricina == "smrt", mc.mrtvy);
	}

	// a rider's joint stretched past its limit (1 s after mounting) throws the rider off; a wheel's
	// past its limit tears off and breaks the ride (the bike's wheel only tears)
	[Theory]
	[InlineData(1, 7f, 1.2f)]
	[InlineData(2, 3f, 1.2f)]
	[InlineData(3, 5f, 1.2f)]
	[InlineData(4, 10f, 1.6f)]
	public void L9_odtrhnutie_pri_natiahnuti(int stage, float sedlo, float koleso)
	{
		Spust_jazdu(stage);
		EngineHost.Bez(1);
		Nasadni();
		EngineHost.Bez(1.2f);
		Natiahni("kostra/sedatko_joint", sedlo * 0.97f);
		Assert.True(Obsadeny());
		Natiahni("kostra/sedatko_joint", 1.03f / 0.97f);
		Assert.False(Obsadeny());
		Natiahni("koleso02", koleso * 0.97f);
		Assert.NotNull(J("koleso02").GetComponent<HingeJoint>());
		Natiahni("koleso02", 1.03f / 0.97f);
		Assert.Null(J("koleso02").GetComponent<HingeJoint>());
		MonoBehaviour s = jazda.GetComponent<MonoBehaviour>();
		Assert.Equal(stage != 1, (bool)s.GetType().GetField("bike_rozbity").GetValue(s));
	}

	[Fact]
	public void L9_hrdina_pri_bicykli_na_zaciatku_hned_nasadne()
	{
		Spust_jazdu(1, 4);
		EngineHost.Krok();
		Assert.True(Obsadeny() && mc.bike);
		Assert.Contains("automaticky nasadam hned na zaciatku, pretoze bike je blizko", log);
	}

	[Fact]
	public void L9_zabrana_tlaci_prazdny_bicykel()
	{
		Spust_jazdu(1);
		EngineHost.Dotyk(O("zabrana_bike"), J("kostra"), "Enter", true, Vector3.zero);
		EngineHost.Bez(0.1f);
		Assert.Equal(-30f, Rb("kostra").velocity.x, 2);
		Nasadni();
		Assert.True(Obsadeny());
		float vx = Rb("kostra").velocity.x;
		EngineHost.Bez(0.1f);
		Assert.Equal(vx, Rb("kostra").velocity.x);
	}

	// the hero on the wagon: after 1 s the torso and feet are pulled to its middle, its wheels driven
	Rigidbody[] NaVoziku()
	{
		Spust_jazdu(1);
		Transform det = O("vagon/vozik/detektor_vozik").transform;
		O("panko").transform.position += det.position + Vector3.left - mc.torso_trans.position;
		EngineHost.Dotyk(det.gameObject, Cast("torso"), "Enter", true, Vector3.zero);
		EngineHost.Bez(1.1f);
		return new[] { Cast("torso"), Cast("back_foot_r"), Cast("front_foot_r"), O("vagon/vozik_koleso_lave") }
			.Select(g => g.GetComponent<Rigidbody>()).ToArray();
	}

	[Fact]
	public void L9_vozik_tahne_hrdinu_a_ide()
	{
		Rigidbody[] rb = NaVoziku();
		Assert.True(rb[0].velocity.x > 0 && rb[1].velocity.x > 0);
		Assert.Equal(10f, rb[3].maxAngularVelocity);
		Assert.True(rb[3].angularVelocity.z < 0);
		EngineHost.Dotyk(O("vagon/vozik/detektor_vozik"), Cast("torso"), "Exit", true, Vector3.zero);
		EngineHost.Bez(2.1f);
		Assert.Equal(0f, rb[3].maxAngularVelocity);
	}

	// the front foot is pulled by its own distance from the middle, not the back foot's
	[Fact]
	public void L9_vozik_tahne_predne_chodidlo_podla_neho()
	{
		Rigidbody[] rb = NaVoziku();
		float x = O("vagon/vozik/detektor_vozik").transform.position.x;
		Assert.Equal((x - rb[2].position.x) / (x - rb[1].position.x), (rb[2].velocity.x * rb[2].mass) / (rb[1].velocity.x * rb[1].mass), 3);
	}

	// an empty pogo stick lying tilted past 40° is not pushed off what blocks its seat
	[Fact]
	public void L9_naklonene_pogo_sa_neodtlaca()
	{
		Spust_jazdu(2);
		Zablokuj();
		EngineHost.Krok();
		Assert.NotEqual(0f, Rb("kostra").velocity.x);
		Rb("kostra").velocity = Vector3.zero;
		J("kostra").transform.eulerAngles = new Vector3(0, 0, 60);
		EngineHost.Bez(0.1f);
		Assert.Equal(0f, Rb("kostra").velocity.x);
	}

	[Fact]
	public void L10_vytah_fazy_a_zvuky()
	{
		Spust_jazdu(1);
		GameObject det = O("vytah/detektor");
		vytah_skript vs = O("vytah").GetComponent<vytah_skript>();
		ConfigurableJoint j = vs.GetComponent<ConfigurableJoint>();
		EngineHost.Dotyk(det, Cast("torso"), "Enter", true, Vector3.zero);
		EngineHost.Bez(0.9f);
		Assert.Equal(0, vs.faza);
		EngineHost.Bez(0.2f);
		Assert.Equal(2, vs.faza);
		Assert.Equal(new Vector3(0, 6, 0), j.targetPosition);
		Assert.Equal(1, O("vytah/gramec/elevator_start").GetComponent<AudioSource>().pocetJednorazovych);
		AudioSource stop = O("vytah/gramec/elevator_stop").GetComponent<AudioSource>();
		for (int i = 0; i < 2; i++) EngineHost.Dotyk(vs.gameObject, O("zastavovac_vytahu_hore"), "Enter", false, Vector3.zero);
		Assert.Equal(1, stop.pocetJednorazovych);

		EngineHost.Dotyk(det, Cast("torso"), "Exit", true, Vector3.zero);
		EngineHost.Bez(1.1f);
		Assert.Equal(1, vs.faza);
		Assert.Equal(Vector3.zero, j.targetPosition);
		EngineHost.Dotyk(vs.gameObject, O("zastavovac_vytahu_dole"), "Enter", false, Vector3.zero);
		Assert.Equal(2, stop.pocetJednorazovych);
	}

	// a wheel on the elevator is braked; below phase 2 the detector lets go of all every 2 s
	[Fact]
	public void L10_kolesa_na_vytahu_brzdia()
	{
		Spust_jazdu(1);
		Collider det = O("vytah/detektor").GetComponent<Collider>();
		Rigidbody kolo = Rb("koleso01");
		EngineHost.Dotyk(det.gameObject, kolo.gameObject, "Enter", true, Vector3.zero);
		kolo.velocity = new Vector3(4, 0, 0);
		EngineHost.Krok();
		Assert.Equal(20f, kolo.angularDrag);
		Assert.Equal(3.6f, kolo.velocity.x, 3);
		EngineHost.Bez(2);
		Assert.Equal(0.05f, kolo.angularDrag);
		Assert.False(det.enabled);
		EngineHost.Bez(0.1f);
		Assert.True(det.enabled);
	}
}
