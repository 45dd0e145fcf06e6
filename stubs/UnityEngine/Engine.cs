// Stand-in for the engine's player loop and scene manager: the host-facing class that builds scenes, runs frames and delivers input and contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<string> sceneOrder = new List<string>();
		private static readonly Dictionary<string, string> hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private static readonly List<Object> pendingDestroy = new List<Object>();
		private static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		private static string pendingLoad;
		private static bool inFrame;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		/// <summary>While above zero, lifecycle messages wait (scene builder, Instantiate).</summary>
		internal static int hold;
		internal static int frame;
		internal static double time;
		internal static float deltaTime;
		internal static string loadedLevelName = string.Empty;
		internal static int loadedLevel = -1;

		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> Gui = new List<string>();
		public static bool Quit { get; internal set; }
		public static event Action Resetting;
		public static event Action SceneUnloading;

		public static IEnumerable<GameObject> Objects {
			get {
				List<GameObject> live = new List<GameObject>();
				foreach (GameObject go in objects) {
					if (!go.destroyed && !go.IsAsset) live.Add(go);
				}
				return live;
			}
		}

		public static void AddScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}

		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("No scene named " + name + " was added");
			DoLoad(name);
		}

		public static void Frame(float dt = 1f / 30f)
		{
			if (inFrame) throw new InvalidOperationException("Engine.Frame called inside a frame");
			inFrame = true;
			try {
				frame++;
				deltaTime = dt;
				time += dt;
				Input.BeginFrame();
				RunStarts();
				// Each frame, only Update and OnGUI reach scripts. The engine's FixedUpdate and
				// LateUpdate are never sent, and OnGUI runs once per frame rather than once per
				// GUI event.
				CallStarted("Update");
				Coroutines.Run(false);
				Gui.Clear();
				CallStarted("OnGUI");
				Coroutines.Run(true);
				FlushDestroys();
				StepLoads();
			} finally {
				inFrame = false;
			}
		}

		public static GameObject Asset(GameObject go)
		{
			go.asset = true;
			return go;
		}

		/// <summary>
		/// Host calls are the only source of contacts here, and no Rigidbody2D is checked: an
		/// object with no Collider2D still collides. The engine's physics reports collisions only
		/// between colliders, with a Rigidbody2D on at least one of them.
		/// </summary>
		public static void Collide(GameObject a, GameObject b, Vector2 relativeVelocity = default(Vector2))
		{
			if (!Touching(ColliderOf(a, false), ColliderOf(b, false))) return;
			Deliver(a, "OnCollisionEnter2D", new Collision2D(b, relativeVelocity));
			Deliver(b, "OnCollisionEnter2D", new Collision2D(a, relativeVelocity));
		}

		public static void Trigger(GameObject a, GameObject b)
		{
			Collider2D ca = ColliderOf(a, true), cb = ColliderOf(b, true);
			if (!Touching(ca, cb)) return;
			Deliver(a, "OnTriggerEnter2D", cb);
			Deliver(b, "OnTriggerEnter2D", ca);
		}

		/// <summary>
		/// Only OnCollisionExit2D is sent here. Trigger contacts get no exit message, and no Stay
		/// message is sent for either kind of contact, as the engine would while the contact lasts.
		/// </summary>
		public static void Separate(GameObject a, GameObject b)
		{
			if (!Touching(ColliderOf(a, false), ColliderOf(b, false))) return;
			Deliver(a, "OnCollisionExit2D", new Collision2D(b, default(Vector2)));
			Deliver(b, "OnCollisionExit2D", new Collision2D(a, default(Vector2)));
		}

		/// <summary>Sends OnApplicationPause(paused) to every active scene script, as the device does when the app goes to the background and back.</summary>
		public static void Pause(bool paused)
		{
			foreach (GameObject go in Objects) Deliver(go, "OnApplicationPause", paused);
		}

		public static void Touch(float x, float y, int button = 0) { Input.Touch(x, y, button); }
		public static void Release() { Input.Release(); }
		public static void Press(KeyCode key) { Input.Press(key); }

		public static void MapHost(string host, string target) { hosts[host] = target; }

		public static void Seed(int seed) { Random.InitState(seed); }

		public static void Reset()
		{
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
			}
			objects.Clear();
			components.Clear();
			pendingDestroy.Clear();
			asyncLoads.Clear();
			pendingLoad = null;
			hold = 0;
			Coroutines.Clear();
			frame = 0;
			time = 0;
			deltaTime = 0;
			Input.Clear();
			Logs.Clear();
			Gui.Clear();
			Quit = false;
			loadedLevelName = string.Empty;
			loadedLevel = -1;
			PlayerPrefs.Clear();
			Social.Active = null;
			Screen.width = 720;
			Screen.height = 1280;
			Application.runInBackground = false;
			if (Resetting != null) Resetting();
		}

		// ---- internals used by the other engine classes ----

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Register(Component c) { components.Add(c); }

		internal static string MapUrl(string url)
		{
			int start = url.IndexOf("://", StringComparison.Ordinal);
			if (start < 0) return url;
			int hostStart = start + 3;
			int end = url.IndexOfAny(new char[] { '/', '?', '#' }, hostStart);
			if (end < 0) end = url.Length;
			string authority = url.Substring(hostStart, end - hostStart);
			string host = authority.Split(':')[0];
			string target;
			if (!hosts.TryGetValue(authority, out target) && !hosts.TryGetValue(host, out target)) return url;
			return "http://" + target + url.Substring(end);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		internal static void LoadLater(string name) { pendingLoad = name; }

		internal static AsyncOperation LoadAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = name;
			asyncLoads.Add(op);
			return op;
		}

		private static Collider2D ColliderOf(GameObject go, bool required)
		{
			Collider2D c = go.GetComponent<Collider2D>();
			if (c == null) c = go.GetComponentInChildren<Collider2D>();
			if (c == null && required) throw new ArgumentException(go.name + " has no Collider2D for a trigger contact");
			return c;
		}

		/// <summary>No contact where either collider is disabled (an object with none takes it); pending Starts run first, as they do before the physics step.</summary>
		private static bool Touching(Collider2D ca, Collider2D cb)
		{
			if ((ca != null && !ca.enabled) || (cb != null && !cb.enabled)) return false;
			RunStarts();
			return true;
		}

		/// <summary>Contact and application messages reach every script of an active object, enabled or not, as the engine does.</summary>
		private static void Deliver(GameObject go, string message, object arg)
		{
			if (!Object.IsAlive(go) || !go.activeInHierarchy || go.IsAsset) return;
			foreach (Component c in go.components.ToArray()) {
				if (!c.destroyed && !Messages.Call(c, message, arg)) Messages.Call(c, message);
			}
		}

		private static void RunStarts()
		{
			for (int pass = 0; pass < 100; pass++) {
				bool any = false;
				foreach (Component c in components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.started || !mb.enableCalled || mb.destroyed) continue;
					mb.started = true;
					any = true;
					Messages.Call(mb, "Start");
				}
				if (!any) break;
			}
		}

		/// <summary>The message to every script that has started and is enabled on an active object.</summary>
		private static void CallStarted(string message)
		{
			foreach (Component c in components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.started && mb.enableCalled && !mb.destroyed) Messages.Call(mb, message);
			}
		}

		private static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0) {
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o, true);
			}
			Compact();
		}

		private static void Compact()
		{
			objects.RemoveAll(go => go.destroyed);
			components.RemoveAll(c => c.destroyed);
		}

		private static void StepLoads()
		{
			string level = pendingLoad;
			pendingLoad = null;
			AsyncOperation activated = null;
			if (level == null) {
				foreach (AsyncOperation op in asyncLoads.ToArray()) {
					if (op.steps < 3) {
						op.steps++;
						// Progress here moves in fixed steps whatever the scene: 0.3 after the
						// first frame, 0.6 after the second, and 0.9 from the third. In the engine
						// it follows the actual loading work.
						op.progressValue = op.steps >= 3 ? 0.9f : op.steps * 0.3f;
					}
					if (op.steps >= 3 && op.allowSceneActivation) {
						activated = op;
						level = op.level;
						break;
					}
				}
			}
			if (level == null) return;
			AsyncOperation[] finished = asyncLoads.ToArray();
			asyncLoads.Clear();
			if (!scenes.ContainsKey(level)) {
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the scenes");
			} else {
				DoLoad(level);
			}
			foreach (AsyncOperation op in finished) {
				op.progressValue = 1f;
				op.done = true;
			}
			if (activated != null) activated.done = true;
		}

		private static void DoLoad(string name)
		{
			if (SceneUnloading != null) {
				try { SceneUnloading(); } catch (Exception e) { Debug.LogException(e); }
			}
			FlushDestroys();
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || go.IsAsset || !ReferenceEquals(go.transform.parentT, null)) continue;
				if (!go.kept) DestroyNow(go, true);
			}
			Compact();
			loadedLevelName = name;
			loadedLevel = sceneOrder.IndexOf(name);
			hold++;
			try {
				scenes[name]();
			} catch (Exception e) {
				Debug.LogException(e);
			} finally {
				hold--;
			}
			if (hold > 0) return;
			foreach (Component c in components.ToArray()) Messages.Sync(c);
			foreach (GameObject go in Objects) Deliver(go, "OnLevelWasLoaded", loadedLevel);
		}

		internal static void DestroyNow(Object o, bool messages)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null) {
				DestroyObject(go, messages);
			} else if (c is Transform) {
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			} else if (c != null) {
				Retire(c, messages);
				c.destroyed = true;
				if (c.go != null) c.go.components.Remove(c);
			} else {
				o.destroyed = true;
			}
		}

		private static void DestroyObject(GameObject go, bool messages)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray()) Retire(c, messages);
			foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.go, messages);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			Transform t = go.transform;
			if (!ReferenceEquals(t.parentT, null)) t.parentT.children.Remove(t);
		}

		/// <summary>OnDisable and OnDestroy of a component going away, and its coroutines stop.</summary>
		private static void Retire(Component c, bool messages)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (messages && mb.enableCalled) {
				mb.enableCalled = false;
				Messages.Call(mb, "OnDisable");
			}
			if (messages && mb.awoken) Messages.Call(mb, "OnDestroy");
			Coroutines.StopAll(mb);
		}
	}
}
