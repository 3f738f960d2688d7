// The scenes, built as their scene files would hold them: named objects with their components,
// the values set in the inspector and the buttons' wiring. The host registers them with the engine
// stand-in; the tests build the same scenes.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public static class Sceny
{
	public const string PrvaScena = "splash";

	public static void Zaregistruj()
	{
		EngineHost.StavitelSceny = meno =>
		{
			if (meno == "splash") return Splash;
			if (meno == "_menu") return MenuScena.Postav;
			if (meno == "_scene_medzi") return Medzi;
			if (meno == "level_editor") return EditorScena.Postav;
			int n;
			if (meno.Length == 8 && meno.StartsWith("level") && int.TryParse(meno.Substring(5), out n)) return LevelScena.Postav;
			return null;
		};
	}

	static void Splash()
	{
		Kamera();
		Obj("load_scene", null, typeof(load_scene));
	}

	// The scene that _menu loads in the background and releases when a level starts.
	static void Medzi()
	{
		Kamera();
		Obj("scena_medzi", null, typeof(scena_medzi_skript));
	}

	// ---- helpers a scene file would not need

	public static GameObject Obj(string meno, Transform rodic, params Type[] komponenty)
	{
		GameObject go = new GameObject(meno, komponenty);
		if (rodic != null) go.transform.SetParent(rodic, false);
		return go;
	}

	public static GameObject Obj(string meno, Transform rodic, Vector3 poloha, params Type[] komponenty)
	{
		GameObject go = Obj(meno, rodic, komponenty);
		go.transform.localPosition = poloha;
		return go;
	}

	// A UI object (RectTransform) at a local position.
	public static GameObject Ui(string meno, Transform rodic, float x, float y, params Type[] komponenty)
	{
		Type[] t = new Type[komponenty.Length + 1];
		t[0] = typeof(RectTransform);
		komponenty.CopyTo(t, 1);
		GameObject go = Obj(meno, rodic, t);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static TextMeshProUGUI Text(string meno, Transform rodic, string text)
	{
		TextMeshProUGUI t = Ui(meno, rodic, 0, 0, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
		t.text = text;
		return t;
	}

	// A button wired as in the scene: its click runs the action, hover and click sounds play.
	public static GameObject Tlacidlo(string meno, Transform rodic, UnityAction akcia)
	{
		GameObject go = Ui(meno, rodic, 0, 0, typeof(Image), typeof(Button), typeof(moj_btn_skript));
		if (akcia != null) go.GetComponent<Button>().onClick.AddListener(akcia);
		return go;
	}

	// A "gramec": its children are the sounds, each an AudioSource named by the sound, with a
	// blank placeholder clip of a second.
	public static PlaySound Zvuky(Transform rodic, params string[] mena)
	{
		GameObject g = Obj("gramec", rodic, typeof(PlaySound));
		foreach (string m in mena)
		{
			AudioSource a = Obj(m, g.transform, typeof(AudioSource)).GetComponent<AudioSource>();
			a.playOnAwake = false;
			a.clip = new AudioClip { name = m, length = 1 };
		}
		return g.GetComponent<PlaySound>();
	}

	// Sounds of a gramec that loop; hned: they also play on awake (a ride's engine).
	public static void Slucky(PlaySound ps, bool hned, params string[] mena)
	{
		foreach (string m in mena)
		{
			AudioSource a = ps.transform.Find(m).GetComponent<AudioSource>();
			a.loop = true;
			a.playOnAwake = hned;
		}
	}

	public static Camera Kamera()
	{
		GameObject go = Obj("Main Camera", null, new Vector3(0, 0, -10), typeof(Camera), typeof(set_cursor));
		go.tag = "MainCamera";
		go.GetComponent<set_cursor>().cursorTexture = new Texture2D(32, 32) { name = "ruka" }; // blank placeholder of the hand
		return go.GetComponent<Camera>();
	}
}
