// Stand-in for the tween library's common tween base: play state, elapsed time, restart, goTo and the completion handler.
using System;

internal enum GoTweenState { Paused, Running, Complete, Destroyed }

public abstract class AbstractGoTween {
	// When true, Go forgets the tween once it completes (a later play or restart hands it back to Go).
	public bool autoRemoveOnComplete;

	internal GoTweenState state = GoTweenState.Paused;
	// The chain or flow that drives this tween; Go only advances tweens without an owner.
	internal AbstractGoTween owner;
	// Time played from the start, over all iterations.
	internal float elapsed;
	internal Action<AbstractGoTween> onComplete;
	protected bool completeFired;
	// Counts resets, so a callback that restarts or rewinds a tween stops the step that called it.
	protected int resets;

	// Length of the whole tween, all iterations (infinite for endless iterations).
	internal abstract float totalDuration { get; }

	// False once the tween's target (or every target inside a chain or flow) is a destroyed engine object.
	internal abstract bool isAlive();

	// Moves the tween to time t (clamped to 0..totalDuration) and writes the values of that time. fire: run the
	// callbacks passed on the way (false for goTo). force: write even if the time did not change.
	internal abstract void moveTo(float t, bool fire, bool force);

	// Back to time 0 without writing any value.
	internal virtual void reset() {
		this.elapsed = 0f;
		this.completeFired = false;
		this.resets++;
		if (this.state == GoTweenState.Complete) {
			this.state = GoTweenState.Paused;
		}
	}

	public void play() {
		if (this.state == GoTweenState.Destroyed) {
			return;
		}
		this.state = this.completeFired ? GoTweenState.Complete : GoTweenState.Running;
		if (this.owner == null) {
			Go.add(this);
		}
	}

	public void pause() {
		if (this.state == GoTweenState.Running) {
			this.state = GoTweenState.Paused;
		}
	}

	// No tween here can be given a start delay, so skipDelay changes nothing.
	public void restart(bool skipDelay = true) {
		this.goTo(0f, skipDelay);
		this.play();
	}

	// Jumps to the time and writes its values; callbacks between the old and new time are not run.
	public void goTo(float time, bool skipDelay = true) {
		if (this.state == GoTweenState.Destroyed) {
			return;
		}
		this.reset();
		this.moveTo(time, false, true);
	}

	public void goToAndPlay(float time, bool skipDelay = true) {
		this.goTo(time, skipDelay);
		this.play();
	}

	public void setOnCompleteHandler(Action<AbstractGoTween> onComplete) {
		this.onComplete = onComplete;
	}

	// Called when the end is reached: marks the tween complete and runs onComplete once.
	protected void reachEnd(bool fire) {
		this.state = GoTweenState.Complete;
		if (!this.completeFired) {
			this.completeFired = true;
			if (fire && this.onComplete != null) {
				this.onComplete(this);
			}
		}
	}
}
