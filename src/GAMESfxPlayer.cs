/*
 * Plays its single assigned clip through the scene's sound-effect controller, found at Start, when
 * PlaySFX is called.
 */
using UnityEngine;

public class GAMESfxPlayer : MonoBehaviour {
    public AudioClip clip;
    GAMESfxController sfx;

    void Start () {
        sfx = FindObjectOfType<GAMESfxController> ();
    }

    public void PlaySFX () {
        sfx.Play (clip);
    }
}
