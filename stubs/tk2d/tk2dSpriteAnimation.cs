// Stand-in for the 2D toolkit's sprite animation: a library of named clips, and an animator that plays, pauses, resumes and stops one.
using System;
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour {
	public tk2dSpriteAnimationClip[] clips;
}

// A clip has no frames here (blank art): it is known by its name and plays, looping, until stopped.
[Serializable]
public class tk2dSpriteAnimationClip {
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	[SerializeField]
	private tk2dSpriteAnimation library;
	[SerializeField]
	private tk2dSpriteAnimationClip currentClip;
	private bool playing;
	private bool paused;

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
}
