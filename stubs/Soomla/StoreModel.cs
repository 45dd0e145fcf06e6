// Stand-in for the store SDK's item model: the currencies, goods, categories and purchase types that a game's IStoreAssets lists.
using System.Collections.Generic;

namespace Soomla.Store
{
	/// <summary>What a game hands to SoomlaStore.Initialize: every item the store keeps.</summary>
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	/// <summary>Known by its id: the names and descriptions a game passes in are read by nothing, so not kept.</summary>
	public class VirtualItem
	{
		public string ItemId;
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId)
		{
			this.ItemId = itemId;
		}
	}

	public class VirtualCurrencyPack : VirtualItem
	{
	}

	public abstract class PurchaseType
	{
	}

	/// <summary>Bought with real money through the platform's billing (here: the Billing stand-in).</summary>
	public class PurchaseWithMarket : PurchaseType
	{
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			this.ProductId = productId;
			this.Price = price;
		}
	}

	public class VirtualGood : VirtualItem
	{
		public PurchaseType PurchaseType;
	}

	/// <summary>A good that can be equipped, one per category.</summary>
	public class EquippableVG : VirtualGood
	{
		public enum EquippingModel { CATEGORY }

		public EquippableVG(EquippingModel equippingModel, string name, string description, string itemId, PurchaseType purchaseType)
		{
			this.ItemId = itemId;
			this.PurchaseType = purchaseType;
		}
	}

	public class VirtualCategory
	{
		public List<string> GoodItemIds;

		public VirtualCategory(string name, List<string> goodItemIds)
		{
			this.GoodItemIds = goodItemIds;
		}
	}
}
