/*
 * While the left mouse button is held and canDig is set, Refresh stamps the configured texture
 * into destructibles at the pointer's world position. Its Refresh(float) signature matches the
 * method the Updatable dispatcher looks up.
 */
using UnityEngine;

public class TouchDigging : MonoBehaviour 
{
	public LayerMask layers = 1;
	public float hardness = 1.0f;
	public float distance = 0.25f;
	public Vector2 size = Vector2.one;
	
	private Camera camera;
	
	public Texture2D stamp;
    [HideInInspector]
    public bool canDig = false;
	private Vector3 previous;
	
	void Start () 
	{
		previous = default(Vector3);
		camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
	}
		
	public void Explode(Vector3 position)
	{
		if(enabled)
			if((position - previous).sqrMagnitude > distance)
			{
				Explode(position, stamp, size);
				previous = position;
			}
	}
	
	public void Explode(Vector3 position, Texture2D texture, Vector2 size)
	{
		D2D_Destructible.StampAll(position, size, 0f, texture, hardness, layers);
	}

    public void Refresh(float deltaTime)
    {
        if(Input.GetMouseButton(0)&&canDig)
            Explode(this.camera.ScreenToWorldPoint(Input.mousePosition));
    }

	public void Restart()
	{
        // Re-enables the component, because the single-stamp overload does nothing while the
        // component is disabled.
        this.enabled = true;
	}
}
