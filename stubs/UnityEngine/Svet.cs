// Stand-in for the inside of Unity's player loop: the list of live objects, Awake/OnEnable/Start/
// FixedUpdate/Update/LateUpdate/OnDisable/OnDestroy, coroutines, Invoke, Destroy at the end of the
// frame, Instantiate's deep copy and scene loading. Only the host surface (EngineHost) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Svet
	{
		static List<GameObject> objekty = new List<GameObject>();
		internal static int stavba;
		internal static bool mimoSveta;
		static bool synchronizujem, znova;
		static float akumulator;
		static readonly List<Object> naZnicenie = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> naZnicenieNeskor = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo[]> metody = new Dictionary<string, MethodInfo[]>();

		internal static List<GameObject> Objekty() { return objekty; }

		internal static void Registruj(GameObject go)
		{
			if (mimoSveta) { go.asset = true; return; }
			go.scena = SceneManager.aktivna;
			objekty.Add(go);
		}

		internal static void Vycisti()
		{
			foreach (GameObject go in objekty.ToArray()) if (!go.znicene && go.tr.rodic == null) ZnicHned(go);
			objekty.Clear(); korutiny.Clear(); plan.Clear(); naZnicenie.Clear(); naZnicenieNeskor.Clear();
			akumulator = 0;
		}

		// Awake and OnEnable for what has just become active, OnDisable for what has gone inactive.
		internal static void Zosynchronizuj()
		{
			if (stavba > 0 || mimoSveta) return;
			if (synchronizujem) { znova = true; return; }
			synchronizujem = true;
			try
			{
				do
				{
					znova = false;
					foreach (GameObject go in objekty.ToArray())
					{
						if (go.znicene) continue;
						bool akt = go.activeInHierarchy;
						foreach (Component c in go.komponenty.ToArray())
						{
							AudioSource a = c as AudioSource;
							if (a != null && a.zapnuty != (akt && a.enabled))
							{
								// A sound plays on awake when enabled and stops when disabled.
								a.zapnuty = !a.zapnuty;
								if (!a.zapnuty) a.Stop(); else if (a.playOnAwake) a.Play();
							}
							MonoBehaviour m = c as MonoBehaviour;
							if (m == null || m.znicene) continue;
							if (akt && !m.prebudeny) { m.prebudeny = true; Volaj(m, "Awake"); }
							bool maBytZapnuty = go.activeInHierarchy && m.enabled && m.prebudeny && !m.znicene;
							if (maBytZapnuty && !m.zapnuty) { m.zapnuty = true; Volaj(m, "OnEnable"); }
							else if (!maBytZapnuty && m.zapnuty)
							{
								m.zapnuty = false;
								Volaj(m, "OnDisable");
								if (!go.activeInHierarchy) ZastavKorutiny(m, null, null);
							}
						}
					}
				} while (znova);
			}
			finally { synchronizujem = false; }
		}

		static MethodInfo[] Metody(Type t, string meno)
		{
			string k = t.FullName + ":" + meno;
			MethodInfo[] v;
			if (metody.TryGetValue(k, out v)) return v;
			List<MethodInfo> l = new List<MethodInfo>();
			for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
				foreach (MethodInfo mi in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == meno && mi.GetParameters().Length <= 1 && !l.Exists(e => e.GetBaseDefinition() == mi.GetBaseDefinition())) l.Add(mi);
			v = l.ToArray();
			metody[k] = v;
			return v;
		}

		static object Zavolaj(MonoBehaviour m, MethodInfo mi, object[] args)
		{
			try
			{
				object r = mi.Invoke(m, args);
				if (r is IEnumerator) SpustiKorutinu(m, (IEnumerator)r);
				return r;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		internal static bool Volaj(MonoBehaviour m, string meno)
		{
			foreach (MethodInfo mi in Metody(m.GetType(), meno))
				if (mi.GetParameters().Length == 0) { Zavolaj(m, mi, null); return true; }
			return false;
		}

		// SendMessage: every script on the object with a method of that name, as Unity does.
		internal static bool Sprava(GameObject go, string meno, object hodnota)
		{
			bool nasiel = false;
			foreach (Component c in go.komponenty.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null || m.znicene) continue;
				foreach (MethodInfo mi in Metody(m.GetType(), meno))
				{
					ParameterInfo[] p = mi.GetParameters();
					if (p.Length == 1 && (hodnota == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(hodnota)))
					{ Zavolaj(m, mi, new object[] { hodnota }); nasiel = true; break; }
					if (p.Length == 0) { Zavolaj(m, mi, null); nasiel = true; break; }
				}
			}
			return nasiel;
		}

		static List<MonoBehaviour> Zapnute()
		{
			List<MonoBehaviour> v = new List<MonoBehaviour>();
			foreach (GameObject go in objekty.ToArray())
				foreach (Component c in go.komponenty)
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && m.zapnuty && !m.znicene) v.Add(m);
				}
			return v;
		}

		static void Pas(string meno, bool ibaSpustene)
		{
			foreach (MonoBehaviour m in Zapnute())
			{
				if (m.znicene || !m.zapnuty) continue;
				if (!ibaSpustene) { if (!m.spusteny) { m.spusteny = true; Volaj(m, "Start"); } }
				else if (m.spusteny) Volaj(m, meno);
			}
		}

		// One frame of the player loop.
		internal static void Krok(float dt)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = dt;
			// realtimeSinceStartup moves on by the step given here, not by wall-clock time as in
			// Unity.
			Time.realtimeSinceStartup += dt;
			float sdt = dt * Time.timeScale;
			Pas("Start", false);
			akumulator += sdt;
			// There is no cap on how many fixed steps one long frame runs, unlike Unity, which
			// limits the catch-up with Time.maximumDeltaTime; a 1-second step with fixedDeltaTime
			// 0.02 runs about 50 FixedUpdate passes here.
			while (akumulator >= Time.fixedDeltaTime - 1e-5f)
			{
				akumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				// Time.time is not moved while FixedUpdate runs, so scripts there read the
				// previous frame's Time.time, unlike Unity, where Time.time inside FixedUpdate
				// returns Time.fixedTime.
				Time.fixedTime += Time.fixedDeltaTime;
				Pas("Start", false);
				Pas("FixedUpdate", true);
			}
			Time.deltaTime = sdt;
			Time.time += sdt;
			Time.timeSinceLevelLoad += sdt;
			Pas("Start", false);
			Pas("Update", true);
			VykonajPlan();
			PosunKorutiny(false);
			Pas("LateUpdate", true);
			PosunKorutiny(true);
			foreach (KeyValuePair<Object, float> p in naZnicenieNeskor.ToArray())
				if (p.Value <= Time.time) { naZnicenieNeskor.Remove(p); naZnicenie.Add(p.Key); }
			foreach (Object o in naZnicenie.ToArray()) ZnicHned(o);
			naZnicenie.Clear();
			Input.KoniecSnimky();
			SceneManager.Dokonci();
		}

		internal static void Znic(Object o, float t)
		{
			if ((object)o == null) return;
			if (t > 0) naZnicenieNeskor.Add(new KeyValuePair<Object, float>(o, Time.time + t));
			else if (!naZnicenie.Contains(o)) naZnicenie.Add(o);
		}

		internal static void ZnicHned(Object o)
		{
			if ((object)o == null || o.znicene) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				List<GameObject> strom = new List<GameObject>();
				Strom(go, strom);
				foreach (GameObject g in strom)
					foreach (Component c in g.komponenty.ToArray()) KoniecSkriptu(c);
				foreach (GameObject g in strom)
				{
					foreach (Component c in g.komponenty) c.znicene = true;
					g.znicene = true;
					objekty.Remove(g);
				}
				if (go.tr.rodic != null) go.tr.rodic.deti.Remove(go.tr);
				return;
			}
			Component k = o as Component;
			if (k != null)
			{
				// Destroying a Transform takes its whole GameObject here, unlike Unity, which
				// refuses and logs an error asking for Destroy to be called on the GameObject
				// instead.
				if (k is Transform) { ZnicHned(k.gameObject); return; }
				KoniecSkriptu(k);
				k.znicene = true;
				k.gameObject.komponenty.Remove(k);
				return;
			}
			o.znicene = true;
		}

		static void Strom(GameObject go, List<GameObject> v) { v.Add(go); foreach (Transform d in go.tr.deti.ToArray()) Strom(d.gameObject, v); }

		static void KoniecSkriptu(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || m.znicene) return;
			if (m.zapnuty) { m.zapnuty = false; Volaj(m, "OnDisable"); }
			if (m.prebudeny) Volaj(m, "OnDestroy");
			ZastavKorutiny(m, null, null);
			ZrusPlan(m, null);
		}

		// ---- coroutines
		class Korutina
		{
			public MonoBehaviour m;
			public IEnumerator e;
			public Coroutine handle = new Coroutine();
			public int snimka;
			public float dokedy;
			public object caka;
		}
		static readonly List<Korutina> korutiny = new List<Korutina>();

		internal static Coroutine SpustiKorutinu(MonoBehaviour m, IEnumerator e)
		{
			Korutina k = new Korutina { m = m, e = e };
			korutiny.Add(k);
			Posun(k);
			return k.handle;
		}

		static void Posun(Korutina k)
		{
			bool dalej;
			try { dalej = k.e.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); dalej = false; }
			if (!dalej) { k.handle.hotovo = true; korutiny.Remove(k); return; }
			object c = k.e.Current;
			k.snimka = Time.frameCount;
			k.caka = c;
			if (c is WaitForSeconds) k.dokedy = Time.time + ((WaitForSeconds)c).sekundy;
			else if (c is IEnumerator) k.caka = SpustiKorutinu(k.m, (IEnumerator)c);
		}

		static bool Pripravena(Korutina k, bool koniec)
		{
			object c = k.caka;
			if (c is WaitForEndOfFrame) return koniec;
			if (koniec) return false;
			if (c is WaitForSeconds) return Time.time >= k.dokedy;
			if (c is Coroutine) return ((Coroutine)c).hotovo;
			if (c is AsyncOperation) return ((AsyncOperation)c).isDone;
			return Time.frameCount > k.snimka;
		}

		static void PosunKorutiny(bool koniec)
		{
			foreach (Korutina k in korutiny.ToArray())
			{
				if (!korutiny.Contains(k)) continue;
				if (k.m.znicene || !k.m.gameObject.activeInHierarchy) { korutiny.Remove(k); k.handle.hotovo = true; continue; }
				if (Pripravena(k, koniec)) Posun(k);
			}
		}

		internal static void ZastavKorutiny(MonoBehaviour m, Coroutine c, IEnumerator e)
		{
			foreach (Korutina k in korutiny.ToArray())
				if (k.m == m && (c == null || k.handle == c) && (e == null || k.e == e)) { korutiny.Remove(k); k.handle.hotovo = true; }
		}

		// ---- Invoke
		class Volanie { public MonoBehaviour m; public string meno; public float kedy; public float opakuj; }
		static readonly List<Volanie> plan = new List<Volanie>();
		internal static void Naplanuj(MonoBehaviour m, string meno, float t, float opakuj) { plan.Add(new Volanie { m = m, meno = meno, kedy = Time.time + t, opakuj = opakuj }); }
		internal static void ZrusPlan(MonoBehaviour m, string meno) { plan.RemoveAll(v => v.m == m && (meno == null || v.meno == meno)); }
		static void VykonajPlan()
		{
			foreach (Volanie v in plan.ToArray())
			{
				if (v.m.znicene) { plan.Remove(v); continue; }
				if (v.kedy > Time.time || !v.m.isActiveAndEnabled) continue;
				if (v.opakuj < 0) plan.Remove(v); else v.kedy += Math.Max(v.opakuj, 1e-4f);
				Volaj(v.m, v.meno);
			}
		}

		// ---- Instantiate: deep copy of the tree; references inside it point at the copies.
		internal static Object Klonuj(Object original, Transform rodic, bool svetovo, Vector3? poz, Quaternion? rot)
		{
			Component komp = original as Component;
			GameObject vzor = komp != null ? komp.gameObject : original as GameObject;
			if (vzor == null) return original.KopiaPamate();
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool mimo = mimoSveta;
			stavba++;
			GameObject novy;
			try
			{
				mimoSveta = false;
				novy = KlonujStrom(vzor, mapa);
				foreach (KeyValuePair<Object, Object> p in mapa)
					if (p.Key is Component && !(p.Key is Transform)) KopirujPolia(p.Key, p.Value, mapa);
				novy.name = vzor.name + "(Clone)";
				if (rodic != null)
				{
					// in world space the copy keeps the original's world position, rotation and scale
					if (svetovo && poz == null) { novy.tr.position = vzor.tr.position; novy.tr.rotation = vzor.tr.rotation; novy.tr.localScale = vzor.tr.lossyScale; }
					novy.tr.SetParent(rodic, svetovo && poz == null);
				}
				if (poz != null) { novy.tr.position = poz.Value; novy.tr.rotation = rot.Value; }
			}
			finally { stavba--; mimoSveta = mimo; }
			Zosynchronizuj();
			return komp != null ? mapa[komp] : novy;
		}

		static GameObject KlonujStrom(GameObject z, Dictionary<Object, Object> mapa)
		{
			GameObject n = z.tr is RectTransform ? new GameObject(z.name, typeof(RectTransform)) : new GameObject(z.name);
			n.tag = z.tag; n.layer = z.layer; n.aktivny = z.aktivny;
			n.tr.Skopiruj(z.tr);
			if (z.tr is RectTransform) { RectTransform a = (RectTransform)z.tr, b = (RectTransform)n.tr; b.anchorMin = a.anchorMin; b.anchorMax = a.anchorMax; b.pivot = a.pivot; b.sizeDelta = a.sizeDelta; }
			mapa[z] = n; mapa[z.tr] = n.tr;
			foreach (Component c in z.komponenty)
			{
				if (c is Transform || c.znicene) continue;
				Component k;
				if (c is MonoBehaviour)
				{
					Component.novyVlastnik = n;
					k = (Component)Activator.CreateInstance(c.GetType(), true);
					Component.novyVlastnik = null;
					((Behaviour)k).enabled = ((Behaviour)c).enabled;
				}
				else { k = (Component)c.KopiaPamate(); k.vlastnik = n; }
				n.komponenty.Add(k);
				mapa[c] = k;
			}
			foreach (Transform d in z.tr.deti)
			{
				if (d.znicene) continue;
				GameObject dn = KlonujStrom(d.gameObject, mapa);
				dn.tr.rodic = n.tr; n.tr.deti.Add(dn.tr);
			}
			return n;
		}

		static void KopirujPolia(Object z, Object na, Dictionary<Object, Object> mapa)
		{
			bool skript = z is MonoBehaviour;
			for (Type t = z.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (skript && (!Serializovane(f) || !Serializovatelny(f.FieldType))) continue;
					f.SetValue(na, Kopia(f.GetValue(z), mapa));
				}
		}

		static bool Serializovane(FieldInfo f)
		{
			if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static bool Serializovatelny(Type t)
		{
			if (t.IsArray) return Serializovatelny(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializovatelny(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine") || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object Kopia(object v, Dictionary<Object, Object> mapa)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null)
			{
				Object n;
				if (mapa.TryGetValue(o, out n)) return n;
				// A Material outside the copied tree is duplicated for the copy here, unlike
				// Unity's Instantiate, which keeps the reference to the same material.
				return o is Material ? new Material((Material)o) : o;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType || v is Delegate) return v;
			if (t.IsArray)
			{
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(Kopia(a.GetValue(i), mapa), i);
				return b;
			}
			if (v is IList && t.IsGenericType)
			{
				IList b = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) b.Add(Kopia(x, mapa));
				return b;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false))
			{
				object n = RuntimeHelpers.GetUninitializedObject(t);
				for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
					foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, Kopia(f.GetValue(v), mapa));
				return n;
			}
			return v;
		}

		internal static void NahradTransform(GameObject go)
		{
			if (go.tr is RectTransform) return;
			Transform s = go.tr;
			Component.novyVlastnik = go;
			RectTransform r = new RectTransform();
			Component.novyVlastnik = null;
			r.Skopiruj(s);
			r.rodic = s.rodic;
			if (s.rodic != null) s.rodic.deti[s.rodic.deti.IndexOf(s)] = r;
			foreach (Transform d in s.deti) { d.rodic = r; r.deti.Add(d); }
			go.komponenty[go.komponenty.IndexOf(s)] = r;
			go.tr = r;
			s.znicene = true;
		}

		// Loads a scene: the old scene's objects go (not those kept by DontDestroyOnLoad), then the
		// host builds the new one and every object in it wakes up.
		internal static bool NacitajScenu(string meno)
		{
			Action stavitel = EngineHost.StavitelSceny == null ? null : EngineHost.StavitelSceny(meno);
			if (stavitel == null)
			{
				Debug.LogError("Scene '" + meno + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return false;
			}
			foreach (GameObject go in objekty.ToArray())
				if (!go.znicene && go.tr.rodic == null && go.scena != SceneManager.TrvalaScena) ZnicHned(go);
			SceneManager.aktivna = meno;
			Time.timeSinceLevelLoad = 0;
			stavba++;
			try { stavitel(); }
			finally { stavba--; }
			Zosynchronizuj();
			SceneManager.Nacitana(meno);
			return true;
		}
	}
}
