using UnityEngine;

/// <summary>
/// Base of the pooled obstacles: picks a seed in [minSeed, maxSeed] on each Reset and forwards the
/// engine's messages to the virtual hooks.
/// </summary>
public class DynamicObstacle : MonoBehaviour {

	public float seed;

	public float minSeed = 1f;

	public float maxSeed = 1f;

	protected LimitBlock limit;

	private bool initialized;

	public virtual void Reset() {
		seed = Random.Range(minSeed, maxSeed);
	}

	/// <summary>
	/// Leaves the "Obstacle Root" for the pool, so the generator checks the next obstacle.
	/// </summary>
	public virtual void Remove() {
		gameObject.SetActive(false);
		transform.SetParent(FindObjectOfType<ObstaclePool>().transform);
	}

	private void Update() {
		// Once, after the first Reset has picked the seed.
		if (!initialized) {
			initialized = true;
			Initialization();
		}
		OnUpdate();
	}

	private void OnCollisionEnter2D(Collision2D other) {
		OnCollision(other);
	}

	private void OnTriggerEnter2D(Collider2D other) {
		OnTrigger(other);
	}

	protected virtual void OnUpdate() {
	}

	protected virtual void OnCollision(Collision2D other) {
	}

	protected virtual void OnTrigger(Collider2D other) {
	}

	protected virtual void Initialization() {
		limit = LimitBlock.GetInstance();
	}
}
