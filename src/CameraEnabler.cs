/*
 * Switches this object's Camera off on the "PauseOn" message and back on at "PauseOff", via
 * Messenger listeners added in Start.
 */
using UnityEngine;

public class CameraEnabler : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Messenger.AddListener("PauseOn", SetPause);
		Messenger.AddListener("PauseOff", SetUnpause);
	}

	void SetPause () {
		GetComponent<Camera>().enabled = false;
	}

	void SetUnpause () {
		GetComponent<Camera>().enabled = true;
	}
}
