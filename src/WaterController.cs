/*
 * Spawns water prefabs as a grid under a fresh root object. Restart finds the player, replaces any
 * previous root, then fills rows of ten clones starting below begin. Refresh(float) keeps
 * waterCount equal to the number of clones still under the root. Awake turns a maxWater of zero
 * into a default of 1000.
 */
using UnityEngine;

public class WaterController : MonoBehaviour
{
	public float waterDelta;

    public Vector3 begin;
	public int waterCount;
    public bool isSpawn = false;
    public GameObject prefab;
    [HideInInspector]
    public Vector3 spawnPoint;
    [HideInInspector]
    public Transform waterRoot;

    public int maxWater;
    public bool isAutoSpawn;
    public Vector3 initRotate;
    public Vector3 waterCenter;
    public float waterCenterY;

    public int waterAroundPlayer;
    public Transform waterRender;
    public PlayerController player;

    public void Awake()
    {
        if(maxWater == 0)
            maxWater = 1000;
    }

	public void Restart()
	{
		player = FindObjectOfType<PlayerController>();
        CreateRoot();
		// The new root has no children yet, so this is zero and a restart spawns a full batch.
		waterCount = waterRoot.childCount;
		WaterSpawn();
		isAutoSpawn = true;
	}

	private void CreateRoot()
	{
		// Destroying the old root also removes all the water from the previous run.
		if(waterRoot != null)
			Destroy(waterRoot.gameObject);
		
		waterRoot = new GameObject().transform;
		waterRoot.name = "Water Root";
	}

    public void Refresh(float deltaTime)
    {
        waterCount = waterRoot.childCount;
    }

    private void WaterSpawn()
    {
        if(waterCount < maxWater)
        {
            float delta = 0.4f;
            Vector3 spawnPoint;
            spawnPoint = begin;
            // Spawning starts 4 units below begin (3 plus 2.5 × 0.4).
            spawnPoint += new Vector3(0f
                                      , -(3f + delta * 2.5f)
                                      , 0);
            
            float x = spawnPoint.x - delta;
            // Spawns at most 50 clones per call, in whole rows of ten: 23 free slots give only 2
            // rows (20 clones), and fewer than 10 free slots spawn nothing.
            for (int i = 0; i < Mathf.Min(maxWater - waterCount, 50) / 10; i++)
            {
                for (int k = 0; k < 10; k++)
                {
                    // Clones are 0.4 apart: k = 0 sits at begin.x - 2.4 and k = 9 at begin.x +
                    // 1.2.
                    spawnPoint.x = x + k * delta - delta * 5;
                    var clone = (GameObject)Instantiate(prefab, spawnPoint, Quaternion.Euler(initRotate));
                    clone.transform.SetParent(waterRoot);
                }
                // Each new row sits 0.4 higher than the one before.
                spawnPoint.y += delta;
            }

        }
    }
}
