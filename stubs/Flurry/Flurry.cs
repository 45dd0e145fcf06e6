// Stand-in for the second analytics service (Analytics.Flurry): records and logs the session, user id and events instead of sending them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
	public enum LogLevel { All }

	public interface IAnalytics
	{
		void SetLogLevel(LogLevel level);
		void StartSession(string iOSApiKey, string androidApiKey);
		void LogUserID(string userId);
	}

	public class Flurry : MonoSingleton<Flurry>, IAnalytics
	{
		/// <summary>Everything sent, in order: "session:APIKEY", "user:ID", "event:NAME",
		/// "event:NAME KEY=VALUE, ...". A new Flurry (after Engine.Reset) starts empty.</summary>
		public readonly List<string> Events = new List<string>();

		/// <summary>All is the one level the game sets: every event is logged.</summary>
		public void SetLogLevel(LogLevel level)
		{
		}

		/// <summary>This runs as the Android build, so the Android key opens the session.</summary>
		public void StartSession(string iOSApiKey, string androidApiKey)
		{
			this.Add("session:" + androidApiKey);
		}

		public void LogUserID(string userId)
		{
			this.Add("user:" + userId);
		}

		public void LogEvent(string eventName)
		{
			this.Add("event:" + eventName);
		}

		public void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			this.Add("event:" + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}

		private void Add(string text)
		{
			this.Events.Add(text);
			Debug.Log("Flurry: " + text);
		}
	}
}
