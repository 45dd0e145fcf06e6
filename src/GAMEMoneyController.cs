using Soomla.Store;

/// <summary>
/// Coins collected during a run are cached here and given to the store in one go by SoomlaHelper.
/// </summary>
public static class GAMEMoneyController {

	private static int cached;

	private static int money;

	public static void AddCachedMoney(int delta) {
		cached += delta;
	}

	public static int GetCachedMoney(bool flush) {
		int value = cached;
		if (flush) {
			cached = 0;
		}
		return value;
	}

	/// <summary>
	/// The shell_currency balance as of the last UpdateMyMoney.
	/// </summary>
	public static int GetMyMoney() {
		return money;
	}

	public static void UpdateMyMoney() {
		money = StoreInventory.GetItemBalance("shell_currency");
	}
}
