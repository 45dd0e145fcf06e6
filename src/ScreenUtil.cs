using UnityEngine;

/// <summary>
/// Screen util.
/// </summary>
public class ScreenUtil
{
	private static Rect screen;

	public static Rect Screen
	{
		get { return screen; }
	}

	private static float x = 0;
	public static float X
	{
		get { return x; }
	}

	private static float y;
	public static float Y
	{
		get { return y; }
	}

	private static float width;
	public static float Width
	{
		get { return width; }
	}

	private static float height;
	public static float Height
	{
		get { return height; }
	}

	private static bool init = false;
	public static bool IsInit
	{
		get { return init; }
	}

	/// <summary>
	/// Init the specified camera.
	/// </summary>
	/// <param name="camera">Camera.</param>
	public static void Init (Camera camera)
	{
		// Until Init runs, every value stays zero; IsInit tells callers whether it has run.
		init = true;
		// Screen pixel (0, 0) at depth 1 gives the world position of the bottom-left corner.
		Vector3 point = camera.ScreenToWorldPoint (Vector3.forward);
		x = point.x;
		y = point.y;
		screen.x = point.x;
		screen.y = point.y;

		// The top-right pixel gives the world position of the top-right corner.
		point = camera.ScreenToWorldPoint (new Vector3 (UnityEngine.Screen.width, UnityEngine.Screen.height, 0));
		// Width and height are absolute values and are never negative.
		screen.width = Mathf.Abs (point.x);
		screen.height = Mathf.Abs (point.y);
		width = screen.width;
		height = screen.height;
	}
}
