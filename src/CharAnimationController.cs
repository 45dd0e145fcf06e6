/*
 * Whenever nothing is playing, starts a random clip from the animator library and holds it paused
 * for three seconds before resuming.
 */
using UnityEngine;
using System.Collections;

public class CharAnimationController : MonoBehaviour {

	public bool isAnimation;
	public int currentAnimation;
	public tk2dSpriteAnimator anim;

	void Start () {
		anim = GetComponent<tk2dSpriteAnimator>();
	}
	
	void Update ()
    {
		if (!anim.Playing)
        {
			// Random.Range with int bounds excludes the maximum, so the index always falls inside
			// the clip array.
			currentAnimation = Random.Range(0,anim.Library.clips.Length);
            StartCoroutine(WaitToAnim(currentAnimation));
        }
        isAnimation = anim.Playing;
	}
	
	IEnumerator WaitToAnim(int id)
    {
		anim.Play(anim.Library.clips[id]);
		anim.Pause();
		yield return new WaitForSeconds(3f);
		anim.Resume();
	}
}
