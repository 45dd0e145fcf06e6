// Stand-in for the engine's Instantiate: a deep copy of a GameObject hierarchy whose references into the copied hierarchy point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Assembly engine = typeof(Object).Assembly;

		/// <summary>A GameObject (or a component's GameObject) is copied with its children into the scene, messages held
		/// until the copy is complete; other assets (Material, Texture, Mesh) are copied alone.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (ReferenceEquals(source, null) && original is Component) source = ((Component)original).go;
			if (ReferenceEquals(source, null)) {
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject root;
			Engine.hold++;
			try {
				root = CopyObject(source, null, map, sources);
				root.name = source.name + "(Clone)";
				root.transform.localPosition = position ?? source.transform.position;
				root.transform.localRotation = rotation ?? source.transform.rotation;
				foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
			} finally {
				Engine.hold--;
			}
			if (Engine.hold == 0) Messages.SyncTree(root);
			return original is GameObject ? root : (Object)map[original];
		}

		private static GameObject CopyObject(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> sources)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveRaw(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.LinkRaw(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				map[c] = copy.AddRaw(c.GetType());
				sources.Add(c);
			}
			foreach (Transform child in source.transform.children) CopyObject(child.go, copy.transform, map, sources);
			return copy;
		}

		/// <summary>Public and [SerializeField] fields of the script (every field of the engine's own components).</summary>
		private static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				CopyDeclared(t, from, to, map, 0);
			}
		}

		private static void CopyDeclared(Type t, object from, object to, Dictionary<object, object> map, int depth)
		{
			bool all = t.Assembly == engine;
			foreach (FieldInfo f in t.GetFields(Declared)) {
				if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				if (!all && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
				object value;
				if (TryCopy(f.GetValue(from), map, depth, all, out value)) f.SetValue(to, value);
			}
		}

		/// <summary>The copy of one serialized value: engine objects remapped into the copy (or kept), arrays and lists copied
		/// element by element, [Serializable] classes and structs copied field by field. False for what is not serialized.</summary>
		private static bool TryCopy(object value, Dictionary<object, object> map, int depth, bool keepOthers, out object result)
		{
			result = value;
			// A null field stays null here for every type. The engine's serializer instead fills a
			// null field of a [Serializable] class with a new instance in the copy.
			if (value == null) return true;
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || value is decimal) return true;
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null)) {
				object mapped;
				if (map.TryGetValue(obj, out mapped)) result = mapped;
				return true;
			}
			if (t.IsArray && t.GetArrayRank() == 1) {
				Array from = (Array)value;
				Array to = Array.CreateInstance(t.GetElementType(), from.Length);
				for (int i = 0; i < from.Length; i++) {
					object item;
					if (!TryCopy(from.GetValue(i), map, depth, keepOthers, out item)) return keepOthers;
					to.SetValue(item, i);
				}
				result = to;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList to = (IList)Activator.CreateInstance(t);
				foreach (object element in (IList)value) {
					object item;
					if (!TryCopy(element, map, depth, keepOthers, out item)) return keepOthers;
					to.Add(item);
				}
				result = to;
				return true;
			}
			bool serializable = t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.Assembly != typeof(object).Assembly && (t.Namespace == null || !t.Namespace.StartsWith("System", StringComparison.Ordinal));
			if (t.IsValueType && !serializable) return true;
			if (serializable) {
				if (depth > 7) {
					result = null;
					return true;
				}
				// The copy takes the value's runtime type, so a subclass held in a base-typed
				// field keeps its own type and fields. Without [SerializeReference], the engine's
				// serializer writes only the field's declared type.
				object copy = t.IsValueType ? value : RuntimeHelpers.GetUninitializedObject(t);
				if (!t.IsValueType) {
					ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
					if (ctor != null) copy = ctor.Invoke(null);
				}
				for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType) CopyDeclared(b, value, copy, map, depth + 1);
				result = copy;
				return true;
			}
			return keepOthers;
		}
	}
}
