// The sample level as a level button starts it, with the hero's statics as a fresh player has them
// (uprav: a change to the scene before it wakes).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class LevelZaklad : Zaklad
{
	/// <summary>
	/// One log is shared by every level test. The static constructor hooks it to Unity's log once,
	/// and Spust clears it at each start.
	/// </summary>
	protected static readonly List<string> log = new List<string>();
	static LevelZaklad() { Application.logMessageReceived += (s, st, t) => log.Add(s); }

	protected move_controller_script mc;

	protected move_controller_script Spust(int lev, int typ = 1, System.Action uprav = null)
	{
		Sceny.Zaregistruj();
		if (uprav != null) EngineHost.StavitelSceny = m => () => { LevelScena.Postav(); uprav(); };
		_menu.hrana_levelka = lev;
		_menu.typ = typ;
		_menu.whole_stage_level = 0;
		// Statics outlive scenes, so the jump timer, idle process, fall time, swipe, touch point
		// and console are reset here for each fresh start.
		move_controller_script.cas_po_skoku = 1;
		move_controller_script.proces_goto_idle = false;
		move_controller_script.trvanie_odpadnutia = 0;
		SwipeManager.direction = Swipes.None;
		detektor_padu_skript.poloha_dotyk = 0;
		dotyk_konzola.konzola_go = null;
		log.Clear();
		// The scene name is "level" plus the stage number padded to three digits; the step after
		// it lets the scene wake before mc is read.
		EngineHost.Spusti("level" + _menu.stage(lev).ToString("000"));
		EngineHost.Krok();
		return mc = Cast("").GetComponent<move_controller_script>();
	}

	protected static GameObject O(string cesta) { return Prikazy.Najdi(cesta); }
	protected static GameObject Cast(string meno) { return GameObject.Find("panko/ragdoll_panko" + (meno == "" ? "" : "/" + meno)); }
	/// <summary>
	/// The one-shot counts are summed over every head sound whose name starts with the prefix, so
	/// "kost" also covers its numbered variants.
	/// </summary>
	protected static int Hral(string zvuk) { return Cast("head/gramec").GetComponentsInChildren<AudioSource>().Where(a => a.name.StartsWith(zvuk)).Sum(a => a.pocetJednorazovych); }
}
