/*
 * Removes a new rock placed too near the last kept one. For example, rocks 6 units apart with seed
 * 2 give 6/2/1.5 = 2, which is under 4, so the new rock is removed.
 */
using UnityEngine;

[System.Serializable]
public class RockObstacleFilter : ObstacleGeneratorFilter {
	
	public float minimalDistance = 4;
	
	private DynamicObstacle previous;

	public override void apply(DynamicObstacle obstacle) {
		if (obstacle.GetComponent<RockObstacle>()) {
			if (previous != null && previous != obstacle) {
				float distance = Vector2.Distance(previous.transform.position, obstacle.transform.position) / obstacle.GetComponent<RockObstacle>().seed / 1.5f;
				if (distance < minimalDistance) {
					obstacle.Remove();
					return;
				}
			}
			previous = obstacle;
		}
	}
}
