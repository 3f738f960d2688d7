using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// L11 (goal, progress, timer, hint), the menu buttons back to the grid, and L12 (camera, zoom boxes).
public class CielTesty : LevelZaklad
{
	// the level that a level button starts, with this save's reached level and stars
	static void Spust(int lev, int levelka = 1, string hviezdy = "000", System.Action uprav = null)
	{
		Sceny.Zaregistruj();
		if (uprav != null) EngineHost.StavitelSceny = m => m == "_menu" ? MenuScena.Postav : (System.Action)(() => { LevelScena.Postav(); uprav(); });
		_menu.levelka = levelka;
		_menu.hrana_levelka = lev;
		_menu.typ = 1;
		_menu.whole_stage_level = lev % 7 == 0 ? 1 : 0;
		_menu.pole_hviezdy = Enumerable.Repeat("000", 160).ToArray();
		_menu.pole_hviezdy[lev - 1] = hviezdy;
		_menu.prave_odomknuta_nova_strana = true;
		_menu.ukaz_hned_levelky = false;
		move_controller_script.cas_po_skoku = 1;
		move_controller_script.proces_goto_idle = false;
		SwipeManager.direction = Swipes.None;
		EngineHost.Spusti("level" + _menu.stage(lev).ToString("000"));
		EngineHost.Krok();
		log.Clear();
	}

	static GameObject Torso() { return O("panko/ragdoll_panko/torso"); }
	static _game Game() { return Camera.main.GetComponent<_game>(); }
	static Awesome2DCamera Kam() { return Camera.main.GetComponent<Awesome2DCamera>(); }
	static TextMeshPro Stopky() { return O("stopky/txt").GetComponent<TextMeshPro>(); }

	[Fact]
	public void L11_koncatina_v_cieli_dokonci_levelku_a_ulozi_postup()
	{
		Spust(1);
		GameObject ciel = O("vlajka1/ciel");
		Assert.True(ciel.GetComponent<MeshCollider>().isTrigger && ciel.GetComponent<MeshCollider>().convex);
		EngineHost.Bez(4);
		EngineHost.Dotyk(O("panko/ragdoll_panko/front_hand"), ciel, "Enter", true, Vector3.zero);
		Assert.True(ciel.GetComponent<Rigidbody>().velocity.x > 0);
		EngineHost.Bez(0.9f);
		Assert.False(_game.well_done_vybehlo);
		EngineHost.Bez(0.2f);
		Assert.True(_game.well_done_vybehlo);
		Assert.Equal(2, _menu.levelka);
		Assert.Equal("110", _menu.pole_hviezdy[0]);
		Assert.False(_menu.prave_odomknuta_nova_strana);
		EngineHost.Spusti(null);
		Assert.Equal(2, PlayerPrefs.GetInt("levelka"));
		Assert.Equal("110", PlayerPrefsX.GetStringArray("pole_hviezdy")[0]);
		Assert.Empty(EngineHost.Chyby);
	}

	// C pushes the goal too; the panel comes in once, the hero and the timer stop
	[Fact]
	public void L11_klaves_C_panel_raz_a_hrdina_stoji()
	{
		Spust(1);
		EngineHost.Stlac(KeyCode.C);
		EngineHost.Krok();
		EngineHost.Stlac(KeyCode.C);
		EngineHost.Bez(1.6f);
		Assert.Single(log, l => l.StartsWith("hra ulozena"));
		Assert.True(O("hlavicka/Canvas/well_done").activeSelf);
		Assert.Equal(0f, O("hlavicka/Canvas/well_done").transform.localPosition.y, 1);
		int cas = _game.cas_hry;
		Rigidbody rb = O("panko/ragdoll_panko").GetComponent<Rigidbody>();
		EngineHost.Drz(KeyCode.RightArrow, true);
		EngineHost.Bez(1.5f);
		Assert.Equal(0f, rb.velocity.x, 1);
		Assert.Equal(cas, _game.cas_hry);
	}

	// levelka moves only from the reached level, never down; a new page of 7 is flagged; stars kept;
	// the time star up to the sub-level's limit (30, 35, 40 ...) inclusive
	[Theory]
	[InlineData(3, 5, "011", 41, 5, false, "111")]
	[InlineData(2, 2, "000", 35, 3, false, "110")]
	[InlineData(8, 8, "001", 31, 9, false, "101")]
	public void L11_postup_a_hviezdy(int lev, int levelka, string pred, int cas, int levelka_po, bool strana, string po)
	{
		Spust(lev, levelka, pred);
		_game.cas_hry = cas;
		Game().zavolaj_well_done();
		Assert.Equal(levelka_po, _menu.levelka);
		Assert.Equal(strana, _menu.prave_odomknuta_nova_strana);
		Assert.Equal(po, _menu.pole_hviezdy[lev - 1]);
	}

	// a whole-stage run: each goal loads the scene at the next sub-level, unsaved; after the 6th the
	// panel comes in, the next level and its page open, and the stage button gets no stars
	[Fact]
	public void L11_cela_stage_prejde_siest_podlevelok()
	{
		Spust(7, 7);
		for (int n = 1; n <= 6; n++)
		{
			Assert.Equal(20f * (n - 1), O("panko").transform.position.x);
			Assert.False(_game.well_done_vybehlo);
			EngineHost.Stlac(KeyCode.C);
			EngineHost.Bez(1.1f);
		}
		Assert.True(O("hlavicka/Canvas/well_done").activeSelf);
		Assert.Single(log, l => l.StartsWith("hra ulozena"));
		Assert.Equal(8, _menu.levelka);
		Assert.True(_menu.prave_odomknuta_nova_strana);
		Assert.Equal("000", _menu.pole_hviezdy[6]);
		Assert.Empty(EngineHost.Chyby);
	}

	// the limit read 2 s after start from the task text, a pulse on each second, red past the limit
	[Fact]
	public void L11_stopky_citaju_limit_a_zcervenaju()
	{
		Spust(1, uprav: () => O("hlavicka/Canvas/well_done").GetComponent<well_done_skript>().limity[0] = 5);
		EngineHost.Bez(1.9f);
		Assert.Equal("1", Stopky().text);
		Assert.Equal("", O("Canvas/info_menu/ulohy2_txt").GetComponent<TextMeshProUGUI>().text);
		EngineHost.Bez(0.15f);
		Assert.Equal("finish in 05 seconds", O("Canvas/info_menu/ulohy2_txt").GetComponent<TextMeshProUGUI>().text);
		Assert.Contains("<color=yellow>max: 5</color>", log);
		Assert.True(O("stopky").transform.localScale.x > 1.1f);
		EngineHost.Bez(3.1f);
		Assert.Equal("5", Stopky().text);
		Assert.Equal(1f, Stopky().color.g);
		EngineHost.Bez(1);
		Assert.Equal("6", Stopky().text);
		Assert.Equal(new Color(1, 0, 133 / 255f, 1), Stopky().color);
	}

	// whole seconds from the level start, until well done or failed
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void L11_cas_hry_sa_zastavi(bool failed)
	{
		Spust(1);
		EngineHost.Bez(2.5f);
		Assert.Equal(2, _game.cas_hry);
		if (failed) Game().failed_prid();
		else Game().zavolaj_well_done();
		EngineHost.Bez(2);
		Assert.Equal(2, _game.cas_hry);
		Assert.Equal("2", Stopky().text);
	}

	[Fact]
	public void L11_napoveda_na_chvilu()
	{
		Spust(1);
		Game().ukaz_napovedu("bike is blocked!");
		TextMeshProUGUI t = O("Canvas/napoveda_txt").GetComponent<TextMeshProUGUI>();
		Assert.Equal("bike is blocked!", t.text);
		EngineHost.Bez(2);
		Assert.Equal(1f, t.alpha);
		EngineHost.Bez(0.6f);
		Assert.Equal(0f, t.alpha);
	}

	// both panels' menu buttons go back to the grid at once; after well done level 2 is open
	[Theory]
	[InlineData("well_done")]
	[InlineData("failed")]
	public void L11_tlacidlo_menu_ukaze_levelky(string panel)
	{
		Spust(1);
		if (panel == "failed") O("panko/ragdoll_panko").GetComponent<move_controller_script>().mrtvy = true;
		else EngineHost.Stlac(KeyCode.C);
		EngineHost.Bez(1.6f);
		new Prikazy(TextWriter.Null).Vykonaj("click " + panel + "/buttons/menu_btn");
		EngineHost.Bez(0.2f);
		Assert.Equal("_menu", SceneManager.GetActiveScene().name);
		Assert.True(_menu.ukaz_hned_levelky);
		Assert.Equal(0f, O("Canvas/levelky").transform.localPosition.y);
		Assert.Equal(panel == "well_done", O("lev002").GetComponent<Button>().interactable);
		Assert.Equal(panel == "failed", O("lev002/zamok").activeSelf);
		Assert.Empty(EngineHost.Chyby);
	}

	// L12: the offset box tweens offset and zoom; the zoom box aims at zoom_bod, restores 2 s after
	// leaving, then slides away and stops zooming
	[Fact]
	public void L12_zoom_boxy_a_navrat_kamery()
	{
		Spust(1);
		EngineHost.Bez(1.1f);
		GameObject box = O("zoomovac/zoom_box"), bod = O("zoomovac/zoom_bod"), hlava = Kam().target;
		EngineHost.Dotyk(Torso(), O("zoomovac_offsetu"), "Enter", true, Vector3.zero);
		EngineHost.Dotyk(Torso(), box, "Enter", true, Vector3.zero);
		Assert.Same(bod, Kam().target);
		Assert.Equal(0.3f, Kam().rychlost_svengu);
		Assert.Equal(12f, Kam().border_right_docasny);
		EngineHost.Bez(2.1f);
		Assert.Equal(new Vector3(0, 2, 0), Kam().offset);
		Assert.Equal(9f, Kam().velkost);
		EngineHost.Dotyk(Torso(), box, "Exit", true, Vector3.zero);
		EngineHost.Bez(1.9f);
		Assert.Same(bod, Kam().target);
		EngineHost.Bez(0.2f);
		Assert.Same(hlava, Kam().target);
		Assert.Equal(5f, Kam().rychlost_svengu);
		EngineHost.Bez(2.1f);
		Assert.Equal(50f, box.transform.position.y, 1);
		Assert.False(box.GetComponent<Collider>().enabled);
		Assert.Empty(EngineHost.Chyby);
	}

	// facing left while zooming restores after 0.1 s; no offset zoom once failed
	[Fact]
	public void L12_otocenie_vlavo_a_failed()
	{
		Spust(1);
		EngineHost.Bez(1.1f);
		GameObject hlava = Kam().target;
		EngineHost.Dotyk(Torso(), O("zoomovac/zoom_box"), "Enter", true, Vector3.zero);
		move_controller_script.facing_right = false;
		EngineHost.Bez(0.06f);
		Assert.NotSame(hlava, Kam().target);
		EngineHost.Bez(0.1f);
		Assert.Same(hlava, Kam().target);

		Game().failed_prid();
		EngineHost.Dotyk(Torso(), O("zoomovac_offsetu"), "Enter", true, Vector3.zero);
		EngineHost.Bez(2.1f);
		Assert.Equal(new Vector3(0, 1, 0), Kam().offset);
	}

	// follow with the offsets within the borders (the temporary right one first), ease to velkost, shake, Start2
	[Fact]
	public void L12_kamera_hranice_velkost_trasenie()
	{
		Spust(1);
		Awesome2DCamera k = Kam();
		Transform kt = Camera.main.transform;
		GameObject ciel = new GameObject("bod");
		ciel.transform.position = new Vector3(100, 3, 0);
		k.target = ciel;
		k.facing_offset2 = 1;
		k.border_right_docasny = 12;
		k.velkost = 3;
		EngineHost.Bez(4);
		Assert.Equal(new Vector3(12, 4, -10), kt.position);
		Assert.Equal(3f, Camera.main.orthographicSize, 2);
		k.border_right_docasny = 0;
		EngineHost.Bez(4);
		Assert.Equal(15f, kt.position.x, 2);
		ciel.transform.position = new Vector3(-50, 0, 0);
		k.Start2();
		Assert.Equal(new Vector3(-5, 1, -10), kt.position);

		k.shakeDuration = 0.3f;
		k.shakeAmount = 0.5f;
		EngineHost.Krok();
		Assert.NotEqual(new Vector3(-5, 1, -10), kt.position);
		EngineHost.Bez(0.32f);
		Assert.Equal(new Vector3(-5, 1, -10), kt.position);
	}
}
