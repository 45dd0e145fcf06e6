using UnityEngine;

/// <summary>
/// Start and Update are empty and do nothing.
/// </summary>
public class GAMEAudioSFX : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
