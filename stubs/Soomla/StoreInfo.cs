// Stand-in for the store SDK's catalogue: the items and categories registered by SoomlaStore.Initialize, looked up by id.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public static class StoreInfo
	{
		static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		static readonly List<VirtualCategory> categories = new List<VirtualCategory>();

		static StoreInfo()
		{
			Engine.Resetting += delegate {
				items.Clear();
				categories.Clear();
			};
		}

		internal static int ItemCount { get { return items.Count; } }

		internal static void SetStoreAssets(IStoreAssets assets)
		{
			Register(assets.GetCurrencies());
			Register(assets.GetGoods());
			Register(assets.GetCurrencyPacks());
			if (assets.GetCategories() != null)
				categories.AddRange(assets.GetCategories());
		}

		static void Register(VirtualItem[] list)
		{
			if (list == null)
				return;
			foreach (VirtualItem item in list)
			{
				if (items.ContainsKey(item.ItemId))
					Debug.LogError("StoreInfo: item id " + item.ItemId + " is listed twice");
				items[item.ItemId] = item;
			}
		}

		/// <summary>The registered item with this id, or null (with an error logged) when the store does not know it.</summary>
		internal static VirtualItem GetItemByItemId(string itemId)
		{
			VirtualItem item;
			if (itemId != null && items.TryGetValue(itemId, out item))
				return item;
			Debug.LogError("StoreInfo: no item with id " + itemId + (SoomlaStore.Initialized ? string.Empty : " (store not initialized)"));
			return null;
		}

		public static VirtualCategory GetCategoryForVirtualGood(string goodItemId)
		{
			foreach (VirtualCategory category in categories)
				if (category.GoodItemIds != null && category.GoodItemIds.Contains(goodItemId))
					return category;
			Debug.LogError("StoreInfo: no category holds the good " + goodItemId);
			return null;
		}
	}
}
