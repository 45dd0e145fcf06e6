/*
 * Has empty Start and Update methods, so it adds no behaviour.
 */
using UnityEngine;

using I2.Loc;

public class GUINoMoneyMessageController : MonoBehaviour 
{
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
