using UnityEngine;
using Soomla.Store;

/// <summary>
/// Watches the run's points and raises requestNewRecord once they pass the stored best score.
/// </summary>
public class BestScore : MonoBehaviour {

	public static bool requestNewRecord;

	private void Update() {
		if (PlayerController.Points > StoreInventory.GetItemBalance("bestscore")) {
			requestNewRecord = true;
		}
	}
}
