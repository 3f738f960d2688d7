/*
 * Stand-in for the LeanTween tweening plug-in: the calls the scripts make (delayedCall, value,
 * move*, rotateZ, scale, alpha, color, cancel and the LTDescr set* chain). A hidden "~LeanTween"
 * object, kept across scenes, advances every tween in its Update by Time.deltaTime. As in
 * LeanTween, a tween reads its start value when it starts (after its delay), a tween of time 0 is
 * applied at once and completes at the next update, and the tweens of a destroyed GameObject are
 * dropped silently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { linear, easeInQuad, easeOutQuad }

public class LTDescr
{
	static int posledneId;

	public int id { get; } = ++posledneId;

	internal GameObject go;                   // the tweened object (null: none, e.g. delayedCall without one)
	internal bool maGo;
	internal float time, delay, passed;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Func<LTDescr, Action<float>> start; // reads the start values, gives the setter of the eased ratio
	internal Action onComplete;
	internal Action<float> onUpdateFloat;
	internal Action<Vector3> onUpdateVector3;
	internal bool destroyOnComplete, zruseny;
	Action<float> nastav;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdate(Action<float> onUpdate) { onUpdateFloat = onUpdate; return this; }
	public LTDescr setOnUpdate(Action<Vector3> onUpdate) { onUpdateVector3 = onUpdate; return this; }
	public LTDescr setDestroyOnComplete(bool doesDestroy) { destroyOnComplete = doesDestroy; return this; }

	// Advances the tween by dt; true once it has reached its end.
	internal bool Step(float dt)
	{
		if (delay > 0) { delay -= dt; return false; }
		if (nastav == null) nastav = start(this);
		passed += dt;
		float r = time <= 0 || passed >= time ? 1 : passed / time;
		nastav(ease == LeanTweenType.easeInQuad ? r * r : ease == LeanTweenType.easeOutQuad ? r * (2 - r) : r);
		return r >= 1;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween ja;
	readonly List<LTDescr> tweeny = new List<LTDescr>();

	// The runner, made on first use.
	static LeanTween Ja
	{
		get
		{
			if (ja == null)
			{
				GameObject g = new GameObject("~LeanTween");
				g.hideFlags = HideFlags.HideAndDontSave;
				DontDestroyOnLoad(g);
				ja = g.AddComponent<LeanTween>();
			}
			return ja;
		}
	}

	void Update()
	{
		float dt = Time.deltaTime;
		foreach (LTDescr d in tweeny.ToArray())
		{
			if (d.zruseny) continue;
			if (d.maGo && d.go == null) { Zrus(d); continue; }
			try
			{
				if (!d.Step(dt)) continue;
				Zrus(d);
				if (d.destroyOnComplete && d.go != null) Destroy(d.go);
				if (d.onComplete != null) d.onComplete();
			}
			catch (Exception e) { Debug.LogException(e); }
		}
	}

	void Zrus(LTDescr d) { d.zruseny = true; tweeny.Remove(d); }

	static LTDescr Pridaj(GameObject go, float time, Func<LTDescr, Action<float>> start)
	{
		LTDescr d = new LTDescr { go = go, maGo = (object)go != null, time = time, start = start };
		Ja.tweeny.Add(d);
		if (time <= 0) d.Step(0);
		return d;
	}

	// A tween of one float read by get and written by set.
	static LTDescr Jedno(GameObject go, float to, float time, Func<float> get, Action<float> set)
	{
		return Pridaj(go, time, d => { float a = get(); return r => set(a + (to - a) * r); });
	}

	public static LTDescr delayedCall(float delayTime, Action callback)
	{
		return delayedCall(null, delayTime, callback);
	}

	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback)
	{
		return Pridaj(gameObject, delayTime, d => r => { }).setOnComplete(callback);
	}

	public static LTDescr value(float from, float to, float time)
	{
		return value(null, from, to, time);
	}

	public static LTDescr value(GameObject gameObject, float from, float to, float time)
	{
		return Pridaj(gameObject, time, d => r => { if (d.onUpdateFloat != null) d.onUpdateFloat(from + (to - from) * r); });
	}

	public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time)
	{
		return Pridaj(gameObject, time, d => r => { if (d.onUpdateVector3 != null) d.onUpdateVector3(from + (to - from) * r); });
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Pridaj(gameObject, time, d => { Vector3 a = t.position; return r => t.position = a + (to - a) * r; });
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Pridaj(gameObject, time, d => { Vector3 a = t.localPosition; return r => t.localPosition = a + (to - a) * r; });
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Jedno(gameObject, to, time, () => t.localPosition.y, v => { Vector3 p = t.localPosition; p.y = v; t.localPosition = p; });
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Jedno(gameObject, to, time, () => t.position.x, v => { Vector3 p = t.position; p.x = v; t.position = p; });
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Jedno(gameObject, to, time, () => t.position.y, v => { Vector3 p = t.position; p.y = v; t.position = p; });
	}

	// On a RectTransform (UI) moveX / moveY tween the anchored position.
	public static LTDescr moveX(RectTransform rectTrans, float to, float time)
	{
		return Jedno(rectTrans.gameObject, to, time, () => rectTrans.anchoredPosition.x,
			v => { Vector2 p = rectTrans.anchoredPosition; p.x = v; rectTrans.anchoredPosition = p; });
	}

	public static LTDescr moveY(RectTransform rectTrans, float to, float time)
	{
		return Jedno(rectTrans.gameObject, to, time, () => rectTrans.anchoredPosition.y,
			v => { Vector2 p = rectTrans.anchoredPosition; p.y = v; rectTrans.anchoredPosition = p; });
	}

	// The local z angle, the short way round to the target (as LeanTween's closest rotation).
	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Pridaj(gameObject, time, d =>
		{
			float a = t.localEulerAngles.z;
			float b = a + ((to - a) % 360 + 540) % 360 - 180;
			return r => { Vector3 e = t.localEulerAngles; e.z = a + (b - a) * r; t.localEulerAngles = e; };
		});
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Pridaj(gameObject, time, d => { Vector3 a = t.localScale; return r => t.localScale = a + (to - a) * r; });
	}

	// The alpha of the sprite, renderer material or UI graphic of the object and of its children.
	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Pridaj(gameObject, time, d =>
		{
			float a = Prva(t).a;
			return r => Farby(t, c => { c.a = a + (to - a) * r; return c; });
		});
	}

	public static LTDescr alpha(RectTransform rectTrans, float to, float time)
	{
		return alpha(rectTrans.gameObject, to, time);
	}

	public static LTDescr color(GameObject gameObject, Color to, float time)
	{
		Transform t = gameObject.transform;
		return Pridaj(gameObject, time, d =>
		{
			Color a = Prva(t);
			return r => Farby(t, c => Color.Lerp(a, to, r));
		});
	}

	// Gives every colour of t and its children (sprite, else renderer materials; UI graphic) to f.
	static void Farby(Transform t, Func<Color, Color> f)
	{
		SpriteRenderer s = t.GetComponent<SpriteRenderer>();
		Renderer ren = t.GetComponent<Renderer>();
		Graphic g = t.GetComponent<Graphic>();
		if (s != null) s.color = f(s.color);
		else if (ren != null) foreach (Material m in ren.materials) m.color = f(m.color);
		if (g != null) g.color = f(g.color);
		foreach (Transform c in t) Farby(c, f);
	}

	// The first colour Farby meets (white when there is none).
	static Color Prva(Transform t)
	{
		Color prva = Color.white;
		bool najdena = false;
		Farby(t, c => { if (!najdena) { najdena = true; prva = c; } return c; });
		return prva;
	}

	public static void cancel(GameObject gameObject)
	{
		foreach (LTDescr d in Ja.tweeny.ToArray())
			if (d.maGo && (object)d.go == gameObject) Ja.Zrus(d);
	}

	public static void cancel(RectTransform rectTrans)
	{
		cancel(rectTrans.gameObject);
	}

	public static void cancel(int uniqueId)
	{
		LTDescr d = Ja.tweeny.Find(x => x.id == uniqueId);
		if (d != null) Ja.Zrus(d);
	}
}
