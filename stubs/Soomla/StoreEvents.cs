// Stand-in for the store SDK's event hub: the balance, equip and purchase events that StoreInventory raises.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		/// <summary>(currency, new balance, amount added; negative when taken)</summary>
		public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		/// <summary>(good, new balance, amount added; negative when taken)</summary>
		public static event Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static event Action<EquippableVG> OnGoodEquipped;
		public static event Action<EquippableVG> OnGoodUnEquipped;
		/// <summary>(good, payload, extra) after billing charged the player.</summary>
		public static event Action<VirtualGood, string, Dictionary<string, string>> OnMarketPurchase;
		/// <summary>(good, payload) once a bought good has been given.</summary>
		public static event Action<VirtualGood, string> OnItemPurchased;
		public static event Action<VirtualGood> OnMarketPurchaseCancelled;

		static StoreEvents()
		{
			// A reset is a fresh process: subscribers of the last run are gone.
			Engine.Resetting += delegate {
				OnCurrencyBalanceChanged = null;
				OnGoodBalanceChanged = null;
				OnGoodEquipped = null;
				OnGoodUnEquipped = null;
				OnMarketPurchase = null;
				OnItemPurchased = null;
				OnMarketPurchaseCancelled = null;
			};
		}

		internal static void CurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded)
		{
			if (OnCurrencyBalanceChanged != null) OnCurrencyBalanceChanged(currency, balance, amountAdded);
		}

		internal static void GoodBalanceChanged(VirtualGood good, int balance, int amountAdded)
		{
			if (OnGoodBalanceChanged != null) OnGoodBalanceChanged(good, balance, amountAdded);
		}

		internal static void GoodEquipped(EquippableVG good)
		{
			if (OnGoodEquipped != null) OnGoodEquipped(good);
		}

		internal static void GoodUnEquipped(EquippableVG good)
		{
			if (OnGoodUnEquipped != null) OnGoodUnEquipped(good);
		}

		internal static void MarketPurchase(VirtualGood good, string payload, Dictionary<string, string> extra)
		{
			if (OnMarketPurchase != null) OnMarketPurchase(good, payload, extra);
		}

		internal static void ItemPurchased(VirtualGood good, string payload)
		{
			if (OnItemPurchased != null) OnItemPurchased(good, payload);
		}

		internal static void MarketPurchaseCancelled(VirtualGood good)
		{
			if (OnMarketPurchaseCancelled != null) OnMarketPurchaseCancelled(good);
		}
	}
}
