/*
 * Activates the Google Play Games platform, then opens the achievements screen.
 */
using UnityEngine;

public class OpenGoogleAchievements : MonoBehaviour {

	private void OpenWindow()
	{
		GooglePlayGames.PlayGamesPlatform.Activate ();
		GooglePlayManager.OpenAchievements();
	}
}
