/*
 * Base for hooks the generator runs on each newly placed obstacle.
 */
using UnityEngine;

public abstract class ObstacleGeneratorFilter : MonoBehaviour {
	public abstract void apply(DynamicObstacle item);
}
