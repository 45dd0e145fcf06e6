// Stand-in for the games-service plugin's social platform: signs in a local player and records achievement progress, increments and scores (logged), for the engine's Social API.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static PlayGamesPlatform instance;

		/// <summary>Reported progress (percent) per achievement id; it only goes up, as on the service.</summary>
		public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
		/// <summary>Steps added per incremental achievement id.</summary>
		public readonly Dictionary<string, int> Steps = new Dictionary<string, int>();
		/// <summary>Every score reported, in order: leaderboard id and score.</summary>
		public readonly List<KeyValuePair<string, long>> Scores = new List<KeyValuePair<string, long>>();
		public int AchievementsShown;
		public int LeaderboardsShown;

		private readonly LocalUser user = new LocalUser();

		static PlayGamesPlatform()
		{
			Engine.Resetting += delegate { instance = null; };
		}

		private PlayGamesPlatform()
		{
		}

		/// <summary>The one platform of the session, created on first use.</summary>
		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new PlayGamesPlatform();
				}
				return instance;
			}
		}

		/// <summary>Creates the platform with the configuration; one that already exists is kept.</summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance != null)
			{
				Debug.LogWarning("PlayGamesPlatform: already initialized, the new configuration is ignored");
				return;
			}
			instance = new PlayGamesPlatform();
		}

		/// <summary>Makes the platform the engine's Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return this.user; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!this.SignedIn("ReportProgress", callback))
			{
				return;
			}
			double old;
			if (!this.Progress.TryGetValue(achievementID, out old) || progress > old)
			{
				this.Progress[achievementID] = progress;
			}
			Debug.Log("PlayGamesPlatform: achievement " + achievementID + " progress " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture) + (progress >= 100.0 ? " (unlocked)" : string.Empty));
			Answer(callback, true);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (!this.SignedIn("IncrementAchievement", callback))
			{
				return;
			}
			int old;
			this.Steps.TryGetValue(achievementID, out old);
			this.Steps[achievementID] = old + steps;
			Debug.Log("PlayGamesPlatform: achievement " + achievementID + " +" + steps + " steps = " + (old + steps));
			Answer(callback, true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!this.SignedIn("ReportScore", callback))
			{
				return;
			}
			this.Scores.Add(new KeyValuePair<string, long>(board, score));
			Debug.Log("PlayGamesPlatform: score " + score + " on " + board);
			Answer(callback, true);
		}

		public void ShowAchievementsUI()
		{
			if (this.SignedIn("ShowAchievementsUI", null))
			{
				this.AchievementsShown++;
				Debug.Log("PlayGamesPlatform: achievements shown");
			}
		}

		public void ShowLeaderboardUI()
		{
			if (this.SignedIn("ShowLeaderboardUI", null))
			{
				this.LeaderboardsShown++;
				Debug.Log("PlayGamesPlatform: leaderboard shown");
			}
		}

		/// <summary>Nothing reaches the service before sign-in: the call is refused and answered false.</summary>
		private bool SignedIn(string call, Action<bool> callback)
		{
			if (this.user.authenticated)
			{
				return true;
			}
			Debug.LogWarning("PlayGamesPlatform: " + call + " needs a signed-in player");
			Answer(callback, false);
			return false;
		}

		private static void Answer(Action<bool> callback, bool success)
		{
			if (callback != null)
			{
				callback(success);
			}
		}

		/// <summary>The device's player: signing in always succeeds here.</summary>
		private class LocalUser : PlayGamesUserProfile, ILocalUser
		{
			private bool signedIn;

			public LocalUser() : base("Local Player", "local", string.Empty)
			{
			}

			public bool authenticated
			{
				get { return this.signedIn; }
			}

			public void Authenticate(Action<bool> callback)
			{
				if (!this.signedIn)
				{
					this.signedIn = true;
					Debug.Log("PlayGamesPlatform: signed in as " + this.userName);
				}
				Answer(callback, true);
			}
		}
	}
}
