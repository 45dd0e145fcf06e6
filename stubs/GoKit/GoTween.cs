// Stand-in for the tween library's property tween: interpolates named properties of any object by reflection over iterations.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public sealed class GoTween : AbstractGoTween {
	// A property of the target bound by reflection, with the start value read when the tween first writes.
	private sealed class Binding {
		internal GoTweenConfig.Property spec;
		internal PropertyInfo property;
		internal Vector3 startVector;
		internal Color startColor;
	}

	private readonly object target;
	private readonly float duration;
	private readonly int iterations;
	private readonly GoEaseType easeType;
	private readonly Action<AbstractGoTween> onIterationStart;
	private readonly Action<AbstractGoTween> onIterationEnd;
	private readonly List<Binding> bindings = new List<Binding>();
	private bool startRead;
	private int iterationsStarted;
	private int iterationsEnded;

	internal GoTween(object target, float duration, GoTweenConfig config) {
		this.target = target;
		this.duration = duration;
		// A tween with no length has one iteration that ends where it starts.
		this.iterations = duration > 0f ? config.iterations : 1;
		this.easeType = config.easeType;
		this.onComplete = config.complete;
		this.onIterationStart = config.iterationStart;
		this.onIterationEnd = config.iterationEnd;
		foreach (GoTweenConfig.Property spec in config.properties) {
			Binding binding = Bind(target, spec);
			if (binding != null) {
				this.bindings.Add(binding);
			} else {
				Debug.LogError("GoTween: " + (target == null ? "null" : target.GetType().Name) + " has no " + PropertyType(spec).Name + " property '" + spec.name + "' to tween");
			}
		}
	}

	private static Type PropertyType(GoTweenConfig.Property spec) {
		return spec.kind == GoTweenConfig.Property.Kind.Color ? typeof(Color) : typeof(Vector3);
	}

	private static Binding Bind(object target, GoTweenConfig.Property spec) {
		if (target == null) {
			return null;
		}
		// In this stub only public, readable and writable Vector3 or Color properties can be
		// bound, and the type must match exactly; the real library also tweens other property
		// types, such as float, int and Vector2.
		Type wanted = PropertyType(spec);
		foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
			if (property.Name == spec.name && property.PropertyType == wanted && property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0) {
				return new Binding { spec = spec, property = property };
			}
		}
		return null;
	}

	internal override float totalDuration {
		get { return this.iterations < 0 ? float.PositiveInfinity : this.duration * this.iterations; }
	}

	internal override bool isAlive() {
		UnityEngine.Object engineObject = this.target as UnityEngine.Object;
		return engineObject is null || (bool)engineObject;
	}

	internal override void reset() {
		base.reset();
		this.iterationsStarted = 0;
		this.iterationsEnded = 0;
	}

	internal override void moveTo(float t, bool fire, bool force) {
		float total = this.totalDuration;
		if (t > total) {
			t = total;
		}
		if (t < 0f) {
			t = 0f;
		}
		if (!force && t == this.elapsed && (t > 0f || this.completeFired)) {
			return;
		}
		// A tween whose target is gone only keeps time: nothing is written and no callback runs.
		bool alive = this.isAlive();
		fire = fire && alive;
		int resetsBefore = this.resets;
		while (true) {
			if (this.iterationsStarted == this.iterationsEnded) {
				if (this.iterations >= 0 && this.iterationsStarted >= this.iterations) {
					break;
				}
				float start = this.iterationsStarted * this.duration;
				// goTo(0) leaves the first iteration unstarted, so playing on still runs its start callback.
				if (t < start || (!fire && t == start)) {
					break;
				}
				this.iterationsStarted++;
				if (fire && this.onIterationStart != null) {
					this.onIterationStart(this);
					if (this.resets != resetsBefore) {
						return;
					}
				}
			} else {
				float end = this.iterationsStarted * this.duration;
				if (t < end) {
					break;
				}
				this.iterationsEnded++;
				if (alive) {
					this.write(end);
				}
				if (fire && this.onIterationEnd != null) {
					this.onIterationEnd(this);
					if (this.resets != resetsBefore) {
						return;
					}
				}
			}
		}
		this.elapsed = t;
		if (alive) {
			this.write(t);
		}
		if (t >= total) {
			this.reachEnd(fire);
		}
	}

	// Writes the values at time t: the eased fraction of the current iteration, run backwards in the odd
	// iterations (ping-pong, the one loop type).
	private void write(float t) {
		float fraction = 1f;
		if (this.duration > 0f) {
			int index = (int)Math.Floor(t / this.duration);
			if (this.iterations >= 0 && index >= this.iterations) {
				index = this.iterations - 1;
			}
			float local = Math.Min(Math.Max(t - index * this.duration, 0f), this.duration);
			if (index % 2 == 1) {
				local = this.duration - local;
			}
			fraction = GoTweenConfig.Ease(this.easeType, local / this.duration);
		}
		if (!this.startRead) {
			this.startRead = true;
			foreach (Binding binding in this.bindings) {
				object value = binding.property.GetValue(this.target);
				if (binding.spec.kind == GoTweenConfig.Property.Kind.Color) {
					binding.startColor = (Color)value;
				} else {
					binding.startVector = (Vector3)value;
				}
			}
		}
		foreach (Binding binding in this.bindings) {
			GoTweenConfig.Property spec = binding.spec;
			switch (spec.kind) {
				case GoTweenConfig.Property.Kind.Vector3:
					binding.property.SetValue(this.target, Lerp(binding.startVector, spec.vector, fraction));
					break;
				case GoTweenConfig.Property.Kind.Vector3Y: {
					Vector3 current = (Vector3)binding.property.GetValue(this.target);
					current.y = Lerp(binding.startVector.y, spec.y, fraction);
					binding.property.SetValue(this.target, current);
					break;
				}
				case GoTweenConfig.Property.Kind.Color: {
					Color a = binding.startColor;
					Color b = spec.color;
					binding.property.SetValue(this.target, new Color(Lerp(a.r, b.r, fraction), Lerp(a.g, b.g, fraction), Lerp(a.b, b.b, fraction), Lerp(a.a, b.a, fraction)));
					break;
				}
			}
		}
	}

	// Unclamped, so the back easings overshoot as they should.
	private static float Lerp(float a, float b, float t) {
		return a + (b - a) * t;
	}

	private static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
		return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
	}
}
