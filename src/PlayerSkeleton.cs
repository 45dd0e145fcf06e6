/*
 * Empty component type; PlayerController's Awake throws when none is assigned.
 */
using UnityEngine;

public class PlayerSkeleton: MonoBehaviour {
}
