// Stand-in for the 2D toolkit's UI manager: one per scene, raising OnInputUpdate every frame and finding the UI camera.
using System;
using UnityEngine;

public class tk2dUIManager : MonoBehaviour {
	private static tk2dUIManager instance;

	public event Action OnInputUpdate;
	// Raised by nothing here: the host has no scroll wheel.
	public event Action<float> OnScrollWheelChange;

	// The scene's manager, made on its own object if there is none.
	public static tk2dUIManager Instance {
		get {
			if (!Instance__NoCreate) {
				instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
			}
			return instance;
		}
	}

	// The scene's manager, or null if there is none.
	public static tk2dUIManager Instance__NoCreate {
		get {
			if (!instance) {
				instance = FindObjectOfType<tk2dUIManager>();
			}
			return instance;
		}
	}

	// Cancels the presses held on the items under item (not item itself), so a drag does not click them.
	public void OverrideClearAllChildrenPresses(tk2dUIItem item) {
		foreach (tk2dUIItem child in item.GetComponentsInChildren<tk2dUIItem>()) {
			if (child != item) {
				child.CancelPress();
			}
		}
	}

	// The main camera, else the first camera.
	public Camera GetUICameraForControl(GameObject go) {
		Camera camera = Camera.main;
		if (!camera) {
			camera = FindObjectOfType<Camera>();
		}
		return camera;
	}

	private void Update() {
		if (this.OnInputUpdate != null) {
			this.OnInputUpdate();
		}
	}
}

// Stand-in for the 2D toolkit's UI clock: the frame's time step.
public static class tk2dUITime {
	public static float deltaTime {
		get { return Time.deltaTime; }
	}
}
