// Stand-in for the 2D toolkit's sprite animation: a library of named clips of blank frames, and an animator that plays, pauses, resumes and stops one, ending a once-clip after its frames.
using System;
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour {
	public tk2dSpriteAnimationClip[] clips;
}

// A frame is blank art here; a clip's frames only give its length at its fps.
[Serializable]
public class tk2dSpriteAnimationFrame {
}

// A Loop clip (the default) plays until stopped; a Once clip stops after frames.Length / fps seconds.
[Serializable]
public class tk2dSpriteAnimationClip {
	public enum WrapMode { Loop, Once }

	public string name;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps;
	public WrapMode wrapMode;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	[SerializeField]
	private tk2dSpriteAnimation library;
	[SerializeField]
	private tk2dSpriteAnimationClip currentClip;
	private bool playing;
	private bool paused;
	private float clipTime;

	public tk2dSpriteAnimation Library {
		get { return this.library; }
		set { this.library = value; }
	}

	// True from Play until Stop, also while paused.
	public bool Playing {
		get { return this.playing; }
	}

	// True between Pause and Resume (or Stop) of a playing clip.
	public bool Paused {
		get { return this.paused; }
	}

	public tk2dSpriteAnimationClip CurrentClip {
		get { return this.currentClip; }
	}

	// Plays the current clip again, or the library's first clip if none was played yet.
	public void Play() {
		tk2dSpriteAnimationClip clip = this.currentClip;
		if (clip == null && this.library != null && this.library.clips != null && this.library.clips.Length > 0) {
			clip = this.library.clips[0];
		}
		this.Play(clip);
	}

	public void Play(string name) {
		if (this.library != null && this.library.clips != null) {
			foreach (tk2dSpriteAnimationClip clip in this.library.clips) {
				if (clip != null && clip.name == name) {
					this.Play(clip);
					return;
				}
			}
		}
		Debug.LogError("tk2dSpriteAnimator on " + this.name + ": no clip named " + name);
	}

	// A null clip plays nothing.
	public void Play(tk2dSpriteAnimationClip clip) {
		this.currentClip = clip;
		this.playing = clip != null;
		this.paused = false;
		this.clipTime = 0;
	}

	public void Pause() {
		this.paused = this.playing;
	}

	public void Resume() {
		this.paused = false;
	}

	public void Stop() {
		this.playing = false;
		this.paused = false;
	}

	// A playing, unpaused clip advances by the frame's time.
	private void Update() {
		if (!this.playing || this.paused) {
			return;
		}
		this.clipTime += Time.deltaTime;
		if (this.currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && this.clipTime * this.currentClip.fps >= this.currentClip.frames.Length) {
			this.Stop();
		}
	}
}
