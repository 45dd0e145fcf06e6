// The Game scene's run: camera, earth, background, walls, water, the player, digging, the in-game
// display, the pause camera, the tutorial hint and the in-game menu container.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Game calls this before GameObstacles, GameMenus and GamePrize, because those later find the
	/// objects built here, such as Walls, InGameMenu and UICamera. This method in turn needs
	/// Services to have made MainCamera, UICamera and CharacterStock first, since Find returns null
	/// for a name not yet built and the next AddComponent or GetComponent would then throw.
	/// </summary>
	static partial void GameRun()
	{
		// Find returns the first object of that name, here the plain camera from Services, which
		// only the Game scene gives these camera scripts.
		GameObject main = Find("MainCamera");
		main.AddComponent<CameraController>();
		main.AddComponent<CameraEnabler>();
		Driven(main);
		// Walls sits under the main camera at local (0, 0), and GameObstacles later finds it by
		// this exact name to hang the animated claw on it.
		GameObject walls = Obj("Walls", main);
		walls.AddComponent<WallController>();
		walls.AddComponent<GAMEClawObstacleAdd>().clip = new AudioClip("claw");

		GameObject run = Obj("MainController");
		// MainController's object gets Restartable alone, not the Updatable that Driven adds as
		// well.
		run.AddComponent<MainController>();
		run.AddComponent<Restartable>();

		// The chunk that EarthChunk returns goes through Engine.Asset as a prefab, so it is not
		// one of the objects that this scene builds.
		EarthGenerator earth = Obj("Earth").AddComponent<EarthGenerator>();
		earth.gameObject.AddComponent<EarthPrefab>().prefab = EarthChunk();
		Driven(earth.gameObject);

		// The quad is made with Engine.Asset, as Prefab's blanks are, rather than with Obj, so it
		// is not a scene object in its own right.
		GameObject quad = Engine.Asset(new GameObject("BackgroundQuad"));
		quad.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		BackgroundController background = Obj("Background").AddComponent<BackgroundController>();
		// Set looks up private instance fields by name, so a misspelt name makes GetField return
		// null and the SetValue call throw.
		Set(background, "textures", new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) });
		Set(background, "insertion", new Texture2D(1, 1));
		Set(background, "prefabQuad", quad);
		Driven(background.gameObject);

		GameObject bubble = Obj("Bubble");
		bubble.AddComponent<MeshRenderer>();
		bubble.AddComponent<Bubble>();
		Obj("BubbleShine", bubble);
		// Player reads the character list from CharacterStock, which Services builds before this
		// method runs.
		Player();

		WaterController water = Obj("Water").AddComponent<WaterController>();
		water.begin = new Vector3(0, 10, 0);
		water.waterCenterY = 7;
		water.maxWater = 50;
		// The drop prefab carries the "Water" tag, a Rigidbody2D and a CircleCollider2D, all set
		// on the asset itself.
		water.prefab = Engine.Asset(new GameObject("Drop"));
		water.prefab.tag = "Water";
		water.prefab.AddComponent<Rigidbody2D>();
		water.prefab.AddComponent<CircleCollider2D>();
		Driven(water.gameObject);

		TouchDigging dig = Obj("Digging").AddComponent<TouchDigging>();
		dig.stamp = new Texture2D(1, 1);
		Driven(dig.gameObject);

		AnimationTutorial tutorial = Obj("Tutorial").AddComponent<AnimationTutorial>();
		tutorial.hand = Obj("Hand", tutorial.gameObject);
		tutorial.hand.AddComponent<tk2dSprite>();
		tutorial.circle = Obj("Circle", tutorial.gameObject);
		tutorial.circle.AddComponent<tk2dSprite>();

		GameObject pause = Obj("PauseCamera");
		// The pause camera starts with its Camera disabled, and its PauseShade child starts
		// inactive.
		pause.AddComponent<Camera>().enabled = false;
		pause.AddComponent<GUICameraController>();
		Obj("PauseShade", pause).SetActive(false);

		GameObject ui = Find("UICamera");
		UIInGameController display = Obj("InGame", ui).AddComponent<UIInGameController>();
		display.points = Text("Points", display.gameObject);
		display.money = Text("Money", display.gameObject);
		display.gameObject.AddComponent<Restartable>();
		// InGameMenu must keep this name: GameMenus puts UIGameOver under it, and GamePrize puts
		// the prize windows under it.
		Obj("InGameMenu", ui).AddComponent<InGameMenuController>();
	}

	/// <summary>
	/// Takes chars[0], which Stock builds as DIGGER with a Human skeleton, so the player starts
	/// with humanAmperage and humanSkeleton.
	/// </summary>
	static void Player()
	{
		GameObject go = Obj("Player");
		go.tag = PlayerController.TAG;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<CircleCollider2D>();
		PlayerController player = go.AddComponent<PlayerController>();
		CharacterStockController stock = Find("CharacterStock").GetComponent<CharacterStockController>();
		player.body = stock.chars[0].body;
		player.skeleton = stock.chars[0].skeleton;
		player.amperage = stock.chars[0].amperage;
		player.icon = Prefab<PlayerIcon>("PlayerIcon");
		player.symbol = Prefab<PlayerSymbol>("PlayerSymbol");
		go.AddComponent<GAMEModelChoser>();
		go.AddComponent<GAMESfxMultiPlayer>().clips = new[] { new AudioClip("impact") };
		GAMEInWaterController inWater = go.AddComponent<GAMEInWaterController>();
		inWater.inWater = true;
		inWater.isPlayerOnCenter = true;
		inWater.forceToPoint = 5;
		inWater.maxLifeWithoutWater = 5;
		go.AddComponent<Restartable>();
	}

	/// <summary>Hands go's Refresh methods to MainController and its Restart to Restartable.Invoke.</summary>
	static void Driven(GameObject go)
	{
		go.AddComponent<Updatable>();
		go.AddComponent<Restartable>();
	}

	/// <summary>The earth chunk prefab: a destructible sprite 7.2 units square with its ground texture.</summary>
	static GameObject EarthChunk()
	{
		GameObject chunk = Engine.Asset(new GameObject("EarthChunk"));
		chunk.AddComponent<D2D_DestructibleSprite>().spriteSize = new Vector2(7.2f, 7.2f);
		Material material = new Material();
		material.SetVector("_AlphaScale", new Vector4(1, 1, 0, 0));
		chunk.AddComponent<SpriteRenderer>().sharedMaterial = material;
		chunk.AddComponent<DigEnabler>();
		// Ground is parented by hand under the chunk, so it is part of the prefab and is not a
		// separate scene object.
		GameObject ground = new GameObject("Ground");
		ground.transform.parent = chunk.transform;
		ground.AddComponent<SpriteRenderer>().sharedMaterial = new Material();
		ground.AddComponent<GroundTexture>();
		return chunk;
	}
}
