// The "_menu" scene: the menu's Canvas (title buttons, options, help, level grid with ten pages of
// level buttons, hero picker, cheat panel, site lock and logos), the buy panel, the cover, the hero
// on the stage, the ads and store singleton and the camera, with the buttons wired to _menu (the
// options' restore button to the store).
using UnityEngine;
using UnityEngine.UI;

public static class MenuScena
{
	/// <summary>
	/// Seventy levels make ten pages of seven, and the loop in Levelky places one button per level
	/// on those pages.
	/// </summary>
	public const int PocetLevelov = 70;

	public static void Postav()
	{
		Camera kamera = Sceny.Kamera();
		kamera.gameObject.AddComponent<_game>();
		Awesome2DCamera awe = kamera.gameObject.AddComponent<Awesome2DCamera>();
		// The camera follows a target only once one is assigned further down, after the hero has
		// been built.
		awe.velkost = 4;
		awe.offset = new Vector3(-0.05f, 0, 0);

		Transform canvas = Sceny.Ui("Canvas", null, 0, 0).transform;
		_menu m = canvas.gameObject.AddComponent<_menu>();
		Sceny.Slucky(Sceny.Zvuky(canvas, "xmelodia1", "svih3", "vybuch_big", "button_over", "button_click", "positivewin"), false, "xmelodia1");

		Sceny.Ui("titulok", canvas, 0, 600, typeof(Image));
		Sceny.Tlacidlo("play_btn", canvas, m.play_btn_click).transform.localPosition = new Vector3(0, -1300, 0);
		Sceny.Tlacidlo("editor_btn", canvas, m.editor_btn_click).transform.localPosition = new Vector3(-400, -600, 0);
		Sceny.Tlacidlo("options_btn", canvas, m.options_menu_prid).transform.localPosition = new Vector3(0, -600, 0);
		Sceny.Tlacidlo("how_btn", canvas, m.how_menu_prid).transform.localPosition = new Vector3(400, -600, 0);

		// The options panel starts off to the side at x -1600, the same spot the cheat panel uses
		// below; the help panel sits further out at -3200.
		Transform options = Sceny.Ui("options_menu", canvas, -1600, 0).transform;
		Sceny.Ui("options_pozadie", options, 0, 0, typeof(Image));
		Sceny.Tlacidlo("close_btn", options, m.options_menu_odid);
		Sceny.Tlacidlo("reklama_btn", options, m.ukaz_reklamu_click);
		GameObject cheat = Sceny.Tlacidlo("cheat_btn", options, m.cheat_click);
		// The cheat button gets its own button properties with both sound flags turned off, so it
		// stays silent on hover and click, unlike the other buttons.
		moj_btn_vlastnosti tichy = cheat.AddComponent<moj_btn_vlastnosti>();
		tichy.zvuk_over = false;
		tichy.zvuk_click = false;

		Transform how = Sceny.Ui("how_menu", canvas, -3200, 0).transform;
		Sceny.Ui("how_pozadie", how, 0, 0, typeof(Image));
		Sceny.Tlacidlo("close_btn", how, m.how_menu_odid);

		Levelky(canvas, m);
		HeroMenu(canvas, m);

		Transform cheatMenu = Sceny.Ui("cheat_menu", canvas, -1600, 0).transform;
		Sceny.Ui("url_txt", cheatMenu, 0, 300, typeof(Text));
		Sceny.Tlacidlo("unlock_btn", cheatMenu, m.unlock_all_levels);
		Sceny.Tlacidlo("delete_btn", cheatMenu, m.delete_playerprefs);
		Sceny.Tlacidlo("log_btn", cheatMenu, m.switch_logicko);
		Sceny.Tlacidlo("exit_btn", cheatMenu, m.exituj);
		Sceny.Tlacidlo("close_btn", cheatMenu, m.cheat_menu_odid);
		Sceny.Ui("log_txt", canvas, -700, 400, typeof(Text)).SetActive(false);

		// The site lock: its panel shows only for a page that is not ours.
		GameObject zamok = Sceny.Ui("site_lock_obj", canvas, 0, 0);
		zamok.AddComponent<site_lock_skript>().domainMustContain = new[] { "ragdoll-hra.sk" };
		Transform lockPanel = Sceny.Ui("site_lock", zamok.transform, 0, 0, typeof(Image)).transform;
		Sceny.Text("url_text", lockPanel, "");
		Transform logo = Sceny.Ui("logo", canvas, 800, -450, typeof(nastav_logo)).transform;
		Sceny.Tlacidlo("norronor01_btn", logo, null);
		Sceny.Tlacidlo("aldelio01_btn", logo, null);

		Transform nakupCanvas = Sceny.Ui("Canvas_nakup", null, 0, 0, typeof(nakup_menu_skript)).transform;
		nakup_menu_skript nakup = nakupCanvas.GetComponent<nakup_menu_skript>();
		Transform nakupMenu = Sceny.Ui("nakup_menu", nakupCanvas, 2500, 0, typeof(Image)).transform;
		Sceny.Text("textik1", nakupMenu, "");
		Sceny.Text("textik2", Sceny.Tlacidlo("ok_btn", nakupMenu, nakup.ok_btn_click).transform, "");
		Sceny.Tlacidlo("close_btn", nakupMenu, nakup.nakup_menu_odid);
		// Both buttons are looked up by path, so Levelky and HeroMenu must already have run under
		// the root object named Canvas. They were created with no listener, because the buy
		// panel's script did not exist yet; they get it here.
		GameObject.Find("Canvas/levelky/premium_btn2").GetComponent<Button>().onClick.AddListener(nakup.nakup_menu_prid);
		GameObject.Find("Canvas/hero_menu/you_need").GetComponent<Button>().onClick.AddListener(nakup.nakup_menu_prid);

		Transform zakrytie = Sceny.Ui("Canvas_zakrytie", null, 0, 0).transform;
		Sceny.Ui("zakrytie", zakrytie, 0, 0, typeof(Image)).SetActive(false);

		GameObject panko = Panko.Postav();
		// The path lookup finds the hero that Panko.Postav has just built, so the camera follows
		// its ragdoll body.
		awe.target = GameObject.Find("panko/ragdoll_panko");

		Transform singleton = Sceny.Obj("moj_singleton", null).transform;
		Sceny.Obj("admob", singleton, typeof(admobdemo));
		Purchaser purchaser = Sceny.Obj("purchaser", singleton, typeof(Purchaser)).GetComponent<Purchaser>();
		// The restore button joins the options panel only now, since it needs the store component,
		// so it comes last among that panel's children.
		Sceny.Tlacidlo("restore_btn", options, purchaser.RestorePurchases);
	}

	// The level grid: totals, hero and premium buttons, and the pages of level buttons, each with
	// its lock and stars; every 7th button is a stage button with its gem count and arrow.
	static void Levelky(Transform canvas, _menu m)
	{
		Transform levelky = Sceny.Ui("levelky", canvas, 0, 2600).transform;
		Sceny.Text("total_score", levelky, "");
		Sceny.Text("total_stars", levelky, "");
		Sceny.Text("zivoty_txt", levelky, "");
		Transform hero = Sceny.Tlacidlo("hero_btn", levelky, m.hero_btn_click).transform;
		Sceny.Ui("sipka01", hero, 0, 80, typeof(Image)).SetActive(false);
		Sceny.Tlacidlo("premium_btn2", levelky, null);
		Sceny.Tlacidlo("back_btn", levelky, m.back_btn_click);
		Sceny.Tlacidlo("watch_btn", levelky, m.watch_btn_click);

		Transform levs = Sceny.Ui("levs", levelky, 0, 0, typeof(ScrollSnapRect)).transform;
		Transform btns = Sceny.Ui("lev_btns", levs, 0, 0).transform;
		ScrollSnapRect snap = levs.GetComponent<ScrollSnapRect>();
		Sceny.Tlacidlo("left_btn", levs, snap.predosla_strana);
		Sceny.Tlacidlo("right_btn", levs, snap.dalsia_strana);
		for (int i = 1; i <= PocetLevelov; i++)
		{
			// The x position is the page, (i - 1) / 7 times the page width, plus the slot, ((i -
			// 1) % 7 - 3) * 200. For example, level 1 is at -600, level 7 at 600, and level 10 at
			// sirka_strany - 200. The page width is read once, as it stands when the grid is
			// built.
			GameObject b = Sceny.Ui("lev" + i.ToString("000"), btns, (i - 1) / 7 * snap.sirka_strany + ((i - 1) % 7 - 3) * 200, 0, typeof(Image), typeof(Button), typeof(zmen_kurzor));
			// The variable b is declared inside the loop body, so each listener captures its own
			// button and passes it to the click handler.
			b.GetComponent<Button>().onClick.AddListener(() => m.lev_btn_click(b));
			Sceny.Ui("zamok", b.transform, 0, 0, typeof(Image));
			// Levels 7, 14 and so on up to 70 are stage buttons: they get the gem count and the
			// hidden arrow, and the continue skips their stars and premium mark.
			if (i % 7 == 0)
			{
				Sceny.Text("gems_txt", b.transform, "");
				Sceny.Ui("sipka02", b.transform, 0, 80, typeof(Image)).SetActive(false);
				continue;
			}
			Transform hviezdy = Sceny.Ui("hviezdy", b.transform, 0, -60).transform;
			// The three stars sit at x -40, 0 and 40 under the button.
			for (int h = 1; h <= 3; h++) Sceny.Ui("hviezda0" + h, hviezdy, (h - 2) * 40, 0, typeof(Image));
			// Every level past the first page, other than a stage button, shows the premium mark.
			if (i > 7) Sceny.Ui("premium_obr", b.transform, 60, 60, typeof(Image));
		}
	}

	static void HeroMenu(Transform canvas, _menu m)
	{
		Transform hm = Sceny.Ui("hero_menu", canvas, 0, 1800).transform;
		Sceny.Tlacidlo("left_btn", hm, m.prev_hero);
		Sceny.Tlacidlo("right_btn", hm, m.next_hero);
		Sceny.Text("total_stars2", hm, "");
		// The choose and back buttons share one handler, so both leave the hero menu the same way.
		Sceny.Tlacidlo("choose_btn", hm, m.back_btn_hero_click);
		Sceny.Tlacidlo("you_need", hm, null);
		Sceny.Tlacidlo("back_btn", hm, m.back_btn_hero_click);
	}
}
