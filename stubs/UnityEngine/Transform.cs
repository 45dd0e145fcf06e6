// Stand-in for the engine's Transform: a real parent/child hierarchy with position, rotation and scale in local and world space.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 localPos = Vector3.zero;
		private Quaternion localRot = Quaternion.identity;
		private Vector3 localScl = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return this.localPos; } set { this.localPos = value; } }
		public Quaternion localRotation { get { return this.localRot; } set { this.localRot = value; } }
		public Vector3 localScale { get { return this.localScl; } set { this.localScl = value; } }

		public Vector3 position {
			get { return this.HasParent ? this.parentT.TransformPoint(this.localPos) : this.localPos; }
			set { this.localPos = this.HasParent ? this.parentT.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation {
			get { return this.HasParent ? this.parentT.rotation * this.localRot : this.localRot; }
			set { this.localRot = this.HasParent ? Quaternion.Inverse(this.parentT.rotation) * value : value; }
		}

		public Vector3 eulerAngles { get { return this.rotation.eulerAngles; } set { this.rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return this.localRot.eulerAngles; } set { this.localRot = Quaternion.Euler(value); } }

		/// <summary>World scale as the product of the scales up the hierarchy (exact without rotated non-uniform parents).</summary>
		public Vector3 lossyScale { get { return this.HasParent ? Vector3.Scale(this.parentT.lossyScale, this.localScl) : this.localScl; } }

		private bool HasParent { get { return !ReferenceEquals(this.parentT, null); } }

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent { get { return this.parentT; } set { this.SetParent(value); } }

		public void SetParent(Transform parent)
		{
			if (!IsAlive(parent)) parent = null;
			if (ReferenceEquals(parent, this.parentT)) return;
			for (Transform t = parent; !ReferenceEquals(t, null); t = t.parentT) {
				if (ReferenceEquals(t, this)) {
					Debug.LogError("Cannot make " + this.name + " a child of its own child " + parent.name);
					return;
				}
			}
			bool wasActive = this.go.activeInHierarchy;
			Vector3 worldPos = this.position;
			Quaternion worldRot = this.rotation;
			Vector3 worldScale = this.lossyScale;
			if (this.HasParent) this.parentT.children.Remove(this);
			this.parentT = parent;
			if (parent != null) parent.children.Add(this);
			this.position = worldPos;
			this.rotation = worldRot;
			Vector3 p = parent != null ? parent.lossyScale : Vector3.one;
			this.localScl = new Vector3(Divide(worldScale.x, p.x), Divide(worldScale.y, p.y), Divide(worldScale.z, p.z));
			if (this.go.activeInHierarchy != wasActive) Messages.SyncTree(this.go);
		}

		/// <summary>For Instantiate: links the copy's hierarchy without touching local values.</summary>
		internal void LinkRaw(Transform parent)
		{
			this.parentT = parent;
			parent.children.Add(this);
		}

		public Transform root {
			get {
				Transform t = this;
				while (t.HasParent) t = t.parentT;
				return t;
			}
		}

		public int childCount { get { return this.children.Count; } }

		/// <summary>
		/// An index out of range throws the List's ArgumentOutOfRangeException in this stub, where
		/// Unity throws a UnityException for a child out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return this.children[index]; }

		/// <summary>Child by name, or a path "a/b" through the children (inactive ones too).</summary>
		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform child in current.children) {
					if (child.name == part) {
						next = child;
						break;
					}
				}
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string name) { return this.Find(name); }

		/// <summary>Moves along the transform's own axes.</summary>
		public void Translate(Vector3 translation) { this.position = this.position + this.rotation * translation; }

		/// <summary>Turns about the transform's own axes.</summary>
		public void Rotate(Vector3 eulerAngles) { this.localRot = this.localRot * Quaternion.Euler(eulerAngles); }

		public void LookAt(Transform target)
		{
			Vector3 forward = target.position - this.position;
			if (forward.sqrMagnitude > 0f) this.rotation = Quaternion.LookRotation(forward, Vector3.up);
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = this.localPos + this.localRot * Vector3.Scale(this.localScl, position);
			return this.HasParent ? this.parentT.TransformPoint(p) : p;
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = this.HasParent ? this.parentT.InverseTransformPoint(position) : position;
			p = Quaternion.Inverse(this.localRot) * (p - this.localPos);
			return new Vector3(Divide(p.x, this.localScl.x), Divide(p.y, this.localScl.y), Divide(p.z, this.localScl.z));
		}

		public Matrix4x4 localToWorldMatrix {
			get {
				Matrix4x4 local = Matrix4x4.TRS(this.localPos, this.localRot, this.localScl);
				return this.HasParent ? this.parentT.localToWorldMatrix * local : local;
			}
		}

		public Matrix4x4 worldToLocalMatrix {
			get {
				// The inverse of T*R*S, level by level: S^-1 * R^-1 * T^-1 * parent's world-to-local.
				Vector3 s = this.localScl;
				Matrix4x4 inverse = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Divide(1f, s.x), Divide(1f, s.y), Divide(1f, s.z)))
					* Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(this.localRot), Vector3.one)
					* Matrix4x4.TRS(-this.localPos, Quaternion.identity, Vector3.one);
				return this.HasParent ? inverse * this.parentT.worldToLocalMatrix : inverse;
			}
		}

		private static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
	}
}
