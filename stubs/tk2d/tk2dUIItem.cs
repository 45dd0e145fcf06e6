// Stand-in for the 2D toolkit's UI button: press, move and release by the host raise its events and send its click message.
using System;
using UnityEngine;

// Where the finger pressing an item is, in screen pixels.
public class tk2dUITouch {
	public Vector2 position;
}

public class tk2dUIItem : MonoBehaviour {
	public GameObject sendMessageTarget;
	// Sent to sendMessageTarget on a click (with this item as the argument) when both are set.
	public string SendMessageOnClickMethodName = string.Empty;

	private readonly tk2dUITouch touch = new tk2dUITouch();
	private bool pressed;

	public event Action OnDown;
	public event Action OnRelease;
	public event Action OnClick;
	public event Action OnHoverOver;
	public event Action OnHoverOut;

	public tk2dUITouch Touch {
		get { return this.touch; }
	}

	// Host: a finger goes down on the item at the screen pixel. Items that are disabled or on an inactive object
	// get no input.
	public void Press(Vector2 screenPos) {
		if (!this.enabled || !this.gameObject.activeInHierarchy) {
			return;
		}
		this.touch.position = screenPos;
		this.pressed = true;
		if (this.OnDown != null) {
			this.OnDown();
		}
	}

	// Host: the finger moves to the screen pixel.
	public void Move(Vector2 screenPos) {
		this.touch.position = screenPos;
	}

	// Host: the finger lifts; a held press becomes a click. Nothing happens if no press is held.
	public void Release() {
		if (!this.pressed) {
			return;
		}
		this.CancelPress();
		if (this.OnClick != null) {
			this.OnClick();
		}
		if (this.sendMessageTarget != null && !string.IsNullOrEmpty(this.SendMessageOnClickMethodName)) {
			this.sendMessageTarget.SendMessage(this.SendMessageOnClickMethodName, this, SendMessageOptions.RequireReceiver);
		}
	}

	// Host: a tap where the touch last was.
	public void Click() {
		this.Press(this.touch.position);
		this.Release();
	}

	// Ends a press without a click (a drag over a scroll area took the finger).
	internal void CancelPress() {
		if (!this.pressed) {
			return;
		}
		this.pressed = false;
		if (this.OnRelease != null) {
			this.OnRelease();
		}
	}
}

// Stand-in for the 2D toolkit's UI control base: its helper that shows or hides an object.
public class tk2dUIBaseItemControl : MonoBehaviour {
	public static void ChangeGameObjectActiveState(GameObject go, bool isActive) {
		if (go.activeSelf != isActive) {
			go.SetActive(isActive);
		}
	}
}
