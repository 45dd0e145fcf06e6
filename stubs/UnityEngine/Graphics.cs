// Stand-in for the engine's Material and Mesh assets: a material's textures and vectors by property name, a mesh's vertex data and bounds.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		private Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		/// <summary>An empty material (the host's placeholder for the art's materials).</summary>
		public Material() { }

		/// <summary>A copy of the source's name and properties.</summary>
		public Material(Material source)
		{
			if (ReferenceEquals(source, null)) return;
			this.name = source.name;
			this.textures = new Dictionary<string, Texture>(source.textures);
			this.vectors = new Dictionary<string, Vector4>(source.vectors);
		}

		public Texture mainTexture { get { return this.GetTexture("_MainTex"); } set { this.SetTexture("_MainTex", value); } }

		public void SetTexture(string propertyName, Texture texture) { this.textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return this.textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetVector(string propertyName, Vector4 vector) { this.vectors[propertyName] = vector; }

		/// <summary>An unset property reads as zero.</summary>
		public Vector4 GetVector(string propertyName)
		{
			Vector4 v;
			return this.vectors.TryGetValue(propertyName, out v) ? v : default(Vector4);
		}

		internal override Object Copy() { return new Material(this); }
	}

	public sealed class Mesh : Object
	{
		private Vector3[] verts = new Vector3[0];
		private Vector2[] uvs = new Vector2[0];
		private Vector2[] uvs2 = new Vector2[0];

		/// <summary>Copies in and out, as the engine does; setting the vertices recalculates the bounds.</summary>
		public Vector3[] vertices { get { return (Vector3[])this.verts.Clone(); } set { this.verts = Copy(value); this.RecalculateBounds(); } }
		public Vector2[] uv { get { return (Vector2[])this.uvs.Clone(); } set { this.uvs = Copy(value); } }
		public Vector2[] uv2 { get { return (Vector2[])this.uvs2.Clone(); } set { this.uvs2 = Copy(value); } }
		public int vertexCount { get { return this.verts.Length; } }
		public Bounds bounds { get; set; }

		public void RecalculateBounds()
		{
			if (this.verts.Length == 0) {
				this.bounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Vector3 min = this.verts[0], max = this.verts[0];
			foreach (Vector3 v in this.verts) {
				min = Vector3.Min(min, v);
				max = Vector3.Max(max, v);
			}
			this.bounds = new Bounds((min + max) * 0.5f, max - min);
		}

		internal override Object Copy()
		{
			Mesh copy = (Mesh)base.Copy();
			copy.verts = (Vector3[])this.verts.Clone();
			copy.uvs = (Vector2[])this.uvs.Clone();
			copy.uvs2 = (Vector2[])this.uvs2.Clone();
			return copy;
		}

		private static T[] Copy<T>(T[] values) { return values == null ? new T[0] : (T[])values.Clone(); }
	}
}
