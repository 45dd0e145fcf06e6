/*
 * Tests of a game run and its end, driven through the scene test base: a test loads the Game
 * scene, acts through text commands to Run and frame steps, and checks the scene, store balances,
 * Play Games records, the two analytics event lists and the engine log. Spawn forces the obstacle
 * generator to produce one obstacle type, and Dead carries a run to the game-over menu at a chosen
 * depth; most tests start from one of these. A test takes the log's length as a mark before
 * acting, so that ErrorsSince inspects only the lines logged after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Analytics;
using GameAnalyticsSDK;
using GooglePlayGames;
using Soomla.Profile;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class GameOverTests : SceneTest
{
	/// <summary>The Menu's first frames: the store is up and the first launch done.</summary>
	public GameOverTests()
	{
		Frames(2);
	}

	/// <summary>
	/// Shorthands for the Play Games platform's recorded scores and progress and for the Flurry
	/// singleton's list of sent event strings.
	/// </summary>
	static PlayGamesPlatform Play => PlayGamesPlatform.Instance;
	static System.Collections.Generic.List<string> Flurry => MonoSingleton<Flurry>.Instance.Events;

	/// <summary>Makes the generator spawn only this type, at once, and runs frames until one is out.</summary>
	static DynamicObstacle Spawn(Type type)
	{
		ObstacleGenerator generator = UnityEngine.Object.FindObjectOfType<ObstacleGenerator>();
		// Gives every entry of the wanted type (subclasses included) a certain chance and all
		// others none, with no delay, so the next spawn is of that type.
		foreach (ObstacleGenerator.ObstacleGeneratorPrefab item in generator.chances)
		{
			item.chance = type.IsInstanceOfType(item.obstacle) ? 100 : 0;
			item.delay = 0;
		}
		generator.Restart();
		// Polls for up to 90 frames; one extra frame after the find lets the new obstacle run a
		// frame before the test touches it.
		for (int i = 0; i < 90; i++)
		{
			Engine.Frame();
			DynamicObstacle found = (DynamicObstacle)UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
			if (found != null)
			{
				Engine.Frame();
				return found;
			}
		}
		throw new Exception("no " + type.Name + " spawned");
	}

	/// <summary>
	/// Invariant culture keeps the decimal point, so 0.5 becomes "wait 0.5" and not "wait 0,5"
	/// under a comma locale.
	/// </summary>
	static void Wait(float seconds) => Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

	static bool ErrorsSince(int mark) => Engine.Logs.Skip(mark).Any(l => l.StartsWith("[error]"));

	[Fact]
	public void CoinFliesToTheCornerAndPaysIntoTheCacheThenTheStore()
	{
		Load("Game", 10);
		MoneyObstacle coin = (MoneyObstacle)Spawn(typeof(MoneyObstacle));
		// The screen corner the coin flies to: ScreenUtil.X across, ScreenUtil.Y below the
		// camera's height.
		Vector3 corner = new Vector3(ScreenUtil.X, Camera.main.transform.position.y - ScreenUtil.Y, 0);

		int mark = Engine.Logs.Count;
		Run("collide Player " + coin.name);
		Wait(0.5f);
		// In flight its collider is off, so another contact pays nothing. A pooled coin enabled and
		// touched in one frame has its Start run first, so its sound plays.
		Run("collide Player " + coin.name);
		// Another coin from the pool of the generator's second entry, which this test expects to
		// hold coins.
		MoneyObstacle fresh = (MoneyObstacle)UnityEngine.Object.FindObjectOfType<ObstacleGenerator>().chances[1].pool.First(c => c != coin);
		fresh.gameObject.SetActive(true);
		fresh.Reset();
		Run("collide Player " + fresh.name);
		Assert.Equal("coin", Find("Sfx").GetComponent<AudioSource>().Played.Last().clip.name);
		// With the earlier half second this makes 1.6 seconds, enough for the flight to end and
		// the coin to return to the pool.
		Wait(1.1f);
		Assert.True(Vector3.Distance(corner, coin.transform.position) < 0.01f);
		Assert.False(coin.gameObject.activeSelf);
		Assert.Equal("ObstaclePool", coin.transform.parent.name);
		// Two coins paid, the first and the fresh one, since the second touch of the first paid
		// nothing; they sit in the cache and the store balance is still 0.
		Assert.Equal(2, GAMEMoneyController.GetCachedMoney(false));
		Assert.Equal("2", Label("Money"));
		Assert.Equal(0, StoreInventory.GetItemBalance("shell_currency"));

		// Pausing moves the cached money into the store, raising both the currency and the
		// money-collect counter to 2.
		Engine.Pause(true);
		Assert.Equal(2, StoreInventory.GetItemBalance("shell_currency"));
		Assert.Equal(2, StoreInventory.GetItemBalance("achievement_money_collect"));
		Assert.False(ErrorsSince(mark));
	}

	/// <summary>
	/// A null obstacle means death by the scene's Claw object; seconds is how long the death scene
	/// runs before the game-over menu is checked.
	/// </summary>
	[Theory]
	[InlineData(null, "claw", "achievement_death_from_claw", 6)]
	[InlineData(typeof(WormObstacle), "amperage", "achievement_death_from_light", 2.5f)]
	[InlineData(typeof(GhostObstacle), "ghost", "achievement_death_from_ghost", 3)]
	public void DeathScenePlaysToTheGameOverMenu(Type obstacle, string cause, string achievement, float seconds)
	{
		Load("Game", 10);
		string killer = obstacle == null ? "Claw" : Spawn(obstacle).name;
		int mark = Engine.Logs.Count;

		Run("collide Player " + killer);
		Assert.True(MainController.isDead);
		Wait(seconds);
		Assert.True(Find("UIGameOver").activeInHierarchy);
		Assert.True(File.Exists(ScreenshotController.ScreenShotName()));
		Assert.Equal(1, StoreInventory.GetItemBalance(achievement));
		Assert.Contains("design:DieFrom:" + cause, GA_Wrapper.Events);
		Assert.Contains("event:DieFrom Value=" + cause, Flurry);
		Assert.False(ErrorsSince(mark));
		// The Player object stays active after death rather than being hidden.
		Assert.True(Find("Player").activeSelf);
		if (obstacle == null)
		{
			Assert.Equal("ClawReverse", Find("Claw").GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		}
	}

	[Fact]
	public void RockIsScaledBySeedAndTooCloseRocksAreRemoved()
	{
		Load("Game", 10);
		RockObstacle rock = (RockObstacle)Spawn(typeof(RockObstacle));
		// The seed scales both the sprite and the collider: the collider's first point is the unit
		// square's corner (-0.5, -0.5) times the seed.
		Assert.Equal(new Vector3(rock.seed, rock.seed, 1), rock.GetComponent<tk2dSprite>().scale);
		Assert.Equal(new Vector2(-0.5f, -0.5f) * rock.seed, rock.GetComponent<PolygonCollider2D>().points[0]);

		RockObstacleFilter filter = Find("ObstacleGenerator").GetComponent<RockObstacleFilter>();
		DynamicObstacle next = UnityEngine.Object.FindObjectOfType<ObstacleGenerator>().chances[0].pool.First(r => !r.gameObject.activeSelf);
		next.gameObject.SetActive(true);
		next.transform.SetParent(Find("Obstacle Root").transform);
		next.Reset();
		// The gap is 6 × seed − 0.1, just under six seeds: with seed 0.5 that is 2.9, so the
		// filter deactivates the rock.
		next.transform.position = rock.transform.position + new Vector3(0, -6 * next.seed + 0.1f, 0);
		filter.apply(next);
		Assert.False(next.gameObject.activeSelf);
		next.gameObject.SetActive(true);
		// Now the gap is 6 × seed + 0.1 (3.1 for seed 0.5), so the rock stays; a second apply must
		// not remove it either.
		next.transform.position = rock.transform.position + new Vector3(0, -6 * next.seed - 0.1f, 0);
		filter.apply(next);
		Assert.True(next.gameObject.activeSelf);
		filter.apply(next);
		Assert.True(next.gameObject.activeSelf);
	}

	[Fact]
	public void MoleRunsAcrossWhileItsWallShrinksAndLaysTunnels()
	{
		Load("Game", 10);
		MoleObstacle mole = (MoleObstacle)Spawn(typeof(MoleObstacle));
		Mole runner = mole.GetComponentInChildren<Mole>();
		MoleWall wall = mole.GetComponentInChildren<MoleWall>();
		float start = runner.transform.localPosition.x, run = runner.GetDistance();
		// The wall starts at full length and shrinks in step with the distance the runner has
		// left.
		Assert.Equal(1, wall.Length);

		Wait(2);
		Assert.InRange(wall.Length, 0.01f, 0.99f);
		// With the full run at 4 and 1.6 left, the wall's length must be 0.4 to three decimals;
		// the runner has then moved 2.4 along x.
		Assert.Equal(runner.GetDistance() / run, wall.Length, 3);
		Assert.Equal(run - runner.GetDistance(), Math.Abs(runner.transform.localPosition.x - start), 3);
		Assert.Contains(Find("Tonnels").GetComponent<MoleTonnelController>().tonnels, t => t.activeSelf && Math.Abs(t.transform.position.y - runner.transform.position.y) < 0.01f);

		Run("collide Player " + mole.name);
		Assert.Equal(1, StoreInventory.GetItemBalance("achievement_mole_hit"));
		// Runs up to 150 frames until the hit mole leaves the scene.
		for (int i = 0; i < 150 && mole.gameObject.activeSelf; i++)
		{
			Frames(1);
		}
		Assert.False(mole.gameObject.activeSelf);
		Assert.True(runner.IsDone());
	}

	[Fact]
	public void WormCrossesAndWraps()
	{
		Load("Game", 10);
		WormObstacle worm = (WormObstacle)Spawn(typeof(WormObstacle));
		float start = worm.transform.position.x, last = start;
		// Steps frames until x jumps by a unit or more in one frame, which marks the wrap, or 150
		// frames pass.
		for (int i = 0; i < 150 && Math.Abs(worm.transform.position.x - last) < 1; i++)
		{
			last = worm.transform.position.x;
			Frames(1);
		}
		// After the wrap the worm sits at 1.25 screen widths on its starting side; the frame
		// before, it was beyond the width on the other side.
		Assert.Equal(Math.Sign(start) * ScreenUtil.Width * 1.25f, worm.transform.position.x, 3);
		Assert.True(Math.Sign(last) != Math.Sign(start) && Math.Abs(last) > ScreenUtil.Width);
		Assert.True(worm.gameObject.activeSelf);
	}

	/// <summary>A run that reached the given points, with the daily time fetched (a bonus due unless told not).</summary>
	static UIGameOverController Dead(int points, bool bonusDue = true)
	{
		if (!bonusDue)
		{
			// A far-off next daily time, so no bonus is due.
			StoreInventory.GiveItem("daily_next_time", 100000000);
		}
		BestScore.requestNewRecord = false;
		Load("Game", 10);
		DailyRewardController daily = UnityEngine.Object.FindObjectOfType<DailyRewardController>();
		// The daily time is fetched in the background; sleeping 5 ms between frames gives that
		// fetch time to finish, for up to 100 tries.
		for (int i = 0; i < 100 && daily.connectType != DailyRewardController.ConnectType.Ok; i++)
		{
			Thread.Sleep(5);
			Frames(1);
		}
		// Moving the Player down by points units sets the depth the run reached.
		Run("move Player 0 " + -points, "frames 1");
		InGameMenuController.Show("UIGameOver");
		return UnityEngine.Object.FindObjectOfType<UIGameOverController>();
	}

	[Theory]
	[InlineData(120, 150)]
	[InlineData(500, 500)]
	public void GameOverShowsAndStoresTheScore(int best, int shown)
	{
		StoreInventory.GiveItem("bestscore", best);
		Dead(150);
		Assert.Equal("150", Label("Score"));
		Assert.Equal(shown.ToString(), Label("Best"));
		Assert.Equal(shown, StoreInventory.GetItemBalance("bestscore"));
		// The leaderboard score and the record achievement come only with a new record.
		Assert.Equal(shown == 150 ? 1 : 0, Play.Scores.Count(s => s.Key == "YOUR_LEADERBOARD_ID" && s.Value == 150));
		Assert.Equal(shown == 150 ? 1 : 0, StoreInventory.GetItemBalance("achievement_record_bit"));
		Assert.False(BestScore.requestNewRecord);
		Assert.Equal(150, StoreInventory.GetItemBalance("achievement_total_distance"));
		// 150 reaches the 100 mark but not the 250 one.
		Assert.Equal(100, Play.Progress["YOUR_ACHIEVEMENT_ID_SCORE_100"]);
		Assert.False(Play.Progress.ContainsKey("YOUR_ACHIEVEMENT_ID_SCORE_250"));
		Assert.True(Logged("Advertisement: rewardedVideoZone shown"));

		Assert.True(Find("BuyCharPrompt").activeSelf);
		Run("tap BuyCharCancel");
		Assert.Contains("design:CanceledPromotedChar:FISH", GA_Wrapper.Events);
		Assert.False(Find("BuyCharPrompt").activeSelf);
		Wait(1.1f);
		Assert.False(Find("RateUs").activeSelf);
	}

	[Fact]
	public void RateUsOnceAndNoBuyOfferOrAdWhenAllOpenOwnedAndPremium()
	{
		StoreInventory.GiveItem("fishId", 1);
		StoreInventory.GiveItem("robotId", 1);
		StoreInventory.GiveItem("chars_count", 2);
		StoreInventory.GiveItem("is_premium_user", 1);
		UIGameOverController over = Dead(10);
		Wait(1.1f);
		Assert.True(Find("RateUs").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Assert.False(Find("BuyCharPrompt").activeSelf);
		Assert.False(Logged("Advertisement:"));

		// Hiding the menu and showing it again must not bring the prompt back, so it is asked only
		// once.
		Find("RateUs").SetActive(false);
		over.gameObject.SetActive(false);
		over.gameObject.SetActive(true);
		Wait(1.1f);
		Assert.False(Find("RateUs").activeSelf);
	}

	[Fact]
	public void ShareSendsTheLocalizedScoreAndPictureAndLeadersShowTheBoard()
	{
		StoreInventory.GiveItem("bestscore", 300);
		Dead(42);
		Run("tap Share", "tap Leaders");
		Assert.Equal(("I dug down 42, my best is 300. Can you dig deeper? " + WaterfallAssets.GOOGLE_PLAY_GAME_PATH, ScreenshotController.ScreenShotName()), SoomlaProfile.Shares.Single());
		Assert.Contains("design:ShareDeath", GA_Wrapper.Events);
		Assert.Contains("event:ShareDeath", Flurry);
		Assert.Equal(1, Play.LeaderboardsShown);
	}

	[Theory]
	[InlineData("TryToExit", true, 0, "wheel Exit")]
	[InlineData("TryToExit", false, 0, "Menu")]
	[InlineData("RestartOrDaily", true, 0, "wheel Restart")]
	[InlineData("RestartOrDaily", false, 99, "restart")]
	[InlineData("RestartOrPrize", true, 100, "Prize")]
	public void ExitAndRestartTakeTheirRoute(string button, bool bonusDue, int coins, string route)
	{
		StoreInventory.GiveItem("shell_currency", coins);
		UIGameOverController over = Dead(30, bonusDue);
		// A value no close action has, so any wheel action seen afterwards was set by the tapped
		// button.
		GUIWheelOfFortune.doAfterClose = (GUIWheelOfFortune.DoAfterClose)(-1);
		Run("tap " + button, "frames 2");
		// Names the route taken: the Menu level loaded, the wheel open with its close action, the
		// prize open, or points reset to 0 for a restart.
		string seen = Application.loadedLevelName == "Menu" ? "Menu"
			: Find("WheelOfFortune").activeSelf ? "wheel " + GUIWheelOfFortune.doAfterClose
			: Find("Prize").activeSelf ? "Prize"
			: PlayerController.Points == 0 ? "restart" : "none";
		Assert.Equal(route, seen);
		// The controller is either destroyed with the scene or hidden.
		Assert.False(over && over.gameObject.activeSelf);
	}

	[Fact]
	public void AnalyticsReachBothServicesAndAPurchaseSendsTheBusinessEvent()
	{
		// The Flurry session and user events are sent during the Menu frames run in the
		// constructor.
		Assert.Contains("session:YOUR_FLURRY_ANDROID_API_KEY", Flurry);
		Assert.Contains("user:" + SystemInfo.deviceUniqueIdentifier, Flurry);
		Dead(10);
		Billing.Paid = true;
		Run("tap BuyCharBuy");
		Assert.Equal(1, StoreInventory.GetItemBalance("fishId"));
		Assert.Contains("business:USD:99:Character:fishId:Shop", GA_Wrapper.Events);
		Assert.Contains("design:BuyCharacter:fishId", GA_Wrapper.Events);
		Assert.Contains("event:BuyPromotedCharacter Value=FISH", Flurry);

		int sent = GA_Wrapper.Events.Count;
		// Warnings and infos only write to the log; the event count must not change.
		AnalyticsManager.Warning("w");
		AnalyticsManager.Info("i");
		Assert.Equal(sent, GA_Wrapper.Events.Count);
		Assert.True(Logged("[warning] Analytics Warning Event: w") && Logged("[log] Analytics Info Event: i"));
		AnalyticsManager.BSOD("x");
		GA_Error.NewEvent(GA_Error.GAErrorSeverity.GAErrorSeverityCritical, "m");
		Assert.Equal(new[] { "design:BSOD:x", "error:Critical:m" }, GA_Wrapper.Events.Skip(sent));
		Assert.Equal("event:BSOD Value=x", Flurry.Last());
	}

	[Fact]
	public void AchievementCountersUnlockTheHighestTierAndReportsReachPlayGames()
	{
		Assert.True(Play.localUser.authenticated && GooglePlayManager.IsAuthorized);
		// Catches add up to a counter of 25, which reports both the 10 and the 25 tier to Play
		// Games.
		GooglePlayManager.AddCatched("achievement_death_from_claw", 12);
		GooglePlayManager.AddCatched("achievement_death_from_claw", 13);
		Assert.Equal(25, StoreInventory.GetItemBalance("achievement_death_from_claw"));
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_CLAW_10", "YOUR_ACHIEVEMENT_ID_CLAW_25" }, Play.Progress.Keys.OrderBy(k => k));
		GooglePlayManager.AddAchievement("YOUR_ACHIEVEMENT_ID_SCORE_100", 40);
		GooglePlayManager.PostScore(7);
		GooglePlayManager.OpenAchievements();
		GooglePlayManager.ShowLeaderBoard();
		Assert.Equal(40, Play.Progress["YOUR_ACHIEVEMENT_ID_SCORE_100"]);
		Assert.Equal(7, Play.Scores.Single().Value);
		Assert.Equal(1, Play.AchievementsShown);
		Assert.Equal(1, Play.LeaderboardsShown);
	}
}
