// Stand-in for the engine's Component, Behaviour and MonoBehaviour: a part of a GameObject, its enabled flag and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public Transform transform { get { return ReferenceEquals(this.go, null) ? null : this.go.transform; } }
		public GameObject gameObject { get { return this.go; } }
		/// <summary>The object's Camera, if it has one.</summary>
		public Camera camera { get { return this.GetComponent<Camera>(); } }

		internal override string GetName() { return ReferenceEquals(this.go, null) ? base.GetName() : this.go.name; }
		internal override void SetName(string value) { if (ReferenceEquals(this.go, null)) base.SetName(value); else this.go.name = value; }

		public bool CompareTag(string tag) { return this.go.CompareTag(tag); }
		public T GetComponent<T>() { return this.go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return this.go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return this.go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return this.go.GetComponentsInChildren<T>(false); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { this.go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		/// <summary>Turning a script on or off runs OnEnable/OnDisable when its object is active.</summary>
		public bool enabled {
			get { return this.isEnabled; }
			set {
				if (this.isEnabled == value) return;
				this.isEnabled = value;
				Messages.Sync(this);
				this.EnabledChanged();
			}
		}

		public bool isActiveAndEnabled { get { return this.isEnabled && !ReferenceEquals(this.go, null) && this.go.activeInHierarchy; } }

		internal virtual void EnabledChanged() { }
	}

	public class MonoBehaviour : Behaviour
	{
		// Lifecycle state: Instantiate does not copy it.
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		[NonSerialized] internal bool enableCalled;

		/// <summary>Runs the routine to its first yield now, then on from frame to frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
	}
}
