using System.IO;
using UnityEngine;

public static class ScreenshotController {

	/// <summary>
	/// Nothing renders here, so the picture of the view around position is a blank one of the
	/// view's size times scale.
	/// </summary>
	public static void Take(Vector3 position, Camera camera = null, GameObject canvas = null, int scale = 1) {
		Texture2D picture = new Texture2D(Screen.width * scale, Screen.height * scale);
		File.WriteAllBytes(ScreenShotName(), picture.EncodeToPNG());
	}

	public static string ScreenShotName() {
		return Application.persistentDataPath + Events.FILEPATH;
	}
}
