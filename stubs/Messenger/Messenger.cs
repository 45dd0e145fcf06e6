// Stand-in for the string-keyed event messenger: listeners (the game's Callback delegates) per event name, cleared when a scene loads.
using System.Collections.Generic;
using UnityEngine;

public static class Messenger
{
	static readonly Dictionary<string, List<Callback>> listeners = new Dictionary<string, List<Callback>>();

	static Messenger()
	{
		Engine.SceneUnloading += listeners.Clear;
		Engine.Resetting += listeners.Clear;
	}

	/// <summary>Adding the same handler twice makes it run twice per broadcast.</summary>
	public static void AddListener(string eventType, Callback handler)
	{
		List<Callback> list;
		if (!listeners.TryGetValue(eventType, out list))
			listeners[eventType] = list = new List<Callback>();
		list.Add(handler);
	}

	/// <summary>Removes one registration of the handler; removing one that is not there does nothing.</summary>
	public static void RemoveListener(string eventType, Callback handler)
	{
		List<Callback> list;
		if (listeners.TryGetValue(eventType, out list))
			list.Remove(handler);
	}

	/// <summary>Calls the event's listeners in the order they were added; an event nobody listens to is not an error.</summary>
	public static void Broadcast(string eventType)
	{
		List<Callback> list;
		if (!listeners.TryGetValue(eventType, out list))
			return;
		// A copy, so listeners may add or remove listeners while it runs.
		foreach (Callback handler in list.ToArray())
			handler();
	}

	/// <summary>The game's listeners take no argument: they all run, the argument goes to none of them.</summary>
	public static void Broadcast<T>(string eventType, T arg1)
	{
		Broadcast(eventType);
	}
}
