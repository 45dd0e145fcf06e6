using UnityEngine;

/// <summary>
/// Runs across from its side toward the other one, laying a tunnel piece every spacing units.
/// </summary>
public class Mole : MonoBehaviour {

	public float spacing = 0.5f;

	private float side;

	private float distance;

	private float speed;

	private float laid;

	/// <summary>
	/// Shared, so moles take the pool's pieces in turn.
	/// </summary>
	private static int next;

	public void SetSide(float side) {
		this.side = side;
	}

	public void SetDistance(float distance) {
		this.distance = distance;
		laid = distance;
	}

	public void SetSpeed(float speed) {
		this.speed = speed;
	}

	public float GetDistance() {
		return distance;
	}

	public bool IsDone() {
		return distance <= 0;
	}

	public void Refresh() {
		float step = Mathf.Min(speed * Time.deltaTime, distance);
		transform.localPosition = transform.localPosition + new Vector3(-side * step, 0, 0);
		distance -= step;
		if (laid - distance >= spacing) {
			laid = distance;
			Lay();
		}
	}

	private void Lay() {
		MoleTonnelController pool = FindObjectOfType<MoleTonnelController>();
		if (pool != null && pool.tonnels.Length > 0) {
			GameObject tonnel = pool.tonnels[next++ % pool.tonnels.Length];
			tonnel.SetActive(true);
			tonnel.GetComponent<TonnelPathController>().Place(transform.position);
		}
	}
}
