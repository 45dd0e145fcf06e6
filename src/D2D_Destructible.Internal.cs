/*
 * Integer min/max rectangle bounds and an enum of split-ordering choices.
 */
using UnityEngine;

public struct D2D_Rect
{
	public int XMin;
	
	public int XMax;
	
	public int YMin;
	
	public int YMax;
}

public enum D2D_SplitOrder
{
	Default,
	
	KeepLargest,
	
	KeepSmallest
}
