// Stand-in for the tween library's tween collections: a group of tweens played on one timeline (base of chains and flows).
using System;
using System.Collections.Generic;

public abstract class GoTweenGroup : AbstractGoTween {
	private readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();
	private readonly List<float> starts = new List<float>();
	// End of the timeline: the latest end of a member, or of a delay in a chain.
	protected float length;

	// Takes the tween over from Go and plays it from the given time of this group's timeline.
	protected void add(float startTime, AbstractGoTween tween) {
		Go.remove(tween);
		tween.owner = this;
		this.tweens.Add(tween);
		this.starts.Add(startTime);
		this.length = Math.Max(this.length, startTime + tween.totalDuration);
	}

	internal override float totalDuration {
		get { return this.length; }
	}

	internal override bool isAlive() {
		if (this.tweens.Count == 0) {
			return true;
		}
		foreach (AbstractGoTween tween in this.tweens) {
			if (tween.isAlive()) {
				return true;
			}
		}
		return false;
	}

	internal override void reset() {
		base.reset();
		foreach (AbstractGoTween tween in this.tweens) {
			tween.reset();
		}
	}

	internal override void moveTo(float t, bool fire, bool force) {
		if (t < 0f) {
			t = 0f;
		}
		if (!force && Math.Min(t, this.length) == this.elapsed && (t > 0f || this.completeFired)) {
			return;
		}
		int resetsBefore = this.resets;
		// By index: a callback may append more tweens while the group plays, and they play on in this same step.
		for (int i = 0; i < this.tweens.Count; i++) {
			if (t >= this.starts[i]) {
				this.tweens[i].moveTo(t - this.starts[i], fire, force);
				if (this.resets != resetsBefore) {
					return;
				}
			}
		}
		this.elapsed = Math.Min(t, this.length);
		if (t >= this.length) {
			this.reachEnd(fire);
		}
	}
}

// Stand-in for the tween library's chain: appended tweens and delays play one after the other.
public sealed class GoTweenChain : GoTweenGroup {
	public GoTweenChain append(AbstractGoTween tween) {
		this.add(this.length, tween);
		return this;
	}

	public GoTweenChain appendDelay(float delay) {
		this.length += delay;
		return this;
	}
}

// Stand-in for the tween library's flow: each inserted tween starts at its own time on the flow's timeline.
public sealed class GoTweenFlow : GoTweenGroup {
	public GoTweenFlow insert(float startTime, AbstractGoTween tween) {
		this.add(startTime, tween);
		return this;
	}
}
