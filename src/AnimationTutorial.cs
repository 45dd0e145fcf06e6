/*
 * Shows a looping tap hint. Play resets the hand and circle sprites to transparent starting
 * states, then chains four steps. First the hand fades in and rises. Next the circle fades in and
 * grows while the hand shrinks a little. Both then slide down 6 units, and finally both fade out
 * and return to their starting scale. Complete runs at the end of each pass: it restarts the chain
 * while MainController reports paused, and otherwise marks it to be removed.
 */
using UnityEngine;

public class AnimationTutorial : MonoBehaviour
{
		public GameObject hand;
		public GameObject circle;

		public void Play ()
		{
				GoTweenChain scene = new GoTweenChain ();

				tk2dSprite sprite = circle.GetComponent<tk2dSprite> ();
				tk2dSprite spriteHand = hand.GetComponent<tk2dSprite> ();

				sprite.color = new Color (1f, 1f, 1f, 0f);
				sprite.scale = new Vector3 (0.35f, 0.35f, 0.35f);
				spriteHand.color = new Color (1f, 1f, 1f, 0f);
				spriteHand.scale = new Vector3 (1f, 1f, 1f);
				// The hand starts at y = -9, 5 below the y = -4 that the first step takes it to.
				hand.transform.position = new Vector3(0, -9, 0);
				circle.transform.position = new Vector3(-0.475f, -2.7f, 0);

				scene
						.append (new GoTweenFlow ().insert (0.0f, Go.to (spriteHand, 0.4f, new GoTweenConfig ().colorProp ("color", new Color (1f, 1f, 1f, 1f))))
						.insert (0.0f, Go.to (hand.transform, 0.6f, new GoTweenConfig ().position (new Vector3 (0f, -4f, 0f)).setEaseType (GoEaseType.BackOut)))).append (new GoTweenFlow ()
						.insert (0.0f, Go.to (sprite, 0.4f, new GoTweenConfig ().colorProp ("color", new Color (1f, 1f, 1f, 1f))))
						.insert (0.0f, Go.to (sprite, 0.4f, new GoTweenConfig ().vector3Prop ("scale", new Vector3 (1f, 1f, 1f)).setEaseType (GoEaseType.Linear)))
						.insert (0.0f, Go.to (spriteHand, 0.4f, new GoTweenConfig ().vector3Prop ("scale", new Vector3 (.9f, .9f, .9f)).setEaseType (GoEaseType.Linear))))
						.append (new GoTweenFlow ().insert (0.0f, Go.to (circle.transform, 0.9f, new GoTweenConfig ().position (new Vector3 (-0.475f, -8.7f, 0)).setEaseType (GoEaseType.Linear)))
						.insert (0.0f, Go.to (hand.transform, 0.9f, new GoTweenConfig ().position (new Vector3 (0f, -10f, 0f)).setEaseType (GoEaseType.Linear))))
						.append (new GoTweenFlow ().insert (0.0f, Go.to (sprite, 0.35f, new GoTweenConfig ().colorProp ("color", new Color (1f, 1f, 1f, 0f))))
						.insert (0.0f, Go.to (sprite, 0.4f, new GoTweenConfig ().vector3Prop ("scale", new Vector3 (0.35f, 0.35f, 0.35f)).setEaseType (GoEaseType.Linear)))
						.insert (0.0f, Go.to (spriteHand, 0.45f, new GoTweenConfig ().colorProp ("color", new Color (1f, 1f, 1f, 0f)).setEaseType (GoEaseType.Linear)))
						.insert (0.0f, Go.to (spriteHand, 0.5f, new GoTweenConfig ().vector3Prop ("scale", new Vector3 (1f, 1f, 1f)).setEaseType (GoEaseType.Linear)))).setOnCompleteHandler (Complete);

				scene.restart ();
		}

		void Complete (AbstractGoTween tween)
		{
				if (FindObjectOfType<MainController> ().IsPaused) {
						// The hint repeats only while the game stays paused. The first time it
						// ends after unpausing, the chain is set to auto-remove instead of
						// restarting.
						tween.restart (true);
				}
				else {
						tween.autoRemoveOnComplete = true;
				}
		}
}
