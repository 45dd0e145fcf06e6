/*
 * Plays a randomly chosen clip from the array through the scene's sound-effect controller, found
 * at Start.
 */
using UnityEngine;

public class GAMESfxMultiPlayer : MonoBehaviour {
    public AudioClip[] clips;
    GAMESfxController sfx;

    void Start () {
        sfx = FindObjectOfType<GAMESfxController> ();
    }

    public void Play (float vol = 1) {
        // Integer Random.Range excludes its upper bound, so index runs from 0 to Length - 1.
        var index = Random.Range (0, clips.Length);
        sfx.Play (clips[index], vol);
    }
}
