// Stand-in for the engine's Social API: achievements, scores and sign-in handed to the active platform (none by default).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>The platform the calls go to; null (none) by default and after Engine.Reset.</summary>
		public static ISocialPlatform Active { get; set; }

		/// <summary>
		/// This stub falls back to a user that never signs in because Active can be null here. In
		/// Unity, Active is never null: it creates a default platform on first use.
		/// </summary>
		public static ILocalUser localUser { get { return Active != null ? Active.localUser : NoUser.Instance; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Active != null) {
				Active.ReportProgress(achievementID, progress, callback);
			} else {
				Debug.Log("Social: no platform active, progress of " + achievementID + " not reported");
				if (callback != null) callback(false);
			}
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active != null) {
				Active.ReportScore(score, board, callback);
			} else {
				Debug.Log("Social: no platform active, score " + score + " for " + board + " not reported");
				if (callback != null) callback(false);
			}
		}

		public static void ShowAchievementsUI()
		{
			if (Active != null) Active.ShowAchievementsUI();
			else Debug.Log("Social: no platform active, no achievements view");
		}

		public static void ShowLeaderboardUI()
		{
			if (Active != null) Active.ShowLeaderboardUI();
			else Debug.Log("Social: no platform active, no leaderboard view");
		}

		private sealed class NoUser : ILocalUser
		{
			internal static readonly NoUser Instance = new NoUser();

			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("Social: no platform active, cannot sign in");
				if (callback != null) callback(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string id, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	// Imported by the game's scripts; nothing in it is used.
	internal static class ImplNamespace { }
}
