/*
 * Empty component type; SetBody clones prefabs of it under the player.
 */
using UnityEngine;

public class PlayerBody: MonoBehaviour {
}
