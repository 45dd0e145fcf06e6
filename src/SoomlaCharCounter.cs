/*
 * At start, adds up the inventory balance of every character in the stock controller and adjusts
 * the chars_count item so its balance matches that total.
 */
using UnityEngine;
using Soomla.Store;

public class SoomlaCharCounter : MonoBehaviour
{
    void Start()
    {
        SoomlaHelper.UpdateMoney(0);
        int allChars = 0;
        CharacterStockController stock = GameObject.FindObjectOfType<CharacterStockController>();
        foreach (Character character in stock.chars)
        {
            allChars += StoreInventory.GetItemBalance(character.id);
        }
        Debug.Log("All chars: " + allChars);
        int currentChars = StoreInventory.GetItemBalance("chars_count");
        // Only the difference is given: with 5 owned and a stored count of 3, 2 is given, and a
        // negative difference lowers the count.
        allChars -= currentChars;
        StoreInventory.GiveItem("chars_count", allChars);
        Debug.LogWarning("Delta chars: " + allChars);
    }
	
	void Update ()
    {	    
	}
}
