/*
 * Debug component that shows three inventory balances in Inspector fields. When a reset box is
 * ticked, it zeroes that balance by giving its negative. Start reloads the values and clears every
 * flag, so each tick triggers one reset. clearAll deletes all PlayerPrefs and shows a message.
 */
using UnityEngine;
using Soomla.Store;
using I2.Loc;

public class SoomlaValueReset : MonoBehaviour
{
    public int money;
    public bool resetMoney;

    public int daily;
    public bool resetDaily;

    public int bestScore;
    public bool resetBestScore;

    public bool clearAll;



    void Start()
    {
        SoomlaHelper.UpdateMoney(0);
        money = StoreInventory.GetItemBalance("shell_currency");
        daily = StoreInventory.GetItemBalance("daily_next_time");
        bestScore = StoreInventory.GetItemBalance("bestscore");

        resetMoney = false;
        resetDaily = false;
        resetBestScore = false;
        clearAll = false;
    }

    void Update()
    {
        if (resetMoney)
        {
            // Giving minus the current balance brings it to zero: a balance of 150 is given -150.
            StoreInventory.GiveItem("shell_currency", -StoreInventory.GetItemBalance("shell_currency"));
            // Start clears all four flags, so if several are ticked in the same frame, only the
            // first one checked here runs.
            Start();
        }

        if (resetBestScore)
        {
            StoreInventory.GiveItem("bestscore", -StoreInventory.GetItemBalance("bestscore"));
            Start();
        }
 
        if (resetDaily)
        {
            StoreInventory.GiveItem("daily_next_time", -StoreInventory.GetItemBalance("daily_next_time"));
            Start();
        }

        if(clearAll)
        {
            PlayerPrefs.DeleteAll();
            GUIErrorMessage.ShowMessage(("All data cleared"), string.Empty);
            Start();
        }
    }
}
