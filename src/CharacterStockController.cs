/*
 * Holds the character roster and wraps Soomla StoreInventory calls for granting, equipping and
 * reading the current character. Each Character's id is its store item id; selecting equips that
 * good and stores the roster index as the "current_char" balance. Start subscribes to Messenger so
 * a "Soomla:GoodBuy" message grants "is_premium_user". The static helpers act on the first
 * instance found in the scene.
 */
using UnityEngine;
using Soomla.Store;

public class CharacterStockController : MonoBehaviour {
	public tk2dSprite sprite;
	public Character[] chars;
	public PlayerAmperage humanAmperage;
	public PlayerSkeleton humanSkeleton;
	public PlayerAmperage fishAmperage;
	public PlayerSkeleton fishSkeleton;
	public PlayerAmperage headAmperage;
	public PlayerSkeleton headSkeleton;

	// Use this for initialization
	void Start () {
		Messenger.AddListener("Soomla:GoodEquipped", ShowCurrentChar);		
		Messenger.AddListener("Soomla:GoodBuy", MakeUserVIP);		
	}

	void MakeUserVIP() {
		Soomla.Store.StoreInventory.GiveItem ("is_premium_user", 1);
	}
	
	//set
	void CheckSelf(){
		// Normalises each entry: "Fish" becomes name "FISH" and id "fishId"; missing amperage or
		// skeleton is filled from the Human or Fish defaults by body type, and an entry with no
		// body is marked Open, otherwise Locked.
		for (int i = 0; i < chars.Length; i++) {
			//set name
			chars[i].name = chars[i].name.ToUpper();
			chars[i].id = chars[i].name.ToLower()+"Id";

			//set amperage
			if(chars[i].amperage==null){
				if(chars[i].bodyType == Character.SkeletonType.Human){
					chars[i].amperage = humanAmperage;
				}
				if(chars[i].bodyType == Character.SkeletonType.Fish){
					chars[i].amperage = fishAmperage;
				}
			}
			//set Skeleton
			if(chars[i].skeleton==null){
				if(chars[i].bodyType == Character.SkeletonType.Human){
					chars[i].skeleton = humanSkeleton;
				}
				if(chars[i].bodyType == Character.SkeletonType.Fish){
					chars[i].skeleton = fishSkeleton;
				}
			}
			//set Lock
			chars[i].lockType = chars[i].body == null ? Character.LockType.Open : Character.LockType.Locked;
		}
	}

	public void WinChar (int id) {
		// Only a character with zero balance is granted and counted in "chars_count"; a duplicate
		// just logs, and either way the character is then selected.
		if (StoreInventory.GetItemBalance (chars [id].id) == 0) {
			StoreInventory.GiveItem(chars [id].id, 1);
			StoreInventory.GiveItem ("chars_count", 1);
			Debug.LogWarning ("ADD CHAR! NoW:"+StoreInventory.GetItemBalance ("chars_count"));
		} else {
			Debug.LogWarning ("Cant add char! current char aleady have");
		}

		//set choosed char now
		SelectChar(id, true);
	}

	public void SelectChar(int id, bool force = false){
		// force skips the ownership check. WinChar always passes true.
		if (StoreInventory.GetItemBalance (chars [id].id) != 0 || force) {
			// When any Restartable exists, Restartable.Block is called before the equip.
			if(FindObjectsOfType<Restartable>().Length>0){
				Restartable.Block();
			}
			StoreInventory.EquipVirtualGood (chars[id].id);
			SoomlaHelper.SetBalance(id, "current_char");
		} else {
			GUIErrorMessage.ShowMessage("character not buy!", string.Empty, string.Empty);
		}
	}

	public void UnequipChar(){
		StoreInventory.UnEquipVirtualGood (GetChar ());
	}

	public string GetChar(){
		// The category is looked up from the first character's id, so every character is expected
		// to share it; "error" is returned when nothing is equipped or the item id is null.
		VirtualCategory category = StoreInfo.GetCategoryForVirtualGood (chars [0].id);
		EquippableVG eq = StoreInventory.GetEquippedVirtualGood (category);
		if (eq == null) {
			return "error";
		}
		string itemId = eq.ItemId;
		if(itemId==null){
			return "error";
		}
		return itemId;
	}

	public static string GetCurrentChar() {
		return FindObjectOfType<CharacterStockController> ().GetChar ();
	}

	public static void EquipChar(int id) {
		FindObjectOfType<CharacterStockController> ().SelectChar (id);
	}


	void ShowCurrentChar(){
	}
}
