/*
 * Drives the menu scene through example commands and direct calls, then checks store balances,
 * labels, engine logs and analytics events. It covers the free-money panel, options volume bands,
 * the rate-us prompt, debug keys, value reset, language, achievements and the error popup. Each
 * test starts from the fresh state the base class builds, so balances start at zero.
 */
using System.Linq;
using GameAnalyticsSDK;
using GooglePlayGames;
using Soomla.Profile;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuMoreTests : SceneTest
{
	/// <summary>
	/// Counts how many of prefix0 to prefix4 are active, which is the level the bands show, 0 to 5.
	/// </summary>
	static int Lit(string prefix)
	{
		return Enumerable.Range(0, 5).Count(i => Find(prefix + i).activeSelf);
	}

	[Fact]
	public void WatchedAdAddsTwentyToTheBalanceTheLabelAndEveryDisplay()
	{
		// A watched ad puts 20 in the store, the panel label and each money display, and leaves
		// the error popup hidden.
		Run("frames 3", "tap FreeMoneyButton", "tap ViewAds");
		Assert.Equal(20, StoreInventory.GetItemBalance("shell_currency"));
		Assert.Equal("20", Label("FreeMoneyText"));
		Assert.All(Object.FindObjectsOfType<GUIMoneyDisplay>(), d => Assert.Equal("20", d.text.text));
		Assert.Equal("WATCH A VIDEO", Find("ViewAds").transform.Find("Description").GetComponent<tk2dTextMesh>().text);
		Assert.Contains("design:ViewAdvertisiment:ADS", GA_Wrapper.Events);
		Assert.False(Find("ErrorMessage").activeSelf);
	}

	[Fact]
	public void ForcedBreakOrNoAdShowsTheConnectionErrorAndOnlyAWatchedAdPays()
	{
		Run("frames 3", "tap FreeMoneyButton");
		// With the break forced, the tap shows the connection error, and the balance reads 20
		// afterwards.
		Find("FreeMoney").GetComponent<FreeMoneyController>().forceBreak = true;
		Run("tap ViewAds");
		Assert.Equal("CHECK YOUR INTERNET CONNECTION", Label("ErrorText"));
		Assert.Equal(20, StoreInventory.GetItemBalance("shell_currency"));

		Run("tap ErrorClose");
		// A skipped result, then an ad that is not ready, each leave the balance at 20, and the
		// second case leaves the popup shown.
		Advertisement.Result = ShowResult.Skipped;
		Run("tap ViewAds");
		Advertisement.Ready = false;
		Find("FreeMoney").GetComponent<FreeMoneyController>().forceBreak = false;
		Run("tap ErrorClose", "tap ViewAds");
		Assert.True(Find("ErrorMessage").activeSelf);
		Assert.Equal(20, StoreInventory.GetItemBalance("shell_currency"));
	}

	[Fact]
	public void InviteLogsInFirstThenFourFriendsGiveNothingAndFivePayOnceAndHideTheButton()
	{
		// The first tap only logs in to Facebook, and nothing containing "invite" is logged yet.
		Run("frames 3", "tap FreeMoneyButton", "tap InviteFriend");
		Assert.True(SoomlaProfile.IsLoggedIn(Provider.FACEBOOK));
		Assert.False(Logged("invite"));

		// Four friends are logged as an invite but pay nothing and keep the button.
		SoomlaProfile.QueueInvitedFriends("a", "b", "c", "d");
		Run("tap InviteFriend");
		Assert.True(Logged("invite 1"));
		Assert.Equal(0, StoreInventory.GetItemBalance("shell_currency"));
		Assert.NotNull(GameObject.Find("InviteFriend"));

		// After a round trip through the Game scene, five friends pay 100 and set user_has_invited
		// to 1.
		Run("load Game", "frames 3", "load Menu", "frames 3", "tap FreeMoneyButton");
		SoomlaProfile.QueueInvitedFriends("a", "b", "c", "d", "e");
		Run("tap InviteFriend");
		Assert.False(Logged("no receiver"));
		Assert.Equal(100, StoreInventory.GetItemBalance("shell_currency"));
		Assert.Equal(1, StoreInventory.GetItemBalance("user_has_invited"));
		Assert.Equal("100", Label("FreeMoneyText"));
		Assert.Contains("design:InviteFriend:facebook", GA_Wrapper.Events);

		// A second batch of five adds nothing, and the reopened panel lacks the invite button but
		// keeps the ads one.
		SoomlaProfile.QueueInvitedFriends("f", "g", "h", "i", "j");
		Run("tap InviteFriend");
		Assert.Equal(100, StoreInventory.GetItemBalance("shell_currency"));
		Run("tap FreeMoneyBack", "tap FreeMoneyButton");
		Assert.Null(GameObject.Find("InviteFriend"));
		Assert.NotNull(GameObject.Find("ViewAds"));
	}

	[Fact]
	public void MoneyMessagesChangeTheBalance()
	{
		Run("frames 3", "tap FreeMoneyButton");
		// From zero, +100 and +20 followed by the subtracting message leave 20, and the direct
		// Add100Money call then gives 120.
		Run("call FreeMoney SoomlaAdd100Money", "call FreeMoney SoomlaAdd20Money", "call FreeMoney SubMoreMoney");
		Assert.Equal(20, StoreInventory.GetItemBalance("shell_currency"));
		Assert.Equal("20", Label("FreeMoneyText"));
		Find("FreeMoney").GetComponent<FreeMoneyController>().Add100Money();
		Assert.Equal(120, StoreInventory.GetItemBalance("shell_currency"));
		Assert.Equal("120", Label("FreeMoneyText"));
	}

	[Fact]
	public void OptionsStepClampShowAndSaveInvertedLevels()
	{
		Run("frames 3", "tap OptionsButton");
		Assert.Equal(5, Lit("MusicBand"));
		// Music: 5 - 1 - 1 + 1 - 1 = 3 bands. SFX: six steps down stop at 0, so one step up shows
		// 1 band.
		Run("tap SubMusic", "tap SubMusic", "tap AddMusic", "tap SubMusic");
		for (int i = 0; i < 6; i++) Run("tap SubSFX");
		Run("tap AddSFX");
		Assert.Equal(3, Lit("MusicBand"));
		Assert.Equal(1, Lit("SFXBand"));

		Run("tap OptionsBack");
		// Saved levels are inverted: 3 of 5 bands is 0.6, stored as 0.4, and 1 band is 0.2, stored
		// as 0.8. The music controller and a played clip use 0.6 and 0.2.
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("VolumeMusic"), 3);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("VolumeSFX"), 3);
		Assert.Equal(0.6f, GAMEMusicController.volume, 3);
		AudioClip clip = new AudioClip("test");
		Object.FindObjectOfType<GAMESfxController>().Play(clip);
		Assert.Equal(0.2f, Find("Sfx").GetComponent<AudioSource>().Played.Last(p => p.clip == clip).volume, 3);

		// Reopening reads the saved levels back into the bands, and ClearData sets the first-run
		// flag to 0.
		Run("tap OptionsButton", "frames 1");
		Assert.Equal(3, Lit("MusicBand"));
		Assert.Equal(1, Lit("SFXBand"));
		Run("tap ClearData");
		Assert.Equal(0, PlayerPrefs.GetInt("IsInitialRunFromMainMenu"));
	}

	[Fact]
	public void RateUsPromptsOnceAboveTwoCharactersAndStarsOpenStoreOrMail()
	{
		GUIRateUsLoader loader = Object.FindObjectOfType<GUIRateUsLoader>();
		// A count of 2 is not enough, and the prompt appears 1.5 seconds after a count of 3.
		loader.CheckMe(2);
		Run("wait 1.5");
		Assert.False(Find("RateUs").activeSelf);
		loader.CheckMe(3);
		Run("wait 1.5");
		Assert.True(Find("RateUs").activeSelf);

		// Star4 reports rating 5, so star indices count from 0.
		Run("tap Star4");
		Assert.True(Logged("OpenURL " + WaterfallAssets.GOOGLE_PLAY_GAME_PATH));
		Assert.Contains("design:RateUs:5", GA_Wrapper.Events);
		// Star1 lights stars 0 and 1 and, with mail on, opens a mail link instead of the store.
		Run("tap Star1");
		Assert.Equal(new[] { 1, 1, 0, 0, 0 }, Enumerable.Range(0, 5).Select(i => Find("Star" + i).GetComponent<tk2dSprite>().spriteId));
		Assert.True(Logged("OpenURL mailto:support%40example.com?subject=Game%20feedback"));
		// With mail off, a low star opens no URL.
		Find("RateUs").GetComponent<RateUsController>().useMail = false;
		int urls = Engine.Logs.Count(l => l.Contains("OpenURL"));
		Run("tap Star0", "tap RateUsClose");
		Assert.Equal(urls, Engine.Logs.Count(l => l.Contains("OpenURL")));

		// Once shown, the prompt does not return even for a higher count.
		loader.CheckMe(4);
		Run("wait 1.5");
		Assert.False(Find("RateUs").activeSelf);
	}

	[Fact]
	public void KeysQuitShowTheCharacterClearDataAndATouchOnFirstRunStartsAgain()
	{
		// Q shows the current character id upper-cased, Space zeroes diggerId, and a touch on the
		// first run grants it again. Only Escape quits.
		Run("frames 3", "key Q");
		Assert.Equal("DIGGERID", Label("ErrorText"));
		Assert.Equal("CURRENT CHAR", Label("ErrorHead"));
		Run("key Space");
		Assert.Equal("ALL DATA CLEARED", Label("ErrorText"));
		Assert.Equal(0, StoreInventory.GetItemBalance("diggerId"));
		Run("touch 10 10", "frames 2", "release");
		Assert.Equal(1, StoreInventory.GetItemBalance("diggerId"));
		Assert.False(Engine.Quit);
		Run("key Escape");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void ResetFlagsZeroMoneyDailyTimeAndBestScore()
	{
		Frames(3);
		// Each value gets 50 first, so a later 0 shows the reset acted.
		foreach (string id in new[] { "shell_currency", "daily_next_time", "bestscore" }) StoreInventory.GiveItem(id, 50);
		SoomlaValueReset reset = Object.FindObjectOfType<SoomlaValueReset>();
		// Each reset re-reads every value and lowers every flag, so one flag a frame.
		reset.resetMoney = true;
		Frames(1);
		reset.resetDaily = true;
		Frames(1);
		reset.resetBestScore = true;
		Frames(1);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { reset.money, reset.daily, reset.bestScore });
		Assert.Equal(0, StoreInventory.GetItemBalance("daily_next_time") + StoreInventory.GetItemBalance("bestscore"));
		Assert.False(reset.resetMoney || reset.resetDaily || reset.resetBestScore);
	}

	[Fact]
	public void ChosenLanguageGivesTheTexts()
	{
		// The language is set before the start frames, so the panel builds its caption in Russian.
		Find("Language").GetComponent<GUILanguageChanger>().language = GUILanguageChanger.Langs.RU;
		Run("frames 3", "tap FreeMoneyButton");
		Assert.Equal("ПОСМОТРЕТЬ ВИДЕО", Find("ViewAds").transform.Find("Description").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void AchievementsWindowIsShownAfterSignInAndIncrementsAreReported()
	{
		Run("frames 3", "tap AchievementsButton");
		Assert.Equal(1, PlayGamesPlatform.Instance.AchievementsShown);
		// Increments add up on the platform, 3 + 3 = 6, while the popup shows only the last call's
		// count.
		GoogleAchievementsController.AddAchievement("achievement_miner", 3);
		GoogleAchievementsController.AddAchievement("achievement_miner", 3);
		Assert.Equal(6, PlayGamesPlatform.Instance.Steps["achievement_miner"]);
		Assert.Equal("ACHIEVEMENT_MINER: 3 (TRUE)", Label("ErrorText"));
	}

	[Fact]
	public void ErrorPopupKeepsPercentTextCommitSendsOnlyAGivenMessageAndHideButtonsHideAndShowAgain()
	{
		Frames(3);
		// A text starting with % is shown as given, while the heading is upper-cased.
		GUIErrorMessage.ShowMessage("%raw text", "head");
		Assert.Equal("%raw text", Label("ErrorText"));
		Assert.Equal("HEAD", Label("ErrorHead"));
		// Without a message, the commit tap prints that the button is not live and its sprite is
		// 15.
		Assert.Equal("ErrorCommit is not live\n", Run("tap ErrorCommit"));
		Assert.Equal(15, Find("ErrorCommit").GetComponent<tk2dSprite>().spriteId);

		int sent = 0;
		Messenger.AddListener("ping", () => sent++);
		// With a message, the text is upper-cased and the commit sprite is 2. Hiding disables the
		// object and collider, and showing restores both.
		GUIErrorMessage.ShowMessage("sure?", "%head", "ping");
		Assert.Equal("SURE?", Label("ErrorText"));
		ButtonColorControler commit = Find("ErrorCommit").GetComponent<ButtonColorControler>();
		Assert.Equal(2, commit.GetComponent<tk2dSprite>().spriteId);
		commit.LetMeHide();
		Assert.False(commit.gameObject.activeSelf);
		Assert.False(commit.GetComponent<BoxCollider>().enabled);
		commit.LetMeShow();
		Assert.True(commit.gameObject.activeSelf);
		Assert.True(commit.GetComponent<BoxCollider>().enabled);
		Assert.Equal(2, commit.GetComponent<tk2dSprite>().spriteId);
		// Commit sends the given message once, and close hides the popup.
		Run("tap ErrorCommit", "tap ErrorClose");
		Assert.Equal(1, sent);
		Assert.False(Find("ErrorMessage").activeSelf);
	}
}
