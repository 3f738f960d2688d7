/*
 * Each test starts the sample level through LevelZaklad.Spust and then advances the engine host by
 * steps or seconds. Along the way it holds or taps keys, fakes collider contacts, moves ragdoll
 * parts directly, and asserts on move_controller_script's statics, the camera, the sounds counted
 * by Hral and the captured log. Pod and Zem fake contacts with the level's "zem" object, and Pad
 * moves the whole hero. The fall tests call Zem before Pad, so the drop follows a ground contact
 * that has already ended. Each Theory row changes one input, such as a drop height, a wait or a
 * tear cause, and states which gate the code must pass.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// L1–L7, L14: the hero in the sample level, driven through the controls and contacts.
public class LevelTesty : LevelZaklad
{
	/// <summary>
	/// The name "detektor_padu" picks the fall detector under panko; any other name picks a ragdoll
	/// part through Cast. The other side is always the level's "zem" object, with a zero vector as
	/// the last argument.
	/// </summary>
	static void Pod(string cast, string faza, bool trigger = false) { EngineHost.Dotyk(cast == "detektor_padu" ? O("panko/detektor_padu") : Cast(cast), O("zem"), faza, trigger, Vector3.zero); }

	// the fall detector's last ground contact, half a second after the start
	static void Zem()
	{
		// The Enter opens the contact, and the Exit half a second later ends it, which leaves the
		// detector off the ground.
		Pod("detektor_padu", "Enter", true);
		EngineHost.Bez(0.5f);
		Pod("detektor_padu", "Exit", true);
	}

	// the body drops by d at vertical speed vy
	static void Pad(float d, float vy)
	{
		// Moving the panko root shifts every ragdoll part together, so the body falls as a whole
		// rather than stretching.
		O("panko").transform.position += Vector3.down * d;
		// Only the torso's body gets the speed; a positive vy (as in Pad(0, 3)) stands for a
		// bounce upward.
		Cast("torso").GetComponent<Rigidbody>().velocity = new Vector3(0, vy, 0);
		EngineHost.Bez(0.1f);
	}

	[Fact]
	public void L1_hrdina_sa_objavi_na_obryse_podlevelky_s_najblizsimi_hranicami()
	{
		// By the 7-per-stage numbering that JazdyTesty.Spust_jazdu uses, level 9 is stage 2,
		// sub-level 2.
		Spust(9);
		GameObject panko = O("panko");
		Assert.Equal(new Vector3(20, 2, 0), panko.transform.position);
		Assert.Null(O("panko(Clone)"));
		Awesome2DCamera kam = Camera.main.GetComponent<Awesome2DCamera>();
		Assert.Same(Cast("head"), kam.target);
		// The camera sits one unit right of the hero's x of 20, inside the borders 15 and 35
		// checked below.
		Assert.Equal(21f, Camera.main.transform.position.x, 2);
		Assert.Equal(new[] { 15f, 35f }, new[] { kam.border_left, kam.border_right });
		// Only the direct children of "prvky" are read, and sorting by name keeps the check free
		// of scene order.
		string[] aktivne = O("prvky").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).OrderBy(n => n).ToArray();
		Assert.Equal(new[] { "borderciatko1", "borderciatko2", "vlajka2" }, aktivne);
		Assert.Empty(EngineHost.Chyby);
	}

	// sub-level by level number (the 7th of a stage starts at 1), forced in the scene, or by a whole-stage run
	[Theory]
	[InlineData(14, 0, 0, 0f)]
	[InlineData(9, 5, 0, 80f)]
	[InlineData(9, 5, 3, 40f)]
	public void L1_volba_podlevelky(int lev, int nutena, int cela, float x)
	{
		Sceny.Zaregistruj();
		// The builder sets nutena_podlevelka right after the scene is built, before it wakes. With
		// rows (9, 5, 0) the forced sub-level 5 puts the hero at x 80. With (9, 5, 3) the
		// whole-stage value 3 wins, at x 40.
		EngineHost.StavitelSceny = m => () => { LevelScena.Postav(); O("vytvor_panka").GetComponent<vytvor_panka_skript>().nutena_podlevelka = nutena; };
		_menu.hrana_levelka = lev;
		_menu.whole_stage_level = cela;
		EngineHost.Spusti("level002");
		// Reset right after the start so that later tests do not inherit a whole-stage run.
		_menu.whole_stage_level = 0;
		Assert.Equal(x, O("panko").transform.position.x);
	}

	[Fact]
	public void L2_chodza_otocenie_swipe_a_stena()
	{
		Spust(1);
		Rigidbody rb = mc.GetComponent<Rigidbody>();
		EngineHost.Drz(KeyCode.RightArrow, true);
		EngineHost.Bez(0.9f);
		// After 0.9 s of holding right the body has reached walking speed, 3.5 units/s.
		Assert.Equal(3.5f, rb.velocity.x, 2);
		Assert.Equal(0f, rb.transform.eulerAngles.y);
		// the torso does not get moving: a wall; after a second the hero stops
		Assert.DoesNotContain("dlhe narazanie do steny => zastavenie", log);
		// The wall stop fires between 0.9 and 1.1 s of holding, while the torso stays stuck.
		EngineHost.Bez(0.2f);
		Assert.Contains("dlhe narazanie do steny => zastavenie", log);
		EngineHost.Drz(KeyCode.RightArrow, false);
		EngineHost.Drz(KeyCode.LeftArrow, true);
		EngineHost.Bez(0.7f);
		// After 0.7 s of holding left the body has turned fully, to 180° about y.
		Assert.Equal(180f, rb.transform.eulerAngles.y, 2);
		Assert.False(move_controller_script.facing_right);
		Assert.Equal(-1f, Camera.main.GetComponent<Awesome2DCamera>().facing_offset2, 2);
		EngineHost.Drz(KeyCode.LeftArrow, false);
		EngineHost.Krok();

		// a mini swipe to the right turns the standing hero back
		EngineHost.Mys(new Vector2(500, 500));
		// The mouse goes down at (500, 500), moves 100 px right and goes up: a short rightward
		// drag that turns the hero back.
		EngineHost.Drz(KeyCode.Mouse0, true);
		EngineHost.Krok();
		EngineHost.Mys(new Vector2(600, 500));
		EngineHost.Drz(KeyCode.Mouse0, false);
		EngineHost.Bez(0.06f);
		Assert.True(move_controller_script.facing_right);
		Assert.Equal(0f, rb.transform.eulerAngles.y, 2);
		Assert.Empty(EngineHost.Chyby);
	}

	[Fact]
	public void L3_skok_po_dotyku_zeme_so_zvukom_hrdinky()
	{
		// Type 4 is the hero whose jump plays fjump01 rather than mjump01, as the asserts below
		// check.
		Spust(1, 4);
		EngineHost.Bez(1);
		// One foot's contact is enough ground for a jump.
		Pod("front_foot_r", "Enter");
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		Assert.Equal(1, move_controller_script.pocet_skokov);
		// Checked to whole units only: the jump gives an upward speed of about 22.
		Assert.Equal(22f, mc.GetComponent<Rigidbody>().velocity.y, 0);
		Assert.Equal(1, Hral("fjump01"));
		Assert.Equal(0, Hral("mjump01"));
		Assert.True(mc.anim.MaSpustac("goto_skok"));
	}

	// a foot on the ground within 0.5 s, 1.5 s since the last jump, and not in the menu
	[Fact]
	public void L3_brany_skoku()
	{
		Spust(1);
		EngineHost.Bez(1);
		// The press comes without any ground contact, so no jump is counted.
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Bez(0.1f);
		Assert.Equal(0, move_controller_script.pocet_skokov);

		Pod("back_foot_r", "Enter");
		// This press, right after the foot contact, makes the first jump. The press 1.3 s later is
		// refused for coming too soon. The one about 1.6 s after the first jump makes the second.
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Bez(1.3f);
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Bez(0.1f);
		Assert.Equal(1, move_controller_script.pocet_skokov);
		EngineHost.Bez(0.2f);
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		Assert.Equal(2, move_controller_script.pocet_skokov);

		// The same level builder runs under the "_menu" scene name, and skok is called directly on
		// the root; a jump there must not be counted.
		Sceny.Zaregistruj();
		EngineHost.StavitelSceny = m => LevelScena.Postav;
		EngineHost.Spusti("_menu");
		Cast("").GetComponent<move_controller_script>().skok();
		Assert.Equal(0, move_controller_script.pocet_skokov);
	}

	[Fact]
	public void L4_drep_plazenie_a_vstavanie()
	{
		Spust(1);
		// A single step of holding down is enough to start crouching. The crouch settles by 1.6 s,
		// with the body rotated to 290° about z.
		EngineHost.Drz(KeyCode.DownArrow, true);
		EngineHost.Krok();
		EngineHost.Drz(KeyCode.DownArrow, false);
		EngineHost.Bez(1.6f);
		Assert.Equal(1, move_controller_script.cupenie);
		Assert.True(Cast("cupacik").activeSelf);
		Assert.Equal(290f, mc.transform.eulerAngles.z, 1);

		EngineHost.Drz(KeyCode.RightArrow, true);
		EngineHost.Bez(0.5f);
		float vx = mc.GetComponent<Rigidbody>().velocity.x;
		Assert.InRange(vx, 2.4f, 2.9f); // 0.7 of walking speed
		EngineHost.Drz(KeyCode.RightArrow, false);

		// Up ends the crawl at once; vstavanie stays set through about 1.7 s of standing up.
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		Assert.Equal(0, move_controller_script.cupenie);
		Assert.False(O("panko/ragdoll_panko/cupacik").activeSelf);
		Assert.True(move_controller_script.vstavanie);
		EngineHost.Bez(1.7f);
		Assert.False(move_controller_script.vstavanie);
		Assert.Equal(0f, mc.transform.eulerAngles.z, 1);
		Assert.Empty(EngineHost.Chyby);
	}

	// tilted while crawling, the hero falls over only after 3 s of crawling
	[Fact]
	public void L4_z_plazenia_spadne_po_3_s_naklonu()
	{
		Spust(1);
		EngineHost.Stlac(KeyCode.DownArrow);
		EngineHost.Bez(1.6f);
		// 200° is far past upright. Crawling began 1.6 s before, so the check at 2.6 s finds the
		// hero still up, and the one at 3.1 s finds the fall.
		mc.transform.eulerAngles = new Vector3(0, 0, 200);
		EngineHost.Bez(1);
		Assert.False(move_controller_script.spadnuty);
		EngineHost.Bez(0.5f);
		Assert.True(move_controller_script.spadnuty);
		Assert.Contains("spadnutie pri cupeni - pri nakloneni", log);
	}

	// a fast drop past 10 units and a bounce kill, unless the antipadacik below caught the fall
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void L5_rychly_pad_a_odraz_zabije(bool antipadacik)
	{
		Spust(1);
		Zem();
		// A 12-unit drop at -12 units/s passes the 10-unit threshold, which marks smrt_padom
		// before any bounce.
		Pad(12, -12);
		Assert.True(move_controller_script.smrt_padom);
		Assert.Equal(1, Hral("falling01"));
		// The antipadacik contact comes between the drop and the bounce, and that order is what
		// saves the hero.
		if (antipadacik) EngineHost.Dotyk(O("panko/detektor_padu"), O("antipadacik"), "Enter", true, Vector3.zero);
		// A zero drop at +3 units/s is the bounce that kills when the fall was not caught.
		Pad(0, 3);
		Assert.Equal(!antipadacik, mc.mrtvy);
		Assert.Equal(antipadacik ? 0 : 1, Hral("kost"));
		Assert.Equal(!antipadacik, _game.failed_vybehlo);
		Assert.Equal(!antipadacik, O("hlavicka/Canvas/failed").activeSelf);
		Assert.Equal(!antipadacik, Cast("front_arm_lower").GetComponent<napatie_skript>().mimo_tela);
		Assert.Empty(EngineHost.Chyby);
	}

	// past 3.5 units the first phase, past 10 down and hurt, past 100 dead and the camera stops
	[Theory]
	[InlineData(3f, false, false, false)]
	[InlineData(4f, true, false, false)]
	[InlineData(11f, true, true, false)]
	[InlineData(101f, true, true, true)]
	public void L5_prahy_padu(float d, bool faza1, bool spadnuty, bool mrtvy)
	{
		Spust(1);
		Zem();
		// With vy 0 only the distance counts. Rows 3 and 4 sit either side of 3.5, 11 passes 10,
		// and 101 passes 100.
		Pad(d, 0);
		Assert.Equal(faza1, log.Contains("faza_fall = 1"));
		Assert.Equal(spadnuty, move_controller_script.spadnuty);
		Assert.Equal(spadnuty ? 1 : 0, Hral("mhurt"));
		Assert.Equal(mrtvy, mc.mrtvy);
		// A null camera target marks the death fall: the camera stops following the head.
		Assert.Equal(mrtvy, Camera.main.GetComponent<Awesome2DCamera>().target == null);
	}

	// after a short fall ends in panko01_pustenie the legs come back once, 0.8 s later
	[Fact]
	public void L5_po_pusteni_vrati_nohy()
	{
		Spust(1);
		Zem();
		// The legs are switched off first, so the check below shows that the restore turns their
		// colliders back from triggers.
		mc.aktivuj_nohy(false);
		// A 4-unit drop reaches only the first fall phase; the upward speed of 1 that follows ends
		// the fall.
		Pad(4, 0);
		Pad(0, 1);
		Assert.True(mc.anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_pustenie"));
		Assert.True(move_controller_script.proces_goto_idle);
		EngineHost.Bez(0.8f);
		// The "geodude" log line must appear exactly once: the legs come back only one time.
		Assert.Single(log, l => l == "geodude");
		Assert.All(mc.pole_nohy, n => Assert.False(n.GetComponent<Collider>().isTrigger));
	}

	[Fact]
	public void L5_spadnutie_a_vstavanie()
	{
		Spust(1);
		EngineHost.Bez(0.5f);
		// Only the torso moves, 2 units right, which pulls it away from the rest of the body and
		// counts as falling over.
		Cast("torso").transform.position += Vector3.right * 2;
		EngineHost.Krok();
		Assert.Contains("spadol som......", log);
		Assert.True(move_controller_script.spadnuty);
		Assert.False(move_controller_script.hj_isenabled);
		// The torso goes back into place; 3.2 s later the stand-up trigger has fired and both fall
		// flags are clear.
		Cast("torso").transform.position += Vector3.left * 2;
		EngineHost.Bez(3.2f);
		Assert.True(mc.anim.MaSpustac("vstavaj"));
		Assert.False(move_controller_script.spadnuty);
		Assert.False(move_controller_script.padanie);
		Assert.Empty(EngineHost.Chyby);
	}

	// the hand reaches the level's bar
	GameObject Zaves()
	{
		GameObject bar = O("hrazda");
		EngineHost.Dotyk(Cast("front_hand"), bar, "Enter", true, Vector3.zero);
		// The message stands in for the grab animation's event, and the step after it lets the
		// grab take effect.
		O("panko/animacia_panko").SendMessage("chyt_sa"); // the grab animation's event
		EngineHost.Krok();
		return bar;
	}

	[Fact]
	public void L6_zavesenie_na_hrazdu_a_pustenie_skokom()
	{
		Spust(1);
		EngineHost.Bez(0.5f);
		GameObject bar = Zaves();
		Assert.True(move_controller_script.vysenie);
		// The front hand's hinge joint is connected to the bar's rigidbody.
		Assert.Same(bar.GetComponent<Rigidbody>(), move_controller_script.front_hand_joint.GetComponent<HingeJoint>().connectedBody);
		Assert.True(move_controller_script.back_hand_joint.activeSelf);
		Assert.True(Cast("front_arm_upper").GetComponent<Collider>().isTrigger);
		Assert.True(mc.anim.MaSpustac("goto_hang"));

		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Krok();
		Assert.False(move_controller_script.vysenie);
		Assert.False(move_controller_script.front_hand_joint.activeSelf);
		Assert.True(mc.anim.MaSpustac("goto_pustenie"));
		// Letting go with up is not counted as a jump.
		Assert.Equal(0, move_controller_script.pocet_skokov);
	}

	// swung past 70° with the head 2 units off the grip, after half a second of hanging
	[Fact]
	public void L6_vysplhanie_po_rozhupani()
	{
		Spust(1);
		EngineHost.Bez(0.5f);
		Zaves();
		// 80° is past the 70° limit. At 0.3 s of hanging the hero still hangs, and at 0.7 s he has
		// climbed up and lies fallen.
		mc.transform.eulerAngles = new Vector3(0, 0, 80);
		EngineHost.Bez(0.3f);
		Assert.True(move_controller_script.vysenie);
		EngineHost.Bez(0.4f);
		Assert.Contains("vysplhaj_sa", log);
		Assert.False(move_controller_script.vysenie);
		Assert.True(move_controller_script.spadnuty);
	}

	[Fact]
	public void L7_odtrhnuta_hlava_zabije_a_da_sa_kotulat()
	{
		Spust(1);
		EngineHost.Bez(0.5f);
		napatie_skript hlava = Cast("head").GetComponent<napatie_skript>();
		// Setting urvi tears the head off; the check 0.1 s later finds the joint gone, blood shown
		// and the hero dead.
		hlava.urvi = true;
		EngineHost.Bez(0.1f);
		Assert.True(hlava.mimo_tela);
		Assert.Null(Cast("head").GetComponent<HingeJoint>());
		Assert.True(Cast("head").transform.Find("krv").gameObject.activeSelf);
		Assert.Equal(1, Hral("blood"));
		Assert.True(mc.mrtvy);
		Assert.True(O("hlavicka/Canvas/failed").activeSelf);
		EngineHost.Bez(0.5f);
		Assert.True(_game.failed_vybehlo);

		Rigidbody h = Cast("head").GetComponent<Rigidbody>();
		EngineHost.Drz(KeyCode.RightArrow, true);
		EngineHost.Bez(0.1f);
		// Holding right rolls the loose head: positive x speed and negative spin about z.
		Assert.True(h.velocity.x > 0 && h.angularVelocity.z < 0);
		Pod("head", "Enter");
		// With the head touching the ground, up makes it hop at exactly 2 units/s.
		EngineHost.Stlac(KeyCode.UpArrow);
		EngineHost.Bez(0.04f);
		Assert.Equal(2f, h.velocity.y);
		Assert.Empty(EngineHost.Chyby);
	}

	// stretched past 1.5 times tears (bone) only after 2 s and not while jumping; no life tears (blood)
	[Theory]
	[InlineData(false, 2.1f, null, "kost")]
	[InlineData(false, 1f, null, null)]
	[InlineData(false, 2.1f, "panko01_skok", null)]
	[InlineData(true, 0.1f, null, "blood")]
	public void L7_podmienky_odtrhnutia(bool zivot, float cas, string stav, string zvuk)
	{
		Spust(1);
		// cas is the wait before the tear. Row 2.1 s passes the 2 s gate and row 1 s does not; the
		// row "panko01_skok" plays the jump state so the tear is blocked.
		EngineHost.Bez(cas);
		if (stav != null) { mc.anim.Play(stav); EngineHost.Krok(); }
		napatie_skript ruka = Cast("front_arm_lower").GetComponent<napatie_skript>();
		// With zivot 0 the tear comes from life, with no stretch. Otherwise the lower arm is
		// shifted 2 units away, which stretches it past its limit.
		if (zivot) ruka.zivot = 0;
		else ruka.transform.position += Vector3.right * 2;
		EngineHost.Bez(0.06f);
		Assert.Equal(zvuk != null, ruka.mimo_tela);
		// Tearing the lower arm also takes off the hand below it.
		Assert.Equal(zvuk != null, Cast("front_hand").GetComponent<napatie_skript>().mimo_tela);
		if (zvuk != null) Assert.Equal(1, Hral(zvuk));
	}

	[Fact]
	public void L7_bez_noh_a_s_jednou_rukou()
	{
		Spust(1);
		// Losing the lower leg alone still leaves the hero with legs. Losing the back foot as well
		// sets nemam_nohy. The front hand's loss then leaves one hand.
		foreach (string c in new[] { "front_leg_lower", "back_foot_r", "front_hand" })
		{
			Cast(c).GetComponent<napatie_skript>().urvi = true;
			EngineHost.Krok();
			Assert.Equal(c != "front_leg_lower", mc.nemam_nohy);
			Assert.Equal(c == "front_hand", mc.mam_iba_jednu_ruku);
		}
		// With the back upper arm torn too, both hands are gone, so "only one hand" no longer
		// holds, and the back hand goes with its arm. The hero still lives.
		Cast("back_arm_upper").GetComponent<napatie_skript>().urvi = true;
		EngineHost.Krok();
		Assert.False(mc.mam_iba_jednu_ruku);
		Assert.True(Cast("back_hand").GetComponent<napatie_skript>().mimo_tela);
		Assert.False(mc.mrtvy);
	}

	// the pupil looks, the pendulum's rope follows its hammer, the picture is masked
	[Fact]
	public void L14_zrenicka_ciara_a_maska()
	{
		Spust(1);
		Transform zr = Cast("head/head_oko01/zrenicka").transform, kladivo = O("hak/kyvadlo").transform;
		// With the pupil one unit straight below the head, it turns to 270° about z.
		zr.position = Cast("head").transform.position + Vector3.down;
		kladivo.position += Vector3.right;
		EngineHost.Krok();

		LineRenderer lr = O("hak/lano").GetComponent<LineRenderer>();
		maska_skript ms = O("obraz").GetComponent<maska_skript>();
		Assert.Equal(270f, zr.eulerAngles.z, 1);
		Assert.Equal(2, lr.positionCount);
		// The rope's second and last point follows the hammer's moved position.
		Assert.Equal(kladivo.position, lr.GetPosition(1));
		Assert.Equal("sprite_masked", ms.GetComponent<SpriteRenderer>().material.name);
		// The masked sprite's material is in render queue 2001, and the mask sorts at -9999 on the
		// "pozadie" layer.
		Assert.Equal(2001, ms.GetComponent<SpriteRenderer>().material.renderQueue);
		Assert.Equal("sprite_mask_collor_off", ms.maska.material.name);
		Assert.Equal(-9999, ms.maska.sortingOrder);
		Assert.Equal("pozadie", ms.maska.sortingLayerName);
	}
}
