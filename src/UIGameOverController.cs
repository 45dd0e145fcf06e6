/*
 * Fills the game over screen each time it is enabled. It reads the run's points, lets the rate,
 * buy and ads loaders react, and feeds the distance, record and score achievements. It also raises
 * the stored best score and posts it to the leaderboard when signed in. The buttons then route to
 * exit, restart, the prize machine or the daily bonus. When daily.timeToBonus is set, this screen
 * hides, TimeToBonus is called, and GUIWheelOfFortune.doAfterClose records whether to exit or
 * restart afterward.
 */
using UnityEngine;
using Soomla.Store;
using GooglePlayGames;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;
using Soomla;
using Soomla.Profile;

public class UIGameOverController : MonoBehaviour
{
    [SerializeField]
    private tk2dTextMesh textScore;
    [SerializeField]
    private tk2dTextMesh textBestScore;

	public PrizeController prize;
	
    private ObscuredInt score = new ObscuredInt(0);
    private ObscuredInt best = new ObscuredInt(0);

    void OnEnable()
    {
        score = PlayerController.Points;

		FindObjectOfType<GUIRateUsLoader>().CheckMe(StoreInventory.GetItemBalance("chars_count"));
		FindObjectOfType<BuyCharLoader>().CheckMe(StoreInventory.GetItemBalance("chars_count"));
		FindObjectOfType<AdsAfterDeathController>().Ads();
        // The run's whole score is added to the distance total, so the distance tiers track the
        // sum over all runs.
        GooglePlayManager.AddCatched("achievement_total_distance", score);

        if (BestScore.requestNewRecord)
        {
            GooglePlayManager.AddCatched("achievement_record_bit", 1);
        }
        // Cleared after being read, so each new record counts only once.
        BestScore.requestNewRecord = false;

        // These are separate ifs, so a 600-point run reports the 100, 250 and 500 achievements
        // together. AddAchievement skips all of them when not signed in.
        if (score >= 100)
        {
            GooglePlayManager.AddAchievement("YOUR_ACHIEVEMENT_ID_SCORE_100", 100.0f);
        }
        if (score >= 250)
        {
            GooglePlayManager.AddAchievement("YOUR_ACHIEVEMENT_ID_SCORE_250", 100.0f);
        }
        if (score >= 500)
        {
            GooglePlayManager.AddAchievement("YOUR_ACHIEVEMENT_ID_SCORE_500", 100.0f);
        }
        if (score >= 1000)
        {
            GooglePlayManager.AddAchievement("YOUR_ACHIEVEMENT_ID_SCORE_1000", 100.0f);
        }


        textScore.text = score.ToString();
        best = StoreInventory.GetItemBalance("bestscore");
        if (best < score)
        {
            // The best score is stored as an inventory balance and raised by the difference. For
            // example, best 120 and score 150 give 30, which leaves 150.
            StoreInventory.GiveItem("bestscore", score - best);
            best = score;
            if (GooglePlayManager.IsAuthorized)
            {
                GooglePlayManager.PostScore(best);
            }
        }
        textBestScore.text = best.ToString();
    }

    void Restart()
    {
        Restartable.Invoke();
    }

    public void Share()
    {
		AnalyticsManager.ShareDeath();
        SoomlaProfile.MultiShare(string.Format(I2.Loc.ScriptLocalization.Get("ShareDeath"), textScore.text, textBestScore.text, WaterfallAssets.GOOGLE_PLAY_GAME_PATH), ScreenshotController.ScreenShotName());
    }

    public void TryToExit()
    {
        DailyRewardController daily = FindObjectOfType<DailyRewardController>();
        if(daily.timeToBonus)
        {
            this.gameObject.SetActive(false);
            daily.TimeToBonus();
            OpenDailyAndExit();
        }
        else
            Exit();
        
    }
    
    public void RestartOrDaily()
    {
        DailyRewardController daily = FindObjectOfType<DailyRewardController>();
        if(daily.timeToBonus)
        {
            this.gameObject.SetActive(false);
            daily.TimeToBonus();
            OpenDailyAndRestart();
        }
        else
            RestartOrPrize();
    }

    public void RestartOrPrize()
    {
        // UpdateMoney(0) returns the balance after adding nothing. A balance of 100 or more, the
        // machine's cost, opens the prize screen instead of restarting.
        if(SoomlaHelper.UpdateMoney(0) > 99)
        {
            prize.gameObject.SetActive( true );
            this.gameObject.SetActive(false);
        }
        else
            Restart();
    }
    
    private void Exit()
    {
        Application.LoadLevel("Menu");
    }


    public void Leaders()
    {
        // Without sign-in, the button retries authentication instead of opening the leaderboard.
        if (GooglePlayManager.IsAuthorized)
        {
            GooglePlayManager.ShowLeaderBoard();
        }
        else
        {
            GooglePlayManager.Authorize();
        }
    }
	
	public void OpenDailyAndRestart()
	{
		GUIWheelOfFortune.doAfterClose =  GUIWheelOfFortune.DoAfterClose.Restart;
	}

	public void OpenDailyAndExit()
	{
		GUIWheelOfFortune.doAfterClose =  GUIWheelOfFortune.DoAfterClose.Exit;
	}
	
}
