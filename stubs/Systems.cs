// Stand-in for the Unity 4 engine (UnityEngine): time, input, screen, scenes, PlayerPrefs, assets, IMGUI,
// physics queries, animation, sound, cameras and the nav-mesh agent. No renderer, physics engine or sound device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>Keys held during the frame before, so a key held on is down on its first frame alone.</summary>
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !held.Contains(key); }
		/// <summary>
		/// An axis the host hasn't set reads 0 here; Unity throws an ArgumentException for an axis
		/// not set up.
		/// </summary>
		public static float GetAxis(string axis) { return axes.TryGetValue(axis, out float v) ? v : 0; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800, unlike Unity, which reports the real screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return EngineHost.SceneName; } }
		public static int loadedLevel { get { return EngineHost.SceneOrder.IndexOf(EngineHost.SceneName); } }
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name, null); }
		public static void LoadLevel(int index) { EngineHost.RequestLoad(EngineHost.SceneOrder[index], null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			EngineHost.RequestLoad(name, op);
			return op;
		}
		public static void Quit() { EngineHost.QuitRequested = true; }
		/// <summary>
		/// Only prints the URL; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	/// <summary>A key-value store kept in a file (when the host names one), so progress outlives a run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				if (p[1] == "i") values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else if (p[1] == "f") values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				else values[p[0]] = p[2];
			}
		}

		static void Store(string key, object value)
		{
			values[key] = value;
			// Every set rewrites the whole file, whereas Unity writes PlayerPrefs to disk on quit
			// or on PlayerPrefs.Save.
			if (file == null) return;
			File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
				+ Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int fallback) { return values.TryGetValue(key, out object v) && v is int i ? i : fallback; }
		public static void SetInt(string key, int value) { Store(key, value); }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string fallback) { return values.TryGetValue(key, out object v) && v is string s ? s : fallback; }
		public static void SetString(string key, string value) { Store(key, value); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>
		/// Only assets the host put in the dictionary are found; Unity loads from the project's
		/// Resources folders.
		/// </summary>
		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
		/// <summary>
		/// Frees nothing and is done at once, unlike Unity's, which unloads assets asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { EngineHost.Errors.Add(message + ""); Console.Error.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {}
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}

	public class GUIStyle {}
	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	/// <summary>IMGUI: buttons answer the host's tap; labels and textures are recorded for the host to print.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static readonly List<string> drawn = new List<string>();

		static Rect OnScreen(Rect r)
		{
			return new Rect(r.x * matrix.scale.x + matrix.translation.x, r.y * matrix.scale.y + matrix.translation.y,
				r.width * matrix.scale.x, r.height * matrix.scale.y);
		}
		public static bool Button(Rect rect, string text) { return Button(rect, text, null); }
		public static bool Button(Rect rect, string text, GUIStyle style)
		{
			Rect s = OnScreen(rect);
			drawn.Add("button " + s.x + "," + s.y + "," + s.width + "," + s.height + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\""));
			return EngineHost.TapPoint.HasValue && s.Contains(EngineHost.TapPoint.Value);
		}
		public static void Label(Rect rect, string text, GUIStyle style) { drawn.Add("label \"" + text + "\""); }
		public static void DrawTexture(Rect rect, Texture image) { drawn.Add("texture " + (image == null ? "none" : image.name)); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision {}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box around its object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Min and Max ignore the transform's rotation and scale, so the box doesn't turn or grow
		/// with its object as a Unity BoxCollider does.
		/// </summary>
		internal Vector3 Min { get { return transform.position + center - size / 2; } }
		internal Vector3 Max { get { return transform.position + center + size / 2; } }
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.asset; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			Vector3 d = direction.normalized;
			foreach (GameObject go in EngineHost.Scene.ToList())
				foreach (BoxCollider box in go.components.OfType<BoxCollider>())
				{
					if (!box.Live) continue;
					float t = Slab(origin, d, box.Min, box.Max);
					if (t >= 0 && t <= best) { best = t; hit = new RaycastHit { collider = box, distance = t, point = origin + d * t }; }
				}
			return hit.collider != null;
		}

		static float Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			// Since tmin starts at 0, a ray starting inside a box hits it at distance 0; Unity's
			// Raycast ignores colliders containing the origin.
			float tmin = 0, tmax = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f) { if (os[i] < mins[i] || os[i] > maxs[i]) return -1; continue; }
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return -1;
			}
			return tmin;
		}

		internal static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}
	}

	/// <summary>An animation event of a looping clip: sent to the object once each period while its condition holds.</summary>
	internal class AnimatorEvent
	{
		public Func<Animator, bool> when;
		public string method;
		public int argument;
		public float period, elapsed;
	}

	/// <summary>Keeps its parameters; clips are art and don't exist, so an animation event fires only where the
	/// host attached one to a condition on the parameters (EngineHost.AddAnimationEvent).</summary>
	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal readonly List<AnimatorEvent> events = new List<AnimatorEvent>();
		public float speed = 1;

		/// <summary>Advances the clips by the frame's scaled time at the animator's speed; a clip that is left starts over.</summary>
		internal void Animate()
		{
			foreach (AnimatorEvent e in events.ToList())
			{
				if (!enabled || !e.when(this)) { e.elapsed = 0; continue; }
				e.elapsed += Time.deltaTime * speed;
				if (e.elapsed < e.period) continue;
				e.elapsed -= e.period;
				gameObject.SendMessage(e.method, e.argument);
			}
		}
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0; }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>Legacy animation: plays, stops and keeps a speed per clip.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string clip]
		{
			get
			{
				// Any name gets a new state, where Unity returns null for a clip the Animation
				// lacks.
				if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState();
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		/// <summary>
		/// True for any name; Unity returns false when no such clip exists.
		/// </summary>
		public bool Play(string clip) { playing = clip; return true; }
		public void Stop() { playing = null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public float depth;
		public static Camera main
		{
			get
			{
				GameObject go = EngineHost.Scene.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	/// <summary>Keeps its play state, volume and mute; nothing sounds.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool loop;
		public bool isPlaying { get; private set; }
		public int timesPlayed;
		/// <summary>
		/// isPlaying stays true until Stop; in Unity a non-looping clip ends by itself.
		/// </summary>
		public void Play() { isPlaying = true; timesPlayed++; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Moves its object straight to the destination at speed while enabled; no nav mesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		public bool hasPath { get; private set; }
		internal bool stopped;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			stopped = false;
			return true;
		}
		public void Stop(bool stopUpdates) { stopped = true; }
		public void ResetPath() { hasPath = false; }

		internal void Move()
		{
			if (!enabled || !hasPath || stopped) return;
			Vector3 pos = transform.position;
			Vector3 flat = new Vector3(destination.x - pos.x, 0, destination.z - pos.z);
			// Faces the destination at once, where Unity's agent turns at its angular speed.
			if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
			transform.position = Vector3.MoveTowards(pos, destination, speed * Time.deltaTime);
		}
	}
}
