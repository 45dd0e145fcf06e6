/*
 * Serializable record for one playable character: its name and id, how it is unlocked and bought,
 * its category enums and the assets used to draw it.
 */
using UnityEngine;

[System.Serializable]
public struct Character // Structure declaration
{
	public enum LockType
	{
		Locked,
		Open
	}

    public enum BuyType
    {
        Donut,
        Virtual,
        Fake
    }
	public enum SymbolType 
	{
		Human,
		Robot,
		Fish,
		Wizard,
		Animal,
		Bird
	}

	public enum SkeletonType 
	{
		None,
		Human,
		Fish,
		Head
	}


	public string name;
	public string id;
	public LockType lockType;
    public SkeletonType bodyType;
	public SymbolType symbolType;
	public int spriteInCollection;
	public GameObject animatedPrefub;
	public PlayerBody body;

	/// <summary>
	/// Hidden in the Inspector; unlike the fields around them, these are not edited there by hand.
	/// </summary>
	[HideInInspector]
	public PlayerAmperage amperage;
	[HideInInspector]
	public PlayerSkeleton skeleton;
    public BuyType buyType;
}
