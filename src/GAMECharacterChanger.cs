/*
 * Declares two parameterless methods, Start and UpdateChar, both with empty bodies.
 */
using UnityEngine;

public class GAMECharacterChanger : MonoBehaviour {
    void Start () {
    }

    void UpdateChar () {

    }
}
