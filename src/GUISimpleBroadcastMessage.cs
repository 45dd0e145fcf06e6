/*
 * CALL broadcasts the configured message string through Messenger to its listeners.
 */
using UnityEngine;

public class GUISimpleBroadcastMessage : MonoBehaviour {
    public string message;

    void CALL () {
        Messenger.Broadcast (message);
    }
}
