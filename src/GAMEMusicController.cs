/*
 * Holds one looping background-music AudioSource in static fields, so Pause and Resume work
 * without an instance, and sets its volume from the saved music preference, stored inverted. Start
 * disables the source; Update re-enables and starts it only while the Menu scene is loaded.
 */
using UnityEngine;

public class GAMEMusicController : MonoBehaviour {
    public static AudioSource music;
    public static float volume;

    public void UpdateVolume () {
        // The preference is inverted: a saved 0.25 gives volume 0.75, and a saved 0 gives full
        // volume.
        volume = 1 - PlayerPrefs.GetFloat ("VolumeMusic");
        if (music == null)
            music = GetComponent<AudioSource> ();
        music.volume = volume;
    }

    /// <summary>
    /// Sets the volume directly without reading the preference; music must already be assigned, by
    /// Start or UpdateVolume.
    /// </summary>
    public void ForceUpdateVolume (float value) {
        volume = value;
        music.volume = volume;
    }

    void Start () {
        music = GetComponent<AudioSource> ();

        music.enabled = false;

        if (music.isPlaying == false && music.enabled == true)
            music.Play ();

        music.loop = true;

        UpdateVolume ();

        music.volume = volume;
    }

    public static void Pause () {
        music.Pause ();
    }

    public static void Resume () {

        if (music.isPlaying == false && music.enabled == true)
            music.Play ();
    }

    void Restart () {
        if (music.isPlaying == false && gameObject.activeInHierarchy == true)
            music.Play ();
    }

    void Update () {
        if (Application.loadedLevelName == "Menu") {
            if (music == null)
                music = GetComponent<AudioSource> ();

            if (music.isPlaying == false && music.enabled == true)
                music.Play ();

            if (music.enabled == false)
                music.enabled = true;
        }
    }
}
