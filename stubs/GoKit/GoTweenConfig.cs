// Stand-in for the tween library's tween settings: which properties to tween to which end values, easing, iterations and callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, SineOut, SineInOut, ExpoIn, ExpoOut, BackIn, BackOut }

// The one loop type the game asks for: odd iterations run backwards.
public enum GoLoopType { PingPong }

public sealed class GoTweenConfig {
	// One property to tween: its name on the target, what part of it, and its end value.
	internal sealed class Property {
		internal enum Kind { Vector3, Vector3Y, Color }
		internal Kind kind;
		internal string name;
		internal Vector3 vector;
		internal float y;
		internal Color color;
	}

	internal readonly List<Property> properties = new List<Property>();
	internal GoEaseType easeType = GoEaseType.Linear;
	internal int iterations = 1;
	internal Action<AbstractGoTween> complete;
	internal Action<AbstractGoTween> iterationStart;
	internal Action<AbstractGoTween> iterationEnd;

	public GoTweenConfig position(Vector3 endValue) {
		return this.vector3Prop("position", endValue);
	}

	public GoTweenConfig localPosition(Vector3 endValue) {
		return this.vector3Prop("localPosition", endValue);
	}

	// The rotation is tweened as euler angles, component by component.
	public GoTweenConfig rotation(Vector3 endValue) {
		return this.vector3Prop("eulerAngles", endValue);
	}

	public GoTweenConfig vector3Prop(string propertyName, Vector3 endValue) {
		this.properties.Add(new Property { kind = Property.Kind.Vector3, name = propertyName, vector = endValue });
		return this;
	}

	// Tweens only the y of a Vector3 property; x and z keep whatever they are when each step is written.
	public GoTweenConfig vector3YProp(string propertyName, float endValue) {
		this.properties.Add(new Property { kind = Property.Kind.Vector3Y, name = propertyName, y = endValue });
		return this;
	}

	public GoTweenConfig colorProp(string propertyName, Color endValue) {
		this.properties.Add(new Property { kind = Property.Kind.Color, name = propertyName, color = endValue });
		return this;
	}

	public GoTweenConfig setEaseType(GoEaseType easeType) {
		this.easeType = easeType;
		return this;
	}

	// iterations -1 repeats without end; loopType can only be PingPong.
	public GoTweenConfig setIterations(int iterations, GoLoopType loopType) {
		this.iterations = iterations;
		return this;
	}

	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete) {
		this.complete = onComplete;
		return this;
	}

	public GoTweenConfig onIterationStart(Action<AbstractGoTween> onIterationStart) {
		this.iterationStart = onIterationStart;
		return this;
	}

	public GoTweenConfig onIterationEnd(Action<AbstractGoTween> onIterationEnd) {
		this.iterationEnd = onIterationEnd;
		return this;
	}

	// Penner's easing equations on a fraction 0..1 of one iteration.
	internal static float Ease(GoEaseType type, float t) {
		const double s = 1.70158;
		switch (type) {
			case GoEaseType.SineOut:
				return (float)Math.Sin(t * Math.PI / 2.0);
			case GoEaseType.SineInOut:
				return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1.0));
			case GoEaseType.ExpoIn:
				return t <= 0f ? 0f : (float)Math.Pow(2.0, 10.0 * (t - 1.0));
			case GoEaseType.ExpoOut:
				return t >= 1f ? 1f : (float)(1.0 - Math.Pow(2.0, -10.0 * t));
			case GoEaseType.BackIn:
				return (float)(t * t * ((s + 1.0) * t - s));
			case GoEaseType.BackOut: {
				double u = t - 1.0;
				return (float)(u * u * ((s + 1.0) * u + s) + 1.0);
			}
			default:
				return t;
		}
	}
}
