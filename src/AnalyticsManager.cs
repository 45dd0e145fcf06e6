/*
 * Sends game events as design events to both GameAnalytics and Flurry. Each named helper passes
 * one of the event-name constants, usually with an identifier, to Design. Design appends the value
 * to the GameAnalytics event id and gives it to Flurry as a one-entry parameter dictionary; an
 * empty value sends the bare key. BuyCharacter also records a business event before its design
 * event, and Warning and Info write only to the Unity log.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class AnalyticsManager
{
	public const string ANALYTICS_BUY_CHARACTER = "BuyCharacter";
	public const string ANALYTICS_FREE_CHARACTER = "FreeCharacter";
	public const string ANALYTICS_SELECT_CHARACTER = "SelectCharacter";
	public const string ANALYTICS_WHEEL_OF_FORTUNE_PRIZE = "WheelOfFortunePrize";
	public const string ANALYTICS_DIE_FROM = "DieFrom";
	public const string ANALYTICS_SHARE_CHARACTER = "ShareCharacter";
	public const string ANALYTICS_SHARE_DEATH = "ShareDeath";
	public const string ANALYTICS_INVITE_FRIEND = "InviteFriend";
	public const string ANALYTICS_VIEW_AD = "ViewAdvertisiment";
	public const string ANALYTICS_RATE_US = "RateUs";
    public const string ANALYTICS_BSOD = "BSOD";
    public const string ANALYTICS_BUY_PROMO_CHAR = "BuyPromotedCharacter";
    public const string ANALYTICS_CANCEL_PROMO = "CanceledPromotedChar";

	public static void BuyCharacter(string identifier)
	{
		// The currency, amount and category arguments are fixed, so every character purchase is
		// reported with the same figures and only the identifier differs.
		GameAnalyticsSDK.GameAnalytics.NewBusinessEvent("USD", 99, "Character", identifier, "Shop");
		Design(ANALYTICS_BUY_CHARACTER, identifier);
	}

	public static void FreeCharacter(string identifier)
	{
		Design(ANALYTICS_FREE_CHARACTER, identifier);
	}

	public static void SelectCharacter(string identifier)
	{
		Design(ANALYTICS_SELECT_CHARACTER, identifier);
	}

	public static void WheelOfFortunePrize(string identifier)
	{
		Design(ANALYTICS_WHEEL_OF_FORTUNE_PRIZE, identifier);
	}

	public static void DieFrom(string identifier)
	{
		Design(ANALYTICS_DIE_FROM, identifier);
	}

	public static void ShareCharacter(string identifier)
	{
		Design(ANALYTICS_SHARE_CHARACTER, identifier);
	}

	public static void ShareDeath()
	{
		Design(ANALYTICS_SHARE_DEATH);
	}

	public static void InviteFriend(string identifier)
	{
		Design(ANALYTICS_INVITE_FRIEND, identifier);
	}

	public static void RateUs(string identifier)
	{
		Design(ANALYTICS_RATE_US, identifier);
	}

	public static void ViewAd(string identifier)
	{
		Design(ANALYTICS_VIEW_AD, identifier);
	}

    public static void BSOD(string identifier)
    {
        Design(ANALYTICS_BSOD, identifier);
    }

    /// <summary>
    /// The empty default makes Design take its key-only branch.
    /// </summary>
    public static void BuyPromoChar(string identifier = "")
    {
        Design(ANALYTICS_BUY_PROMO_CHAR, identifier);
    }

    public static void CancelPromo(string identifier = "")
    {
        Design(ANALYTICS_CANCEL_PROMO, identifier);
    }

    public static void Design(string key, string value = "")
	{
		Debug.Log("Analytics Design Event: " + key);
		// Example: Design("DieFrom", "Spike") sends the GameAnalytics id "DieFrom:Spike" and a
		// Flurry event "DieFrom" with Value = "Spike". A null value is not equal to the empty
		// string, so it also takes this branch.
		if(value != string.Empty)
		{
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent(key + ":" + value);
			System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
			dict.Add("Value", value);
			Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent(key, dict);
		}
		else
		{
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent(key);
			Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent(key);
		}
	}

	/// <summary>
	/// Only the key reaches the Unity log; neither analytics service is called.
	/// </summary>
	public static void Warning(string key, string value = "")
	{
		Debug.LogWarning("Analytics Warning Event: " + key);
	}

	public static void Info(string key, string value = "")
	{
		Debug.Log("Analytics Info Event: " + key);
	}
}
