// Stand-in for the store SDK's event hub: the currency balance, equip and market purchase events that StoreInventory raises.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		/// <summary>(currency, new balance, amount added; negative when taken)</summary>
		public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static event Action<EquippableVG> OnGoodEquipped;
		/// <summary>(good, payload, extra) after billing charged the player.</summary>
		public static event Action<VirtualGood, string, Dictionary<string, string>> OnMarketPurchase;

		static StoreEvents()
		{
			// A reset is a fresh process: subscribers of the last run are gone.
			Engine.Resetting += delegate {
				OnCurrencyBalanceChanged = null;
				OnGoodEquipped = null;
				OnMarketPurchase = null;
			};
		}

		internal static void CurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded)
		{
			if (OnCurrencyBalanceChanged != null) OnCurrencyBalanceChanged(currency, balance, amountAdded);
		}

		internal static void GoodEquipped(EquippableVG good)
		{
			if (OnGoodEquipped != null) OnGoodEquipped(good);
		}

		internal static void MarketPurchase(VirtualGood good, string payload, Dictionary<string, string> extra)
		{
			if (OnMarketPurchase != null) OnMarketPurchase(good, payload, extra);
		}
	}
}
