using UnityEngine;
using Soomla.Store;
using I2.Loc;

public class AdManager {
public static void ShowRewardedVideo(bool _forceBreak = false)
    {
        UnityAd unity = new UnityAd();
        bool s = unity.ShowRewardedVideoIfAvailable();
        // The error shows when no ad was ready, and always when _forceBreak is set, even if an ad
        // started.
        if(!s || _forceBreak)
        {
            GUIErrorMessage.ShowMessage(ScriptLocalization.Get("%error_check_internet%"), " ");
        }
    }

    public static void ShowAdsVideo()
    {
        UnityAd unity = new UnityAd();
        unity.ShowAdsVideoIfAvailable();
    }
}
