// Stand-in for the engine's GameObject: active state down the hierarchy, tag and layer, components, SendMessage and the Find functions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private readonly Transform transformComponent;
		private bool activeFlag = true;
		/// <summary>Set by Engine.Asset on a prefab root: it and its children are outside the scene.</summary>
		internal bool asset;
		/// <summary>Set by DontDestroyOnLoad on a root: it survives scene loads.</summary>
		internal bool kept;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			this.tag = "Untagged";
			Engine.Register(this);
			this.transformComponent = new Transform();
			this.Attach(this.transformComponent);
		}

		public Transform transform { get { return this.transformComponent; } }
		public string tag { get; set; }
		public int layer { get; set; }

		public bool activeSelf { get { return this.activeFlag; } }

		public bool activeInHierarchy {
			get {
				for (Transform t = this.transformComponent; !ReferenceEquals(t, null); t = t.parentT) {
					if (!t.go.activeFlag) return false;
				}
				return true;
			}
		}

		internal bool IsAsset {
			get {
				for (Transform t = this.transformComponent; !ReferenceEquals(t, null); t = t.parentT) {
					if (t.go.asset) return true;
				}
				return false;
			}
		}

		/// <summary>Activating runs Awake (first time) and OnEnable down the hierarchy; deactivating runs OnDisable and stops coroutines.</summary>
		public void SetActive(bool value)
		{
			if (this.activeFlag == value) return;
			this.activeFlag = value;
			Messages.SyncTree(this);
		}

		internal void SetActiveRaw(bool value) { this.activeFlag = value; }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }

		/// <summary>On an active scene object, Awake and OnEnable run at once (unless a scene builder is running).</summary>
		public Component AddComponent(Type componentType)
		{
			Component c = this.AddRaw(componentType);
			Messages.Sync(c);
			return c;
		}

		internal Component AddRaw(Type componentType)
		{
			if (componentType == typeof(Transform)) return this.transformComponent;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			this.Attach(c);
			return c;
		}

		private void Attach(Component c)
		{
			c.go = this;
			this.components.Add(c);
			Engine.Register(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in this.components) {
				if (!c.destroyed && c is T) return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in this.components) {
				if (!c.destroyed && c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		/// <summary>Depth first from this object, active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			T[] all = this.GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			this.Collect(found, includeInactive);
			return found.ToArray();
		}

		private void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !this.activeInHierarchy) return;
			foreach (Component c in this.components) {
				if (!c.destroyed && c is T) found.Add((T)(object)c);
			}
			foreach (Transform child in this.transformComponent.children) child.go.Collect(found, includeInactive);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>First active scene object with the name; "a/b" finds child b of root a.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (path.Length == 0) return null;
			foreach (Object o in FindAll(typeof(GameObject))) {
				GameObject go = (GameObject)o;
				if (go.name != path[0]) continue;
				if (path.Length == 1) return go;
				if (!ReferenceEquals(go.transform.parentT, null)) continue;
				Transform t = go.transform.Find(string.Join("/", path, 1, path.Length - 1));
				if (!ReferenceEquals(t, null) && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (Object o in FindAll(typeof(GameObject))) {
				if (((GameObject)o).tag == tag) return (GameObject)o;
			}
			return null;
		}
	}
}
