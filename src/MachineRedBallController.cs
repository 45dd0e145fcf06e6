/*
 * Animates the slot machine's lever ball. Start builds a paused flow that moves the object down by
 * the arm sprite's height while squashing the arm's y scale to zero and back, plus an endless glow
 * blink. StartAnimation stops the blink at its start and plays the arm flow, and at an arm
 * iteration end StartSpin starts a looping sound and asks PrizeController to spin unless it is
 * already spinning. EndAnimation restarts the blink.
 */
using UnityEngine;

public class MachineRedBallController : MonoBehaviour 
{
	public PrizeController prizeController;
	public tk2dSprite arm;
	public tk2dSprite glow;
	GoTweenFlow tweenArm;
	AbstractGoTween tweenBlink;
	public AudioClip clip;
	private AudioSource sound;

	void Start () 
	{
		Transform armTransform = GetComponent<Transform>();
		if(tweenArm == null)
		{
			// With two ping-pong iterations, onIterationEnd can reach StartSpin more than once, so
			// StartSpin checks isSpin before spinning the lines.
			tweenArm = new GoTweenFlow().insert(0, Go.to(armTransform, 0.5f, 
			                                             new GoTweenConfig().localPosition(new Vector3(armTransform.localPosition.x, armTransform.localPosition.y - arm.CurrentSprite.GetBounds().size.y, armTransform.localPosition.z)).setIterations(2, GoLoopType.PingPong).setEaseType(GoEaseType.SineOut)
			                                             .onIterationEnd(StartSpin)))
			.insert(0, Go.to(arm, 0.5f,
			                 new GoTweenConfig().vector3YProp("scale", 0f).setIterations(2, GoLoopType.PingPong)
			                 .setEaseType(GoEaseType.SineOut)));
			tweenArm.pause();
		}
		else
			Debug.Log("Already instanced: Tween Arm");

		if(tweenBlink == null)
		{
			glow.color = new Color (1f, 1f, 1f, 0f);
			tweenBlink = Go.to(glow, 0.75f,
			                   new GoTweenConfig().colorProp("color", new Color(1f, 1f, 1f, 1f)).setIterations(-1, GoLoopType.PingPong)
			                   .setEaseType(GoEaseType.SineInOut));
			tweenBlink.play();
		}
		else
			Debug.Log("Already instanced: Tween Blink");

	}

	public void StartSpin(AbstractGoTween t)
	{
		InsertSound();
		if(!prizeController.isSpin)
			prizeController.SpinLines();
	}

	public void EndAnimation(AbstractGoTween t=null)
	{
		if(tweenBlink!=null)
		tweenBlink.restart(true);
	}

	public void StartAnimation()
	{
		SendMessage("PlaySFX");
		tweenBlink.goTo(0f, true);
		tweenBlink.pause();
		tweenArm.restart(true);
	}

	void OnDestroy()
	{
	}

	void InsertSound()
	{
		// An existing AudioSource is reused rather than a second one being added.
		if(GetComponent<AudioSource>() == null)
		sound = gameObject.AddComponent<AudioSource>();
		else
			sound = GetComponent<AudioSource>();

		sound.clip = clip; sound.loop = true; sound.Play();
	}

	void StopSound()
	{
		sound.Stop();
		Destroy(sound);
	}
}
