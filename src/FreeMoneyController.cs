/*
 * Builds the free-coins screen and keeps its coin counter current. OnEnable listens for the
 * "Soomla:UpdateMoney" message, creates the ad and invite buttons under the "Buttons" child, hides
 * the invite button once the "user_has_invited" item is owned, and refreshes the counter;
 * OnDisable removes the listener. A click goes either to ShowAds, which starts a rewarded video,
 * or to InviteFriend, which logs in to Facebook or sends an invite.
 */
using UnityEngine;

using Soomla;
using Soomla.Store;
using Soomla.Profile;

using Heyzap;

using I2.Loc;

public class FreeMoneyController : MonoBehaviour 
{
	public bool forceBreak = false;
	[SerializeField]
	private tk2dTextMesh moneyText;
	[SerializeField]
	private GameObject prefabButton;

	GameObject AddButton(Transform parent, string icon, string descriptionLocalizationKey, System.Action callback, int reward)
	{
		var go = Instantiate(prefabButton);
		go.name = descriptionLocalizationKey;
		go.transform.Find("Icon").GetComponent<tk2dSprite>().SetSprite(icon);
		go.transform.Find("Description").GetComponent<tk2dTextMesh>().text = ScriptLocalization.Get(descriptionLocalizationKey).ToUpper();
		go.transform.Find("MoneyIcon").GetComponentInChildren<tk2dTextMesh>().text = "+" + reward.ToString();
		go.GetComponent<tk2dUIItem>().OnClick += callback;
		go.transform.parent = parent;
		// Uses the child count after reparenting, so the first button gets y = 3.75 - 1 * 2.5 =
		// 1.25 and the second -1.25.
		go.transform.position = new Vector3(0, 3.75f - parent.childCount * 0.625f*4, 0);
		
		return go;
	}

	void Start () 
	{
		SoomlaStore.StartIabServiceInBg();
		SoomlaHelper.UpdateMoney(0);
	}

	public void Quit()
	{
		SoomlaStore.StopIabServiceInBg();
	}

	public void OnEnable()
	{
		Messenger.AddListener("Soomla:UpdateMoney", CurrencyBalanceChange);


		Transform parent = transform.Find("Buttons");
		// Buttons are only built into an empty container, so re-enabling the screen does not
		// duplicate them.
		if(parent.childCount == 0) 
		{

		
			AddButton(parent, "free_coins_button_ads", "ViewAds", ShowAds, 20);
			if(StoreInventory.GetItemBalance("user_has_invited") == 0)
				AddButton(parent, "free_coins_button_facebook", "InviteFriend", InviteFriend, 100);
		}
			else if(StoreInventory.GetItemBalance("user_has_invited") > 0)
		{
				// A previously built invite button is found by the name AddButton gave it, which
				// is its localization key.
				Transform tr = parent.Find("InviteFriend");
				if(tr!=null)
				tr.gameObject.SetActive(false);
		}

		UpdateMoney();

	}

	public void Add100Money()
	{
		moneyText.text = SoomlaHelper.UpdateMoney(100).ToString();
	}

	public void UpdateMoney()
	{
		Debug.Log("money updated");
		moneyText.text = SoomlaHelper.UpdateMoney().ToString();
		moneyText.Commit();
	}

	void OnDisable()
	{
		Messenger.RemoveListener("Soomla:UpdateMoney", CurrencyBalanceChange);
	}

	void CurrencyBalanceChange()
	{
		moneyText.text = SoomlaHelper.GetBalance().ToString();
	}

	public void ShowAds()
	{
		AnalyticsManager.ViewAd("ADS");
		AdManager.ShowRewardedVideo(forceBreak);
		UpdateMoney();
	}

	public void InviteFriend()
	{
		if (SoomlaProfile.IsLoggedIn(Provider.FACEBOOK)) 
		{
			if(StoreInventory.GetItemBalance("user_has_invited") == 0)
				SoomlaProfile.Invite(Provider.FACEBOOK, ScriptLocalization.Get("InviteMessage"), ScriptLocalization.Get("InviteTitle"));
	
		}
		else
			SoomlaProfile.Login(Provider.FACEBOOK);
	}
}
