/*
 * Wraps the Social API, backed by the Play Games platform, behind static calls used across the
 * game. Start activates the platform, begins sign-in and stores the single instance.
 * OnAuthenticate records the sign-in result, and IsAuthorized gates achievement reports and the
 * achievements UI. AddCatched is the counting path: it adds to a stored inventory balance, and
 * ScanAchievementsToUnlock then maps the new balance to a tier and unlocks that tier's
 * achievement. Static members that read instance need Start to have run first.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class GooglePlayManager : MonoBehaviour {
    /// <summary>
    /// Set once in Start. Static members reach the sign-in flag and the callbacks through it.
    /// </summary>
    private static GooglePlayManager instance = null;

    public static bool IsAuthorized
    {
        get
        {
            // In the editor sign-in always reads as absent, so achievement reports are skipped
            // there and the achievements button only retries authentication.
            if (Application.isEditor)
                return false;
            return instance.authorized;
        }
    }

    private bool authorized;

    public void Start()
    {
        // A second manager throws instead of replacing the first, so only one instance is kept.
        if (instance != null)
        {
            throw new Exception("Two GooglePlayManager on stage!");
        }

        PlayGamesClientConfiguration config =
               new PlayGamesClientConfiguration.Builder()
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        // Sign-in is asynchronous. authorized stays false until OnAuthenticate reports success.
        Social.localUser.Authenticate(OnAuthenticate);
        instance = this;
    }

    public static void Authorize()
    {
        Social.localUser.Authenticate(instance.OnAuthenticate);
    }

    public static void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }
		
    public static void PostScore(int value)
    {
        // This call is not gated on IsAuthorized. UIGameOverController checks the flag before
        // calling it.
        Social.ReportScore(value, "YOUR_LEADERBOARD_ID", instance.OnReportScore);
    }
		
    public static void AddAchievement(string achievement_id, float value)
    {
        if (IsAuthorized)
        {
            // Reports are fire-and-forget: the empty callback ignores the result.
            Social.ReportProgress(achievement_id, value, _ => {});
        }
    }

    public static void Unlock(string achievement_id)
    {
        if (IsAuthorized)
        {
            // A progress of 100 marks the achievement as complete.
            Social.ReportProgress(achievement_id, 100.0f, _ => {});
        }
    }
		
    private void OnReportScore(bool success)
    {
    }
		
    private void OnAuthenticate(bool success)
    {
        authorized = success;
    }
		
    public static void OpenAchievements()
    {
        if (IsAuthorized)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            // Without sign-in, the button retries authentication instead of opening the UI.
            GooglePlayManager.Authorize();
        }
    }
		
    public static void AddCatched(string achievement_id, int value)
    {
        Debug.LogWarning("Stored Achieve: " + achievement_id + ", add value: " + value + "time:" + Time.time);
        // The count is kept in the store inventory under the achievement name, so it accumulates
        // across sessions before the tiers are checked.
        StoreInventory.GiveItem(achievement_id, value);
        ScanAchievementsToUnlock(achievement_id);
    }
		
    /// <summary>
    /// Each name selects its own ladder, and each call unlocks only the highest tier reached. For
    /// example, a claw count of 27 passes 25 and unlocks the 25 tier, not the 10 or 5 tiers. A
    /// lower tier is reported only by a call made while the count sat inside that tier's range.
    /// Names that match no block do nothing.
    /// </summary>
    private static void ScanAchievementsToUnlock(string _name)
    {
        if (_name == "achievement_death_from_claw")
        {
            int value = StoreInventory.GetItemBalance(_name);
            if (value >= 50)
                Unlock("YOUR_ACHIEVEMENT_ID_CLAW_50");
            else if (value >= 25)
                Unlock("YOUR_ACHIEVEMENT_ID_CLAW_25");
            else if (value >= 10)
                Unlock("YOUR_ACHIEVEMENT_ID_CLAW_10");
            else if (value >= 5)
                Unlock("YOUR_ACHIEVEMENT_ID_CLAW_5");
        }
        
        if (_name == "achievement_death_from_ghost")
        {
            int value = StoreInventory.GetItemBalance(_name);
            if (value >= 50)
                Unlock("YOUR_ACHIEVEMENT_ID_GHOST_50");
            else if (value >= 25)
                Unlock("YOUR_ACHIEVEMENT_ID_GHOST_25");
            else if (value >= 10)
                Unlock("YOUR_ACHIEVEMENT_ID_GHOST_10");
            else if (value >= 5)
                Unlock("YOUR_ACHIEVEMENT_ID_GHOST_5");
        }
        
        if (_name == "achievement_death_from_light")
        {
            int value = StoreInventory.GetItemBalance(_name);
            if (value >= 50)
                Unlock("YOUR_ACHIEVEMENT_ID_LIGHT_50");
            else if (value >= 25)
                Unlock("YOUR_ACHIEVEMENT_ID_LIGHT_25");
            else if (value >= 10)
                Unlock("YOUR_ACHIEVEMENT_ID_LIGHT_10");
            else if (value >= 5)
                Unlock("YOUR_ACHIEVEMENT_ID_LIGHT_5");
        }
        
        if (_name == "achievement_money_collect")
        {
            int value = StoreInventory.GetItemBalance(_name);
            if (value >= 100)
                Unlock("YOUR_ACHIEVEMENT_ID_MONEY_100");
            else if (value >= 50)
                Unlock("YOUR_ACHIEVEMENT_ID_MONEY_50");
            else if (value >= 25)
                Unlock("YOUR_ACHIEVEMENT_ID_MONEY_25");
            else if (value >= 10)
                Unlock("YOUR_ACHIEVEMENT_ID_MONEY_10");
        }
        
        if (_name == "achievement_total_distance")
        {
            int value = StoreInventory.GetItemBalance(_name);
            // The distance total receives each run's whole score, so a single run can move it past
            // several tiers at once.
            if (value >= 50000)
                Unlock("YOUR_ACHIEVEMENT_ID_DISTANCE_50000");
            else if (value >= 10000)
                Unlock("YOUR_ACHIEVEMENT_ID_DISTANCE_10000");
            else if (value >= 5000)
                Unlock("YOUR_ACHIEVEMENT_ID_DISTANCE_5000");
            else if (value >= 2500)
                Unlock("YOUR_ACHIEVEMENT_ID_DISTANCE_2500");
        }
        
        if (_name == "achievement_char_win")
        {
            int value = StoreInventory.GetItemBalance(_name);
            // Character wins arrive one at a time from PrizeController.
            if (value >= 5)
                Unlock("YOUR_ACHIEVEMENT_ID_CHAR_WIN_5");
            else if (value >= 1)
                Unlock("YOUR_ACHIEVEMENT_ID_CHAR_WIN_1");
        }
        
        if (_name == "achievement_record_bit")
        {
            int value = StoreInventory.GetItemBalance(_name);
            if (value >= 30)
                Unlock("YOUR_ACHIEVEMENT_ID_RECORD_30");
            else if (value >= 10)
                Unlock("YOUR_ACHIEVEMENT_ID_RECORD_10");
            else if (value >= 3)
                Unlock("YOUR_ACHIEVEMENT_ID_RECORD_3");
        }
        
        if (_name == "achievement_mole_hit")
        {
            int value = StoreInventory.GetItemBalance(_name);
            if (value >= 50)
                Unlock("YOUR_ACHIEVEMENT_ID_MOLE_50");
            else if (value >= 10)
                Unlock("YOUR_ACHIEVEMENT_ID_MOLE_10");
        }
        
        
    }
}
