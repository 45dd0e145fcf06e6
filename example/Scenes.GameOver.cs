// The Game scene's obstacles (generator, pools, prefabs), the animated claw of the claw death and the
// game-over window with its rate-us, buy-character and after-death-ad checks.
using UnityEngine;

public static partial class Scenes
{
	static partial void GameObstacles()
	{
		// Built before WallController's "Claw" wall (made in its Awake, same place), so Find("Claw") meets this
		// animated one, which AnimationClaw moves; the wall, with its collider, is the claw that kills.
		GameObject claw = Obj("Claw", Find("Walls"), 0, 5.9f);
		claw.AddComponent<tk2dSprite>();
		Animator(claw, "Claw", "ClawReverse");

		Obj("ObstaclePool").AddComponent<ObstaclePool>();
		Obj("Obstacle Root").AddComponent<ObstacleRoot>();

		// Prefab gives each obstacle a tk2dSprite along with its script, and the obstacle's
		// collider is then added to that same prefab.
		RockObstacle rock = Prefab<RockObstacle>("Rock");
		rock.minSeed = 0.6f;
		rock.maxSeed = 1.5f;
		// The three points make a triangle one unit wide and one unit tall, centred on the rock's
		// origin.
		rock.gameObject.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0, 0.5f) };

		MoneyObstacle coin = Prefab<MoneyObstacle>("Coin");
		// The coin, worm and ghost colliders are triggers, while the rock's polygon and the mole's
		// box are solid colliders.
		coin.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
		coin.gameObject.AddComponent<GAMESfxPlayer>().clip = new AudioClip("coin");

		MoleObstacle mole = Prefab<MoleObstacle>("MoleRun");
		mole.minSeed = 2;
		mole.maxSeed = 3;
		mole.gameObject.AddComponent<BoxCollider2D>();
		GameObject runner = Obj("Mole", mole.gameObject);
		runner.AddComponent<tk2dSprite>();
		runner.AddComponent<Mole>();
		runner.AddComponent<ParticleSystem>();
		GameObject wall = Obj("MoleWall", mole.gameObject);
		wall.AddComponent<tk2dTiledSprite>();
		wall.AddComponent<MoleWall>();
		MoleTonnelController tonnels = Obj("Tonnels").AddComponent<MoleTonnelController>();
		tonnels.count = 16;
		// The tunnel sample is the GameObject of a Tonnel prefab, and the controller is given a
		// count of 16.
		tonnels.sample = Prefab<TonnelPathController>("Tonnel").gameObject;

		WormObstacle worm = Prefab<WormObstacle>("Worm");
		worm.minSeed = 2.5f;
		worm.maxSeed = 4;
		worm.faces = new[] { 0, 1, 2 };
		worm.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		worm.gameObject.AddComponent<GAMESfxPlayer>().clip = new AudioClip("worm");
		// The Face child carries a sprite, and the worm's faces array holds 0, 1 and 2.
		Obj("Face", worm.gameObject).AddComponent<tk2dSprite>();

		GhostObstacle ghost = Prefab<GhostObstacle>("Ghost");
		ghost.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;

		// The pool starts empty, as the scene file's serialized array would.
		ObstacleGenerator.ObstacleGeneratorPrefab Chance(DynamicObstacle obstacle, float chance, float delay, int count) =>
			new ObstacleGenerator.ObstacleGeneratorPrefab { obstacle = obstacle, chance = chance, delay = delay, count = count, pool = new DynamicObstacle[0] };
		// The generator gets Updatable and Restartable through Driven, and RockObstacleFilter sits
		// beside it on the same object.
		GameObject generator = Obj("ObstacleGenerator");
		Driven(generator);
		generator.AddComponent<RockObstacleFilter>();
		ObstacleGenerator obstacles = generator.AddComponent<ObstacleGenerator>();
		obstacles.delay = 2;
		// The arguments are obstacle, chance, delay and count, and the chances add up to 100 (40 +
		// 30 + 10 + 10 + 10). The rock and coin have no delay, while the mole, worm and ghost have
		// delays of 10, 15 and 20.
		obstacles.chances = new[] { Chance(rock, 40, 0, 4), Chance(coin, 30, 0, 5), Chance(mole, 10, 10, 1), Chance(worm, 10, 15, 2), Chance(ghost, 10, 20, 1) };
	}

	static partial void GameMenus()
	{
		Obj("BestScore").AddComponent<BestScore>();

		// InGameMenu comes from GameRun, which Game calls first, so Find locates it here.
		GameObject window = Obj("UIGameOver", Find("InGameMenu"));
		UIGameOverController over = window.AddComponent<UIGameOverController>();
		Set(over, "textScore", Text("Score", window));
		Set(over, "textBestScore", Text("Best", window));
		// Each of the five buttons is named after the method it sends, and Button points all of
		// them at the controller's own GameObject.
		foreach (string method in new[] { "Share", "Leaders", "TryToExit", "RestartOrDaily", "RestartOrPrize" })
		{
			Button(method, window, over, method);
		}

		// Passing the window puts the rate-us loader under the game-over window, whereas the
		// Menu's call passes null and leaves it at the root.
		RateUsPopup(window);

		BuyCharLoader buy = Obj("BuyCharLoader", window).AddComponent<BuyCharLoader>();
		buy.prompt = Obj("BuyCharPrompt", buy.gameObject);
		Button("BuyCharBuy", buy.prompt, buy, "Buy");
		Button("BuyCharCancel", buy.prompt, buy, "Cancel");
		// The prompt is deactivated only after its Buy and Cancel buttons exist, so both of them
		// start hidden along with it.
		buy.prompt.SetActive(false);

		Obj("AdsAfterDeath", window).AddComponent<AdsAfterDeathController>();
		// The window is made inactive last, and GamePrize can still find it later, because Find
		// also matches inactive objects.
		window.SetActive(false);
	}
}
