/*
 * Spawns pooled obstacles below the visible area at a shrinking interval. Awake finds or creates
 * the shared root and pool objects, resets timers, and fills count inactive copies per chances
 * entry. Refresh is called from outside with a delta. It removes the first root child once that
 * child passes limit.Up and advances each entry's start delay. When the global countdown runs out,
 * it picks one eligible entry by weight and activates a free copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleGenerator: MonoBehaviour {

	public float delay;
	
	private float period;
	
	public float periodStart = 5;
	
	public float periodDiscount  = 0.025f;
	
	public ObstacleGeneratorFilter[] filters;
	public ObstacleGeneratorPrefab[] chances;
	public LimitBlock limit;
	
	private Transform root;
	
	private float remain;
	
	private float time;

	[System.Serializable]
	public class ObstacleGeneratorPrefab {
		public DynamicObstacle obstacle;
		
		[Range(0, 100)]
		public float chance;
		
		[Range(0, 120)]
		public float delay;
		
		[Range(1, 10)]
		public int count;
		
		public DynamicObstacle[] pool;
		
		protected float remain;
		
		public void Reset() {
			foreach (DynamicObstacle item in pool) {
				item.Remove();
			}
			remain = delay;
		}
		
		public void Update() {
			if (MainController.isPause) {
				return;
			}
			if (remain > 0) {
				remain -= Time.deltaTime;
			}
		}
		
		public bool IsCanGenerate() {
			return remain <= 0;
		}
	}
	
	public void Restart() {
		foreach(ObstacleGeneratorPrefab item in chances) {
			item.Reset();
		}
		remain = delay;
		period = periodStart;
		time = 0;
	}
	
	private void Awake() {
		filters  = GetComponents<ObstacleGeneratorFilter>();
		limit = LimitBlock.GetInstance();
		ObstacleRoot obstacleRoot = GameObject.FindObjectOfType<ObstacleRoot>();
		if (obstacleRoot == null) {
			GameObject rootObject = new GameObject();
			obstacleRoot = rootObject.AddComponent<ObstacleRoot>();
			rootObject.name = "Obstacle Root";
		}
		root = obstacleRoot.transform;
		ObstaclePool pooler = GameObject.FindObjectOfType<ObstaclePool>();
		if (pooler == null) {
			pooler = new GameObject { name = "Obstacle Pool" }.AddComponent<ObstaclePool>();
		}
		Restart();
		Fill();
	}
	
	private void Fill() {
		foreach (ObstacleGeneratorPrefab item in chances) {
			item.pool = new DynamicObstacle[item.count];
			for (int i = 0; i < item.count; i++) {
				DynamicObstacle instance = Instantiate(item.obstacle);
				instance.gameObject.SetActive(false);
				instance.name = instance.GetType().Name + ":" + instance.GetInstanceID();			
				item.pool[i] = instance;
			}
		}
	}
	
	public void Refresh(float deltaTime) {
		UpdateTime(deltaTime);
		if (root.childCount > 0) {
			if (root.GetChild(0).position.y > limit.Up) {
				root.GetChild(0).GetComponent<DynamicObstacle>().Remove();
			}
		}
		foreach(ObstacleGeneratorPrefab item in chances) {
			item.Update();
		}
		// UpdateTime has already subtracted this frame's delta, so a spawn happens in the frame
		// the countdown crosses zero, and the next call reloads the countdown.
		if (remain <= 0) {
			Generate();
		}
	}
	private void UpdateTime(float deltaTime) {
		time += deltaTime;
		if (remain <= 0) {
			remain = period;
			// Each spawn shortens the interval. With the defaults of 5 and 0.025, it reaches the
			// 0.75 floor after 170 spawns.
			period -= periodDiscount;
			if (period < 0.75f) {
				period = 0.75f;
			}
		}
		remain -= deltaTime;
	}
	private float CalculateChance() {
		float chance = 0;
		foreach(ObstacleGeneratorPrefab item in chances) {
			if (item.IsCanGenerate()) {
				chance += item.chance;
			}
		}
		// Throws when no entry is eligible, for example while every entry's delay is still
		// running.
		if (chance <= 0) {
			throw new System.Exception("No obstacles in generator");
		}
		chance = Random.Range(0f, chance);
		return chance;
	}
	private void Generate() {
		float chance = CalculateChance();		
		foreach(ObstacleGeneratorPrefab item in chances) {
			if (item.IsCanGenerate()) {
				// Walks the eligible weights in order. With weights 30 and 70 and a roll of 50: 50
				// > 30, so the remaining 20 is checked against 70 and the second entry is chosen.
				if (chance <= item.chance) {
					Create(item);
					break;
				} else {
					chance -= item.chance;
				}
			}
		}
	}
	private void Create(ObstacleGeneratorPrefab prefab) {
		foreach(DynamicObstacle instance in prefab.pool) {
			if (!instance.gameObject.activeSelf) {
				instance.gameObject.SetActive(true);
				instance.transform.position = new Vector3(Random.Range(-ScreenUtil.Width, ScreenUtil.Width), limit.Down - (2 * limit.Multiplier), -6);
				instance.transform.SetParent(root);
				instance.Reset();
				foreach (ObstacleGeneratorFilter filter in filters) {
					filter.apply(instance);
				}
				break;
			}
		}
	}
}
