using UnityEngine;

/// <summary>
/// The view's limits in world space, read from the main camera each time, so they follow it down.
/// An earth chunk is a square of the 720-pixel design width (7.2 units) at scale 1.
/// </summary>
public class LimitBlock
{
	private const float DESIGN_WIDTH = 7.2f;
	private const float DESIGN_ASPECT = 1280f / 720f;

	private static LimitBlock instance;

	private Camera camera;

	public static LimitBlock GetInstance()
	{
		if(instance == null)
		{
			instance = new LimitBlock();
		}
		return instance;
	}

	public float Up
	{
		get { return this.View(1f).y; }
	}

	public float Down
	{
		get { return this.View(0f).y; }
	}

	public float Multiplier
	{
		get { return Mathf.Max(1f, (this.Up - this.Down) / this.Width / DESIGN_ASPECT); }
	}

	public float Scale
	{
		get { return this.Width / DESIGN_WIDTH; }
	}

	public float Spawn
	{
		get { return -this.Width; }
	}

	private float Width
	{
		get { return this.View(1f, 1f).x - this.View(0f, 0f).x; }
	}

	private Vector3 View(float y, float x = 0.5f)
	{
		// Cached because the main camera is disabled while paused; found again after a scene load.
		if(this.camera == null)
		{
			this.camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		}
		return this.camera.ViewportToWorldPoint(new Vector3(x, y, 0f));
	}
}
