// Stand-in for the analytics service's native wrapper: records and logs every event instead of sending it.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public static class GA_Wrapper
	{
		/// <summary>Every event sent, in order: "design:ID", "design:ID=VALUE", "error:SEVERITY:MESSAGE",
		/// "business:CURRENCY:AMOUNT:ITEMTYPE:ITEMID:CARTTYPE". Emptied by Engine.Reset.</summary>
		public static readonly List<string> Events = new List<string>();

		static GA_Wrapper()
		{
			Engine.Resetting += delegate { Events.Clear(); };
		}

		public static void AddDesignEvent(string eventID, float eventValue)
		{
			Add("design:" + eventID + "=" + eventValue.ToString(CultureInfo.InvariantCulture));
		}

		public static void AddDesignEvent(string eventID)
		{
			Add("design:" + eventID);
		}

		public static void AddErrorEvent(GA_Error.GAErrorSeverity severity, string message)
		{
			Add("error:" + severity.ToString().Replace("GAErrorSeverity", string.Empty) + ":" + message);
		}

		public static void AddBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
		{
			Add("business:" + currency + ":" + amount + ":" + itemType + ":" + itemId + ":" + cartType);
		}

		private static void Add(string text)
		{
			Events.Add(text);
			Debug.Log("GameAnalytics: " + text);
		}
	}
}
