/*
 * Declares what the store persists: sixteen virtual currencies, most of them used as integer
 * counters and flags rather than money, plus one category of four character goods bought through
 * the market. Other code reads these balances by their literal id strings, such as
 * StoreInventory.GetItemBalance with "is_premium_user", "bestscore" or "shell_currency", and
 * GooglePlayManager.AddCatched with the achievement ids. An id changed here must change there too.
 * No currency packs are defined.
 */
using System.Collections.Generic;

namespace Soomla.Store {

	/// <summary>
	/// The store's items, in the shape AssetNameGenerator writes, with the ids the game reads. The
	/// goods are the characters of CharacterStockController.chars, in the same order.
	/// </summary>
	public class WaterfallAssets : IStoreAssets {
		public static string GOOGLE_PLAY_GAME_PATH = "https://play.google.com/store/apps/details?id=com.example.digger";
		/// <summary>
		/// Raise this whenever the assets below change, so the store replaces the metadata it saved
		/// from an earlier set.
		/// </summary>
		public int GetVersion() {return 5;}
		/// <summary>
		/// Lists all sixteen currencies declared below; a currency left out of this array is not
		/// registered with the store.
		/// </summary>
		public VirtualCurrency[] GetCurrencies() {return new VirtualCurrency[]{SHELL_CURRENCY,BESTSCORE,DAILY_NEXT_TIME,USER_HAS_INVITED,NUMBER_OF_DAILY,CURRENT_CHAR,CHARS_COUNT,IS_PREMIUM_USER,
			DEATH_FROM_CLAW,DEATH_FROM_GHOST,DEATH_FROM_LIGHT,MONEY_COLLECT,TOTAL_DISTANCE,CHAR_WIN,RECORD_BIT,MOLE_HIT};}

		/// <summary>
		/// The coin balance that GAMEMoneyController.UpdateMyMoney reads; with no currency packs,
		/// no market product sells it.
		/// </summary>
		public const string SHELL_CURRENCY_ITEM_ID = "shell_currency";
		public static VirtualCurrency SHELL_CURRENCY = new VirtualCurrency("Shells", "Current currensy", SHELL_CURRENCY_ITEM_ID);

		public const string USER_HAS_INVITED_ITEM_ID = "user_has_invited";
		public static VirtualCurrency USER_HAS_INVITED = new VirtualCurrency("Invite", "User invite", USER_HAS_INVITED_ITEM_ID);

		/// <summary>
		/// BestScore compares the run's points with this balance, so the record is kept as a whole
		/// number.
		/// </summary>
		public const string BESTSCORE_ID = "bestscore";
		public static VirtualCurrency BESTSCORE = new VirtualCurrency("Best Score", "User's best score. Temp solution for storing", BESTSCORE_ID);

		public const string DAILY_NEXT_TIME_ID = "daily_next_time";
		public static VirtualCurrency DAILY_NEXT_TIME = new VirtualCurrency("Daily's data", "Next time for daily event", DAILY_NEXT_TIME_ID);

		public const string NUMBER_OF_DAILY_ID = "number_of_daily";
		public static VirtualCurrency NUMBER_OF_DAILY = new VirtualCurrency("Daily's count", "Count of dailys", NUMBER_OF_DAILY_ID);

		public const string CURRENT_CHAR_ID = "current_char";
		public static VirtualCurrency CURRENT_CHAR = new VirtualCurrency("Current char", "...", CURRENT_CHAR_ID);

		public const string CHARS_COUNT_ID = "chars_count";
		public static VirtualCurrency CHARS_COUNT = new VirtualCurrency("Chars count", "Characters owned", CHARS_COUNT_ID);

		/// <summary>
		/// AdsAfterDeathController shows the ad video only while this balance is 0.
		/// </summary>
		public const string IS_PREMIUM_USER_ID = "is_premium_user";
		public static VirtualCurrency IS_PREMIUM_USER = new VirtualCurrency("Premium", "Bought anything", IS_PREMIUM_USER_ID);

		/// <summary>
		/// The achievement counters: the ghost and claw obstacles and the wheel's character prize
		/// pass their ids to GooglePlayManager.AddCatched with an increment of 1.
		/// </summary>
		public const string DEATH_FROM_CLAW_ID = "achievement_death_from_claw";
		public static VirtualCurrency DEATH_FROM_CLAW = new VirtualCurrency("Claw deaths", "Achievement counter", DEATH_FROM_CLAW_ID);

		public const string DEATH_FROM_GHOST_ID = "achievement_death_from_ghost";
		public static VirtualCurrency DEATH_FROM_GHOST = new VirtualCurrency("Ghost deaths", "Achievement counter", DEATH_FROM_GHOST_ID);

		public const string DEATH_FROM_LIGHT_ID = "achievement_death_from_light";
		public static VirtualCurrency DEATH_FROM_LIGHT = new VirtualCurrency("Light deaths", "Achievement counter", DEATH_FROM_LIGHT_ID);

		public const string MONEY_COLLECT_ID = "achievement_money_collect";
		public static VirtualCurrency MONEY_COLLECT = new VirtualCurrency("Money collected", "Achievement counter", MONEY_COLLECT_ID);

		public const string TOTAL_DISTANCE_ID = "achievement_total_distance";
		public static VirtualCurrency TOTAL_DISTANCE = new VirtualCurrency("Total distance", "Achievement counter", TOTAL_DISTANCE_ID);

		public const string CHAR_WIN_ID = "achievement_char_win";
		public static VirtualCurrency CHAR_WIN = new VirtualCurrency("Characters won", "Achievement counter", CHAR_WIN_ID);

		public const string RECORD_BIT_ID = "achievement_record_bit";
		public static VirtualCurrency RECORD_BIT = new VirtualCurrency("Records beaten", "Achievement counter", RECORD_BIT_ID);

		public const string MOLE_HIT_ID = "achievement_mole_hit";
		public static VirtualCurrency MOLE_HIT = new VirtualCurrency("Mole hits", "Achievement counter", MOLE_HIT_ID);

		public VirtualCurrencyPack[] GetCurrencyPacks() {return new VirtualCurrencyPack[] {};}
		public VirtualCategory[] GetCategories() {return new VirtualCategory[]{GENERAL_CATEGORY};}

		public VirtualGood[] GetGoods() {
			return new VirtualGood[] {DIGGER_GOOD,FISH_GOOD,ROBOT_GOOD,WIZARD_GOOD};
		}

		/// <summary>
		/// Only the const ids are read here, so it does not matter that this field is initialized
		/// before the goods.
		/// </summary>
		public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory("General", new List<string>(new string[] {DIGGER_ITEM_ID,FISH_ITEM_ID,ROBOT_ITEM_ID,WIZARD_ITEM_ID}));

		public const string DIGGER_ITEM_ID = "diggerId";
		public const string FISH_ITEM_ID = "fishId";
		public const string ROBOT_ITEM_ID = "robotId";
		public const string WIZARD_ITEM_ID = "wizardId";

		/// <summary>
		/// With CATEGORY equipping, equipping one character unequips the others of
		/// GENERAL_CATEGORY. Each is a market purchase at 0.99, and SoomlaStoreHandler forwards its
		/// completion as Soomla:GoodBuy.
		/// </summary>
		public static VirtualGood DIGGER_GOOD = new EquippableVG(EquippableVG.EquippingModel.CATEGORY, "DIGGER", "0", DIGGER_ITEM_ID, new PurchaseWithMarket("digger_product_id", 0.99));
		public static VirtualGood FISH_GOOD = new EquippableVG(EquippableVG.EquippingModel.CATEGORY, "FISH", "1", FISH_ITEM_ID, new PurchaseWithMarket("fish_product_id", 0.99));
		public static VirtualGood ROBOT_GOOD = new EquippableVG(EquippableVG.EquippingModel.CATEGORY, "ROBOT", "2", ROBOT_ITEM_ID, new PurchaseWithMarket("robot_product_id", 0.99));
		public static VirtualGood WIZARD_GOOD = new EquippableVG(EquippableVG.EquippingModel.CATEGORY, "WIZARD", "3", WIZARD_ITEM_ID, new PurchaseWithMarket("wizard_product_id", 0.99));
	}
}
