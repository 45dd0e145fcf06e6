/*
 * At start, finds the scene's DeathClawObstacle and adds a sound-effect player to its object,
 * preset with this component's clip.
 */
using UnityEngine;

public class GAMEClawObstacleAdd : MonoBehaviour {
    public AudioClip clip;

    void Start () {
        var claw = FindObjectOfType<DeathClawObstacle> ().transform.gameObject;
        var sfxPlayer = claw.AddComponent<GAMESfxPlayer> ();
        sfxPlayer.clip = clip;
    }
}
