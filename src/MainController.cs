using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the game: drives every Updatable while neither paused nor dead. Needs a Restartable on its
/// object to receive Restart.
/// </summary>
public class MainController : MonoBehaviour {

	public static bool isPause;
	public static bool isDead;

	private List<UpdatableMethod> updatables;

	public bool IsPaused {
		get { return isPause; }
	}

	public static void Pause() {
		isPause = !isPause;
		Messenger.Broadcast(isPause ? Events.PauseOn : Events.PauseOff);
	}

	public static void SetDead() {
		isDead = true;
	}

	/// <summary>
	/// The run is held as dead until the first Restart has set every part up.
	/// </summary>
	private void Start() {
		isDead = true;
		updatables = Updatable.All(true);
		Restartable.Invoke();
	}

	private void Update() {
		if (!isPause && !isDead) {
			Updatable.Refresh(updatables, Time.deltaTime);
		}
	}

	public void Restart() {
		isDead = false;
		InGameMenuController.Show(string.Empty);
		if (isPause) {
			Pause();
		}
		FindObjectOfType<TouchDigging>().canDig = true;
		FindObjectOfType<AnimationTutorial>().Play();
	}
}
