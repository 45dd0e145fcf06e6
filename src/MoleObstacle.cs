/*
 * A pooled obstacle in which a Mole crosses from one screen edge while a MoleWall on the other
 * edge is sized from the mole's remaining distance.
 */
using UnityEngine;

public class MoleObstacle: DynamicObstacle {

	[Range(0, 1)]
	public float speedInUnderground;
	
	private Mole mole;
	
	private MoleWall wall;
	
	private float length;
	
	private ParticleSystem particle;

	private void Awake() {
		particle = GetComponentInChildren<ParticleSystem>();
	}
	
	public override void Reset() {
		base.Reset();
		// Random.Range(-1, 1) on ints yields -1 or 0, and Mathf.Sign(0) is 1, so side is -1 or 1.
		float side = Mathf.Sign(Random.Range(-1, 1));
		length = Mathf.Abs(ScreenUtil.Width);
		transform.position = new Vector3(0, transform.position.y, 0);
		mole = GetComponentInChildren<Mole>();
		mole.SetSide(side);
		mole.SetDistance(length * 2f);
		mole.SetSpeed(seed);
		mole.gameObject.transform.localPosition = new Vector3(length * side, 0, 0);
		wall = GetComponentInChildren<MoleWall>();
		wall.Reset();
		// The wall goes on the opposite edge, 1.25 further out, and is mirrored by side.
		wall.gameObject.transform.localPosition = new Vector3(-side * length + 1.25f * -side, 0, 0);
		wall.gameObject.transform.localScale = new Vector3(side, 1, 1);
	}
	
	public override void Remove() {
		particle.Pause();
		base.Remove();
	}

	protected override void OnUpdate() {
		if (mole.IsDone()) {
			Remove();
		} else {
			if (MainController.isPause) {
				return;
			}
			
			if (limit.Down < mole.transform.position.y) {
				mole.Refresh();
				// Sets the wall to the mole's distance divided by twice the screen width, clamped
				// to 0..1 by MoleWall.Length.
				wall.Length = mole.GetDistance() / (length * 2);
				if (!particle.isPlaying) {
					particle.Play();
				}
			}
		}
	}

	protected override void OnCollision(Collision2D other) {
		GooglePlayManager.AddCatched("achievement_mole_hit", 1);
	}
}
