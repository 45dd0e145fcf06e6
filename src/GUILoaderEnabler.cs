/*
 * Declares empty Start and Update methods, so the component has no effect.
 */
using UnityEngine;

public class GUILoaderEnabler : MonoBehaviour {
    void Start () {
    }

    void Update () {
    }
}
