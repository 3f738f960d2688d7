// The host surface of the engine stand-in: what Unity's player does around the scripts and that no
// script can ask for. The host program (and the tests) step frames, set input, register scenes
// and Resources, send contacts, and start the player anew. Beyond this, Unity's types only gain a
// few read-backs: Animator.MaSpustac, AudioSource.pocetJednorazovych, Animation.prehrava.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Builds a scene by name (null: not in the build), as a scene file would.
		public static Func<string, Action> StavitelSceny;
		// Exceptions that scripts threw; Unity logs them and goes on.
		public static readonly List<Exception> Chyby = new List<Exception>();
		public static bool Ukoncena { get { return Application.ukoncena; } }

		public static void Krok() { Svet.Krok(Time.fixedDeltaTime); }
		public static void Krok(float dt) { Svet.Krok(dt); }
		public static void Bez(float sekundy) { for (float t = 0; t < sekundy - 1e-4f; t += Time.fixedDeltaTime) Svet.Krok(Time.fixedDeltaTime); }

		// Input for the next frame: a key pressed for one frame, or held until released.
		public static void Stlac(KeyCode k) { Input.Stlac(k, false); }
		public static void Drz(KeyCode k, bool drz) { if (drz) Input.Stlac(k, true); else Input.Pusti(k); }
		public static void Os(string os, float hodnota) { if (hodnota == 0) Input.osi.Remove(os); else Input.osi[os] = hodnota; }
		public static void Mys(Vector2 poloha) { Input.mousePosition = poloha; }
		// The cursor's texture that the player sees (null: the system's own).
		public static Texture2D Kurzor { get { return Cursor.textura; } }

		// A Resources entry; a prefab is built outside the scene, as an asset.
		public static void ZaregistrujZdroj(string cesta, Object o) { Resources.zdroje[cesta] = o; }
		public static GameObject Prefab(string cesta, Func<GameObject> stavba)
		{
			Svet.mimoSveta = true;
			GameObject go;
			try { go = stavba(); }
			finally { Svet.mimoSveta = false; }
			Resources.zdroje[cesta] = go;
			return go;
		}

		// Starts the player anew (as after quitting): no objects, time at 0, the saved prefs read
		// again from their file, and the first scene (if named) loaded.
		public static void Spusti(string prvaScena)
		{
			Svet.Vycisti();
			Time.Vynuluj();
			Input.Vynuluj();
			PlayerPrefs.Zabudni();
			SceneManager.Vynuluj();
			Application.Vynuluj();
			Chyby.Clear();
			Physics.ignorovane.Clear();
			if (prvaScena != null) Svet.NacitajScenu(prvaScena);
		}

		// A contact between two objects: each gets the message about the other, as the physics
		// engine would send it ("Enter", "Stay" or "Exit"; a trigger or a collision). None for a
		// disabled collider or a pair that Physics.IgnoreCollision ignores.
		public static void Dotyk(GameObject a, GameObject b, string faza, bool trigger, Vector3 rychlost)
		{
			Collider ka = a.GetComponent<Collider>(), kb = b.GetComponent<Collider>();
			if ((ka != null && !ka.enabled) || (kb != null && !kb.enabled) || (ka != null && kb != null && Physics.GetIgnoreCollision(ka, kb))) return;
			Sprava(a, b, faza, trigger, rychlost);
			Sprava(b, a, faza, trigger, -rychlost);
		}
		static void Sprava(GameObject kto, GameObject s, string faza, bool trigger, Vector3 rychlost)
		{
			if (kto == null || s == null || !kto.activeInHierarchy) return;
			Collider iny = s.GetComponent<Collider>(), moj = kto.GetComponent<Collider>();
			if (trigger) { kto.SendMessage("OnTrigger" + faza, iny, SendMessageOptions.DontRequireReceiver); return; }
			Collision c = new Collision { druhy = iny, rychlost = rychlost };
			if (iny != null && moj != null)
			{
				Vector3 p = (moj.bounds.center + iny.bounds.center) * 0.5f;
				c.body = new[] { new ContactPoint { bod = p, normala = (moj.bounds.center - iny.bounds.center).normalized, tento = moj, iny = iny } };
			}
			kto.SendMessage("OnCollision" + faza, c, SendMessageOptions.DontRequireReceiver);
		}
	}
}
