/*
 * Tests the prize machine, the daily bonus timing, the wheel of fortune and its notification in
 * the Game scene. TimeServer.Now is replaced so that due times can be set to the minute, and the
 * explicit Dispose restores the real clock after each test. The helper properties look objects and
 * balances up again on every read, so they reflect the latest frame.
 */
using System;
using System.IO;
using System.Linq;
using GameAnalyticsSDK;
using Soomla.Profile;
using Soomla.Store;
using TimeApi;
using UnityEngine;
using Xunit;

public class PrizeTests : SceneTest, IDisposable
{
	static DailyRewardController Daily => UnityEngine.Object.FindObjectOfType<DailyRewardController>();
	static GUIWheelOfFortune Wheel => Find("WheelOfFortune").GetComponent<GUIWheelOfFortune>();
	static Character[] Chars => UnityEngine.Object.FindObjectOfType<CharacterStockController>().chars;
	static int Coins => StoreInventory.GetItemBalance("shell_currency");
	static int NextTime => StoreInventory.GetItemBalance("daily_next_time");
	static string Sound => Find("Sfx").GetComponent<AudioSource>().Played.Last().clip.name;

	// The time server's clock on 3 May 2020 at h:m UTC, and the game's minute count for it.
	static void At(int h, int m) => TimeServer.Now = () => new DateTime(2020, 5, 3, h, m, 0, DateTimeKind.Utc);
	/// <summary>
	/// One hour adds 60 and one minute adds 1, so Minutes(13, 5) is 10 more than Minutes(12, 55).
	/// </summary>
	static int Minutes(int h, int m) => (5 * 31 + 3 + 20 * 12 * 31) * 24 * 60 + h * 60 + m;

	// How far the wheel turns in one frame.
	static float Turn()
	{
		float z = Wheel.tWheel.eulerAngles.z;
		Frames(1);
		// Mathf.Repeat keeps the step between 0 and 360 when the angle wraps, so a move from 350
		// to 10 reads as 20 rather than -340.
		return Mathf.Repeat(Wheel.tWheel.eulerAngles.z - z, 360);
	}

	static void GameOver()
	{
		InGameMenuController.Show("UIGameOver");
		Frames(1);
	}

	void IDisposable.Dispose()
	{
		TimeServer.Now = () => DateTime.UtcNow;
		// The unqualified call goes to the other Dispose, not this explicit one, so it does not
		// recurse.
		Dispose();
	}

	[Fact]
	public void PrizeMachineSpendsAHundredAndWinsAnOpenCharacter()
	{
		Load("Game");
		SoomlaHelper.UpdateMoney(150);
		InGameMenuController.Show("Prize");
		// An empty Run result means the tap was accepted. The turn costs 100, leaving 50 of the
		// 150 coins.
		Assert.Equal("", Run("frames 1", "tap Turn"));
		Assert.Equal(50, Coins);
		Assert.Equal("lever", Sound);

		Run("wait 10");
		PrizeController prize = Find("Prize").GetComponent<PrizeController>();
		Assert.All(prize._lines, l => Assert.False(l.IsRunning));
		// After 10 seconds every line has stopped, and all of them show the same symbol, counted
		// modulo each line's Quanity.
		Assert.Single(prize._lines.Select(l => l.current % l.Quanity).Distinct());
		Assert.True(Find("PrizeItem").activeSelf);
		Character won = Chars[prize.ownedChar];
		Assert.Equal(Character.LockType.Open, won.lockType);
		Assert.Equal(1, StoreInventory.GetItemBalance(won.id));
		Assert.Equal(prize.ownedChar, StoreInventory.GetItemBalance("current_char"));
		Assert.Contains(GA_Wrapper.Events, e => e.Contains("FreeCharacter:" + won.name));
		Assert.Equal(1, StoreInventory.GetItemBalance("achievement_char_win"));
		Assert.True(File.Exists(ScreenshotController.ScreenShotName()));

		Assert.Equal("", Run("tap ShareChar"));
		Assert.Equal(ScreenshotController.ScreenShotName(), SoomlaProfile.Shares.Last().ImagePath);
		// Only the first letter of the name stays upper case, so FISH would read Fish.
		Assert.StartsWith("I won " + won.name[0] + won.name.Substring(1).ToLower() + " in the prize machine", SoomlaProfile.Shares.Last().Text);
		Run("tap PlayChar");
		Assert.Contains(GA_Wrapper.Events, e => e.Contains("SelectCharacter:" + won.name));
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(Find("Prize").activeSelf);
	}

	[Fact]
	public void UnderAHundredCoinsTheMachinePlaysTheErrorSoundAndExitRestarts()
	{
		Load("Game");
		SoomlaHelper.UpdateMoney(99);
		InGameMenuController.Show("Prize");
		Assert.Equal("Turn is not live\n", Run("frames 1", "tap Turn"));
		// Turn refuses at 99 coins, so CheckMoney is called directly to produce the error sound,
		// and the 99 coins stay.
		Find("Prize").GetComponent<PrizeController>().CheckMoney();
		Assert.Equal("error", Sound);
		Assert.Equal(99, Coins);

		MainController.isDead = true;
		// Tapping Exit while isDead is set restarts the run, which clears isDead and shows the
		// unchanged balance.
		Run("tap Exit", "frames 2");
		Assert.False(MainController.isDead);
		Assert.Equal("99", Label("Money"));
	}

	[Fact]
	public void DailyBonusIsDueOnceTheStoredTimeHasPassed()
	{
		At(12, 55);
		Load("Game", 5);
		Assert.True(Daily.timeToBonus);
		GameOver();
		Assert.Equal("", Run("tap Daily"));
		Assert.True(Find("WheelOfFortune").activeSelf);
		Assert.False(Find("UIGameOver").activeSelf);
		// Claiming at 12:55 sets the next time to 13:05, ten minutes later, and raises
		// number_of_daily to 2. At 13:04 the bonus is not due; at 13:06 it is due again.
		Assert.Equal(Minutes(13, 5), NextTime);
		Assert.Equal(2, StoreInventory.GetItemBalance("number_of_daily"));

		At(13, 4);
		Load("Game", 5);
		Assert.False(Daily.timeToBonus);
		GameOver();
		Assert.Equal("Daily is not live\n", Run("tap Daily"));

		At(13, 6);
		Load("Game", 5);
		Assert.True(Daily.timeToBonus);
		Daily.TimeToBonus();
		// The third claim sets the next time four hours on: 13:06 plus 240 minutes.
		Assert.Equal(Minutes(13, 6) + 4 * 60, NextTime);
		Assert.Equal(3, StoreInventory.GetItemBalance("number_of_daily"));
	}

	[Fact]
	public void AFailedOrRefusedAnswerIsFetchedAgainAndRewriteSetsTheStoredTime()
	{
		// The first mapping gets no valid answer, and the later one to port 1 gets refused. In
		// both cases, mapping the host back to the local server makes the controller fetch again
		// and reach Ok within 3 frames.
		string server = "127.0.0.1:" + TimeServer.Start();
		Engine.MapHost("www.timeapi.org", server + "/missing");
		Load("Game", 5);
		Assert.NotEqual(DailyRewardController.ConnectType.Ok, Daily.connectType);
		Engine.MapHost("www.timeapi.org", server);
		Frames(3);
		Assert.Equal(DailyRewardController.ConnectType.Ok, Daily.connectType);
		Assert.True(Daily.timeToBonus);

		Engine.MapHost("www.timeapi.org", "127.0.0.1:1");
		Load("Game", 5);
		Assert.NotEqual(DailyRewardController.ConnectType.Ok, Daily.connectType);
		Engine.MapHost("www.timeapi.org", server);
		Frames(3);
		Assert.Equal(DailyRewardController.ConnectType.Ok, Daily.connectType);
		Restartable.Invoke();
		Frames(1);
		Assert.Equal(DailyRewardController.ConnectType.NotConnected, Daily.connectType);

		// A rewriteLastTime value is written to the stored time on the next frame, after which the
		// field reads -1.
		Daily.rewriteLastTime = 300;
		Frames(1);
		Assert.Equal(300, NextTime);
		Daily.rewriteLastTime = 100;
		Frames(1);
		Assert.Equal(100, NextTime);
		Assert.Equal(-1, Daily.rewriteLastTime);
	}

	[Fact]
	public void FirstDailySpinStopsOnTheJackpotAndBackAsksForTheNotificationThenTheMenu()
	{
		Load("Game", 5);
		GameOver();
		Run("tap TryToExit", "tap Spin");
		// Spin does not respond again while the wheel is turning.
		Assert.Equal("Spin is not live\n", Run("tap Spin"));
		float early = Turn();
		Frames(50);
		float late = Turn();
		// The wheel slows down: 50 frames later, one frame's turn is at most half the early turn
		// but still above 0.1.
		Assert.InRange(late, 0.1f, early / 2);
		Run("wait 3");
		string name = Label("WheelPrizeText");
		Assert.Equal(1, StoreInventory.GetItemBalance(Chars.Single(c => c.name == name).id));
		Assert.True(Find("Back").activeSelf);
		Assert.False(Find("Play").activeSelf);

		Run("tap Back");
		Assert.False(Find("WheelOfFortune").activeSelf);
		Assert.True(Find("Notification").activeSelf);
		// 00:09:59 is the ten-minute wait less one second. Accepting stores the consent, sends a
		// notification due in 595 to 599 seconds and loads Menu.
		Assert.Equal("00:09:59", Label("Timer"));
		Run("tap Ok");
		Assert.Equal(1, PlayerPrefs.GetInt("userWantToReceive"));
		Assert.Equal(("Daily bonus", "The wheel of fortune is ready to spin!"), (NotificationManager.Sent.Last().Title, NotificationManager.Sent.Last().Label));
		Assert.InRange(NotificationManager.Sent.Last().DelaySeconds, 595, 599);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void WheelPaysTheSectorsCoinsAndPlayRestartsThroughTheNotification()
	{
		Load("Game", 5);
		SoomlaHelper.SetBalance(1, "number_of_daily");
		int before = SoomlaHelper.UpdateMoney(100);
		GameOver();
		Run("tap RestartOrDaily", "frames 1");
		Assert.False(Find("Back").activeSelf || Find("Play").activeSelf);
		Run("tap Spin", "wait 4");
		int paid = int.Parse(Label("WheelPrizeText"));
		// The label's coins match the prize of the sector the wheel stopped on, and the wheel
		// rests away from Wheel.Z.
		Assert.Equal("Money" + paid, Wheel.prizes[Wheel.sector].ToString());
		Assert.NotEqual(Wheel.Z, Wheel.tWheel.eulerAngles.z);
		Assert.Equal(before + paid, Coins);
		Assert.Contains(GA_Wrapper.Events, e => e.Contains("WheelOfFortunePrize:Money" + paid));
		Assert.True(Find("Play").activeSelf);
		Assert.False(Find("Back").activeSelf);

		Run("tap Play");
		Assert.True(Find("Notification").activeSelf);
		// The four-hour wait shows as 03:59:59. Cancel returns to the prize machine and sends no
		// notification.
		Assert.Equal("03:59:59", Label("Timer"));
		Run("tap Cancel");
		Assert.True(Find("Prize").activeSelf);
		Assert.False(Find("Notification").activeSelf);
		Assert.Empty(NotificationManager.Sent);

		Run("tap Exit", "frames 2");
		GameOver();
		Wheel.OpenAndRestart();
		Assert.False(Find("WheelPrize").activeSelf);
	}

	[Fact]
	public void OnceAgreedTheNotificationIsSentWithoutAskingAndUnderAHundredTheRunRestarts()
	{
		Load("Game", 5);
		PlayerPrefs.SetInt("userWantToReceive", 1);
		GameOver();
		Run("tap RestartOrDaily", "tap WheelClose");
		Assert.True(Find("UIGameOver").activeSelf);
		Assert.False(Find("WheelOfFortune").activeSelf);

		MainController.isDead = true;
		// With consent already stored, no window appears: one notification goes out with a
		// 600-second delay, and the run restarts.
		Wheel.RestartGame();
		Frames(2);
		Assert.False(Find("Notification").activeSelf);
		Assert.Equal(600, NotificationManager.Sent.Single().DelaySeconds);
		Assert.False(MainController.isDead);
	}
}
