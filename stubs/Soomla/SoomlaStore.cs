// Stand-in for the store SDK's entry point: Initialize registers the game's IStoreAssets items in StoreInfo.
using UnityEngine;

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		public static bool Initialized { get; private set; }

		static SoomlaStore()
		{
			Engine.Resetting += delegate { Initialized = false; };
		}

		public static bool Initialize(IStoreAssets storeAssets)
		{
			if (Initialized)
			{
				Debug.LogError("SoomlaStore: already initialized");
				return false;
			}
			StoreInfo.SetStoreAssets(storeAssets);
			Initialized = true;
			Debug.Log("SoomlaStore: initialized with " + StoreInfo.ItemCount + " items (version " + storeAssets.GetVersion() + ")");
			return true;
		}

		/// <summary>The billing service runs all the time here: starting and stopping it is only logged.</summary>
		public static void StartIabServiceInBg()
		{
			Debug.Log("SoomlaStore: billing service started in background");
		}

		public static void StopIabServiceInBg()
		{
			Debug.Log("SoomlaStore: billing service stopped");
		}
	}
}
