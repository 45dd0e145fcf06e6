/*
 * Keeps a column of earth chunks under one root object. Restart replaces the root and adds two
 * chunks. Refresh destroys the first child once it rises past Up by 5 × Multiplier, and adds a
 * chunk below the last one once that chunk rises above Down.
 */
using UnityEngine;

public class EarthGenerator : MonoBehaviour
{
	public Vector3 startPosition = new Vector3(0f, 0f, 0f);

	private GameObject previous = null;
	private Transform root = null;
	private LimitBlock limit = null;
	private EarthPrefab prefab = null;

	public void Awake()
	{
		this.limit = LimitBlock.GetInstance();
	}

	public void Restart()
	{
		if(this.prefab == null)
		{
			this.prefab = GetComponent<EarthPrefab>();
		}
		this.ResetPool();
		const int height = 2;
		for(int count = 0; count < height; count++)
		{
			this.Add();
		}
	}

	public void Refresh(float deltaTime)
	{
		if(root.childCount > 0)
		{
			Transform t = root.GetChild(0);
			if(t.position.y > limit.Up + 5f * limit.Multiplier)
			{
				Destroy(t.gameObject);
			}

			t = root.GetChild(root.childCount - 1);
		    if(t.position.y > limit.Down)
		    {
			    Add();
		    }
		}
	}

	private void ResetPool()
	{
		if(root != null)
		{
			// The chunks are children of the root, so destroying it removes them as well.
			Destroy(this.root.gameObject);
		}
		this.root = new GameObject().transform;
		this.root.gameObject.AddComponent<EarthRoot>();
		this.root.name = "Earth Root";
		previous = null;
	}

	private void Add()
	{
		if(previous != null)
		{
			// Each chunk is placed one Spawn distance from the last one in y: Spawn is negative, so below it.
			Vector3 p = new Vector3(0f, this.previous.transform.position.y + limit.Spawn, 0f);
			this.previous = Instantiate(prefab.Get());
			this.previous.transform.position = p;
		}
		else
		{
			this.previous = Instantiate(prefab.Get());
			// The first chunk sits half a Spawn step from startPosition, and each later chunk
			// stacks from it in the branch above.
			this.previous.transform.position = (new Vector3(0f, limit.Spawn / 2f, 0f)) + this.startPosition;
		}
		this.previous.name = "Earth: " + Mathf.Round(this.previous.transform.position.y);
		this.previous.transform.SetParent(this.root);
	}
}

public class EarthRoot : MonoBehaviour
{

}
