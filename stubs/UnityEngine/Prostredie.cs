// Stand-in for Unity's player services (UnityEngine: Time, Input, KeyCode, Debug, Application,
// PlayerPrefs, Resources, Camera, Screen, Cursor; UnityEngine.SceneManagement; AsyncOperation).
// PlayerPrefs are kept in a file under Application.persistentDataPath; scenes are built by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Vynuluj() { deltaTime = unscaledDeltaTime = time = fixedTime = timeSinceLevelLoad = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
	}

	/// <summary>
	/// Members are numbered from 0 in order, unlike Unity, where key codes carry fixed values
	/// (Space is 32, A is 97), so an int cast to KeyCode names another key here.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> drzane = new HashSet<KeyCode>(), dole = new HashSet<KeyCode>(), hore = new HashSet<KeyCode>(), pustit = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> osi = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; internal set; }

		internal static void Stlac(KeyCode k, bool drz)
		{
			if (!drzane.Contains(k)) dole.Add(k);
			drzane.Add(k);
			if (!drz) pustit.Add(k);
		}
		internal static void Pusti(KeyCode k) { if (drzane.Remove(k)) hore.Add(k); }
		internal static void KoniecSnimky()
		{
			dole.Clear(); hore.Clear();
			foreach (KeyCode k in pustit) Pusti(k);
			pustit.Clear();
		}
		internal static void Vynuluj() { drzane.Clear(); dole.Clear(); hore.Clear(); pustit.Clear(); osi.Clear(); mousePosition = Vector3.zero; }

		public static bool GetKey(KeyCode k) { return drzane.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return dole.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return hore.Contains(k); }
		public static bool GetKey(string k) { return GetKey(Kod(k)); }
		public static bool GetKeyDown(string k) { return GetKeyDown(Kod(k)); }
		public static bool GetKeyUp(string k) { return GetKeyUp(Kod(k)); }
		public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }

		/// <summary>
		/// An unknown name gives KeyCode.None and so false, where Unity throws an
		/// ArgumentException; names are read as enum names such as "LeftShift", not Unity's "left
		/// shift".
		/// </summary>
		static KeyCode Kod(string k)
		{
			switch (k) { case "space": return KeyCode.Space; case "up": return KeyCode.UpArrow; case "down": return KeyCode.DownArrow; case "left": return KeyCode.LeftArrow; case "right": return KeyCode.RightArrow; case "escape": return KeyCode.Escape; }
			KeyCode v;
			return Enum.TryParse(k, true, out v) ? v : KeyCode.None;
		}

		// The default input axes: arrows or WASD, unless the host holds the axis itself.
		public static float GetAxis(string os)
		{
			float v;
			if (osi.TryGetValue(os, out v)) return v;
			if (os == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
			if (os == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
			// An axis the host does not hold and not named here gives 0, while Unity throws when
			// the axis is not set up.
			return 0;
		}
		/// <summary>
		/// Same as GetAxis here, with no smoothing at all, while in Unity GetAxis eases toward the
		/// raw value.
		/// </summary>
		public static float GetAxisRaw(string os) { return GetAxis(os); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object m) { Zapis(m == null ? "Null" : m.ToString(), LogType.Log); }
		public static void Log(object m, Object kontext) { Log(m); }
		public static void LogError(object m) { Zapis(m == null ? "Null" : m.ToString(), LogType.Error); }
		public static void LogException(Exception e) { EngineHost.Chyby.Add(e); Zapis(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace, LogType.Exception); }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
		static void Zapis(string s, LogType t)
		{
			if (t == LogType.Log) Console.Out.WriteLine(s); else Console.Error.WriteLine(s);
			Application.Oznam(s, t);
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		/// <summary>
		/// The stack trace is always passed empty, while Unity passes the trace of the logged call.
		/// </summary>
		internal static void Oznam(string s, LogType t) { if (logMessageReceived != null) logMessageReceived(s, "", t); }

		/// <summary>
		/// Always LinuxPlayer whatever the machine, while Unity reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		internal static bool ukoncena;
		public static void Quit() { ukoncena = true; }
		internal static void Vynuluj() { ukoncena = false; }

		// The page's address: the environment setting HRA_URL, empty when unset (not a web build).
		public static string absoluteURL { get { return Environment.GetEnvironmentVariable("HRA_URL") ?? ""; } }

		// The save folder: the environment setting HRA_DATA, or a folder under the user's home.
		public static string persistentDataPath
		{
			get
			{
				string d = Environment.GetEnvironmentVariable("HRA_DATA");
				if (string.IsNullOrEmpty(d)) d = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "ragdoll_hra");
				return d;
			}
		}
	}

	// Kept in one text file: a line a key, "i|f|s <tab> key <tab> value" with \\, \t, \n and \r escaped.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string Subor { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> D
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (!File.Exists(Subor)) return data;
				foreach (string r in File.ReadAllLines(Subor, Encoding.UTF8))
				{
					string[] c = r.Split('\t');
					if (c.Length != 3) continue;
					string k = Odescapuj(c[1]), v = Odescapuj(c[2]);
					if (c[0] == "i") data[k] = int.Parse(v, CultureInfo.InvariantCulture);
					else if (c[0] == "f") data[k] = float.Parse(v, CultureInfo.InvariantCulture);
					else data[k] = v;
				}
				return data;
			}
		}
		internal static void Zabudni() { data = null; }

		static string Escapuj(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Odescapuj(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
				char n = s[++i];
				b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return b.ToString();
		}

		public static void SetInt(string k, int v) { D[k] = v; }
		public static void SetFloat(string k, float v) { D[k] = v; }
		public static void SetString(string k, string v) { D[k] = v ?? ""; }
		public static int GetInt(string k) { return GetInt(k, 0); }
		public static int GetInt(string k, int d) { object v; return D.TryGetValue(k, out v) && v is int ? (int)v : d; }
		public static float GetFloat(string k) { return GetFloat(k, 0); }
		public static float GetFloat(string k, float d) { object v; return D.TryGetValue(k, out v) && v is float ? (float)v : d; }
		public static string GetString(string k) { return GetString(k, ""); }
		public static string GetString(string k, string d) { object v; return D.TryGetValue(k, out v) && v is string ? (string)v : d; }
		public static bool HasKey(string k) { return D.ContainsKey(k); }
		public static void DeleteAll() { D.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> p in D)
			{
				string t = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string v = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				b.Append(t).Append('\t').Append(Escapuj(p.Key)).Append('\t').Append(Escapuj(v)).Append('\n');
			}
			File.WriteAllText(Subor, b.ToString(), Encoding.UTF8);
		}
	}

	// Returns what the host registered under a path (EngineHost.ZaregistrujZdroj).
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> zdroje = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return zdroje.TryGetValue(path, out o) ? o : null; }
		public static Object Load(string path, Type t) { Object o = Load(path); return o != null && t.IsInstanceOfType(o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		// Every loaded object of the type, active or not (components as well as GameObjects).
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> v = new List<T>();
			foreach (GameObject go in Svet.Objekty().ToArray())
			{
				if (go is T) v.Add(go as T);
				foreach (Component c in go.komponenty) if (c is T) v.Add(c as T);
			}
			return v.ToArray();
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		internal static Texture2D textura;
		public static bool visible { get; set; } = true;
		/// <summary>
		/// Only the texture is kept; hotspot and mode are ignored, while Unity uses both.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { textura = texture; }
	}


	// An orthographic camera looking along +z; the screen maps onto its view rectangle.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Orthographic by default here, while Unity's cameras start in perspective; the
		/// conversions below treat the camera as orthographic whatever this holds.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float depth;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 p = transform.position;
			float h = orthographicSize;
			Vector3 lok = new Vector3((s.x / Screen.width - 0.5f) * 2 * h * aspect, (s.y / Screen.height - 0.5f) * 2 * h, s.z);
			return p + transform.rotation * lok;
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float h = orthographicSize;
			return new Vector3((l.x / (2 * h * aspect) + 0.5f) * Screen.width, (l.y / (2 * h) + 0.5f) * Screen.height, l.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), transform.forward); }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scena;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed;
		internal void Hotovo() { isDone = true; progress = 1; if (completed != null) completed(this); }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly string meno;
		internal Scene(string meno) { this.meno = meno; }
		public string name { get { return meno; } }
	}

	public static class SceneManager
	{
		internal const string TrvalaScena = "DontDestroyOnLoad";
		internal static string aktivna = "";
		static string naNacitanie;
		static readonly List<AsyncOperation> asynchronne = new List<AsyncOperation>();
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return new Scene(aktivna); }

		// As in Unity, the load completes at the end of the frame.
		public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }
		/// <summary>
		/// The mode is ignored, so Additive loads like Single, and sceneLoaded reports Single for
		/// every load.
		/// </summary>
		public static void LoadScene(string name, LoadSceneMode mode) { naNacitanie = name; }

		// Loaded in the background up to 0.9; the scene switches once allowSceneActivation is true.
		public static AsyncOperation LoadSceneAsync(string name) { return LoadSceneAsync(name, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
		{
			AsyncOperation a = new AsyncOperation { scena = name, progress = 0.9f };
			asynchronne.Add(a);
			return a;
		}

		internal static void Dokonci()
		{
			if (naNacitanie != null) { string s = naNacitanie; naNacitanie = null; Svet.NacitajScenu(s); return; }
			foreach (AsyncOperation a in asynchronne.ToArray())
				if (a.allowSceneActivation)
				{
					asynchronne.Remove(a);
					if (Svet.NacitajScenu(a.scena)) a.Hotovo();
					return;
				}
		}

		internal static void Nacitana(string meno) { if (sceneLoaded != null) sceneLoaded(new Scene(meno), LoadSceneMode.Single); }
		internal static void Vynuluj() { aktivna = ""; naNacitanie = null; asynchronne.Clear(); }
	}
}
