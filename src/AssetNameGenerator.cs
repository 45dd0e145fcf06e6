/*
 * Builds the C# source of a Soomla IStoreAssets class as text from the character list of a
 * CharacterStockController, for copying out of the Inspector. Setting regenerate makes the next
 * Update produce a fixed header, the per-character sections and the closing braces, then Compile
 * joins them into outputAll. GenerateNames clears regenerate, so each toggle yields one run.
 * Without a CSC the component disables itself in Start.
 */
using UnityEngine;
#pragma warning disable
using Soomla.Store;

public class AssetNameGenerator : MonoBehaviour {

	public bool regenerate;
	public CharacterStockController CSC;

	public string outputGoods;
	public string outputGeneral;
	public string outputIds;
	public string outputItem;
	public string outputRegularStart;
	public string outputRegularEnd;

	[Multiline]
	public string outputAll;
#pragma warning restore

	void Start () {
		if(!CSC){
			enabled = false;
			Debug.LogWarning(name + ": character stock not set!");
		}
	}

	void Update(){
		if(regenerate && CSC){
			// The three parts must be filled before Compile, which only concatenates them.
			RegularStart();
			GenerateNames();
			RegularEnd();
			Compile();
		}
	}

	void RegularStart(){
		// Fixed header: usings, namespace, class, the currency definitions and the category list;
		// GENERAL_CATEGORY is referenced here but defined by the text GenerateNames produces, and
		// the trailing marker comment is where that text follows.
		outputRegularStart = "using UnityEngine;"+
		"\nusing System.Collections;"+
		"\nusing System.Collections.Generic;"+
		"\nnamespace Soomla.Store {"+
		"\n"+
		"\n\tpublic class WaterfallAssets : IStoreAssets{"+
		"\n\tpublic static string GOOGLE_PLAY_GAME_PATH = \"https://play.google.com/store/apps/details?id=com.weltalix.digordie\";"+
		"\n\tpublic int GetVersion() {return 5;}" +
		"\n\tpublic VirtualCurrency[] GetCurrencies() {return "+
		"new VirtualCurrency[]{SHELL_CURRENCY,BESTSCORE,DAILY_NEXT_TIME,USER_HAS_INVITED,NUMBER_OF_DAILY,CURRENT_CHAR};}" +
		"\n\tpublic const string SHELL_CURRENCY_ITEM_ID = \"currency_shell\";"+
		"\n\tpublic static VirtualCurrency SHELL_CURRENCY = new VirtualCurrency("+
		"\n\t\t\"Shells\","+
		"\n\t\t\"Current currensy\","+
		"\n\t\tSHELL_CURRENCY_ITEM_ID"+
		"\n\t);"+
		"\n"+
		"\n\tpublic const string USER_HAS_INVITED_ITEM_ID = \"user_has_invited\";"+
		"\n\tpublic static VirtualCurrency USER_HAS_INVITED = new VirtualCurrency("+
		"\n\t\t\"Invite\","+
		"\n\t\t\"User invite\","+
		"\n\t\tUSER_HAS_INVITED_ITEM_ID"+
		"\n\t);"+
		"\n"+
		"\n\tpublic const string BESTSCORE_ID = \"bestScore_Id\";"+
		"\n\tpublic static VirtualCurrency BESTSCORE = new VirtualCurrency("+
		"\n\t\t\"Best Score\","+
		"\n\t\t\"User's best score. Temp solution for storing\","+
		"\n\t\tBESTSCORE_ID"+
		"\n\t);"+
		"\n"+
		"\n\tpublic const string DAILY_NEXT_TIME_ID = \"daily_Id\";"+
		"\n\tpublic static VirtualCurrency DAILY_NEXT_TIME = new VirtualCurrency("+
		"\n\t\t\"Daily's data\","+
		"\n\t\t\"Next time for daily event\","+
		"\n\t\tDAILY_NEXT_TIME_ID"+
		"\n\t);"+
		"\n"+
		"\n\tpublic const string NUMBER_OF_DAILY_ID = \"count_daily_Id\";"+
		"\n\tpublic static VirtualCurrency NUMBER_OF_DAILY = new VirtualCurrency("+
		"\n\t\t\"Daily's count\","+
		"\n\t\t\"Count of dailys\","+
		"\n\t\tNUMBER_OF_DAILY_ID"+
		"\n\t);"+
		"\n"+
		"\n\tpublic const string CURRENT_CHAR_ID = \"current_char_Id\";"+
		"\n\tpublic static VirtualCurrency CURRENT_CHAR = new VirtualCurrency("+
		"\n\t\t\"Current char\","+
		"\n\t\t\"...\","+
		"\n\t\tCURRENT_CHAR_ID"+
		"\n\t);"+
		"\n"+
		"\n\tpublic VirtualCurrencyPack[] GetCurrencyPacks() {return new VirtualCurrencyPack[] {};}" +
		"\n\tpublic VirtualCategory[] GetCategories() {return new VirtualCategory[]{GENERAL_CATEGORY};}"+
		"\n"+
		"\n\t//start incert new code assets below";
			
	}

	void RegularEnd(){
		// Closes the generated class and then the namespace.
		outputRegularEnd = "}}";
	}

	void GenerateNames(){
		#region Generate goods
		outputGoods = "public VirtualGood[] GetGoods() {\n\treturn new VirtualGood[] {";
		for (int i = 0; i < CSC.chars.Length; i++) {
			// Character names become identifiers in the generated code, so each must form a valid
			// C# name; a character named FISH yields FISH_GOOD.
			outputGoods += CSC.chars[i].name + "_GOOD,";
		}
		// Drops the comma the loop leaves after the last entry, e.g. "{A_GOOD,B_GOOD," becomes
		// "{A_GOOD,B_GOOD" before "};" closes it.
		outputGoods = outputGoods.Remove(outputGoods.Length-1); 
		outputGoods += "};\n}";
		#endregion

		#region Generate general
		outputGeneral = "public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(" +
			"\n\t\"General\", new List<string>(new string[] {";
		
		for (int i = 0; i < CSC.chars.Length; i++) {
			outputGeneral += CSC.chars[i].name + "_ITEM_ID,";
		}
		outputGeneral = outputGeneral.Remove(outputGeneral.Length-1); 
		outputGeneral += "})\n);";
		#endregion

		#region Generate item const ids
		outputIds = string.Empty;
		for (int i = 0; i < CSC.chars.Length; i++) {
			// For name FISH and id fishId this emits public const string FISH_ITEM_ID = "fishId";
			// followed by a newline.
			outputIds += "public const string " + CSC.chars[i].name + "_ITEM_ID = \"" + CSC.chars[i].id + "\";\n";
		}
		#endregion

		#region Generate items
		outputItem = string.Empty;
		for (int i = 0; i < CSC.chars.Length; i++) {
			// Each character becomes an EquippableVG with the category equipping model, its index
			// as the description and a market product id of the lowercased name plus "_product_id"
			// at 0.99; FISH at index 1 gives description "1" and "fish_product_id".
			outputItem+= "public static VirtualGood "+CSC.chars[i].name + "_GOOD = new EquippableVG(" +
				"\n\tEquippableVG.EquippingModel.CATEGORY,"+
				"\n\t\"" +CSC.chars[i].name + "\"," +
				"\n\t\"" + i + "\"," +
				"\n\t" +CSC.chars[i].name + "_ITEM_ID," +
				"\n\tnew PurchaseWithMarket(\""+CSC.chars[i].name.ToLower()+"_product_id\", 0.99)"+
				"\n\t//new PurchaseWithVirtualItem(SHELL_CURRENCY_ITEM_ID, 0)"+
				"\n);\n";
		}
		
		#endregion
		regenerate = false;
	}

	void Compile(){
		// Section order matters: the consts in outputIds and the goods in outputItem sit after
		// GetGoods and GENERAL_CATEGORY, and the end braces close everything.
		outputAll = outputRegularStart + "\n\n" + 
			outputGoods + "\n\n" + 
			outputGeneral + "\n\n" + 
			outputIds + "\n\n" +
			outputItem + "\n" +
				outputRegularEnd;
	}
}
