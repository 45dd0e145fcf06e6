using UnityEngine;

/// <summary>
/// The in-game display: the run's points and the coins including those cached during the run. Needs
/// a Restartable on its object to read the balance at the start of each run.
/// </summary>
public class UIInGameController : MonoBehaviour {

	public tk2dTextMesh points;

	public tk2dTextMesh money;

	private void Restart() {
		money.text = SoomlaHelper.UpdateMoney().ToString();
	}

	private void Update() {
		points.text = PlayerController.Points.ToString();
	}

	public static void AddMoney() {
		FindObjectOfType<UIInGameController>().money.text = SoomlaHelper.UpdateMoney(0, true).ToString();
	}
}
