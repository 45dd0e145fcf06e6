/*
 * A rock whose sprite and polygon collider points are scaled together by seed, so seed 2 doubles
 * both.
 */
using UnityEngine;

public class RockObstacle: DynamicObstacle {
	
	protected override void Initialization() {
		tk2dSprite tSprite = GetComponent<tk2dSprite>();
		Vector2[] seedPoints = GetComponent<PolygonCollider2D>().points;
		
		base.Initialization();
		tSprite.scale = new Vector3(seed, seed, 1);
		
		for (int i = 0; i < seedPoints.Length; i++) {
			seedPoints[i] *= seed;
		}
		GetComponent<PolygonCollider2D>().points = seedPoints;
	}
}
