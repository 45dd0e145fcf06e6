/*
 * A pooled coin: when the player touches it, it flies toward a screen corner relative to the
 * camera and fades. It then returns to the pool and adds one money.
 */
using UnityEngine;

public class MoneyObstacle : DynamicObstacle {
	
	private Collider2D meCollider;
	
	public override void Reset() {
		base.Reset();
		// The collider and full opacity are restored here because Animation disables the collider
		// and fades the sprite before the coin is pooled again.
		if (meCollider == null) {
			meCollider = GetComponent<CircleCollider2D>();
		}
		meCollider.enabled = true;
		GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}

	protected override void OnTrigger(Collider2D other) {
		if (other.gameObject.CompareTag(PlayerController.TAG)) {
			Animation();
			SendMessage("PlaySFX");
		}
	}

	protected override void OnCollision(Collision2D other) {
		if (other.gameObject.CompareTag(PlayerController.TAG)) {
			Animation();
			SendMessage("PlaySFX");
		}
	}
	
	private void Animation() {
		meCollider.enabled = false;
		CameraController camera = GameObject.FindObjectOfType<CameraController>();
		Vector3 finalPosition = new Vector3(ScreenUtil.X, camera.transform.position.y - ScreenUtil.Y, 0);
		// The move lasts 1 s, while the fade starts at 0.4 s and lasts 0.4 s. CompleteAnimation
		// therefore runs at 0.8 s, before the move ends.
		GoTweenFlow tween = new GoTweenFlow()
			.insert(0, Go.to(transform, 1f, new GoTweenConfig().position(finalPosition).setEaseType(GoEaseType.BackIn)))
			.insert(0.4f, Go.to(GetComponent<tk2dSprite>(), 0.4f, new GoTweenConfig().colorProp("color", new Color(1, 1, 1, 0)).onComplete(CompleteAnimation)));
		tween.restart();
		tween.autoRemoveOnComplete = true;		
	}	
	
	private void CompleteAnimation(AbstractGoTween tween) {
		Remove();
		SoomlaHelper.UpdateMoney(1, true);
		UIInGameController.AddMoney();
	}
}
