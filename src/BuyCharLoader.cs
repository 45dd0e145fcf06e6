using UnityEngine;
using Soomla.Store;

/// <summary>
/// After a death, while characters remain unowned, the prompt offers the first open one that is.
/// Its buttons call Buy and Cancel.
/// </summary>
public class BuyCharLoader : MonoBehaviour {

	public GameObject prompt;

	private Character offer;

	public void CheckMe(int count) {
		CharacterStockController stock = FindObjectOfType<CharacterStockController>();
		if (count >= stock.chars.Length) {
			return;
		}
		foreach (Character character in stock.chars) {
			if (character.lockType == Character.LockType.Open && StoreInventory.GetItemBalance(character.id) == 0) {
				offer = character;
				prompt.SetActive(true);
				return;
			}
		}
	}

	public void Buy() {
		AnalyticsManager.BuyPromoChar(offer.name);
		prompt.SetActive(false);
		StoreInventory.BuyItem(offer.id);
	}

	public void Cancel() {
		AnalyticsManager.CancelPromo(offer.name);
		prompt.SetActive(false);
	}
}
