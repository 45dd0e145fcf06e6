// Stand-in for the device's local notification plugin: records and logs each scheduled notification (no device here).
using System.Collections.Generic;
using UnityEngine;

public static class NotificationManager
{
	/// <summary>Every notification scheduled, in order.</summary>
	public static readonly List<(string Title, string Label, int DelaySeconds)> Sent = new List<(string Title, string Label, int DelaySeconds)>();

	static NotificationManager()
	{
		Engine.Resetting += Sent.Clear;
	}

	public static void SendNotification(string title, string label, int delaySeconds)
	{
		Sent.Add((title, label, delaySeconds));
		Debug.Log("Notification in " + delaySeconds + " s: " + title + " - " + label);
	}
}
