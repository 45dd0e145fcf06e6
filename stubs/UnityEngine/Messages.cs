// Stand-in for the engine's script messages: finds Awake, Start, Update, OnEnable... by reflection and keeps each script's lifecycle state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>The script method with that name and number of parameters, public or private, on the class or a base class (most derived first).</summary>
		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			(Type, string, int) key = (type, name, parameters);
			MethodInfo found;
			if (cache.TryGetValue(key, out found)) return found;
			if (typeof(MonoBehaviour).IsAssignableFrom(type)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(Declared)) {
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameters) {
							found = m;
							break;
						}
					}
				}
			}
			cache[key] = found;
			return found;
		}

		/// <summary>Calls the message if the script has it; an exception is logged and the caller goes on. Returns whether it was found.</summary>
		internal static bool Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null) return false;
			Invoke(c, m, args);
			return true;
		}

		internal static void Invoke(Component c, MethodInfo m, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			for (int i = 0; i < ps.Length; i++) {
				if (args[i] == null && ps[i].ParameterType.IsValueType) args[i] = Activator.CreateInstance(ps[i].ParameterType);
			}
			try {
				object result = m.Invoke(c, args);
				IEnumerator routine = result as IEnumerator;
				MonoBehaviour mb = c as MonoBehaviour;
				if (routine != null && mb != null) mb.StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
			} catch (ArgumentException e) {
				Debug.LogException(e);
			}
		}

		/// <summary>Brings a script's Awake/OnEnable/OnDisable state in line with its object's activity and its enabled flag.
		/// Messages wait while a scene builder runs; prefab assets get none.</summary>
		internal static void Sync(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed || ReferenceEquals(mb.go, null)) return;
			GameObject go = mb.go;
			bool active = go.activeInHierarchy && !go.IsAsset;
			if (!active) Coroutines.StopAll(mb);
			if (Engine.hold > 0 || go.IsAsset) return;
			if (active && !mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
			}
			bool on = mb.awoken && !mb.destroyed && go.activeInHierarchy && mb.enabled;
			if (on && !mb.enableCalled) {
				mb.enableCalled = true;
				Call(mb, "OnEnable");
			} else if (!on && mb.enableCalled) {
				mb.enableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		/// <summary>Sync for every script of the object and its children, parents first.</summary>
		internal static void SyncTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Sync(c);
			foreach (Transform child in go.transform.children.ToArray()) SyncTree(child.go);
		}

		/// <summary>SendMessage: every script of the object with the method receives it; returns whether one did.</summary>
		internal static bool Send(GameObject go, string name, object value)
		{
			bool received = false;
			if (go.destroyed || !go.activeInHierarchy || go.IsAsset) return false;
			foreach (Component c in go.components.ToArray()) {
				if (c.destroyed) continue;
				Type type = c.GetType();
				MethodInfo one = Find(type, name, 1), none = Find(type, name, 0);
				if (one != null && value != null && !one.GetParameters()[0].ParameterType.IsInstanceOfType(value)) one = null;
				MethodInfo m = value != null ? (one ?? none) : (none ?? one);
				if (m == null) continue;
				received = true;
				Invoke(c, m, m == one ? new object[] { value } : new object[0]);
			}
			return received;
		}
	}
}
