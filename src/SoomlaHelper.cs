using UnityEngine;

using Soomla.Store;
using Soomla.Profile;
using Heyzap;
using Prime31;

using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Static wrapper over the store inventory for the shell currency balance, plus listeners that
/// unblock Restartable when store messages arrive.
/// </summary>
public class SoomlaHelper: MonoBehaviour 
{
	/* use @delta for differential and other things */
	/* set caching true for calc without actual money changing */
	public static int UpdateMoney(int delta = 0, bool caching = false)
	{

		/* if soomla is not initialize do that */
		if(!SoomlaStore.Initialized) 
		{
			// The store must be initialized before any StoreInventory call below, so the first
			// call to UpdateMoney triggers it.
			new SoomlaStoreHandler();
			SoomlaStore.Initialize(new WaterfallAssets());
		}
		
		/* just caching calc */
		if(caching) 
		{
			// The cached path only accumulates the delta and reports balance plus cache. No
			// inventory item is given.
			GAMEMoneyController.AddCachedMoney(delta);
			return GAMEMoneyController.GetMyMoney() + GAMEMoneyController.GetCachedMoney(false);
		}
		else 
		{
			/* get current money from Game Master with caching */
			int addMoney = delta + GAMEMoneyController.GetCachedMoney(true);
			// Flushes the whole cache together with delta, so the achievement and the inventory
			// get the same amount.
			GooglePlayManager.AddCatched("achievement_money_collect", addMoney);
			StoreInventory.GiveItem("shell_currency", addMoney);


			/* money updating;) */
			GAMEMoneyController.UpdateMyMoney();

			return StoreInventory.GetItemBalance("shell_currency");
		}

	}

	/* get item balance */
	public static int GetBalance(string id = "shell_currency")
	{
		return StoreInventory.GetItemBalance(id);
	}

	void Start()
	{
		Messenger.AddListener("Soomla:UpdateMoney", UnblockRestart);
		Messenger.AddListener("Soomla:GoodEquipped", UnblockRestart);
	}

	void UnblockRestart()
	{
		Restartable.Unblock();
	}

	/// <summary>
	/// Any pause, entering or leaving, flushes pending cached money into the store.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		UpdateMoney();
	}

	/* set item balance */
	public static void SetBalance(int count, string id = "shell_currency")
	{
		// Gives the difference to reach the target. For example, a balance of 30 and a count of 50
		// gives 20, and a count of 10 gives -20.
		StoreInventory.GiveItem(id, -StoreInventory.GetItemBalance(id) + count);

	}
}
