// Stand-in for the Unity 4 engine: the host's side. It registers scenes and assets, runs frames (lifecycle,
// invokes, coroutines, agents, triggers, IMGUI), feeds input and resets everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameStep = 1f / 30f;

		internal static readonly List<GameObject> Scene = new List<GameObject>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<string> SceneOrder = new List<string>();
		internal static string SceneName = string.Empty;
		internal static bool BuildingAsset;
		public static bool QuitRequested;
		public static readonly List<string> Errors = new List<string>();
		public static Vector3? TapPoint;

		static readonly List<Object> destroyQueue = new List<Object>();
		static string pendingScene;
		static int frameCount;
		static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		static List<MonoBehaviour> deferred;
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly Dictionary<FieldInfo, object> staticDefaults = new Dictionary<FieldInfo, object>();

		/// <summary>Scenes in build order: name → builder.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			if (!builders.ContainsKey(name)) SceneOrder.Add(name);
			builders[name] = builder;
		}

		/// <summary>An asset (a prefab): built outside the scene, never started, handed out by Resources.Load.</summary>
		public static GameObject RegisterAsset(string path, Func<GameObject> build)
		{
			BuildingAsset = true;
			try
			{
				GameObject go = build();
				Resources.assets[path] = go;
				return go;
			}
			finally { BuildingAsset = false; }
		}

		public static GameObject FindAsset(string path) { return Resources.Load(path) as GameObject; }

		/// <summary>Empties the scene, the assets, time, input and PlayerPrefs (kept in prefsFile when given),
		/// and brings the statics of the given script assemblies back to their first values.</summary>
		public static void Reset(string prefsFile, params Assembly[] scripts)
		{
			foreach (GameObject go in Scene.ToList()) if (go.transform.parent == null) DestroyNow(go);
			foreach (Assembly asm in scripts) ResetStatics(asm);
			Scene.Clear();
			builders.Clear();
			SceneOrder.Clear();
			Resources.assets.Clear();
			destroyQueue.Clear();
			pendingOps.Clear();
			touching.Clear();
			Errors.Clear();
			pendingScene = null;
			deferred = null;
			SceneName = string.Empty;
			QuitRequested = false;
			TapPoint = null;
			Input.keys.Clear();
			Input.held.Clear();
			Input.axes.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			Time.deltaTime = 0;
			GUI.drawn.Clear();
			PlayerPrefs.Load(prefsFile);
		}

		static void ResetStatics(Assembly asm)
		{
			foreach (Type t in asm.GetTypes())
			{
				Type bt = t.BaseType;
				if (bt != null && bt.IsGenericType && !bt.ContainsGenericParameters)
					foreach (FieldInfo f in bt.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
						if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
				if (t.IsGenericTypeDefinition) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly) continue;
					object v = f.GetValue(null);
					if (!staticDefaults.ContainsKey(f)) staticDefaults[f] = v is Array a ? a.Clone() : v;
					object d = staticDefaults[f];
					f.SetValue(null, d is Array da ? da.Clone() : d);
				}
			}
		}

		/// <summary>Loads a scene at once, as the end of a frame does after Application.LoadLevel.</summary>
		public static void LoadScene(string name)
		{
			if (!builders.TryGetValue(name, out Action build)) throw new ArgumentException("No scene named " + name);
			foreach (GameObject go in Scene.ToList())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Scene.RemoveAll(g => g.destroyed);
			SceneName = name;
			Spawn(build);
		}

		/// <summary>Runs a builder as a scene load does: Awake and OnEnable wait until every object and value is set.</summary>
		public static void Spawn(Action build)
		{
			var outer = deferred;
			deferred = new List<MonoBehaviour>();
			try { build(); }
			finally
			{
				var list = deferred;
				deferred = outer;
				foreach (MonoBehaviour b in list) if (!b.destroyed && b.gameObject.activeInHierarchy) Awaken(b);
			}
		}

		internal static void RequestLoad(string name, AsyncOperation op)
		{
			if (!builders.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			pendingScene = name;
			if (op != null) pendingOps.Add(op);
		}

		/// <summary>Attaches an animation event: while the condition holds and the animator is enabled, METHOD(argument)
		/// is sent to its object once each period of scaled time, as a looping clip's event is.</summary>
		public static void AddAnimationEvent(Animator animator, Func<Animator, bool> when, string method, int argument, float period)
		{
			animator.events.Add(new AnimatorEvent { when = when, method = method, argument = argument, period = period });
		}

		public static void Tap(float x, float y) { TapPoint = new Vector3(x, y, 0); }
		public static void Key(KeyCode key) { Input.keys.Add(key); }
		/// <summary>KEY held on through that many frames, which are run.</summary>
		public static void Hold(KeyCode key, int frames) { for (int i = 0; i < frames; i++) { Key(key); Frame(); } }
		public static void Axes(float dx, float dy) { Input.axes["Mouse X"] = dx; Input.axes["Mouse Y"] = dy; }
		public static IReadOnlyList<string> Drawn { get { return GUI.drawn; } }
		public static IEnumerable<GameObject> Objects { get { return Scene.Where(g => !g.destroyed); } }
		public static string CurrentScene { get { return SceneName; } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		// ---------------------------------------------------------------- lifecycle

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour b) || b.awoken) return;
			if (deferred != null) { deferred.Add(b); return; }
			b.awoken = true;
			Reflect.Invoke(b, "Awake");
			if (b.isEnabled && !b.destroyed && b.gameObject.activeInHierarchy) Reflect.Invoke(b, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			if (go.asset) return;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour b)) continue;
				if (!b.awoken) Awaken(b);
				else if (b.isEnabled) Reflect.Invoke(b, "OnEnable");
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour b && b.awoken && b.isEnabled)
				{
					b.coroutines.Clear();
					Reflect.Invoke(b, "OnDisable");
				}
		}

		internal static void Enable(Behaviour b)
		{
			if (b is MonoBehaviour m && !m.awoken) { Awaken(m); return; }
			Reflect.Invoke(b, "OnEnable");
		}

		internal static void QueueDestroy(Object obj)
		{
			if ((object)obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in go.Subtree().Reverse().ToList())
				{
					bool wasActive = g.activeInHierarchy;
					foreach (Component c in g.components.ToList()) Remove(c, wasActive);
					g.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (obj is Component c) Remove(c, c.gameObject.activeInHierarchy);
		}

		static void Remove(Component c, bool wasActive)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour b && b.awoken)
			{
				if (wasActive && b.isEnabled) Reflect.Invoke(b, "OnDisable");
				Reflect.Invoke(b, "OnDestroy");
				b.invokes.Clear();
				b.coroutines.Clear();
			}
			c.destroyed = true;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in Scene.ToList())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToList())
					if (c is MonoBehaviour b && b.isEnabled && !b.destroyed && b.awoken) yield return b;
			}
		}

		/// <summary>Every script on an active object, enabled or not (invokes and coroutines run on both),
		/// checked as it is reached, since an earlier one may switch its object off.</summary>
		static IEnumerable<MonoBehaviour> OnActiveObjects()
		{
			foreach (MonoBehaviour b in Scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (!b.destroyed && b.gameObject.activeInHierarchy) yield return b;
		}

		// ---------------------------------------------------------------- the frame

		/// <summary>Runs one frame of FrameStep seconds, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;

			StartPending();
			foreach (MonoBehaviour b in Live().ToList()) if (b.started) Reflect.Invoke(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live().ToList()) if (b.started) Reflect.Invoke(b, "Update");

			RunInvokes();
			// A coroutine started during this frame has already run to its first yield.
			foreach (MonoBehaviour b in OnActiveObjects())
				foreach (Coroutine co in b.coroutines.ToList()) if (co.lastFrame != frameCount) Step(co);

			foreach (GameObject go in Scene.ToList())
				if (go.activeInHierarchy && !go.destroyed)
				{
					foreach (NavMeshAgent agent in go.components.OfType<NavMeshAgent>().ToList()) agent.Move();
					foreach (Animator animator in go.components.OfType<Animator>().ToList()) animator.Animate();
				}
			Triggers();

			foreach (MonoBehaviour b in Live().ToList()) if (b.started) Reflect.Invoke(b, "LateUpdate");

			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Live().ToList())
			{
				if (!b.started) continue;
				GUI.matrix = Matrix4x4.identity;
				Reflect.Invoke(b, "OnGUI");
			}

			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			Scene.RemoveAll(g => g.destroyed);

			if (pendingScene != null)
			{
				string next = pendingScene;
				pendingScene = null;
				LoadScene(next);
				foreach (AsyncOperation op in pendingOps) op.isDone = true;
				pendingOps.Clear();
			}
			TapPoint = null;
			Input.held.Clear();
			Input.held.UnionWith(Input.keys);
			Input.keys.Clear();
			Input.axes.Clear();
		}

		/// <summary>Calls Start on behaviours that have not started yet, as a frame does before its updates
		/// (and so before the input of that frame is handled).</summary>
		public static void StartPending()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh)
					if (!b.started && !b.destroyed && b.isEnabled) { b.started = true; Reflect.Invoke(b, "Start"); }
		}

		/// <summary>Runs frames for that many seconds of frame time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		static void RunInvokes()
		{
			foreach (MonoBehaviour b in OnActiveObjects())
			{
				foreach (Invocation inv in b.invokes.ToList())
				{
					if (inv.due > Time.time || !b.invokes.Contains(inv)) continue;
					if (inv.rate > 0) inv.due += inv.rate; else b.invokes.Remove(inv);
					Reflect.Invoke(b, inv.method);
				}
			}
		}

		/// <summary>Advances a coroutine to its next yield.</summary>
		internal static void Step(Coroutine co)
		{
			co.lastFrame = frameCount;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				object wait = top.Current;
				if (wait is Coroutine inner && !inner.done) return;
				if (wait is AsyncOperation op && !op.isDone) return;
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is Coroutine || y is AsyncOperation) continue;
				return;
			}
			co.done = true;
			co.owner.coroutines.Remove(co);
		}

		static void Triggers()
		{
			var boxes = Scene.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.Live).ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !Physics.Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
			touching.Clear();
			touching.UnionWith(now);
		}
	}
}
