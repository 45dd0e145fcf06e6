/*
 * Reports achievement progress to Google Play Games. Start activates the Play Games platform, and
 * the static methods then check GooglePlayManager authorization: they send progress if it is
 * granted, or start sign-in if it is not. A report made while signed out is not stored anywhere,
 * so callers must repeat it after sign-in succeeds.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.UI;








public class GoogleAchievementsController : MonoBehaviour
{


    /// <summary>
    /// Achievement IDs meant for the achievement_id argument of AddAchievement.
    /// </summary>
    public const string RECORDMAKER = "achievement_recordmaker";
    public const string UNSTOPPABLE = "achievement_unstoppable";
    public const string OLYMPIAN = "achievement_olympian";
    public const string HAVE_YOU_SEEN_GHOSTS = "achievement_have_you_seen_ghosts";
    public const string WHO_IS_THERE = "achievement_who_is_there";
    public const string THE_EXORCIST = "achievement_the_exorcist";
    public const string KNOCKIN_ON_HEAVENS_DOOR = "achievement_knockin_on_heavens_door";
    public const string BECOME_A_DINNER = "achievement_become_a_dinner";
    public const string CRUSH_DOWN = "achievement_crush_down";
    public const string SO_SLOW = "achievement_so_slow";
    public const string EASY_MEAT = "achievement_easy_meat";
    public const string ELECTRICIAN = "achievement_electrician";
    public const string VOLT = "achievement_220_volt";
    public const string MAYBE_ITS_BECAUSE_OF_THE_WATER = "achievement_maybe_its_because_of_the_water";
    public const string CONDUCTOR = "achievement_conductor";
    public const string EXCAVATIONS = "achievement_excavations";
    public const string MINER = "achievement_miner";
    public const string DIGGER = "achievement_digger";
    public const string DRILLING_RIG = "achievement_drilling_rig";
    public const string LUCKY = "achievement_lucky";
    public const string COLLECTOR = "achievement_collector";
    public const string AMATEUR = "achievement_amateur";
    public const string SEEKER = "achievement_seeker";
    public const string TREASURE_HUNTER = "achievement_treasure_hunter";
    public const string COLLECT_THEM_ALL = "achievement_collect_them_all";
    public const string TEASER = "achievement_teaser";
    public const string BOXER = "achievement_boxer";
    public const string WHAT_ABOUT_A_SHOVEL = "achievement_what_about_a_shovel";
    public const string A_DEEP_PIT = "achievement_a_deep_pit";
    public const string HAS_ANYONE_SEEN_OIL = "achievement_has_anyone_seen_oil";
    public const string THE_CENTER_OF_THE_EARTH = "achievement_the_center_of_the_earth";



    /// <summary>
    /// Activate makes Play Games the active Unity Social platform, so the Social.ReportProgress
    /// call in AddAchieve is routed to Google Play.
    /// </summary>
    void Start () {
        PlayGamesPlatform.Activate();        
    }


    static Action<bool> ll;
    public static void AddAchieve()
    {
        
    




        if (GooglePlayManager.IsAuthorized)
        {
            // Sends a fixed value for the fixed ID "test1" through Unity's Social API; the outcome
            // is only written to the log.
            Social.ReportProgress("test1", 2.0, (bool success) => {
                Debug.Log(success);
            });
        }
        else
        {
           
            GooglePlayManager.Authorize();
        }
    }


    /// <summary>
    /// Adds steps to an incremental achievement when the player is signed in; otherwise it only
    /// requests sign-in.
    /// </summary>
    public static void AddAchievement(string achievement_id,int steps)
    {
        

        if (GooglePlayManager.IsAuthorized)
        {
            PlayGamesPlatform.Instance.IncrementAchievement(achievement_id, steps, (bool success) => {
                // Shows the outcome on screen, e.g. id achievement_miner with 3 steps that succeed
                // gives "achievement_miner: 3 (True)".
                GUIErrorMessage.ShowMessage(achievement_id+": "+steps.ToString()+" ("+success.ToString()+")", "", "");
            });
        }
        else
        {

            // The steps passed in this call are discarded here, not queued.
            GooglePlayManager.Authorize();
        }
    }

}
