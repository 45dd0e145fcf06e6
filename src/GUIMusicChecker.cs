/*
 * Keeps one persistent music object: an instance that finds itself the only one at Start marks
 * itself boss, makes sure a GAMEMusicController is attached, and survives scene loads, while a
 * duplicate destroys its object.
 */
using UnityEngine;

public class GUIMusicChecker : MonoBehaviour {
    bool boss;
    void Start () {
        if(FindObjectsOfType<GUIMusicChecker>().Length == 1) {
            boss = true;
        }
        else if (!boss) {
            Destroy (gameObject);
        }
        else {}
        CreateMusic ();
    }

    void CreateMusic () {
        if (GetComponent<GAMEMusicController> () == null) {
            gameObject.AddComponent<GAMEMusicController> ();
        }
        DontDestroyOnLoad (gameObject);
    }

    void Update () {

    }
}
