/*
 * Unloads unused assets and loads the "Game" scene asynchronously, holding activation until
 * progress reaches 0.9 while a sliced sprite grows as a progress bar.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoadingController : MonoBehaviour 
{
	public AsyncOperation async;
	public GameObject ready;
	public tk2dSlicedSprite indicator;
	public bool isReady = false;

	private float loading = 0;

	IEnumerator LoadCor(int level)
	{
		loading = 0;
		/* unload Resources() & collect garbage */
		Resources.UnloadUnusedAssets();
		GC.Collect();

		async = Application.LoadLevelAsync("Game");
		async.allowSceneActivation = false;

		while(!isReady)
		{
			loading = Mathf.Max(async.progress, loading);

			// For example, progress 0.5 gives Lerp(128, 590, 0.6), about 405 wide; the next line
			// keeps the bar from shrinking.
			float width = Mathf.Lerp(128, 590, (loading + 0.1f));

			indicator.dimensions = new Vector2(Mathf.Max(width, indicator.dimensions.x), indicator.dimensions.y);

			isReady = async.progress == 0.9f;

			yield return new WaitForEndOfFrame();
		}

		async.allowSceneActivation = true;
	}

	void OnEnable()
	{

		StartCoroutine(LoadCor(1));
	}
}
