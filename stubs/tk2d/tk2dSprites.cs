// Stand-in for the 2D toolkit's sprites: sprite id, colour, scale, sorting order and bounds, kept in a MeshFilter's mesh.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	[SerializeField]
	private Color _color = new Color(1f, 1f, 1f, 1f);
	[SerializeField]
	private Vector3 _scale = new Vector3(1f, 1f, 1f);
	[SerializeField]
	private int _spriteId;
	[SerializeField]
	private int _sortingOrder;

	// The mesh this sprite writes; a copy made by Instantiate makes its own instead of sharing the original's.
	private Mesh mesh;

	public Color color {
		get { return this._color; }
		set { this._color = value; }
	}

	public Vector3 scale {
		get { return this._scale; }
		set {
			this._scale = value;
			this.UpdateMesh();
		}
	}

	public int SortingOrder {
		get { return this._sortingOrder; }
		set { this._sortingOrder = value; }
	}

	public int spriteId {
		get { return this._spriteId; }
	}

	// The sprite shown: its bounds at scale 1.
	public tk2dSpriteDefinition CurrentSprite {
		get { return new tk2dSpriteDefinition(new Bounds(Vector3.zero, this.LocalSize())); }
	}

	public void SetSprite(int newSpriteId) {
		this._spriteId = newSpriteId;
		this.UpdateMesh();
	}

	// Chosen by name: the id is unknown without a collection, so it becomes -1.
	public void SetSprite(string spriteName) {
		this._spriteId = -1;
		this.UpdateMesh();
	}

	// Bounds in the sprite's local space: the art's bounds multiplied by scale (the same as its mesh's bounds).
	public Bounds GetBounds() {
		Vector3 size = Vector3.Scale(this.LocalSize(), this._scale);
		return new Bounds(Vector3.zero, new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
	}

	// There is no sprite collection here: every sprite's art is blank and one world unit square at scale 1.
	protected virtual Vector3 LocalSize() {
		return new Vector3(1f, 1f, 0f);
	}

	protected void Awake() {
		this.UpdateMesh();
	}

	// Keeps the MeshFilter's mesh bounds equal to GetBounds, adding the MeshFilter if the object has none.
	protected void UpdateMesh() {
		MeshFilter filter = this.GetComponent<MeshFilter>();
		if (filter == null) {
			filter = this.gameObject.AddComponent<MeshFilter>();
		}
		if (this.mesh == null || filter.sharedMesh != this.mesh) {
			this.mesh = new Mesh();
			filter.sharedMesh = this.mesh;
		}
		this.mesh.bounds = this.GetBounds();
	}
}

public class tk2dSprite : tk2dBaseSprite {
}

// The sliced and tiled sprites: a sprite whose size is its dimensions (pixels, 100 to a world unit).
public abstract class tk2dDimensionedSprite : tk2dBaseSprite {
	[SerializeField]
	private Vector2 _dimensions = new Vector2(100f, 100f);

	public Vector2 dimensions {
		get { return this._dimensions; }
		set {
			this._dimensions = value;
			this.UpdateMesh();
		}
	}

	protected override Vector3 LocalSize() {
		return new Vector3(this._dimensions.x / 100f, this._dimensions.y / 100f, 0f);
	}
}

// Stand-in for the 2D toolkit's sliced sprite: a sprite stretched to its dimensions.
public class tk2dSlicedSprite : tk2dDimensionedSprite {
}

// Stand-in for the 2D toolkit's tiled sprite: a sprite repeated over its dimensions.
public class tk2dTiledSprite : tk2dDimensionedSprite {
}

// Stand-in for the 2D toolkit's sprite definition: a sprite's bounds at scale 1.
public class tk2dSpriteDefinition {
	private readonly Bounds bounds;

	public tk2dSpriteDefinition(Bounds bounds) {
		this.bounds = bounds;
	}

	public Bounds GetBounds() {
		return this.bounds;
	}
}
