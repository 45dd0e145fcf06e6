// The Menu scene's main panel, shop, loading window, music and background (MenuMore adds the other windows).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// MenuWindows calls this last, so the remaining windows are built after the shop and loading
	/// window exist. A partial method with no body has its calls removed.
	/// </summary>
	static partial void MenuMore();

	/// <summary>
	/// Builds the panels under UICamera, plus the music and background objects. The loading window
	/// is made before Shop and the PlayButton switch because both need it as a target. It is then
	/// deactivated so that MainMenu is the only active panel at start.
	/// </summary>
	static partial void MenuWindows()
	{
		GameObject ui = Find("UICamera");
		GameObject main = Obj("MainMenu", ui);
		UIMainMenuManager manager = Obj("MenuManager").AddComponent<UIMainMenuManager>();
		manager.mainMenu = main;
		manager.menuContainer = ui.transform;
		manager.clip = new AudioClip("click");

		GameObject music = Obj("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<GUIMusicChecker>();
		Obj("MenuBackground").AddComponent<MenuBackgroundController>().cam = Find("MainCamera").GetComponent<Camera>();

		GameObject loading = Obj("LoadingWindow", ui);
		LoadingController loader = loading.AddComponent<LoadingController>();
		// The bar starts 128 wide, and the loading test expects it to grow past 500 by the time
		// the Game scene loads.
		loader.indicator = Obj("LoadingBar", loading).AddComponent<tk2dSlicedSprite>();
		loader.indicator.dimensions = new Vector2(128, 32);
		loader.ready = Obj("Ready", loading);
		loading.SetActive(false);

		Shop(ui, main, loading);
		// PlayButton sits on the main panel and swaps it for the loading window.
		Switch("PlayButton", main, loading);
		MenuMore();
	}

	static void Shop(GameObject ui, GameObject main, GameObject loading)
	{
		GameObject window = Obj("ShopWindow", ui);
		// The window starts hidden. The ShopButton switch on the main panel opens it, and ShopBack
		// returns to the main panel.
		window.SetActive(false);
		Switch("ShopButton", main, window);
		Switch("ShopBack", window, main);
		ShopController shop = window.AddComponent<ShopController>();
		shop.loadingWindow = loading;
		// Only Buy and PlayChar go through Colored, and they are the two buttons the controller
		// keeps references to.
		shop.buttonBuy = Colored(Clicks(Button("Buy", window, shop, "BuyChar")));
		shop.buttonPlay = Colored(Clicks(Button("PlayChar", window, shop, "SelectChar")));
		Clicks(Button("ShopNext", window, shop, "NextChar"));
		Clicks(Button("ShopPrev", window, shop, "PrevChar"));
		Clicks(Button("DeleteChar", window, shop, "DeleteChar"));
		GAMEButtonListener listener = window.AddComponent<GAMEButtonListener>();
		listener.sfx = Find("Sfx").GetComponent<GAMESfxController>();
		listener.clip = new AudioClip("shop click");

		// This button has no target and serves only as the drag surface for the scroll area below.
		tk2dUIItem drag = Button("Carousel", window, null, null);
		GameObject carousel = drag.gameObject;
		// The visible area starts here and is 10 wide: the snapped card's icon sits at x 0.
		carousel.transform.localPosition = new Vector3(-5, 0, 0);
		GameObject content = Obj("Content", carousel);
		shop.contentZone = content.transform;
		// The sizer lays the cards out inside Content, and the snap area moves Content along x one
		// card per swipe. Each card and the visible area are both 10 wide, so card n snaps with
		// Content at x -10 × n; card 2, for example, sits at -20.
		tk2dUILayoutContainerSizer sizer = content.AddComponent<tk2dUILayoutContainerSizer>();
		tk2dUISnapScrollableArea area = carousel.AddComponent<tk2dUISnapScrollableArea>();
		area.scrollAxes = tk2dUISnapScrollableArea.Axes.XAxis;
		area.snapMethod = tk2dUISnapScrollableArea.SnapMethod.NextPreviousItem;
		area.contentContainer = content;
		area.ContentLayoutContainer = sizer;
		area.backgroundUIItem = drag;
		area.SendMessageTarget = carousel;
		area.SendMessageOnSnapMethodName = "OnSnapUpdate";
		area.minSwipeTime = 0.1f;
		area.VisibleAreaLength = 10;
		carousel.AddComponent<GUIScrollControll>();

		// Cards span x 0 to 10 and y -3 to 3. This single card is the template that
		// GUIShopContentGenerator receives as its example.
		GameObject card = Obj("Card", content);
		tk2dUILayout layout = card.AddComponent<tk2dUILayout>();
		layout.bMin = new Vector3(0, -3);
		layout.bMax = new Vector3(10, 3);
		sizer.layoutItems.Add(new tk2dUILayoutItem { layout = layout, gameObj = card });
		GameObject icon = Obj("Icon", card, 5, 1);
		icon.AddComponent<tk2dSprite>();
		icon.AddComponent<ShopCardIconCreator>();
		icon.AddComponent<GUIInShopCharSizeController>();
		CharacterClips(icon, "idle", "dig");
		GameObject description = Text("Description", card).gameObject;
		description.AddComponent<ShopCardDescriptionGenerator>();
		Text("Name", description);
		tk2dUIItem price = Button("Price", card, null, null);
		price.gameObject.AddComponent<tk2dSprite>();
		ButtonColorControler priceIcon = price.gameObject.AddComponent<ButtonColorControler>();
		priceIcon.isHideButton = true;
		card.AddComponent<ShopCardPriceHolder>().priceIcon = priceIcon;
		content.AddComponent<GUIShopContentGenerator>().example = card;
	}

	/// <summary>A button that shows window (and hides the other windows).</summary>
	static tk2dUIItem WindowButton(string name, GameObject parent, GameObject window)
	{
		// The button sends WindowSwitch to its own GameObject, so the GUIButtonWindowSwitcher
		// added on the next line receives it.
		tk2dUIItem item = Button(name, parent, null, "WindowSwitch");
		item.sendMessageTarget = item.gameObject;
		item.gameObject.AddComponent<GUIButtonWindowSwitcher>().toActivate = window;
		return item;
	}

	/// <summary>A window button with the click sound.</summary>
	public static tk2dUIItem Switch(string name, GameObject parent, GameObject window)
	{
		return Clicks(WindowButton(name, parent, window));
	}

	/// <summary>Makes a button also broadcast "click" (its GUISimpleBroadcastMessage) when clicked.</summary>
	public static tk2dUIItem Clicks(tk2dUIItem item)
	{
		// The click handler sends CALL to the item's own GameObject, where the
		// GUISimpleBroadcastMessage holding "click" sits. The same item is returned so that calls
		// nest, as in Colored(Clicks(Button(...))).
		item.gameObject.AddComponent<GUISimpleBroadcastMessage>().message = "click";
		item.OnClick += () => item.SendMessage("CALL");
		return item;
	}
}
