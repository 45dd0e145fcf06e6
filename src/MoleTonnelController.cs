using UnityEngine;

public class MoleTonnelController : MonoBehaviour {

	public GameObject[] tonnels;
	
	public int count;
	
	public GameObject sample;

	/// <summary>
	/// Creates count inactive copies of sample at load: the pool in tonnels that moles lay.
	/// </summary>
	private void Awake() {
		tonnels = new GameObject[count];
		for (int i = 0; i < count; i++) {
			GameObject tonnel = GameObject.Instantiate(sample);
			tonnel.SetActive(false);
			tonnels[i] = tonnel;
		}
	}
}
