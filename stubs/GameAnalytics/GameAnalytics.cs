// Stand-in for the analytics service's facade: business events go to GA_Wrapper, design events through the game's own GA_Design.
namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
		{
			GA_Wrapper.AddBusinessEvent(currency, amount, itemType, itemId, cartType);
		}

		public static void NewDesignEvent(string eventName)
		{
			GA_Design.NewEvent(eventName);
		}
	}
}
