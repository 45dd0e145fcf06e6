// The host's part that the engine's scene files would hold: the objects of the Menu and Game
// scenes (and a Tools scene for the editor tools), with blank placeholders for the art. Each scene
// is built in parts, one file each (Scenes.*.cs).
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Game", Game);
		Engine.AddScene("Tools", ToolsScene);
	}

	static void Menu()
	{
		Services();
		Obj("FirstLaunch").AddComponent<MENUCheckFirstLaunch>();
		Obj("CharCounter").AddComponent<SoomlaCharCounter>();
		MenuWindows();
	}

	static void Game()
	{
		Services();
		GameRun();
		GameObstacles();
		GameMenus();
		GamePrize();
	}

	static void ToolsScene()
	{
		Tools();
	}

	/// <summary>
	/// What both scenes hold: the characters, the store's helper, the cameras, sound, sign-in,
	/// analytics and the error pop-up (outside the UI camera, so window switches leave it be).
	/// </summary>
	static void Services()
	{
		Stock();
		Obj("Store").AddComponent<SoomlaHelper>();
		GameObject main = Obj("MainCamera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>().orthographicSize = 6.4f;
		GameObject ui = Obj("UICamera");
		ui.tag = "UICamera";
		ui.AddComponent<Camera>().orthographicSize = 6.4f;
		GameObject sfx = Obj("Sfx");
		sfx.AddComponent<AudioSource>();
		sfx.AddComponent<GAMESfxController>();
		Obj("PlayGames").AddComponent<GooglePlayManager>();
		Obj("Analytics").AddComponent<FlurryAnalytics>();

		GUIErrorMessage error = Obj("ErrorPopup").AddComponent<GUIErrorMessage>();
		error.message = Obj("ErrorMessage", error.gameObject);
		error.text = Text("ErrorText", error.message);
		error.head = Text("ErrorHead", error.message);
		tk2dUIItem commit = Button("ErrorCommit", error.message, null, null);
		commit.gameObject.AddComponent<tk2dSprite>();
		commit.gameObject.AddComponent<GUISimpleBroadcastMessage>();
		commit.sendMessageTarget = commit.gameObject;
		commit.SendMessageOnClickMethodName = "CALL";
		error.commit = commit.gameObject.AddComponent<ButtonColorControler>();
		Button("ErrorClose", error.message, error, "HideMessage");
	}

	static partial void MenuWindows();
	static partial void GameRun();
	static partial void GameObstacles();
	static partial void GameMenus();
	static partial void GamePrize();
	static partial void Tools();

	/// <summary>A new scene object, under parent when one is given.</summary>
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A button: a live collider and a tk2dUIItem that sends method to target on a click.</summary>
	public static tk2dUIItem Button(string name, GameObject parent, Component target, string method)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		tk2dUIItem item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target == null ? null : target.gameObject;
		item.SendMessageOnClickMethodName = method;
		return item;
	}

	/// <summary>Gives a button the sprite that its ButtonColorControler switches with its collider.</summary>
	static ButtonColorControler Colored(tk2dUIItem item)
	{
		item.gameObject.AddComponent<tk2dSprite>();
		return item.gameObject.AddComponent<ButtonColorControler>();
	}

	public static tk2dTextMesh Text(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<tk2dTextMesh>();
	}

	/// <summary>Sets a script's private serialized field, as the scene file would.</summary>
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>A sprite animator on go with a library of blank clips of these names.</summary>
	static tk2dSpriteAnimator Animator(GameObject go, params string[] clips)
	{
		tk2dSpriteAnimation library = go.AddComponent<tk2dSpriteAnimation>();
		library.clips = clips.Select(name => new tk2dSpriteAnimationClip { name = name }).ToArray();
		tk2dSpriteAnimator animator = go.AddComponent<tk2dSpriteAnimator>();
		animator.Library = library;
		return animator;
	}

	/// <summary>A character's once-clips of four blank frames at 8 fps (half a second each), alternated by its CharAnimationController.</summary>
	static void CharacterClips(GameObject go, params string[] clips)
	{
		foreach (tk2dSpriteAnimationClip clip in Animator(go, clips).Library.clips)
		{
			clip.frames = new tk2dSpriteAnimationFrame[4];
			clip.fps = 8;
			clip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Once;
		}
		go.AddComponent<CharAnimationController>();
	}

	/// <summary>Any object of the scene being built, active or not.</summary>
	public static GameObject Find(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	/// <summary>A blank prefab carrying T and a sprite.</summary>
	public static T Prefab<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<tk2dSprite>();
		T component = go.AddComponent<T>();
		Engine.Asset(go);
		return component;
	}

	/// <summary>The characters, the same in both scenes and in the store's goods.</summary>
	public static CharacterStockController Stock()
	{
		CharacterStockController stock = Obj("CharacterStock").AddComponent<CharacterStockController>();
		stock.sprite = stock.gameObject.AddComponent<tk2dSprite>();
		stock.humanAmperage = Prefab<PlayerAmperage>("HumanAmperage");
		stock.humanSkeleton = Prefab<PlayerSkeleton>("HumanSkeleton");
		stock.fishAmperage = Prefab<PlayerAmperage>("FishAmperage");
		stock.fishSkeleton = Prefab<PlayerSkeleton>("FishSkeleton");
		stock.chars = new[]
		{
			MakeChar("DIGGER", Soomla.Store.WaterfallAssets.DIGGER_ITEM_ID, Character.LockType.Open, Character.SkeletonType.Human, Character.SymbolType.Human, stock),
			MakeChar("FISH", Soomla.Store.WaterfallAssets.FISH_ITEM_ID, Character.LockType.Open, Character.SkeletonType.Fish, Character.SymbolType.Fish, stock),
			MakeChar("ROBOT", Soomla.Store.WaterfallAssets.ROBOT_ITEM_ID, Character.LockType.Open, Character.SkeletonType.Human, Character.SymbolType.Robot, stock),
			MakeChar("WIZARD", Soomla.Store.WaterfallAssets.WIZARD_ITEM_ID, Character.LockType.Locked, Character.SkeletonType.Human, Character.SymbolType.Wizard, stock),
		};
		return stock;
	}

	static Character MakeChar(string name, string id, Character.LockType lockType, Character.SkeletonType bodyType, Character.SymbolType symbol, CharacterStockController stock)
	{
		Character c = new Character();
		c.name = name;
		c.id = id;
		c.lockType = lockType;
		c.bodyType = bodyType;
		c.symbolType = symbol;
		c.spriteInCollection = (int)symbol;
		c.body = Prefab<PlayerBody>(name + "Body");
		c.animatedPrefub = Prefab<tk2dSpriteAnimator>(name + "Animated").gameObject;
		c.amperage = bodyType == Character.SkeletonType.Fish ? stock.fishAmperage : stock.humanAmperage;
		c.skeleton = bodyType == Character.SkeletonType.Fish ? stock.fishSkeleton : stock.humanSkeleton;
		c.buyType = Character.BuyType.Donut;
		return c;
	}
}
