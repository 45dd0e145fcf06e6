/*
 * When the stored run flag is 0, runs one-time setup: it registers empty listeners, updates money
 * with 0 and grants character 0. It then stores 1 and saves, so later starts skip this setup.
 */
using UnityEngine;
using Soomla;
using Soomla.Profile;

public class MENUCheckFirstLaunch : MonoBehaviour
{
	const string RUN = "IsInitialRunFromMainMenu";

	public int runs;
	// Use this for initialization
	public void Start ()
	{
		runs = PlayerPrefs.GetInt 	(RUN);
		if (runs == 0) 
		{
			Initialize();
		}
	
	}
	
	void Initialize()
	{
		Messenger.Broadcast("trololo");
		Messenger.AddListener("Soomla:UpdateMoney", Null);
		Messenger.AddListener("Soomla:GoodEquipped", Null);
		SoomlaHelper.UpdateMoney(0, false);
		FindObjectOfType<CharacterStockController >().WinChar(0);
		PlayerPrefs.SetInt (RUN, 1);
		PlayerPrefs.Save ();
	}

	void Null()
	{
	}
}
