// Stand-in for the 2D toolkit's scroll bar: a value 0..1 that raises OnScroll when it changes, stepped by the fixed scroll buttons.
using System;
using UnityEngine;

public class tk2dUIScrollbar : MonoBehaviour {
	// How much one ScrollUpFixed or ScrollDownFixed moves the value.
	private const float FixedScrollStep = 0.1f;

	[SerializeField]
	private float percent;

	public event Action<tk2dUIScrollbar> OnScroll;

	public float Value {
		get { return this.percent; }
		set {
			float newPercent = Mathf.Clamp01(value);
			if (newPercent != this.percent) {
				this.percent = newPercent;
				if (this.OnScroll != null) {
					this.OnScroll(this);
				}
			}
		}
	}

	public void SetScrollPercentWithoutEvent(float newScrollPercent) {
		this.percent = Mathf.Clamp01(newScrollPercent);
	}

	public void ScrollUpFixed() {
		this.Value -= FixedScrollStep;
	}

	public void ScrollDownFixed() {
		this.Value += FixedScrollStep;
	}
}
