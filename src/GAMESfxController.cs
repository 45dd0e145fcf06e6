/*
 * Plays one-shot clips on this object's AudioSource at the saved effects volume (1 minus the
 * preference) times a per-call factor.
 */
using UnityEngine;

public class GAMESfxController : MonoBehaviour {
    float volume;
    AudioSource sfx;

    public void Start () {
        volume = 1 - PlayerPrefs.GetFloat ("VolumeSFX");
        sfx = GetComponent<AudioSource> ();
    }

    public void ForceUpdateVolume (float value) {
        volume = value;
    }

    /// <summary>
    /// Example: an effects volume of 0.8 and a vol of 0.5 play the clip at 0.4.
    /// </summary>
    public void Play (AudioClip clip, float vol = 1) {
        sfx.PlayOneShot (clip, volume * vol);
    }
}
