/*
 * Checks that the first menu launch grants the first character once. A reload after another
 * character is added only raises chars_count, to 2.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void FirstLaunchGrantsTheFirstCharacterOnce()
	{
		Frames(3);
		Assert.Equal(1, StoreInventory.GetItemBalance("diggerId"));
		Assert.Equal("diggerId", CharacterStockController.GetCurrentChar());
		Assert.Equal(1, StoreInventory.GetItemBalance("chars_count"));
		Assert.Equal(0, StoreInventory.GetItemBalance("current_char"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsInitialRunFromMainMenu"));

		StoreInventory.GiveItem("fishId", 1);
		Load("Menu");
		Assert.Equal(1, StoreInventory.GetItemBalance("diggerId"));
		Assert.Equal(2, StoreInventory.GetItemBalance("chars_count"));
	}
}
