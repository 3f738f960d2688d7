// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform and the script attributes). The hierarchy, look-ups,
// activation, messages, destruction and cloning behave as Unity does; Svet.cs runs the life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		static int poslednyId;
		internal bool znicene;
		internal string meno = "";
		int id = ++poslednyId;
		internal Object KopiaPamate() { Object k = (Object)MemberwiseClone(); k.id = ++poslednyId; k.znicene = false; return k; }
		public HideFlags hideFlags;

		public string name
		{
			get { Component c = this as Component; return c != null && (object)c.gameObject != null ? c.gameObject.name : meno; }
			set { Component c = this as Component; if (c != null && (object)c.gameObject != null) c.gameObject.name = value; else meno = value; }
		}


		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.znicene, bn = (object)b == null || b.znicene;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && znicene; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object o) { Svet.Znic(o, 0); }
		public static void Destroy(Object o, float t) { Svet.Znic(o, t); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			if (go != null) go.transform.root.gameObject.scena = SceneManagement.SceneManager.TrvalaScena;
		}

		public static Object Instantiate(Object original) { return Svet.Klonuj(original, null, false, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Svet.Klonuj(original, null, false, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Svet.Klonuj(original, parent, true, position, rotation); }
		public static Object Instantiate(Object original, Transform parent) { return Svet.Klonuj(original, parent, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Svet.Klonuj(original, parent, instantiateInWorldSpace, null, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Svet.Klonuj(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Svet.Klonuj(original, null, false, position, rotation); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Svet.Klonuj(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldSpace) where T : Object { return (T)Svet.Klonuj(original, parent, worldSpace, null, null); }

		public static T FindObjectOfType<T>() where T : Object { T[] v = FindObjectsOfType<T>(); return v.Length > 0 ? v[0] : null; }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> v = new List<T>();
			foreach (GameObject go in Svet.Objekty())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T) v.Add(go as T);
				foreach (Component c in go.komponenty) if (c is T && (!(c is Behaviour) || ((Behaviour)c).enabled)) v.Add(c as T);
			}
			return v.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> komponenty = new List<Component>();
		internal Transform tr;
		internal bool aktivny = true;
		internal string scena;
		internal bool asset;
		string znacka = "Untagged";
		/// <summary>
		/// Any int is stored here, while Unity accepts only layers 0 to 31 and logs an error
		/// otherwise.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			meno = name;
			Component.novyVlastnik = this;
			tr = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			komponenty.Add(tr);
			Svet.Registruj(this);
			foreach (Type t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag { get { return znacka; } set { znacka = value; } }
		public bool activeSelf { get { return aktivny; } }
		public bool activeInHierarchy { get { return aktivny && (tr.rodic == null || tr.rodic.gameObject.activeInHierarchy); } }
		public SceneManagement.Scene scene { get { return new SceneManagement.Scene(tr.root.gameObject.scena); } }
		public bool CompareTag(string t) { return znacka == t; }

		public void SetActive(bool value)
		{
			if (aktivny == value) return;
			aktivny = value;
			Svet.Zosynchronizuj();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			if (t == typeof(RectTransform)) { Svet.NahradTransform(this); return tr; }
			Component.novyVlastnik = this;
			Component c = (Component)Activator.CreateInstance(t, true);
			Component.novyVlastnik = null;
			komponenty.Add(c);
			Svet.Zosynchronizuj();
			return c;
		}

		public Component GetComponent(Type t) { foreach (Component c in komponenty) if (!c.znicene && t.IsInstanceOfType(c)) return c; return null; }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string typ) { foreach (Component c in komponenty) if (!c.znicene && c.GetType().Name == typ) return c; return null; }
		public bool TryGetComponent<T>(out T c) { c = GetComponent<T>(); return c != null; }
		public T[] GetComponents<T>() { List<T> v = new List<T>(); foreach (Component c in komponenty) if (!c.znicene && c is T) v.Add((T)(object)c); return v.ToArray(); }
		public Component[] GetComponents(Type t) { List<Component> v = new List<Component>(); foreach (Component c in komponenty) if (!c.znicene && t.IsInstanceOfType(c)) v.Add(c); return v.ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { T[] v = GetComponentsInChildren<T>(includeInactive); return v.Length > 0 ? v[0] : default(T); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> v = new List<T>();
			Zbieraj(this, includeInactive, v);
			return v.ToArray();
		}
		static void Zbieraj<T>(GameObject go, bool neaktivne, List<T> v)
		{
			if (!neaktivne && !go.activeInHierarchy) return;
			foreach (Component c in go.komponenty) if (!c.znicene && c is T) v.Add((T)(object)c);
			foreach (Transform d in go.tr.deti.ToArray()) Zbieraj(d.gameObject, neaktivne, v);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.rodic) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			if (!Svet.Sprava(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Svet.Objekty()) if (go.activeInHierarchy && Transform.SediCesta(go.tr, name)) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { GameObject[] v = FindGameObjectsWithTag(tag); return v.Length > 0 ? v[0] : null; }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> v = new List<GameObject>();
			foreach (GameObject go in Svet.Objekty()) if (go.activeInHierarchy && go.znacka == tag) v.Add(go);
			return v.ToArray();
		}
	}

	public class Component : Object
	{
		[ThreadStatic] internal static GameObject novyVlastnik;
		internal GameObject vlastnik;
		public Component() { vlastnik = novyVlastnik; }
		public GameObject gameObject { get { return vlastnik; } }
		public Transform transform { get { return vlastnik.tr; } }
		public string tag { get { return vlastnik.tag; } set { vlastnik.tag = value; } }
		public bool CompareTag(string t) { return vlastnik.CompareTag(t); }
		public Component GetComponent(Type t) { return vlastnik.GetComponent(t); }
		public T GetComponent<T>() { return vlastnik.GetComponent<T>(); }
		public Component GetComponent(string t) { return vlastnik.GetComponent(t); }
		public bool TryGetComponent<T>(out T c) { return vlastnik.TryGetComponent(out c); }
		public T[] GetComponents<T>() { return vlastnik.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return vlastnik.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return vlastnik.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return vlastnik.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return vlastnik.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return vlastnik.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { vlastnik.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { vlastnik.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions o) { vlastnik.SendMessage(methodName, value, o); }
	}

	public class Behaviour : Component
	{
		bool zapnute = true;
		public bool enabled { get { return zapnute; } set { if (zapnute == value) return; zapnute = value; Svet.Zosynchronizuj(); } }
		public bool isActiveAndEnabled { get { return zapnute && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool prebudeny, zapnuty, spusteny;

		public static void print(object message) { Debug.Log(message); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Svet.SpustiKorutinu(this, routine); }
		public void StopCoroutine(Coroutine c) { Svet.ZastavKorutiny(this, c, null); }
		public void StopCoroutine(IEnumerator e) { Svet.ZastavKorutiny(this, null, e); }
		public void Invoke(string methodName, float time) { Svet.Naplanuj(this, methodName, time, -1); }
		public void CancelInvoke() { Svet.ZrusPlan(this, null); }
		public void CancelInvoke(string methodName) { Svet.ZrusPlan(this, methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform rodic;
		internal List<Transform> deti = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		internal void Skopiruj(Transform z) { lp = z.lp; lr = z.lr; ls = z.ls; }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return rodic == null ? lp : rodic.TransformPoint(lp); }
			set { lp = rodic == null ? value : rodic.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return rodic == null ? lr : rodic.rotation * lr; }
			set { lr = rodic == null ? value : Quaternion.Inverse(rodic.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return rodic == null ? ls : Vector3.Scale(rodic.lossyScale, ls); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent { get { return rodic; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.rodic != null) t = t.rodic; return t; } }
		public int childCount { get { return deti.Count; } }
		public Transform GetChild(int i) { return deti[i]; }
		/// <summary>
		/// A root transform keeps its place in this stub, while Unity reorders root objects within
		/// their scene.
		/// </summary>
		public void SetSiblingIndex(int i) { if (rodic == null) return; rodic.deti.Remove(this); rodic.deti.Insert(Math.Min(Math.Max(i, 0), rodic.deti.Count), this); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.rodic) if (t == p) return true; return false; }
		public IEnumerator GetEnumerator() { return deti.ToArray().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p != null && p.IsChildOf(this)) return;
			Vector3 wp = position; Quaternion wr = rotation; Vector3 wl = lossyScale;
			string staraScena = root.gameObject.scena;
			if (rodic != null) rodic.deti.Remove(this);
			rodic = p;
			if (p != null) p.deti.Add(this); else gameObject.scena = staraScena;
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 pl = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3(Del(wl.x, pl.x), Del(wl.y, pl.y), Del(wl.z, pl.z));
			}
			Svet.Zosynchronizuj();
		}
		static float Del(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 TransformPoint(Vector3 p) { Vector3 l = lp + lr * Vector3.Scale(ls, p); return rodic == null ? l : rodic.TransformPoint(l); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 l = rodic == null ? w : rodic.InverseTransformPoint(w);
			Vector3 d = Quaternion.Inverse(lr) * (l - lp);
			return new Vector3(Del(d.x, ls.x), Del(d.y, ls.y), Del(d.z, ls.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space s) { position += s == Space.Self ? TransformDirection(v) : v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 e) { Rotate(e, Space.Self); }
		public void Rotate(Vector3 e, Space s)
		{
			Quaternion q = Quaternion.Euler(e);
			if (s == Space.Self) lr = lr * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 axis, float angle) { lr = lr * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Vector3 target) { Vector3 d = target - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d); }
		public void LookAt(Transform target) { LookAt(target.position); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string cast in path.Split('/'))
			{
				Transform n = null;
				foreach (Transform d in t.deti) if (!d.znicene && d.name == cast) { n = d; break; }
				if (n == null) return null;
				t = n;
			}
			return t;
		}

		// "a/b" matches b whose parent is a; a leading "/" ties the first name to a root.
		internal static bool SediCesta(Transform t, string path)
		{
			bool odKorena = path.StartsWith("/");
			string[] c = path.Trim('/').Split('/');
			for (int i = c.Length - 1; i >= 0; i--)
			{
				if (t == null || t.name != c[i]) return false;
				t = t.rodic;
			}
			return !odKorena || t == null;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// anchorMin and anchorMax start at zero here, whereas a RectTransform that Unity creates
		/// has both at (0.5, 0.5).
		/// </summary>
		public Vector2 anchorMin, anchorMax, pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// Just the x and y of localPosition in this stub, with anchors and pivot ignored; in Unity
		/// it is measured from the anchor reference point to the pivot.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}


	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool hotovo; }
	public sealed class WaitForSeconds : YieldInstruction { internal float sekundy; public WaitForSeconds(float seconds) { sekundy = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
	/// <summary>
	/// The type is discarded, so the required component is never added in this stub, while Unity
	/// adds it along with the component that asks for it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
}
