// Stand-in for the engine's orthographic Camera and the Screen size: maps screen and viewport points to the world.
namespace UnityEngine
{
	public sealed class Screen
	{
		/// <summary>Pixels; 720 x 1280 unless the host sets them (back to that on Engine.Reset).</summary>
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public sealed class Camera : Behaviour
	{
		/// <summary>Half the view's height in world units.</summary>
		public float orthographicSize { get; set; } = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera on an active scene object tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (Object o in FindAll(typeof(Camera))) {
					Camera c = (Camera)o;
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return this.ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		/// <summary>(0,0) is the lower left of the view, (1,1) the upper right; z is the distance in front of the camera.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3((position.x * 2f - 1f) * this.orthographicSize * this.aspect, (position.y * 2f - 1f) * this.orthographicSize, position.z);
			return this.transform.position + this.transform.rotation * local;
		}
	}
}
