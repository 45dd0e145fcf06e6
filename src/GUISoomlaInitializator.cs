/*
 * Initializes Soomla Profile once per process, guarded by the static init flag, and rewards a
 * Facebook invite. An invite pays out when its invited-id list has a Capacity above 4 and there is
 * no "user_has_invited" balance yet: it logs analytics, grants 100 "shell_currency" and records
 * the invite so the reward comes once. The money helpers change the currency balance and send
 * "UpdateMoney" to this object's components.
 */
using UnityEngine;

using Soomla.Store;
using Soomla.Profile;
using System.Collections.Generic;

public class GUISoomlaInitializator : MonoBehaviour 
{
	public GUISoomlaInitializator()
	{
		
	}

	public static bool init = false;
	// Use this for initialization
	void Start () 
	{
			ProfileEvents.OnInviteFinished += onInviteFinished;

		if(!init)
		{
			SoomlaProfile.Initialize();
			init = true;
		}
	}

	void OnDestroy()
	{
		ProfileEvents.OnInviteFinished -= onInviteFinished;
	}

	public void onInviteFinished(Provider provider, string requestId, List<string> invitedIds, string userPayload)
	{
		Debug.LogError("Soomla SocialActionComplete");		
		if(invitedIds.Capacity > 4 && StoreInventory.GetItemBalance("user_has_invited")==0)
		{
			AnalyticsManager.InviteFriend(provider.ToString());
			AddMoney(100);
			StoreInventory.GiveItem("user_has_invited", 1);
		}
	}

	public void AddMoney(int count)
	{
		StoreInventory.GiveItem("shell_currency", count);
		SendMessage("UpdateMoney");
	}

	public void SubMoney(int count)
	{
		StoreInventory.TakeItem("shell_currency", count);
		SendMessage("UpdateMoney");
	}

	public int UpdateMoney()
	{
		return StoreInventory.GetItemBalance("shell_currency");
	}

	void SubMoreMoney()
	{
		SubMoney(100);
	}

	void SoomlaAdd100Money()
	{	

		AddMoney(100);
	}

	void SoomlaAdd20Money()
	{
		AddMoney(20);
	}
}
