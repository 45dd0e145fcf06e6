using UnityEngine;

/// <summary>
/// Pays the wheel's prize and shows it in the wheel's prizeWindow, hidden again when the wheel opens.
/// </summary>
public class GAMEWheelOfFortunePrizeShower : MonoBehaviour {

	public tk2dTextMesh prizeText;

	private void OnEnable() {
		GetComponent<GUIWheelOfFortune>().prizeWindow.SetActive(false);
	}

	public void ShowPrizeMoney(int amount) {
		SoomlaHelper.UpdateMoney(amount);
		Show("+" + amount);
	}

	public void ShowPrizeChar() {
		CharacterStockController stock = FindObjectOfType<CharacterStockController>();
		// Draws until it hits an open character, as the prize machine does.
		int id;
		do {
			id = Random.Range(0, stock.chars.Length);
		} while (stock.chars[id].lockType != Character.LockType.Open);
		stock.WinChar(id);
		GooglePlayManager.AddCatched("achievement_char_win", 1);
		Show(stock.chars[id].name);
	}

	private void Show(string prize) {
		prizeText.text = prize;
		GetComponent<GUIWheelOfFortune>().prizeWindow.SetActive(true);
		GUIWheelOfFortune.isUsed = true;
	}
}
