using UnityEngine;

/// <summary>
/// The in-game display: the run's points and the coins including those cached during the run.
/// </summary>
public class UIInGameController : MonoBehaviour {

	public tk2dTextMesh points;

	public tk2dTextMesh money;

	private void Start() {
		money.text = SoomlaHelper.UpdateMoney().ToString();
	}

	private void Update() {
		points.text = PlayerController.Points.ToString();
	}

	public static void AddMoney() {
		FindObjectOfType<UIInGameController>().money.text = SoomlaHelper.UpdateMoney(0, true).ToString();
	}
}
