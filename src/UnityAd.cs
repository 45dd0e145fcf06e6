/*
 * Shows a Unity Ads video from the "rewardedVideoZone" placement when an ad is ready, and reports
 * whether the show call was made. Only the rewarded variant registers a result callback; it calls
 * SoomlaHelper.UpdateMoney(20) when the video finishes and only logs skips and failures.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Soomla.Store;

public class UnityAd
{
	public bool ShowRewardedVideoIfAvailable()
	{
		if (Advertisement.IsReady())
		{
			ShowOptions options = new ShowOptions (); 
			options.resultCallback = HandleRewardedResult;			
			Advertisement.Show ("rewardedVideoZone",options);			
			// True means the show call was made, not that the video was watched; any reward comes
			// later through the callback.
			return true;
		}
		return false;
	}
	
	static void HandleRewardedResult (ShowResult result)
	{		
		switch (result)
		{
		case ShowResult.Finished:
            SoomlaHelper.UpdateMoney(20);
			break;
		case ShowResult.Skipped:			
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	public bool ShowAdsVideoIfAvailable()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show ("rewardedVideoZone");
			return true;
		}
		return false;
	}
}
