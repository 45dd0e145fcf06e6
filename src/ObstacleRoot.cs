using UnityEngine;

/// <summary>
/// Marker component. ObstacleGenerator creates an "Obstacle Root" object with it if none exists.
/// </summary>
public class ObstacleRoot: MonoBehaviour {
}
