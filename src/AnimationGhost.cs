/*
 * Plays the ghost death animation as one tween chain built in Play. With its collider and
 * component disabled, the ghost shrinks onto a clone of the player's icon, then grows while the
 * icon fades to half alpha. Next, both move to x = 0 and scale up: AddSkeleton reactivates the
 * player with a skeleton child as that step starts, and TakeShot fires when it ends. Both then
 * rise to the LimitBlock's Up edge. A final empty tween calls Complete, which restores and removes
 * the ghost and shows the game-over menu.
 */
using UnityEngine;

public class AnimationGhost : MonoBehaviour
{
    private PlayerController player;
    private DynamicObstacle ghost;
    private PlayerIcon icon;
    private LimitBlock limit;

	private GoTweenChain scene;

	void Awake()
	{
		gameObject.name = "Animation Ghost";
	}

	public void Play(PlayerController player, DynamicObstacle obstacle)
	{
		this.player = player;
		this.ghost = obstacle;
		this.icon = Instantiate(player.icon);
		this.scene = new GoTweenChain();
		this.limit = LimitBlock.GetInstance();

		MainController.Pause();

        FindObjectOfType<Bubble>().gameObject.SetActive(false);
		
		RemoveRagDoll(player);
		this.ghost.GetComponent<Collider2D>().enabled = false;
		
		this.icon.transform.position = player.transform.position;
	    this.icon.transform.eulerAngles = player.transform.eulerAngles;
	
		this.player.enabled = false;
		this.ghost.enabled = false;
	    this.player.gameObject.SetActive(false);
		
		Vector3 small = new Vector3(0.8f, 0.8f, 0.8f);
		this.scene
		    .append(Go.to(this.ghost.transform, 0.3f, new GoTweenConfig()
		                  .vector3Prop("localScale", small)
		                  .position(this.icon.transform.position).setEaseType(GoEaseType.BackOut)));
		
		Vector3 high = new Vector3(1.4f, 1.4f, 1.4f);
		GoTweenFlow flow = new GoTweenFlow();
		flow
		    .insert(0.0f, Go.to(this.ghost.transform, 0.4f, new GoTweenConfig()
		                        .vector3Prop("localScale", high)
		                        .setEaseType(GoEaseType.Linear)))
		    .insert(0.0f, Go.to(this.icon.GetComponent<tk2dSprite>(), 0.4f, new GoTweenConfig()
		                        .colorProp("color", new Color(1f, 1f, 1f, 0.5f))
		                        .setEaseType(GoEaseType.Linear)));
		this.scene.append(flow);

		Vector3 higher = new Vector3(2f, 2f, 2f);
		flow = new GoTweenFlow();
		// Both target positions read the ghost's y now, while the chain is built, not when this
		// step runs. A ghost at y = -4 sends both to (0, -4, 0).
		flow.insert(0.0f, Go.to(this.ghost.transform, 0.6f, new GoTweenConfig()
		                 .vector3Prop("localScale", higher)
		                 .setEaseType(GoEaseType.ExpoIn)
		                 .vector3Prop("position", new Vector3(0f, this.ghost.transform.position.y, 0f))
		                 .onIterationStart(AddSkeleton)))
		     .insert(0.0f, Go.to(this.icon.transform, 0.6f, new GoTweenConfig()
		                 .vector3Prop("localScale", new Vector3(1.5f, 1.5f, 1.5f))
		                 .setEaseType(GoEaseType.ExpoIn)
		                 .vector3Prop("position", new Vector3(0f, this.ghost.transform.position.y, 0f))
		                 .onComplete(TakeShot)));
		this.scene.append(flow);

		
		flow = new GoTweenFlow();
		flow
		    .insert(0.0f, Go.to(this.ghost.transform, 0.9f, new GoTweenConfig()
		                        .setEaseType(GoEaseType.Linear)
		                        .vector3Prop("position", new Vector3(0f, limit.Up, 0f))))
		    .insert(0.0f, Go.to(this.icon.transform, 0.9f, new GoTweenConfig()
		                        .setEaseType(GoEaseType.Linear)
		                        .vector3Prop("position", new Vector3(0f, limit.Up, 0f))));
		this.scene.append(flow);
		
		this.scene
		    .append(Go.to(this.ghost.transform, 0.4f, new GoTweenConfig().onComplete(Complete)));
		this.scene.restart();
		this.scene.autoRemoveOnComplete = true;

		AnalyticsManager.DieFrom ("ghost");
	}

	void TakeShot(AbstractGoTween tween)
	{
		ScreenshotController.Take(this.icon.gameObject.transform.position);
	}

	void Complete(AbstractGoTween tween)
	{
		this.ghost.enabled = true;		
		// The chain left the ghost at scale 2, so it is set back to 1 before Remove.
		this.ghost.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		this.ghost.Remove();

		Destroy(this.icon.gameObject);
		Destroy (this.gameObject);
		MainController.Pause();

		InGameMenuController.Show("UIGameOver");
	}

	void AddSkeleton(AbstractGoTween tween)
	{
		this.player.gameObject.SetActive(true);
		// Parenting at local position zero makes the skeleton sit on, and move with, the player.
		PlayerSkeleton skeleton = Instantiate(player.skeleton);
		skeleton.transform.parent = this.player.transform;
		skeleton.transform.localPosition = Vector3.zero;
	}

	void RemoveRagDoll(PlayerController player)
	{
		PlayerBody body = player.GetComponentInChildren<PlayerBody>();
		Destroy(body.gameObject);
	}
}
