/*
 * Fills the shop scroller with one card per character from CharacterStockController. The existing
 * example card shows the first character, and a clone of it is made for each other character,
 * placed xShift apart. The clones are then added to the layout sizer, and the parent's scroller
 * snaps to the current character.
 */
using UnityEngine;

public class GUIShopContentGenerator : MonoBehaviour 
{
	public GameObject example;
	private CharacterStockController CSC;
	private Transform me;
	public float xShift = 10f;
	void Start () 
	{
		CSC = FindObjectOfType<CharacterStockController>();
		me = transform;

		example.GetComponentInChildren<ShopCardIconCreator>().SetIcon(CSC.chars[0].spriteInCollection);
		example.GetComponentInChildren<ShopCardDescriptionGenerator>().SetName(CSC.chars[0].name.ToLower().Replace(" ", string.Empty));

		for(int i =0; i < CSC.chars.Length - 1; i++)
		{
			Transform tr = Instantiate(example).transform;

			tr.SetParent(me);
			tr.localPosition = new Vector3((me.childCount - 1) * xShift, 0f, 0f);

		

			tr.GetComponentInChildren<ShopCardIconCreator>().SetIcon(CSC.chars[i+1].spriteInCollection);
			tr.GetComponentInChildren<ShopCardDescriptionGenerator>().SetName(CSC.chars[i+1].name);
		}

		tk2dUILayoutContainerSizer lc = GetComponent<tk2dUILayoutContainerSizer>();

		for(int i =1; i < me.childCount; i++)
		{
			lc.AddLayout(me.GetChild(i).GetComponent<tk2dUILayout>(), tk2dUILayoutItem.FixedSizeLayoutItem());
		}

		transform.parent.GetComponent<GUIScrollControll>().SnapSet();
	
	}
}
