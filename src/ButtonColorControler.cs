/*
 * Switches a button between usable and unusable by toggling its collider and either hiding the
 * object or swapping its tk2d sprite between two sprite ids. The collider's enabled flag serves as
 * the stored state.
 */
using UnityEngine;

public class ButtonColorControler : MonoBehaviour 
{
	private BoxCollider box;
	private tk2dSprite sprite;
	private tk2dSlicedSprite sSprite;
	public int isEnabled = 2;
	public int isDisabled = 15;
	public bool isHideButton = false;

	void Awake()
	{
		box = GetComponent<BoxCollider>();
		if(GetComponent<tk2dSprite>()!=null)
			sprite = GetComponent<tk2dSprite>();
		if(GetComponent<tk2dSlicedSprite>()!=null)
			sSprite = GetComponent<tk2dSlicedSprite>();

		enabled = gameObject.activeInHierarchy;
	}

	void ChangeState(bool turn)
	{
		
		if(box!=null)
			box.enabled = turn;

		if(isHideButton)
			gameObject.SetActive(turn);
		else
		{
			if(sprite!=null)
				sprite.SetSprite(turn ? isEnabled : isDisabled);
			if(sSprite!=null)
				sSprite.SetSprite(turn ? isEnabled : isDisabled);
		}
	}

	public void LetMeHide()
	{
		isHideButton = true;
		ChangeState(false);
	}

	public void LetMeShow()
	{
		// The first call reactivates an object hidden by LetMeHide while isHideButton is still
		// true. The second call, with the flag cleared, restores the enabled sprite.
		ChangeState(true);
		isHideButton = false;
		ChangeState(true);
	}

	public void SetMe(bool turn)
	{
		if(box==null)
			box = GetComponent<BoxCollider>();

		if(turn!=box.enabled)
			ChangeState(turn);
	}
}
