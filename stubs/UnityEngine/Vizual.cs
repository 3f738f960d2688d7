// Stand-in for what Unity draws and plays (Renderer, SpriteRenderer, LineRenderer, Material, Sprite,
// Texture2D, Mesh, MeshFilter, SortingGroup, AudioSource, AudioClip, Animator, Animation,
// ParticleSystem). No renderer, audio or animation runs here: the values are kept and read back,
// an AudioSource plays its clip for the clip's length (playOnAwake when enabled), Animator.Play sets the state that GetCurrentAnimatorStateInfo answers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { public Texture2D(int w, int h) { width = w; height = h; } }
	public class Sprite : Object { public Texture2D texture; }
	/// <summary>
	/// Find returns a new shader for any name in this stub, unlike Unity, which gives null for a
	/// shader it cannot find.
	/// </summary>
	public class Shader : Object { public static Shader Find(string n) { return new Shader { name = n }; } }

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Texture mainTexture;
		public int renderQueue = 2000;
		public Material(Shader s) { shader = s; }
		public Material(Material m) { name = m.name; color = m.color; shader = m.shader; mainTexture = m.mainTexture; renderQueue = m.renderQueue; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public int sortingLayerID;
		Material vlastny, zdielany;
		Material[] vlastne;
		public Material sharedMaterial { get { return zdielany; } set { zdielany = value; vlastny = null; } }
		// As in Unity, reading material gives this renderer its own copy.
		public Material material
		{
			get { if (vlastny == null) { vlastny = zdielany != null ? new Material(zdielany) : new Material((Shader)null); zdielany = vlastny; } return vlastny; }
			set { vlastny = zdielany = value; }
		}
		public Material[] materials { get { if (vlastne == null) vlastne = new[] { material }; return vlastne; } set { vlastne = value; if (value.Length > 0) material = value[0]; } }
		/// <summary>
		/// The box here is centred on the transform and sized by its lossy scale, unlike Unity,
		/// which bounds the drawn mesh or sprite in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}


	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public Vector2 size = Vector2.one;
	}

	public class MeshRenderer : Renderer { }
	public class SpriteMask : Renderer { public Sprite sprite; }

	public class LineRenderer : Renderer
	{
		Vector3[] body = new Vector3[2];
		public bool useWorldSpace = true;
		public int positionCount { get { return body.Length; } set { Array.Resize(ref body, value); } }
		public void SetPosition(int i, Vector3 p) { body[i] = p; }
		public Vector3 GetPosition(int i) { return body[i]; }
		public void SetPositions(Vector3[] p) { if (p.Length > body.Length) Array.Resize(ref body, p.Length); Array.Copy(p, body, p.Length); }
	}

	public class Mesh : Object
	{
	}
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public class AudioClip : Object { public float length; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float hlasitost = 1f;
		public float volume { get { return hlasitost; } set { hlasitost = Mathf.Clamp01(value); } }
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float time;
		// The clip plays until its length has passed, unless it loops; one-shots play beside it.
		bool hra;
		float koniec, koniecJednorazovych;
		internal bool zapnuty;
		public bool isPlaying { get { float t = Time.realtimeSinceStartup; return hra && (loop || t < koniec) || t < koniecJednorazovych; } }
		public void Play() { if (clip == null) return; time = 0; hra = true; koniec = Time.realtimeSinceStartup + clip.length; }
		/// <summary>
		/// The delay is ignored in this stub, unlike Unity, which starts the clip after that many
		/// samples.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { hra = false; koniecJednorazovych = 0; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		/// <summary>
		/// The volume scale v is ignored here, unlike Unity, which scales the one-shot by it.
		/// </summary>
		public void PlayOneShot(AudioClip c, float v)
		{
			pocetJednorazovych++;
			if (c != null) koniecJednorazovych = Math.Max(koniecJednorazovych, Time.realtimeSinceStartup + c.length);
		}
		public int pocetJednorazovych { get; private set; }
	}

	public struct AnimatorStateInfo
	{
		internal string meno;
		internal float cas;
		public bool IsName(string n) { return meno != null && (meno == n || meno.EndsWith("." + n)); }
		public float normalizedTime { get { return cas; } }
		/// <summary>
		/// Always 1 in this stub, unlike Unity, which gives the current state's length in seconds.
		/// </summary>
		public float length { get { return 1f; } }
		public int fullPathHash { get { return meno == null ? 0 : meno.GetHashCode(); } }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		string stav, dalsi;
		float normalizovanyCas;
		readonly HashSet<string> spustace = new HashSet<string>();
		readonly Dictionary<string, float> cisla = new Dictionary<string, float>();
		public void Play(string state) { Play(state, 0, 0); }
		public void Play(string state, int layer) { Play(state, layer, 0); }
		public void Play(string state, int layer, float normalizedTime) { stav = state; dalsi = null; normalizovanyCas = normalizedTime; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { meno = stav, cas = normalizovanyCas }; }
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) { return new AnimatorStateInfo { meno = dalsi }; }
		public bool IsInTransition(int layer) { return dalsi != null; }
		public void SetTrigger(string n) { spustace.Add(n); }
		public void ResetTrigger(string n) { spustace.Remove(n); }
		public bool MaSpustac(string n) { return spustace.Contains(n); }
		public void SetFloat(string n, float v) { cisla[n] = v; }
		public float GetFloat(string n) { float v; return cisla.TryGetValue(n, out v) ? v : 0; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying { get; private set; }
		public string prehrava { get; private set; }
		public bool Play() { isPlaying = true; prehrava = clip != null ? clip.name : null; return true; }
		public bool Play(string n) { isPlaying = true; prehrava = n; return true; }
		public void Stop() { isPlaying = false; }
	}
	public class AnimationClip : Object { public float length = 1f; }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { Stop(); }
		public void Clear() { }
	}
}

namespace UnityEngine.Rendering
{
	public class SortingGroup : Behaviour
	{
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public int sortingLayerID;
	}
}
