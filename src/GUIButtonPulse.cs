/*
 * Makes a tk2d sprite pulse endlessly by ping-ponging its scale between 1.8 and 2.1 every half
 * second with a sine ease-out tween.
 */
using UnityEngine;

public class GUIButtonPulse : MonoBehaviour 
{
	AbstractGoTween tween;
	
	void Start () 
	{
		GetComponent<tk2dSprite>().scale = new Vector3(1.8f, 1.8f, 1.8f);
		if(tween == null)
			tween = Go.to(GetComponent<tk2dSprite>(), 0.5f,
			              new GoTweenConfig().vector3Prop("scale", new Vector3(2.1f, 2.1f, 2.1f))
			              .setIterations(-1, GoLoopType.PingPong)
			              .setEaseType(GoEaseType.SineOut));
	}
}
