// Stand-in for the engine's Object: instance ids, names, the destroyed-is-null rule, Instantiate, deferred Destroy and the FindObjectOfType functions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private static int nextId;
		private int id = ++nextId;
		private string objectName = string.Empty;
		internal bool destroyed;

		public string name { get { return this.GetName(); } set { this.SetName(value); } }

		internal virtual string GetName() { return this.objectName; }
		internal virtual void SetName(string value) { this.objectName = value; }

		public int GetInstanceID() { return this.id; }

		public override string ToString() { return this.name + " (" + this.GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && ReferenceEquals(o, null)) return false;
			return this == o;
		}

		public override int GetHashCode() { return this.id; }

		/// <summary>A copy of a non-GameObject asset (Material, Texture, Mesh, clip) for Instantiate.</summary>
		internal virtual Object Copy()
		{
			Object copy = (Object)this.MemberwiseClone();
			copy.id = ++nextId;
			copy.destroyed = false;
			return copy;
		}

		internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object exists) { return IsAlive(exists); }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = !IsAlive(x), yNull = !IsAlive(y);
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, position, rotation); }

		/// <summary>Destroyed at the end of the frame; until then the object still works and is not null.</summary>
		public static void Destroy(Object obj)
		{
			if (IsAlive(obj)) Engine.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null) && target is Component) go = ((Component)target).go;
			if (IsAlive(go)) go.transform.root.go.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			List<Object> all = FindAll(typeof(T));
			return all.Count > 0 ? (T)all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

		/// <summary>The array's element type is the asked type, so it can be cast to e.g. Updatable[].</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> all = FindAll(type);
			Array result = Array.CreateInstance(type, all.Count);
			for (int i = 0; i < all.Count; i++) result.SetValue(all[i], i);
			return (Object[])result;
		}

		/// <summary>Objects of the type on active scene objects (not prefab assets), in creation order.</summary>
		internal static List<Object> FindAll(Type type)
		{
			List<Object> found = new List<Object>();
			if (type == typeof(GameObject)) {
				foreach (GameObject go in Engine.objects) {
					if (!go.destroyed && go.activeInHierarchy && !go.IsAsset) found.Add(go);
				}
			} else {
				foreach (Component c in Engine.components) {
					if (!c.destroyed && type.IsInstanceOfType(c) && c.go.activeInHierarchy && !c.go.IsAsset) found.Add(c);
				}
			}
			return found;
		}
	}
}
