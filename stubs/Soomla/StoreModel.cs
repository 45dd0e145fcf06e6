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

	public class VirtualItem
	{
		public string Name;
		public string Description;
		public string ItemId;
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId)
		{
			this.Name = name;
			this.Description = description;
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

	/// <summary>A good that can be equipped. CATEGORY: one equipped per category; GLOBAL: one equipped in the whole store; LOCAL: no exclusion.</summary>
	public class EquippableVG : VirtualGood
	{
		public enum EquippingModel { LOCAL, CATEGORY, GLOBAL }

		public EquippingModel Equipping;

		public EquippableVG(EquippingModel equippingModel, string name, string description, string itemId, PurchaseType purchaseType)
		{
			this.Equipping = equippingModel;
			this.Name = name;
			this.Description = description;
			this.ItemId = itemId;
			this.PurchaseType = purchaseType;
		}
	}

	public class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;

		public VirtualCategory(string name, List<string> goodItemIds)
		{
			this.Name = name;
			this.GoodItemIds = goodItemIds;
		}
	}
}
