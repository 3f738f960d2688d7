// The menu scene as the host builds it, with a save written before it starts.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public abstract class MenuZaklad : Zaklad
{
	protected readonly List<string> log = new List<string>();

	protected MenuZaklad()
	{
		Sceny.Zaregistruj();
		_menu.ukaz_hned_levelky = false;
		_menu.prave_odomknuta_nova_strana = false;
		_menu.naposledy_ukazana_strana = 0;
		_moje.ukaz_log_txt = false;
		// The store and the ads are asked again, as on a new start of the game.
		admobdemo.banner = null;
		admobdemo.reklama = admobdemo.rewarded = null;
		typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Application.logMessageReceived += Zapis;
	}

	void Zapis(string s, string st, LogType t) { log.Add(s); }

	public override void Dispose() { Application.logMessageReceived -= Zapis; base.Dispose(); }

	// A save with the reached level and its stars, then the menu started on it.
	protected void Menu(int levelka = 1, params string[] hviezdy)
	{
		if (levelka > 1 || hviezdy.Length > 0)
		{
			_menu.levelka = levelka;
			_menu.typ = 1;
			_menu.pole_hviezdy = new string[160];
			for (int i = 0; i < 160; i++) _menu.pole_hviezdy[i] = i < hviezdy.Length ? hviezdy[i] : "000";
			_menu.pole_score = new int[160];
			_menu.pole_gems = new int[40];
			_menu.pole_gems[0] = 3;
			_menu.uloz_hru();
		}
		EngineHost.Spusti("_menu");
		EngineHost.Bez(1.3f);
	}

	protected static void Prikaz(string riadok) { new Prikazy(TextWriter.Null).Vykonaj(riadok); }
	protected static GameObject O(string cesta) { return Prikazy.Najdi(cesta); }
	protected static float X(string cesta) { return O(cesta).transform.localPosition.x; }
	protected static float Y(string cesta) { return O(cesta).transform.localPosition.y; }
	protected static bool Zapnute(string cesta) { return O(cesta).activeSelf; }
}
