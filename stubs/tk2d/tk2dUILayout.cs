// Stand-in for the 2D toolkit's UI layouts: a layout's bounds, and containers keeping their items and measuring them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dUILayout : MonoBehaviour {
	// The layout's box in its own local space.
	public Vector3 bMin;
	public Vector3 bMax;

	// Raised by nothing here: no layout is reshaped.
	public event Action<Vector3, Vector3> OnReshape;
}

public class tk2dUILayoutContainer : tk2dUILayout {
	public List<tk2dUILayoutItem> layoutItems = new List<tk2dUILayoutItem>();

	public event Action OnChangeContent;

	public int ItemCount {
		get { return this.layoutItems.Count; }
	}

	// Width and height of the box spanned by the items' layout boxes, in this container's space.
	public Vector2 GetInnerSize() {
		bool any = false;
		Vector3 min = Vector3.zero;
		Vector3 max = Vector3.zero;
		foreach (tk2dUILayoutItem item in this.layoutItems) {
			if (item == null || item.layout == null) {
				continue;
			}
			Vector3 origin = this.transform.InverseTransformPoint(item.layout.transform.position);
			Vector3 itemMin = origin + item.layout.bMin;
			Vector3 itemMax = origin + item.layout.bMax;
			min = any ? Vector3.Min(min, itemMin) : itemMin;
			max = any ? Vector3.Max(max, itemMax) : itemMax;
			any = true;
		}
		return new Vector2(max.x - min.x, max.y - min.y);
	}

	protected void ContentChanged() {
		if (this.OnChangeContent != null) {
			this.OnChangeContent();
		}
	}
}

// Stand-in for the 2D toolkit's sizing container: items added to it become its children; it does not move or resize them.
public class tk2dUILayoutContainerSizer : tk2dUILayoutContainer {
	public void AddLayout(tk2dUILayout layout, tk2dUILayoutItem item) {
		item.layout = layout;
		item.gameObj = layout.gameObject;
		if (layout.transform.parent != this.transform) {
			layout.transform.SetParent(this.transform);
		}
		this.layoutItems.Add(item);
		this.ContentChanged();
	}
}

// Stand-in for the 2D toolkit's layout item: a layout held by a container, and the object it sits on.
[Serializable]
public class tk2dUILayoutItem {
	public tk2dUILayout layout;
	public GameObject gameObj;

	// An item that keeps its own size (containers here never resize items).
	public static tk2dUILayoutItem FixedSizeLayoutItem() {
		return new tk2dUILayoutItem();
	}
}
