/*
 * Drives the character shop. currentChar indexes the character stock, and that character's
 * inventory balance decides which buttons show. An owned character shows the play button; an
 * unowned one shows the buy button and the price icon. The "Soomla:GoodBuy" message, subscribed
 * only while the shop is enabled, calls InternUpdChar to refresh the buttons. In the editor,
 * BuyChar broadcasts that message itself. SelectChar hands the choice to the stock and swaps this
 * window for the loading window.
 */
using UnityEngine;
using Soomla.Store;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class ShopController : MonoBehaviour {
    
    public int currentChar;
    public ObscuredInt playerCount;
    private CharacterStockController CSC;
    public ButtonColorControler buttonBuy;
    public ButtonColorControler buttonPlay;
    public GameObject loadingWindow;
    public ButtonColorControler priceIcon;
	public Transform contentZone;

    public void Start()
    {
        SoomlaStore.StartIabServiceInBg();
        CSC = FindObjectOfType<CharacterStockController>();
        SoomlaHelper.UpdateMoney(0);
        // Clamped to the stock's range before indexing, so an out-of-range index falls to the
        // nearest end.
        currentChar = Mathf.Clamp(currentChar, 0, CSC.chars.Length - 1);
		playerCount = StoreInventory.GetItemBalance(CSC.chars[currentChar].id);
		buttonPlay.SetMe(playerCount != 0);
		buttonBuy.SetMe(playerCount == 0);
    }

    public void Quit()
    {
        SoomlaStore.StopIabServiceInBg();
    }

    void OnEnable()
    {
        Messenger.AddListener("Soomla:GoodBuy", InternUpdChar);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("Soomla:GoodBuy", InternUpdChar);
    }
    
    // Update is called once per frame
    private void Update()
    {
    }
    
    public void BuyChar()
    {
		// Locked characters show an error and never reach the store. All other lock types go on to
		// the affordability check.
		if(CSC.chars[currentChar].lockType == Character.LockType.Locked)
		{
			GUIErrorMessage.ShowMessage("Character " + CSC.chars[currentChar].name + " locked!");
			return;
		}
		
		// When the balance can't cover the price, nothing happens.
		if (StoreInventory.CanAfford(CSC.chars[currentChar].id))
        {
            StoreInventory.BuyItem(CSC.chars[currentChar].id);
            if (Application.isEditor)
                Messenger.Broadcast("Soomla:GoodBuy", true);
            // The buttons refresh right away as well as when the purchase message arrives.
            InternUpdChar(currentChar);
        }
    }
    
    public void SelectChar()
    {
        CSC.SelectChar(currentChar);
        AnalyticsManager.SelectCharacter(CSC.chars[currentChar].name);
        loadingWindow.SetActive(true);
        gameObject.SetActive(false);
    }

    public void NextChar()
    {
        UpdChar(true);
    }

    public void PrevChar()
    {
        UpdChar(false);
    }
    
    public void UpdChar(bool next)
    {
        currentChar = Mathf.Clamp(currentChar, 0, CSC.chars.Length - 1);
        playerCount = StoreInventory.GetItemBalance(CSC.chars[currentChar].id);
        InternUpdChar(currentChar);
    }

    public void UpdChar(int theChar)
    {
        InternUpdChar(theChar);
    }

    void InternUpdChar(int newChar)
    {
        // OnEnable subscribes before Start runs, so a broadcast can arrive before CSC is set.
        if (CSC == null)
            CSC = FindObjectOfType<CharacterStockController>();
        currentChar = Mathf.Clamp(newChar, 0, CSC.chars.Length - 1);

        InternUpdChar();
    }

    void InternUpdChar()
    {
        currentChar = Mathf.Clamp(currentChar, 0, CSC.chars.Length - 1);
        playerCount = StoreInventory.GetItemBalance(CSC.chars[currentChar].id);
		// возможно нода еще не загрузилась
		priceIcon = contentZone.GetChild(currentChar).GetComponent<ShopCardPriceHolder>().priceIcon;
        buttonPlay.SetMe(playerCount != 0);
        buttonBuy.SetMe(playerCount == 0);
        priceIcon.SetMe(playerCount == 0);
    }
    
    public void DeleteChar()
    {
        // Takes away the whole balance, so the character shows as not owned at the next refresh.
        StoreInventory.TakeItem(CSC.chars[currentChar].id, StoreInventory.GetItemBalance(CSC.chars[currentChar].id));
        playerCount = StoreInventory.GetItemBalance(CSC.chars[currentChar].id);
    }
}
