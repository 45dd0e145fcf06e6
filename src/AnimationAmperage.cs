/*
 * Plays the amperage death animation. Play hides the player and its bubble and destroys the
 * ragdoll body. It places a clone of the player's amperage sprite, plus a fully transparent symbol
 * clone, where the player stood. A tween chain then fades the amperage out while the symbol fades
 * in. Complete takes a screenshot, reactivates the player, destroys both clones and this object,
 * and shows the game-over menu.
 */
using UnityEngine;

public class AnimationAmperage : MonoBehaviour
{
	private PlayerController player;
	private PlayerAmperage amperage;
	private PlayerSymbol symbol;

	void Awake ()
	{
		gameObject.name = "Animation Amperage";
	}

	public void Play(PlayerController player, DynamicObstacle obstacle)
	{
		this.player = player;
		this.amperage = Instantiate(player.amperage);
		this.symbol = Instantiate(player.symbol);

		MainController.Pause();

		Bubble bubble = FindObjectOfType<Bubble>();
		if(bubble != null)
		{
			bubble.gameObject.SetActive(false);
		}
		RemoveRagDoll(player);

		this.amperage.transform.position = player.transform.position;
		this.amperage.transform.eulerAngles = player.transform.eulerAngles;
		this.symbol.transform.position = this.amperage.transform.position;
		
		tk2dSprite symbolSprite = this.symbol.GetComponent<tk2dSprite>();
		symbolSprite.color = new Color(1f, 1f, 1f, 0.0f);

		this.player.enabled = false;
		this.player.gameObject.SetActive(false);

		GoTweenChain scene = new GoTweenChain();
		// The first step tweens no property of the player, so it only waits one second. Both fades
		// then start together, and the empty 0.1 s tween placed at 0.9 s fires Complete when it
		// ends.
		scene.append(Go.to(player, 1f, new GoTweenConfig()))
		.append(new GoTweenFlow()
		        .insert(0f, Go.to(this.amperage.GetComponent<tk2dSprite>(), 0.25f, new GoTweenConfig().colorProp("color", new Color(1f, 1f, 1f, 0.0f))))
		        .insert(0.0f, Go.to(symbolSprite, 0.2f, new GoTweenConfig().colorProp("color", new Color(1f, 1f, 1f, 1f))))
		        .insert(0.9f, Go.to(this.symbol, 0.1f, new GoTweenConfig().onComplete(Complete))));
		scene.autoRemoveOnComplete = true;
		scene.restart();

		AnalyticsManager.DieFrom("amperage");
	}
	
	void Complete(AbstractGoTween tween)
	{
		ScreenshotController.Take(this.amperage.gameObject.transform.position);

		player.gameObject.SetActive (true);

		Destroy(this.amperage.gameObject);
		Destroy(this.symbol.gameObject);
		Destroy(this.gameObject);

		MainController.Pause();

		InGameMenuController.Show("UIGameOver");
	}
	
	void RemoveRagDoll(PlayerController player)
	{
		PlayerBody body = player.GetComponentInChildren<PlayerBody>();
		Destroy(body.gameObject);
	}
}
