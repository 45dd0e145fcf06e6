/*
 * Scrolls the camera down while enabled. Its speed starts at speedInitial and grows by
 * speedIncrement per second, and Restart returns it to start.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public Vector3 start = new Vector3(0f, 5f, -10f);
	public float speedInitial = 2.5f;
	public float speedIncrement = 0.1f;

	private new Camera camera;
	private float speed;



	public void Awake()
	{
		this.camera = GetComponent<Camera> ();
		ScreenUtil.Init (this.camera);
	}

	public void Restart()
	{
		this.camera.transform.position = this.start;
		this.speed = this.speedInitial;

	}

	public void Refresh(float deltaTime)
	{
		if(base.enabled)
		{
			this.camera.transform.Translate(new Vector3(0f, -speed * deltaTime, 0f));
			this.speed += this.speedIncrement * deltaTime;
		}
	}
}
