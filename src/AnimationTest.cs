/*
 * Plays a death sequence for a player caught by an obstacle: the player's body is destroyed, a
 * copy of the player's icon becomes a ghost, and the obstacle's sprite is tweened with GoKit to
 * grab the ghost and lift it away. PlayGhost appends four stages to one GoTweenChain, each
 * starting when the previous ends; stages with two tweens wrap them in a GoTweenFlow with both
 * inserted at time 0 so they run together. The player is stored in a field so the AddSkeleton
 * callback, fired mid-sequence, can reach it. The chain is created in Awake, so PlayGhost must run
 * after Awake.
 */
using UnityEngine;

public class AnimationTest : MonoBehaviour {

	PlayerController player;
	GameObject claw;
	GoTweenChain scene;

	void Awake(){
		// The chain is built once here and filled by PlayGhost; the restart call at the end of
		// PlayGhost plays it from the beginning.
		scene = new GoTweenChain();
		gameObject.name = "Animation Test";
	}

	public void PlayGhost(PlayerController player, DynamicObstacle obstacle){
		this.player = player;
		// Needs a PlayerBody child on the player, otherwise body is null and body.gameObject
		// throws.
		RemoveRagDoll(player);
		PlayerIcon ghost = Instantiate(player.icon);
		ghost.transform.position = player.transform.position;
		// Disabling the collider and the obstacle component keeps the obstacle from reacting again
		// while it carries out the animation.
		obstacle.GetComponent<Collider2D>().enabled = false;
		player.enabled = false;
		obstacle.enabled = false;
		tk2dSprite ghostSprite = ghost.GetComponent<tk2dSprite>();
		tk2dSprite clawSprite = obstacle.GetComponent<tk2dSprite>();

		float value=0.8f;
		
		// Stage 1, 0.3 s: the claw shrinks to 0.8 scale and moves onto the ghost, whose position
		// is read now, when the tween is built, not tracked while it plays.
		scene.append(Go.to(clawSprite.transform,
		                 0.3f,
		                 new GoTweenConfig()
		                 .vector3Prop("localScale", new Vector3(value,value, value))
		                 .vector3Prop("position", ghostSprite.transform.position)
		                 .setEaseType(GoEaseType.BackIn)));

		value=1.4f;
		// Stage 2, 0.4 s: the claw swells to 1.4 scale while the ghost fades to white at half
		// alpha.
		GoTweenFlow parallel=new GoTweenFlow();
		parallel.insert (0f, Go.to(clawSprite.transform,
		                           0.4f,
		                           new GoTweenConfig()
		                           .vector3Prop("localScale", new Vector3(value, value, value))
		                           .setEaseType(GoEaseType.BackOut)));
		parallel.insert(0f, Go.to(ghostSprite,
		                          0.4f,
		                          new GoTweenConfig()
		                          .colorProp("color", new Color(1,1,1,0.5f))
		                          .setEaseType(GoEaseType.BackOut)));
		scene.append(parallel);

		value=2f;
		parallel=new GoTweenFlow();
		// Stage 3, 0.4 s: the claw grows to 2x and moves to x=0 at the obstacle's height;
		// onIterationStart calls AddSkeleton as this tween begins, so the skeleton appears while
		// the ghost is being carried.
		parallel.insert (0f, Go.to(clawSprite.transform,
		                           0.4f,
		                           new GoTweenConfig()
		                 		   .vector3Prop("localScale", new Vector3(value, value, value))
		                           .setEaseType(GoEaseType.BackIn)
		                           .vector3Prop("position", 
		             							new Vector3(0, obstacle.transform.position.y, 0))
		                           .onIterationStart(AddSkeleton)));

		value=1.5f;
		parallel.insert (0f, Go.to(ghostSprite.transform,
		                           0.4f,
		                           new GoTweenConfig()
		                           .vector3Prop("localScale", new Vector3(value,value, value))
		                           .setEaseType(GoEaseType.BackIn)
		                           .vector3Prop("position", 
		             							new Vector3(0, obstacle.transform.position.y, 0))));
		scene.append(parallel);


		parallel = new GoTweenFlow ();
		// Stage 4, 0.9 s, linear: claw and ghost rise together to 15 units above the obstacle;
		// only the ghost's tween has the onComplete callback.
		parallel.insert (0f, Go.to (clawSprite.transform, 0.9f, 
			new GoTweenConfig()
				.setEaseType (GoEaseType.Linear)
				.vector3Prop ("position", 
		    		new Vector3(0, obstacle.transform.position.y + 15, 0))));
		parallel.insert (0f, Go.to (ghostSprite.transform, 0.9f, 
		                            new GoTweenConfig()
		                            .setEaseType (GoEaseType.Linear)
		                            .vector3Prop ("position", 
		                         new Vector3(0, obstacle.transform.position.y + 15, 0))
		                            .onComplete(Complete)));
		scene.append (parallel);

		scene.restart();
		// The player is hidden right after the chain starts; AddSkeleton reactivates it during
		// stage 3 so the skeleton shows at the player's position.
		player.gameObject.SetActive(false);
	}

	void HideIcon(AbstractGoTween tween){
		FindObjectOfType<PlayerIcon>().gameObject.SetActive(false);
	}

	void AddSkeleton(AbstractGoTween tween){
		AddSkeleton(player);
	}

	void Complete(AbstractGoTween tween){
		Debug.Log ("Restart");
	}

	/// <summary>
	/// The new skeleton is parented to the player and placed at its local origin, so it follows the
	/// player's transform.
	/// </summary>
	PlayerSkeleton AddSkeleton(PlayerController player){
		player.gameObject.SetActive(true);
		PlayerSkeleton mySkeleton = Instantiate(player.skeleton);
		mySkeleton.transform.parent = player.transform;
		mySkeleton.transform.localPosition = Vector3.zero;
		return mySkeleton;
	}
	void RemoveRagDoll(PlayerController player){
		PlayerBody body = player.GetComponentInChildren<PlayerBody>();
		Destroy(body.gameObject);
	}
}
