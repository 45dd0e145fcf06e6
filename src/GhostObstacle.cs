/*
 * A pooled obstacle that ends the run on touch: the player's first contact, by collision or
 * trigger, marks the run dead, plays the ghost animation and counts an achievement.
 */
using UnityEngine;

public class GhostObstacle : DynamicObstacle {

	public override void Reset() {
		base.Reset();
		// AnimationGhost turns the collider off, so a pooled ghost gets it back here.
		GetComponent<Collider2D>().enabled = true;
	}

	protected override void OnCollision(Collision2D other) {
		Catch(other.gameObject);
	}

	protected override void OnTrigger(Collider2D other) {
		Catch(other.gameObject);
	}

	private void Catch(GameObject other) {
		// The isDead check keeps a later contact from counting twice.
		if (other.CompareTag(PlayerController.TAG) && !MainController.isDead) {
			MainController.SetDead();
			new GameObject().AddComponent<AnimationGhost>().Play(GameObject.FindObjectOfType<PlayerController>(), this);
			GooglePlayManager.AddCatched("achievement_death_from_ghost", 1);
		}
	}
}
