using UnityEngine;
using Soomla.Store;

public class AdsAfterDeathController : MonoBehaviour {

	/// <summary>
	/// A player who has bought anything is premium and sees no ad.
	/// </summary>
	public void Ads() {
		if (StoreInventory.GetItemBalance("is_premium_user") == 0) {
			AdManager.ShowAdsVideo();
		}
	}
}
