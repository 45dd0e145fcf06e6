using UnityEngine;

/// <summary>
/// The claw above the view. Not pooled: WallController adds it to the "Claw" wall.
/// </summary>
public class DeathClawObstacle : DynamicObstacle {

	protected override void OnCollision(Collision2D other) {
		Catch(other.gameObject);
	}

	protected override void OnTrigger(Collider2D other) {
		Catch(other.gameObject);
	}

	private void Catch(GameObject other) {
		if (other.CompareTag(PlayerController.TAG) && !MainController.isDead) {
			MainController.SetDead();
			new GameObject().AddComponent<AnimationClaw>().Play(GameObject.FindObjectOfType<PlayerController>());
			GooglePlayManager.AddCatched("achievement_death_from_claw", 1);
			SendMessage("PlaySFX");
		}
	}
}
