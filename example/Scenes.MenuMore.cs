// The Menu scene's other windows: free coins, options, achievements; the rate-us prompt, keys, data reset and language.
using UnityEngine;

public static partial class Scenes
{
	static partial void MenuMore()
	{
		// MainMenu must already exist under that name, because with a null parent Obj and Button
		// put the new objects at the scene root.
		GameObject ui = Find("UICamera"), main = Find("MainMenu");
		FreeMoneyWindow(ui, main);
		OptionsWindow(ui, main);

		// A null target leaves the button with no sendMessageTarget, so the next lines give it the
		// components that take OpenWindow and point the button at its own object.
		GameObject achievements = Button("AchievementsButton", main, null, "OpenWindow").gameObject;
		achievements.AddComponent<OpenGoogleAchievements>();
		achievements.AddComponent<GoogleAchievementsController>();
		achievements.GetComponent<tk2dUIItem>().sendMessageTarget = achievements;

		// Called with no parent, so the pop-up sits at the root, outside the UI camera.
		RateUsPopup();

		GUIKeyReader keys = Obj("KeyReader").AddComponent<GUIKeyReader>();
		// FirstLaunch is made earlier in Menu, and without it Find returns null and GetComponent
		// throws.
		keys.firstRun = Find("FirstLaunch").GetComponent<MENUCheckFirstLaunch>();
		keys.currentLang = Text("CurrentLang", keys.gameObject);
		Obj("ValueReset").AddComponent<SoomlaValueReset>();
		Obj("Language").AddComponent<GUILanguageChanger>().language = GUILanguageChanger.Langs.EN;
	}

	static void FreeMoneyWindow(GameObject ui, GameObject main)
	{
		GameObject window = Obj("FreeMoney", ui);
		// The window starts inactive, but the children and components added after this line are
		// still attached to it.
		window.SetActive(false);
		Obj("Buttons", window);
		FreeMoneyController free = window.AddComponent<FreeMoneyController>();
		window.AddComponent<GUISoomlaInitializator>();
		Set(free, "moneyText", Text("FreeMoneyText", window));
		GameObject coins = Obj("Coins", window);
		coins.AddComponent<GUIMoneyDisplay>().text = Text("CoinsText", coins);

		// Prefab gives the offer a sprite and a tk2dUIItem but no collider, so the BoxCollider is
		// added here by hand.
		GameObject offer = Prefab<tk2dUIItem>("OfferButton").gameObject;
		offer.AddComponent<BoxCollider>();
		Obj("Icon", offer).AddComponent<tk2dSprite>();
		// The return values of these Text calls are not kept, but the text meshes stay as children
		// of the offer prefab.
		Text("Description", offer);
		Text("RewardText", Obj("MoneyIcon", offer));
		Set(free, "prefabButton", offer);

		WindowButton("FreeMoneyButton", main, window);
		WindowButton("FreeMoneyBack", window, main);
	}

	static void OptionsWindow(GameObject ui, GameObject main)
	{
		GameObject window = Obj("Options", ui);
		window.SetActive(false);
		OptionsController options = window.AddComponent<OptionsController>();
		// Five bands for each channel, named MusicBand0 to MusicBand4 and SFXBand0 to SFXBand4,
		// fill the arrays by index.
		options.bandsMusic = new GameObject[5];
		options.bandsSFX = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			options.bandsMusic[i] = Obj("MusicBand" + i, window);
			options.bandsSFX[i] = Obj("SFXBand" + i, window);
		}
		foreach (string method in new[] { "AddMusic", "SubMusic", "AddSFX", "SubSFX" })
		{
			Button(method, window, options, method);
		}
		// MenuManager must already hold a UIMainMenuManager, because a missing object makes
		// GetComponent throw here.
		Button("ClearData", window, Find("MenuManager").GetComponent<UIMainMenuManager>(), "OnClearAllData");
		WindowButton("OptionsButton", main, window);
		WindowButton("OptionsBack", window, main);
	}

	/// <summary>The rate-us pop-up (in the Menu outside the UI camera): the loader, its prompt as first child, five stars.</summary>
	public static GUIRateUsLoader RateUsPopup(GameObject parent = null)
	{
		GUIRateUsLoader loader = Obj("RateUsLoader", parent).AddComponent<GUIRateUsLoader>();
		GameObject prompt = Obj("RateUs", loader.gameObject);
		// The prompt starts inactive, and its stars and close button are built under it anyway.
		prompt.SetActive(false);
		RateUsController rate = prompt.AddComponent<RateUsController>();
		rate.starOn = 1;
		rate.starOff = 0;
		rate.useMail = true;
		rate.email = "support@example.com";
		rate.subject = "Game feedback";
		rate.sprites = new tk2dSprite[5];
		for (int i = 0; i < 5; i++)
		{
			// The star at index i is named Star i, sends SelectStar i, and fills sprites[i], so
			// for example Star3 is paired with SelectStar3 and sprites[3].
			tk2dUIItem star = Button("Star" + i, prompt, rate, "SelectStar" + i);
			rate.sprites[i] = star.gameObject.AddComponent<tk2dSprite>();
		}
		Button("RateUsClose", prompt, rate, "CloseME");
		return loader;
	}
}
