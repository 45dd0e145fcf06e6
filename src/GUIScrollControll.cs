/*
 * Keeps a tk2d snap-scroll list in step with the shop's selected character. SnapSet jumps to the
 * index held as the "current_char" inventory balance and reports the snapped index to
 * ShopController, and each snap update reports it again. Setting trySnap makes Update run SnapSet
 * on the next frame.
 */
using UnityEngine;

using Soomla.Store;

public class GUIScrollControll : MonoBehaviour 
{
	private tk2dUISnapScrollableArea ssa;
	public float scrollValue;
	public float step;
	public bool isAuto = false;
	public bool isOnTouch = false;

	[Range(0.0f, 1.0f)]
	public float forceAutoCenter = 0.0f;
	private float currentChar;
	
	private Transform content;
	private float letfs;

	public bool trySnap = false;
	
	void Start () 
	{
		ssa = GetComponent<tk2dUISnapScrollableArea>();
		
		if(ssa != null)
		{
			ssa.ContentLength = ssa.MeasureContentLength();
		}
	}

	public void SnapSet()
	{
		if(ssa==null)
			ssa = GetComponent<tk2dUISnapScrollableArea>();
		ssa.GoToUILayoutItemIndex(StoreInventory.GetItemBalance("current_char"));
		trySnap = false;
		TryToSelectChar(ssa.snappedUILayoutItemIndex);
	}

	void Update()
	{
		if(trySnap)
			SnapSet();
	}

	void OnSnapUpdate()
	{
		if(ssa!=null)
			TryToSelectChar(ssa.snappedUILayoutItemIndex);

	}

	void TryToSelectChar(int selected)
	{
		FindObjectOfType<ShopController>().UpdChar(selected);
	}
}
