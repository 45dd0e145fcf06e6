/*
 * Drives the Menu scene's windows and shop through Run commands. It checks which panels under
 * UICamera are active, what Sfx played and what the store holds. Active lists the active direct
 * children by name, and Played copies the Sfx source's record of clips and volumes.
 */
using System.Linq;
using GameAnalyticsSDK;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuWindowTests : SceneTest
{
	static Transform UI { get { return Find("UICamera").transform; } }

	static string[] Active()
	{
		return Enumerable.Range(0, UI.childCount).Select(UI.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
	}

	static (AudioClip clip, float volume)[] Played()
	{
		return Find("Sfx").GetComponent<AudioSource>().Played.ToArray();
	}

	[Fact]
	public void PanelsSwitchWithTheClickSound()
	{
		PlayerPrefs.SetFloat("VolumeSFX", 0.5f);
		Load("Menu");
		Assert.Equal(new[] { "MainMenu" }, Active());
		Assert.Equal(1.28f, Find("MenuBackground").transform.localScale.x, 3);

		Run("tap ShopButton");
		Assert.Equal(new[] { "ShopWindow" }, Active());
		// The click plays at the saved SFX volume of 0.5.
		Assert.Equal(("click", 0.5f), (Played().Last().clip.name, Played().Last().volume));

		Run("tap ShopBack");
		Assert.Equal(new[] { "MainMenu" }, Active());
		// The two switch buttons each play a click, followed by the shop's own "shop click".
		Assert.Equal(new[] { "click", "click", "shop click" }, Played().Select(p => p.clip.name));
	}

	[Fact]
	public void ShopSnapsToTheCurrentCharacterAndDragsToTheNext()
	{
		Frames(3);
		// With the robot owned and current_char set to 2, the shop opens on card 2 of 4. Content
		// therefore sits at -20, with that icon at scale 1.4 and its neighbour at 0.4.
		StoreInventory.GiveItem("robotId", 1);
		SoomlaHelper.SetBalance(2, "current_char");
		Run("tap ShopButton", "frames 30");
		Transform content = Find("Content").transform;
		Assert.Equal(4, content.childCount);
		Assert.Equal("ROBOT", content.GetChild(2).Find("Description/Name").GetComponent<tk2dTextMesh>().text);
		Assert.Equal("NEVER TIRES OF DIGGING", content.GetChild(2).Find("Description").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(-20, content.localPosition.x, 2);
		tk2dSprite icon = content.GetChild(2).Find("Icon").GetComponent<tk2dSprite>();
		Assert.Equal((int)Character.SymbolType.Robot, icon.spriteId);
		Assert.Equal(1.4f, icon.scale.x, 3);
		Assert.Equal(0.4f, content.GetChild(1).Find("Icon").GetComponent<tk2dSprite>().scale.x, 3);
		Assert.True(icon.GetComponent<tk2dSpriteAnimator>().Paused);
		// Buy does not respond for a character already owned, and that card's price stays hidden.
		Assert.Contains("Buy is not live", Run("tap Buy"));
		Assert.False(content.GetChild(2).Find("Price").gameObject.activeSelf);

		// A 200-unit drag to the left snaps one card on. Content moves to -30 and the current
		// character becomes 3, whose price shows and whose Buy reports it locked.
		Run("drag Carousel -200 0", "frames 30");
		Assert.Equal(-30, content.localPosition.x, 2);
		Assert.Equal(3, Find("ShopWindow").GetComponent<ShopController>().currentChar);
		Assert.True(content.GetChild(3).Find("Price").gameObject.activeSelf);
		Assert.Contains("PlayChar is not live", Run("tap PlayChar"));
		Run("tap Buy");
		Assert.Equal("CHARACTER WIZARD LOCKED!", Label("ErrorText"));

		// Dragging back to the robot and deleting it clears its balance.
		Run("drag Carousel 200 0", "frames 30", "tap DeleteChar");
		Assert.Equal(0, StoreInventory.GetItemBalance("robotId"));
		Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("[error]"));
	}

	[Fact]
	public void BuyingGoesToBillingAndPlayingEquipsAndLoads()
	{
		Run("frames 3", "tap ShopButton", "frames 30", "drag Carousel -200 0", "frames 30", "tap Buy");
		// An unpaid billing attempt leaves fish unowned. Once payment goes through, Buy grants
		// fish and then stops responding.
		Assert.True(Logged("Billing: fish_product_id (0.99) not paid"));
		Assert.Equal(0, StoreInventory.GetItemBalance("fishId"));

		Soomla.Store.Billing.Paid = true;
		Run("tap Buy");
		Assert.Equal(1, StoreInventory.GetItemBalance("fishId"));
		Assert.Contains("Buy is not live", Run("tap Buy"));

		// PlayChar equips fish as current_char 1, records the selection event and switches to the
		// loading window.
		Run("tap PlayChar");
		Assert.Equal("fishId", CharacterStockController.GetCurrentChar());
		Assert.Equal(1, StoreInventory.GetItemBalance("current_char"));
		Assert.Contains("design:SelectCharacter:FISH", GA_Wrapper.Events);
		Assert.Equal(new[] { "LoadingWindow" }, Active());
	}

	[Fact]
	public void LoadingGrowsTheBarAndLoadsTheGame()
	{
		Run("frames 3", "tap PlayButton");
		tk2dSlicedSprite bar = Find("LoadingBar").GetComponent<tk2dSlicedSprite>();
		float width = bar.dimensions.x;
		// The loop ends once Game has loaded or after 10 frames, and until then the bar must never
		// shrink from one frame to the next.
		for (int i = 0; i < 10 && Application.loadedLevelName == "Menu"; i++)
		{
			Frames(1);
			Assert.True(Application.loadedLevelName == "Game" || bar.dimensions.x >= width);
			width = bar.dimensions.x;
		}
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(width > 500);
	}

	[Fact]
	public void OneMusicPlaysAcrossScenes()
	{
		PlayerPrefs.SetFloat("VolumeMusic", 0.25f);
		Load("Menu");
		AudioSource music = Find("Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal(0.75f, music.volume);
		Run("call Music Pause");
		Assert.False(music.isPlaying);
		Run("call Music Resume");
		Assert.True(music.isPlaying);

		// After a visit to Game and back, exactly one music checker remains, and it still holds
		// the same playing source.
		Load("Game");
		Load("Menu");
		Assert.Same(music, Object.FindObjectsOfType<GUIMusicChecker>().Single().GetComponent<AudioSource>());
		Assert.Same(music, GAMEMusicController.music);
		Assert.True(music.isPlaying);
	}
}
