using UnityEngine;

public class GAMEClawObstacleAdd : MonoBehaviour {
    public AudioClip clip;

    void Start () {
        // Needs a DeathClawObstacle in the scene when this starts.
        var GO = FindObjectOfType<DeathClawObstacle> ().transform.gameObject;
        var SFX = GO.AddComponent<GAMESfxPlayer> ();
        SFX.clip = clip;
    }
}
