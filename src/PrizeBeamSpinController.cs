/*
 * Rotates its object about the z axis at spinSpeed degrees per second.
 */
using UnityEngine;

public class PrizeBeamSpinController : MonoBehaviour 
{
	public float spinSpeed;
	
	private Transform me;
	void Update()
	{
		if(me==null) me = this.transform;
		me.Rotate(new Vector3(0, 0, spinSpeed * Time.deltaTime));
	}
}
