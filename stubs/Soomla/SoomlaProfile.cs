// Stand-in for the SDK's social profile module: logs in at once, records shares, finishes invites with the friends a test or the host queued.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Profile
{
	public sealed class Provider
	{
		public static readonly Provider FACEBOOK = new Provider("facebook");

		readonly string name;

		Provider(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	public static class ProfileEvents
	{
		/// <summary>(provider, request id, invited friends' ids, payload)</summary>
		public static event Action<Provider, string, List<string>, string> OnInviteFinished;

		static ProfileEvents()
		{
			Engine.Resetting += delegate { OnInviteFinished = null; };
		}

		internal static void InviteFinished(Provider provider, string requestId, List<string> invitedIds, string payload)
		{
			if (OnInviteFinished != null) OnInviteFinished(provider, requestId, invitedIds, payload);
		}
	}

	public static class SoomlaProfile
	{
		/// <summary>Every MultiShare call, in order (no social network here).</summary>
		public static readonly List<(string Text, string ImagePath)> Shares = new List<(string Text, string ImagePath)>();

		static readonly HashSet<Provider> loggedIn = new HashSet<Provider>();
		static readonly List<string> queuedFriends = new List<string>();
		static int requests;

		static SoomlaProfile()
		{
			Engine.Resetting += delegate {
				Shares.Clear();
				loggedIn.Clear();
				queuedFriends.Clear();
				requests = 0;
			};
		}

		/// <summary>Host/test side: the friends the player picks in the next invite dialog. With none queued the dialog is dismissed.</summary>
		public static void QueueInvitedFriends(params string[] ids)
		{
			queuedFriends.AddRange(ids);
		}

		public static void Initialize()
		{
			Debug.Log("SoomlaProfile: initialized");
		}

		public static bool IsLoggedIn(Provider provider)
		{
			return loggedIn.Contains(provider);
		}

		public static void Login(Provider provider)
		{
			loggedIn.Add(provider);
			Debug.Log("SoomlaProfile: logged in to " + provider);
		}

		/// <summary>Finishes at once with the queued friends (which are then used up); with none queued the dialog counts as dismissed and no event is raised.</summary>
		public static void Invite(Provider provider, string inviteMessage, string dialogTitle)
		{
			if (!IsLoggedIn(provider))
			{
				Debug.LogError("SoomlaProfile: cannot invite, not logged in to " + provider);
				return;
			}
			if (queuedFriends.Count == 0)
			{
				Debug.Log("SoomlaProfile: invite dismissed (" + dialogTitle + ")");
				return;
			}
			List<string> friends = new List<string>(queuedFriends);
			queuedFriends.Clear();
			requests++;
			Debug.Log("SoomlaProfile: invite " + requests + " (" + dialogTitle + ": " + inviteMessage + ") sent to " + string.Join(", ", friends));
			ProfileEvents.InviteFinished(provider, requests.ToString(), friends, string.Empty);
		}

		public static void MultiShare(string text, string imageFilePath)
		{
			Shares.Add((text, imageFilePath));
			Debug.Log("Share: " + text + " " + imageFilePath);
		}
	}
}
