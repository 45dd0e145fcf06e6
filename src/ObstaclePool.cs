/*
 * Marker type that ObstacleGenerator finds, or creates when none exists.
 */
using UnityEngine;

public class ObstaclePool: MonoBehaviour {
}
