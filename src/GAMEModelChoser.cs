/*
 * Copies the selected character's data onto the player. Restart reads the stored "current_char"
 * balance as an index into the character stock and applies that entry's body, amperage, icon
 * sprite, skeleton and symbol sprite.
 */
using UnityEngine;
using Soomla.Store;

public class GAMEModelChoser : MonoBehaviour
{
    private PlayerController plrControl;
    private CharacterStockController CSC;
    
    private void Restart()
    {
		CSC = FindObjectOfType<CharacterStockController>();
		plrControl = GetComponent<PlayerController>();
		// The balance is used directly as an index into chars, so it must lie within that array.
		int current = StoreInventory.GetItemBalance("current_char");
		
		plrControl.body = CSC.chars[current].body;
        plrControl.amperage = CSC.chars[current].amperage;
        plrControl.icon.GetComponent<tk2dSprite>().SetSprite(CSC.chars[current].spriteInCollection);
        plrControl.skeleton = CSC.chars[current].skeleton;
        plrControl.symbol.GetComponent<tk2dSprite>().SetSprite((int)CSC.chars[current].symbolType);
        plrControl.SetBody(CSC.chars[current].body);
        
    }
}
