using UnityEngine;

using I2.Loc;

/// <summary>
/// Placeholder component with no behaviour.
/// </summary>
public class GUIErrorMessageText : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
