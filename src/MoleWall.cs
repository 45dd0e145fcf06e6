/*
 * Each frame, sizes a tiled sprite 118 high and Length (clamped to 0..1) times 100 times the
 * screen width wide. Reset restores full width.
 */
using UnityEngine;

public class MoleWall : MonoBehaviour {

	private tk2dTiledSprite tiles;
	
	private float length;

	private float width;
	
	private void Start() {
		width = ScreenUtil.Width * 100;
		tiles = GetComponent<tk2dTiledSprite>();
	}
	
	public void Reset() {
		Length = 1;
	}
	
	public float Length {
		get { return length; }
		set { length = Mathf.Max(Mathf.Min(value, 1), 0); }
	}
	
	private void Update() {
		if (tiles != null) {
			tiles.dimensions = new Vector2(length * width, 118);
		} else {
			tiles = GetComponent<tk2dTiledSprite>();
		}
	}
}
