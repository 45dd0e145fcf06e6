/*
 * Scales the background uniformly to 0.2 times the world y of the camera viewport's top corner, on
 * Awake and on each enable.
 */
using UnityEngine;

public class MenuBackgroundController : MonoBehaviour 
{
	public Camera cam;


	void Awake()
	{
		SetBackgroundRez();
	}

	void OnEnable()
	{
		SetBackgroundRez();
	}

	void SetBackgroundRez()
	{
		float scale = cam.ViewportToWorldPoint(Vector3.one).y * 0.2f;
		transform.localScale = new Vector3(scale, scale, 1);
	}

	public void SetBackgroundImage()
	{
		
	}
}
