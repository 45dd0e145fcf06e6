using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// Forwards the store's events to Messenger. Subscribing again replaces, so a second handler does
/// not double the messages.
/// </summary>
public class SoomlaStoreHandler {

	public SoomlaStoreHandler() {
		StoreEvents.OnCurrencyBalanceChanged -= onCurrencyBalanceChanged;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		StoreEvents.OnGoodEquipped -= onGoodEquipped;
		StoreEvents.OnGoodEquipped += onGoodEquipped;
		StoreEvents.OnMarketPurchase -= onMarketPurchase;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
	}

	private static void onCurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded) {
		Messenger.Broadcast("Soomla:UpdateMoney");
	}

	private static void onGoodEquipped(EquippableVG good) {
		Messenger.Broadcast("Soomla:GoodEquipped");
	}

	private static void onMarketPurchase(VirtualGood good, string payload, Dictionary<string, string> extra) {
		AnalyticsManager.BuyCharacter(good.ItemId);
		Messenger.Broadcast("Soomla:GoodBuy");
	}
}
