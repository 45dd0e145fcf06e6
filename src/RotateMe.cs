using UnityEngine;

public class RotateMe : MonoBehaviour {
	Transform t;
	public Vector3 a;

	// Use this for initialization
	void Start () {
		t = transform;
		a = new Vector3 (0, Random.Range (2f, 4f), 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 2 to 4 degrees per frame about y, a rate picked once in Start.
		t.Rotate (a);
	}
}
