// Stand-in for the tween library's driver: Go.to starts tweens, and one kept-alive Go behaviour advances them every frame.
using System.Collections.Generic;
using UnityEngine;

public class Go : MonoBehaviour {
	private static readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();
	private static Go instance;

	static Go() {
		Engine.Resetting += tweens.Clear;
	}

	// Tweens the config's properties of target from their values when it first plays to the end values; it plays at once.
	public static GoTween to(object target, float duration, GoTweenConfig config) {
		GoTween tween = new GoTween(target, duration, config);
		tween.play();
		return tween;
	}

	internal static void add(AbstractGoTween tween) {
		if (!instance) {
			GameObject holder = new GameObject("Go");
			DontDestroyOnLoad(holder);
			instance = holder.AddComponent<Go>();
		}
		if (!tweens.Contains(tween)) {
			tweens.Add(tween);
		}
	}

	internal static void remove(AbstractGoTween tween) {
		tweens.Remove(tween);
	}

	private void Update() {
		if (this != instance) {
			return;
		}
		float deltaTime = Time.deltaTime;
		foreach (AbstractGoTween tween in tweens.ToArray()) {
			if (tween.state != GoTweenState.Running || !tweens.Contains(tween)) {
				continue;
			}
			if (!tween.isAlive()) {
				tween.state = GoTweenState.Destroyed;
				tweens.Remove(tween);
				continue;
			}
			tween.moveTo(tween.elapsed + deltaTime, true, false);
			if (tween.state == GoTweenState.Complete && tween.autoRemoveOnComplete) {
				tweens.Remove(tween);
			}
		}
	}
}
