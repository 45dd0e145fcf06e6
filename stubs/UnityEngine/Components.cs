// Stand-in for the engine's renderers, physics, particle and audio components: they hold their values (no drawing, simulation or sound) so results can be read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material shared;
		[NonSerialized] private bool ownsMaterial;

		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return this.shared; } set { this.shared = value; this.ownsMaterial = false; } }

		/// <summary>This renderer's own copy of the shared material, made on first use.</summary>
		public Material material {
			get {
				if (!this.ownsMaterial && this.shared != null) {
					this.shared = new Material(this.shared);
					this.ownsMaterial = true;
				}
				return this.shared;
			}
			set { this.shared = value; this.ownsMaterial = true; }
		}
	}

	public sealed class MeshRenderer : Renderer { }
	public sealed class SpriteRenderer : Renderer { }

	public sealed class MeshFilter : Component
	{
		private Mesh shared;
		[NonSerialized] private bool ownsMesh;

		public Mesh sharedMesh { get { return this.shared; } set { this.shared = value; this.ownsMesh = false; } }

		/// <summary>This filter's own copy of the shared mesh, made on first use.</summary>
		public Mesh mesh {
			get {
				if (!this.ownsMesh && this.shared != null) {
					this.shared = (Mesh)this.shared.Copy();
					this.ownsMesh = true;
				}
				return this.shared;
			}
			set { this.shared = value; this.ownsMesh = true; }
		}
	}

	public sealed class Rigidbody2D : Component
	{
		public float drag { get; set; }
		public Vector2 velocity { get; set; }
		public Vector2 centerOfMass { get; set; }
		/// <summary>Sum of every AddForce so far (no simulation runs; tests read or clear it).</summary>
		public Vector2 force { get; set; }

		public void AddForce(Vector2 force) { this.force = this.force + force; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public sealed class CircleCollider2D : Collider2D { }
	public sealed class BoxCollider2D : Collider2D { }

	public sealed class PolygonCollider2D : Collider2D
	{
		private Vector2[] outline = new Vector2[0];

		/// <summary>A copy of the outline, as the engine hands out.</summary>
		public Vector2[] points {
			get { return (Vector2[])this.outline.Clone(); }
			set { this.outline = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class BoxCollider : Collider { }

	public class AnchoredJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody { get; set; }
	}

	/// <summary>What a contact reports to each of the two objects.</summary>
	public class Collision2D
	{
		private readonly GameObject other;
		private readonly Vector2 velocity;

		internal Collision2D(GameObject other, Vector2 relativeVelocity)
		{
			this.other = other;
			this.velocity = relativeVelocity;
		}

		/// <summary>The other object of the contact.</summary>
		public GameObject gameObject { get { return this.other; } }
		public Vector2 relativeVelocity { get { return this.velocity; } }
	}

	public sealed class ParticleSystem : Component
	{
		[NonSerialized] private bool playing;

		public float startDelay { get; set; }
		public float emissionRate { get; set; }
		public bool isPlaying { get { return this.playing; } }

		public void Play() { this.playing = true; }
		public void Pause() { this.playing = false; }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour
	{
		[NonSerialized] private bool playing;

		/// <summary>Every PlayOneShot so far: the clip and its volume scale.</summary>
		public readonly List<(AudioClip clip, float volume)> Played = new List<(AudioClip clip, float volume)>();

		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public AudioClip clip { get; set; }

		/// <summary>Playing after Play until Pause or Stop, while the source is enabled on an active object.</summary>
		public bool isPlaying { get { return this.playing && this.isActiveAndEnabled; } }

		/// <summary>A disabled source or one on an inactive object does not play.</summary>
		public void Play() { if (this.isActiveAndEnabled) this.playing = true; }
		public void Pause() { this.playing = false; }
		public void Stop() { this.playing = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { this.Played.Add((clip, volumeScale)); }

		internal override void EnabledChanged() { if (!this.enabled) this.playing = false; }
	}
}
