/*
 * Scales the prefab asset to LimitBlock's scale on x and y. Get initialises on demand, so callers
 * before Start still receive a scaled prefab; with no prefab, limit stays null and every Get
 * retries.
 */
using UnityEngine;

public class EarthPrefab : MonoBehaviour
{
	public GameObject prefab;
	private LimitBlock limit;

    // Use this for initialization
    private void Initialize()
	{
		if (prefab != null){
			limit = LimitBlock.GetInstance();
			prefab.transform.localScale = new Vector3 (limit.Scale, limit.Scale, 1);
		}
	}
	
	void Start () {
		Initialize();
	}

	public GameObject Get () {
		if (limit == null) {
			Initialize();
		}
		return prefab;
	}
}
