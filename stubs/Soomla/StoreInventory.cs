// Stand-in for the store SDK's inventory: balances and equipped goods of the registered items, kept in PlayerPrefs, raising StoreEvents.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	/// <summary>
	/// PlayerPrefs keys: "soomla.balance.&lt;itemId&gt;" (int balance) and "soomla.equipped.&lt;itemId&gt;" (1 while equipped).
	/// Every change is saved at once. An id the store does not know logs an error: reads give 0, changes do nothing.
	/// </summary>
	public static class StoreInventory
	{
		const string BALANCE = "soomla.balance.";
		const string EQUIPPED = "soomla.equipped.";

		public static int GetItemBalance(string itemId)
		{
			if (StoreInfo.GetItemByItemId(itemId) == null)
				return 0;
			return PlayerPrefs.GetInt(BALANCE + itemId);
		}

		public static void GiveItem(string itemId, int amount)
		{
			VirtualItem item = StoreInfo.GetItemByItemId(itemId);
			if (item != null)
				ChangeBalance(item, amount);
		}

		public static void TakeItem(string itemId, int amount)
		{
			VirtualItem item = StoreInfo.GetItemByItemId(itemId);
			if (item != null)
				ChangeBalance(item, -amount);
		}

		/// <summary>A good sold on the market is always affordable: the market asks for the money when buying.</summary>
		public static bool CanAfford(string itemId)
		{
			VirtualGood good = StoreInfo.GetItemByItemId(itemId) as VirtualGood;
			return good != null && good.PurchaseType is PurchaseWithMarket;
		}

		/// <summary>A market good goes to billing: when paid the good is given (+1), else nothing is given.</summary>
		public static void BuyItem(string itemId)
		{
			VirtualItem item = StoreInfo.GetItemByItemId(itemId);
			if (item == null)
				return;
			VirtualGood good = item as VirtualGood;
			PurchaseWithMarket market = good == null ? null : good.PurchaseType as PurchaseWithMarket;
			if (market == null)
			{
				Debug.LogError("StoreInventory: " + itemId + " is not for sale");
				return;
			}
			if (!Billing.Charge(market))
				return;
			// Given before the purchase event, so its listeners read the new balance.
			ChangeBalance(good, 1);
			StoreEvents.MarketPurchase(good, string.Empty, new Dictionary<string, string>());
		}

		public static void EquipVirtualGood(string goodItemId)
		{
			EquippableVG good = GetEquippable(goodItemId);
			if (good == null)
				return;
			if (PlayerPrefs.GetInt(BALANCE + goodItemId) <= 0)
			{
				Debug.LogError("StoreInventory: cannot equip " + goodItemId + ", the player has none");
				return;
			}
			// The other goods of its category come off.
			VirtualCategory category = StoreInfo.GetCategoryForVirtualGood(goodItemId);
			if (category != null)
			{
				foreach (string id in category.GoodItemIds)
				{
					EquippableVG other = id == goodItemId ? null : StoreInfo.GetItemByItemId(id) as EquippableVG;
					if (other != null && IsEquipped(other))
						UnEquip(other);
				}
			}
			PlayerPrefs.SetInt(EQUIPPED + goodItemId, 1);
			PlayerPrefs.Save();
			StoreEvents.GoodEquipped(good);
		}

		public static void UnEquipVirtualGood(string goodItemId)
		{
			EquippableVG good = GetEquippable(goodItemId);
			if (good != null)
				UnEquip(good);
		}

		/// <summary>The equipped good of the category, or null when none of its goods is equipped.</summary>
		public static EquippableVG GetEquippedVirtualGood(VirtualCategory category)
		{
			if (category == null)
			{
				Debug.LogError("StoreInventory: no category given");
				return null;
			}
			foreach (string id in category.GoodItemIds)
			{
				EquippableVG good = StoreInfo.GetItemByItemId(id) as EquippableVG;
				if (good != null && IsEquipped(good))
					return good;
			}
			return null;
		}

		static EquippableVG GetEquippable(string goodItemId)
		{
			VirtualItem item = StoreInfo.GetItemByItemId(goodItemId);
			EquippableVG good = item as EquippableVG;
			if (item != null && good == null)
				Debug.LogError("StoreInventory: " + goodItemId + " is not an equippable good");
			return good;
		}

		static bool IsEquipped(EquippableVG good)
		{
			return PlayerPrefs.GetInt(EQUIPPED + good.ItemId) == 1;
		}

		static void UnEquip(EquippableVG good)
		{
			PlayerPrefs.SetInt(EQUIPPED + good.ItemId, 0);
			PlayerPrefs.Save();
		}

		static void ChangeBalance(VirtualItem item, int amount)
		{
			int balance = PlayerPrefs.GetInt(BALANCE + item.ItemId) + amount;
			PlayerPrefs.SetInt(BALANCE + item.ItemId, balance);
			PlayerPrefs.Save();
			VirtualCurrency currency = item as VirtualCurrency;
			if (currency != null)
				StoreEvents.CurrencyBalanceChanged(currency, balance, amount);
			// A good the player no longer has cannot stay equipped.
			EquippableVG equippable = item as EquippableVG;
			if (balance <= 0 && equippable != null && IsEquipped(equippable))
				UnEquip(equippable);
		}
	}
}
