// The host's typed commands (the README lists them): input for the next frame, button clicks,
// mouse and contact messages to named objects, showing an object, waiting and quitting.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class Prikazy
{
	readonly TextWriter von;
	/// <summary>
	/// Seconds to run frames before the next command is read. wait adds to it and the loop in
	/// Program subtracts 0.02 a frame, so "wait 0.1" runs five frames.
	/// </summary>
	public float Caka;
	/// <summary>
	/// Set by quit; the loop in Program stops before the next frame.
	/// </summary>
	public bool Koniec;

	public Prikazy(TextWriter von) { this.von = von; }

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any locale; bad text throws
	/// FormatException, which Vykonaj reports.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// An object by its path ("a/b" is b under a), active or not.
	public static GameObject Najdi(string cesta)
	{
		// Slashes at the ends are dropped, so "/a/b/" is the same path as "a/b".
		string[] c = cesta.Trim('/').Split('/');
		// Includes inactive objects; the first match in this order wins.
		foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
		{
			Transform t = go.transform;
			int i = c.Length - 1;
			// Walks up from the object while names match the path from its last part back. The
			// path needs only to end the chain, so "b" matches any b and "a/b" needs a's parent to
			// be nothing in particular.
			while (i >= 0 && t != null && t.name == c[i]) { t = t.parent; i--; }
			if (i < 0) return go;
		}
		return null;
	}

	public void Vykonaj(string riadok)
	{
		// Several spaces count as one, since empty parts are removed.
		string[] a = riadok.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # do nothing.
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		try
		{
			switch (a[0])
			{
				case "wait": Caka += F(a[1]); break;
				case "quit": Koniec = true; break;
				case "key": EngineHost.Stlac(Kluc(a[1])); break;
				case "hold": EngineHost.Drz(Kluc(a[1]), true); break;
				case "release": EngineHost.Drz(Kluc(a[1]), false); break;
				// One command sets both axes, e.g. "axis -1 0" for left.
				case "axis": EngineHost.Os("Horizontal", F(a[1])); EngineHost.Os("Vertical", F(a[2])); break;
				case "mouse": EngineHost.Mys(new Vector2(F(a[1]), F(a[2]))); break;
				case "click": Ukazovatel(Objekt(a[1]), "click"); break;
				case "enter": Ukazovatel(Objekt(a[1]), "enter"); break;
				case "exit": Ukazovatel(Objekt(a[1]), "exit"); break;
				// down and up also hold or release Mouse0 before sending the message, so Input
				// shows the button in step with it.
				case "down": EngineHost.Drz(KeyCode.Mouse0, true); Mys(Objekt(a[1]), "OnMouseDown"); break;
				case "drag": Objekt(a[1]).SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver); break;
				case "up": EngineHost.Drz(KeyCode.Mouse0, false); Mys(Objekt(a[1]), "OnMouseUp"); break;
				case "touch":
					// Phase defaults to Enter and is recased by Faza ("exit" becomes "Exit"); a
					// fifth word "trigger" sets the trigger flag; a sixth number goes negated into
					// y, so 3 gives (0, -3, 0).
					EngineHost.Dotyk(Objekt(a[1]), Objekt(a[2]), a.Length > 3 ? Faza(a[3]) : "Enter", a.Length > 4 && a[4] == "trigger",
						new Vector3(0, a.Length > 5 ? -F(a[5]) : 0, 0));
					break;
				case "place":
					Transform t = Objekt(a[1]).transform;
					// z stays; the optional fourth number is the z angle in degrees.
					t.position = new Vector3(F(a[2]), F(a[3]), t.position.z);
					if (a.Length > 4) t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, F(a[4]));
					break;
				// A missing body throws ArgumentException so it is reported like a missing object.
				case "speed": (Objekt(a[1]).GetComponent<Rigidbody>() ?? throw new ArgumentException("no body on " + a[1])).velocity = new Vector3(F(a[2]), F(a[3]), 0); break;
				case "event": Objekt(a[1]).SendMessage(a[2]); break;
				// The path is the whole rest of the line after "show", so it may contain spaces.
				case "show": von.WriteLine(Ukaz(Objekt(riadok.Trim().Substring(5).Trim()))); break;
				default: von.WriteLine("? " + riadok); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			// Missing words (IndexOutOfRange), bad numbers (Format) and unknown objects or key
			// names (Argument) are echoed after "?"; other exceptions pass on.
			von.WriteLine("? " + riadok + " (" + e.Message + ")");
		}
	}

	static string Meno(UnityEngine.Object o) { return o != null ? o.name : "none"; }

	/// <summary>
	/// Case-insensitive: "space" gives KeyCode.Space; an unknown name throws ArgumentException.
	/// </summary>
	static KeyCode Kluc(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }
	/// <summary>
	/// "eXIT" becomes "Exit". s is never empty, since split drops empty words.
	/// </summary>
	static string Faza(string s) { return char.ToUpperInvariant(s[0]) + s.Substring(1).ToLowerInvariant(); }

	static GameObject Objekt(string cesta)
	{
		GameObject go = Najdi(cesta);
		if (go == null) throw new ArgumentException("no object " + cesta);
		return go;
	}

	// A press or release over an object: Unity sends it, and OnMouseOver in that frame too.
	static void Mys(GameObject go, string sprava)
	{
		go.SendMessage(sprava, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
	}

	// What Unity's event system does for a pointer over a UI object.
	static void Ukazovatel(GameObject go, string co)
	{
		// An inactive object gets nothing, as the event system sends it nothing.
		if (!go.activeInHierarchy) return;
		PointerEventData d = new PointerEventData(EventSystem.current) { position = Input.mousePosition, pointerEnter = go };
		foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
		{
			if (co == "click" && m is IPointerClickHandler) ((IPointerClickHandler)m).OnPointerClick(d);
			if (co == "enter" && m is IPointerEnterHandler) ((IPointerEnterHandler)m).OnPointerEnter(d);
			if (co == "exit" && m is IPointerExitHandler) ((IPointerExitHandler)m).OnPointerExit(d);
		}
		// Click sends no OnMouse message; enter and exit also send OnMouseEnter or OnMouseExit.
		if (co != "click") go.SendMessage(co == "enter" ? "OnMouseEnter" : "OnMouseExit", SendMessageOptions.DontRequireReceiver);
	}

	// The object's state as a player would see it.
	public static string Ukaz(GameObject go)
	{
		StringBuilder b = new StringBuilder();
		Transform t = go.transform;
		// Only the z angle is shown, with one decimal.
		b.AppendFormat("{0}: active={1} pos={2} local={3} scale={4} rot={5}", go.name, go.activeInHierarchy, t.position, t.localPosition, t.localScale, t.eulerAngles.z.ToString("F1", CultureInfo.InvariantCulture));
		foreach (Component c in go.GetComponents<Component>())
		{
			// The three text and image cases exclude each other; all later checks are independent,
			// so one component can add several parts.
			if (c is TMP_Text) b.AppendFormat(" text=\"{0}\" alpha={1:F2} color={2}", ((TMP_Text)c).text.Replace("\n", "\\n"), ((TMP_Text)c).alpha, ((TMP_Text)c).color);
			else if (c is Text) b.AppendFormat(" text=\"{0}\" color={1}", ((Text)c).text.Replace("\n", "\\n"), ((Text)c).color);
			else if (c is Image) b.AppendFormat(" alpha={0:F2}", ((Image)c).color.a);
			if (c is Button) b.AppendFormat(" interactable={0}", ((Button)c).interactable);
			if (c is SpriteRenderer) b.AppendFormat(" sprite={0} {1} color={2}", ((SpriteRenderer)c).enabled ? "on" : "off", Meno(((SpriteRenderer)c).sprite), ((SpriteRenderer)c).color);
			if (c is AudioSource)
			{
				AudioSource a = (AudioSource)c;
				b.AppendFormat("{0} mute={1} pitch={2:F2} volume={3:F2}", a.isPlaying ? " playing" : "", a.mute, a.pitch, a.volume);
			}
			if (c is Rigidbody) b.AppendFormat(" velocity={0} angular={1} drag={2:F2}", ((Rigidbody)c).velocity, ((Rigidbody)c).angularVelocity, ((Rigidbody)c).drag);
			if (c is ConstantForce) b.AppendFormat(" force={0} relative={1}", ((ConstantForce)c).force, ((ConstantForce)c).relativeForce);
			// SpriteRenderer and LineRenderer are Renderers too, so they also get this part.
			if (c is Renderer) b.AppendFormat(" material={0} layer={1} order={2}", Meno(((Renderer)c).sharedMaterial), ((Renderer)c).sortingLayerName, ((Renderer)c).sortingOrder);
			if (c is Camera) b.AppendFormat(" size={0:F2}", ((Camera)c).orthographicSize);
			if (c is LineRenderer)
			{
				b.Append(" points=");
				for (int i = 0; i < ((LineRenderer)c).positionCount; i++) b.Append(i > 0 ? " " : "").Append(((LineRenderer)c).GetPosition(i));
			}
			// id only once vars is set.
			if (c is vlastnosti_obj && ((vlastnosti_obj)c).vars != null) b.AppendFormat(" id={0}", ((vlastnosti_obj)c).vars.id);
			if (c is set_cursor) b.AppendFormat(" cursor={0}", EngineHost.Kurzor != null ? EngineHost.Kurzor.name : "default");
		}
		return b.ToString();
	}
}
