// Stand-in for the engine's ads service: shows nothing and finishes each ad as the service's test mode does, answering the result callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>Whether an ad is ready (test mode: always, unless a test says otherwise). True again after Engine.Reset.</summary>
		public static bool Ready = true;
		/// <summary>How the next ads end. Finished again after Engine.Reset.</summary>
		public static ShowResult Result = ShowResult.Finished;

		static Advertisement()
		{
			Engine.Resetting += delegate
			{
				Ready = true;
				Result = ShowResult.Finished;
			};
		}

		public static bool IsReady()
		{
			return Ready;
		}

		public static void Show(string zoneId)
		{
			Show(zoneId, null);
		}

		/// <summary>An ad shown while none is ready fails at once.</summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = Ready ? Result : ShowResult.Failed;
			Debug.Log("Advertisement: " + (Ready ? zoneId + " shown (test mode): " : "no ad ready for " + zoneId + ": ") + result);
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}
}
