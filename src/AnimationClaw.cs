/*
 * Plays the claw death animation as one tween chain, built in order by GoDown, GoUp and MoveClaw.
 * The claw drops below a clone of the player's icon and closes on it, then lifts with it, then
 * jumps to the right of the screen, turned 90 degrees. Its callback, ChangeLayer, reactivates the
 * player and calls ShowMenu, which appends more steps while the chain runs: the game-over menu and
 * the claw slide in, then the claw exits left. Open, fired when the menu arrives, plays the
 * opening animation and destroys the icon and this object.
 */
using UnityEngine;

public class AnimationClaw : MonoBehaviour
{
	private PlayerController player;
	private GameObject claw;
	private PlayerIcon icon;

	private GoTweenChain scene;

	void Awake()
	{
		gameObject.name = "Animation Claw";
	}

	public void Play(PlayerController player)
	{
		this.player = player;
		this.claw = GameObject.Find("Claw");
		this.scene = new GoTweenChain();
		this.icon = Instantiate(player.icon);

		MainController.Pause();
		this.claw.layer = 10;
		RemoveRagDoll(player);
		this.player.gameObject.SetActive(false);
		this.claw.transform.eulerAngles = Vector3.zero;

		GoDown();
		GoUp();
		MoveClaw();

		scene.restart();
		scene.autoRemoveOnComplete = true;

		AnalyticsManager.DieFrom ("claw");
	}

	void GoDown()
	{
		this.claw.transform.position = new Vector3(0f, FindObjectOfType<DeathClawObstacle>().transform.position.y, 0f);
		this.claw.transform.eulerAngles = Vector3.zero;

		this.icon.transform.position = player.transform.position;
		this.icon.transform.eulerAngles = player.transform.eulerAngles;

		// The target is 3.5 below the icon in total: 2 here plus the further 1.5. For example, an
		// icon at y = 3 gives a claw target of y = -0.5.
		Vector3 clawTarget = this.icon.transform.position + new Vector3(0f, -2f, 0f);
		clawTarget.y -= 1.5f; // cura

		this.scene
		    .append(Go.to(this.claw.transform, 0.5f, new GoTweenConfig().position(clawTarget).setEaseType(GoEaseType.Linear).onComplete(Close)))
		    .appendDelay(0.5f);
	}
	
	void GoUp()
	{
		Vector3 clawTarget = this.icon.transform.position;
		clawTarget.y += 2.5f;
		
		// Both tweens last 2 s with ExpoIn, so they move in step. The gap of 3.5 left by GoDown
		// closes to 1.5, with the claw below the icon.
		Vector3 iconTarget = this.icon.transform.position;
		iconTarget.y += 4f;
		
		this.scene
		    .append(new GoTweenFlow()
              .insert(0.0f, Go.to(this.claw.transform, 2f, new GoTweenConfig().position(clawTarget).setEaseType(GoEaseType.ExpoIn)))
		        .insert(0.0f, Go.to(this.icon.transform, 2f, new GoTweenConfig().position(iconTarget).setEaseType(GoEaseType.ExpoIn))));
	}

	void ShowMenu()
	{
		InGameMenuController.Show("UIGameOver");

		UIGameOverController gameOver = FindObjectOfType<UIGameOverController> ();
		gameOver.transform.position = new Vector3(ScreenUtil.X * 2.5f, 0f, 0f);

		this.scene
		    .append(new GoTweenFlow()
               .insert(0.0f, Go.to(this.claw.transform, 1f, new GoTweenConfig().position(new Vector3(-2f, 0.1f, 0.0f)).setEaseType(GoEaseType.ExpoOut)))
		        .insert(0.0f, Go.to(gameOver.transform, 1f, new GoTweenConfig().position(Vector3.zero).setEaseType(GoEaseType.ExpoOut).onComplete(Open))));
		
		this.scene
		    .appendDelay(0.25f)
		    .append(Go.to(this.claw.transform, 0.75f, new GoTweenConfig().position(new Vector3(-7f, 0.1f, 0.0f)).setEaseType(GoEaseType.BackIn)));
	}

	void MoveClaw()
	{
		this.scene
		    .append(Go.to(this.claw.transform, 0.001f, new GoTweenConfig().position(new Vector3(ScreenUtil.X * 2.5f - 2f, 0.1f, 0f)).rotation(new Vector3(0f, 0f, 90f)).onComplete(ChangeLayer)));
		this.scene
		    .appendDelay(0.15f);
	}
	
	void ChangeLayer(AbstractGoTween tween)
	{
		this.claw.layer = 5;
		this.player.gameObject.SetActive(true);
		ShowMenu();
	}
	
	void Close(AbstractGoTween tween)
	{
		ScreenshotController.Take(this.icon.gameObject.transform.position);
		FindObjectOfType<Bubble>().gameObject.SetActive(false);
		this.claw.GetComponent<tk2dSpriteAnimator>().Play("Claw");
	}
	
	void Open(AbstractGoTween tween)
	{
		this.claw.GetComponent<tk2dSpriteAnimator>().Play("ClawReverse");
		Destroy(this.icon.gameObject);
		Destroy(this.gameObject);
	}
	
	void RemoveRagDoll(PlayerController player)
	{
		PlayerBody body = player.GetComponentInChildren<PlayerBody>();
		if(body != null)
		{
			Destroy(body.gameObject);
		}
	}
}
