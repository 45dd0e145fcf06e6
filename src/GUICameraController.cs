using UnityEngine;

/// <summary>
/// The camera and its first child are shown only while paused. Start needs at least one child.
/// </summary>
public class GUICameraController : MonoBehaviour {

	GameObject child;

	// Use this for initialization
	void Start () {
		child = transform.GetChild (0).gameObject;
		Messenger.AddListener("PauseOn", SetPause);
		Messenger.AddListener("PauseOff", SetUnpause);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetPause () {
		child.SetActive (true);
		GetComponent<Camera>().enabled = true;
	}

	void SetUnpause () {
		child.SetActive (false);
		GetComponent<Camera>().enabled = false;
	}
}
