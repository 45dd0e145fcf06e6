/*
 * Plays the assigned clip through the shared sound-effect controller whenever a "click" message is
 * broadcast.
 */
using UnityEngine;

public class GAMEButtonListener : MonoBehaviour {
    public GAMESfxController sfx;
    public AudioClip clip;

    void Start () {
        Messenger.AddListener ("click", Click);
    }
    void Click () {
        sfx.Play (clip);
    }
}
