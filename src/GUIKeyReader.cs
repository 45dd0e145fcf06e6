/*
 * Polls keys each frame: Escape, like an "exit" broadcast, quits the application; Space sets
 * clearAll on the scene's SoomlaValueReset; Q shows the current character in an error message. A
 * touch while the first-run tracker reports zero runs calls its Start again.
 */
using UnityEngine;
using System.Collections;

public class GUIKeyReader : MonoBehaviour {
    const string EXIT_MESSAGE_EN = "EXIT?";
    const string EXIT_MESSAGE_RU = "ВЫЙТИ ИЗ ИГРЫ?";

    IEnumerator TTE;
    public MENUCheckFirstLaunch firstRun;
    public tk2dTextMesh currentLang;

    void Start () {
        Messenger.AddListener ("exit", Exit);
    }

    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            Exit ();
        }

        // GetKey is true on every frame the key is held, not once per press.
        if (Input.GetKey (KeyCode.Space)) {
            FindObjectOfType<SoomlaValueReset> ().clearAll = true;
        }

        if (Input.GetKey (KeyCode.Q)) {
            TryToShowShar ();
        }
        if (Input.touchCount > 0 && firstRun.runs == 0) {
            firstRun.Start ();
        }
    }

    void Exit () {
        Application.Quit ();
    }

    void TryToShowShar () {
        GUIErrorMessage.ShowMessage (CharacterStockController.GetCurrentChar (), "current char");
    }
}
