/*
 * Scales a shop character sprite by its distance from world x = 0. With maxSpriteSize 1.4 and
 * scaleFall 0.1, a sprite at x = 2 gets scale 1.2, so the centred card is largest.
 */
using UnityEngine;

public class GUIInShopCharSizeController : MonoBehaviour 
{
	private Transform me;
	private tk2dSprite sprite;
	public int meNum;
	public float maxSpriteSize = 1.4f;
	public float scaleFall = 0.1f;

	void Update () 
	{
		if(me == null || sprite == null)
			Initial();

		float scale = maxSpriteSize - Mathf.Abs(me.position.x * scaleFall);
		sprite.scale = new Vector3(scale, scale, 1f);
	}

	public void Initial()
	{
		 
		SoomlaHelper.UpdateMoney();
		sprite = GetComponent<tk2dSprite>();

		me = transform;
		sprite.scale = new Vector3(maxSpriteSize, maxSpriteSize, 1f);
	}
}
