/*
 * Static entry points that create a new UnityAd for each call; if the rewarded video cannot be
 * shown, or a break is forced, a localized connection-error message appears.
 */
using UnityEngine;
using Soomla.Store;
using I2.Loc;

public class AdManager {
public static void ShowRewardedVideo(bool _forceBreak = false)
    {
        UnityAd unity = new UnityAd();
        bool shown = unity.ShowRewardedVideoIfAvailable();
        if(!shown || _forceBreak)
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
