// Stand-in for the 2D toolkit's UI mask: hides what lies behind it when drawn; nothing is drawn here, so only enabled matters.
using UnityEngine;

public class tk2dUIMask : MonoBehaviour {
}
