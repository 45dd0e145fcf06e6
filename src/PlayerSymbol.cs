using UnityEngine;

/// <summary>
/// Empty component type held in a PlayerController field.
/// </summary>
public class PlayerSymbol: MonoBehaviour {
}
