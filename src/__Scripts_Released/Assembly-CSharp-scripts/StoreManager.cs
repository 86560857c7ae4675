using UnityEngine;

// Coins and boosters of the player: coins in PlayerPrefs, booster counts in PlayerPrefsX "powerPacks".
public class StoreManager {

	public static string KEY_COINS = "GAMEKEY4COINS";
	public static string levelsUnlockedStr = "LevelsUnlocked";
	public static string PURCHASE_UNLIMITEDLIVES = "UnlimitedLivesPurchased";
	public static string PROFILEPIC_PERSISTENT_PATH = System.IO.Path.Combine(Application.persistentDataPath, "ProfilePic.png");

	// booster names are the names of their buttons
	public static string LOLYPOP = "loly_pwr";
	public static string MAGICBALL = "magic_pwr";
	public static string ROCKET_H = "rocketH_pwr";
	public static string ROCKET_V = "rocketV_pwr";
	public static string CHOCO_PLUS_PWR = "chocoplus_pwr";
	public static string FREESWITCH = "freeSwitch_pwr";
	public static string CHOCOGRID = "chocogrid_pwr";
	public static string COLORCHANGER = "colorchanger_pwr";

	// coins for a pack of 3 boosters
	public static int lolypop_amt = 20;
	public static int magicball_amt = 40;
	public static int rocket_amt = 30;
	public static int chocopluspwr_amt = 30;
	public static int freeswitch_amt = 25;
	public static int chocogrid_amt = 35;
	public static int colorchanger_amt = 40;

	// pregame boosters chosen for the next level
	public static int isBooster1_selected = 0;
	public static int isBooster2_selected = 0;
	public static int isBooster3_selected = 0;

	public static int SHOWCOINS()
	{
		return PlayerPrefs.GetInt(KEY_COINS);
	}

	public static void SaveCoins(int coins)
	{
		PlayerPrefs.SetInt(KEY_COINS, coins);
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, coins);
	}

	public static void AddCoins(int coins)
	{
		SaveCoins(SHOWCOINS() + coins);
	}

	static bool spendCoins(int amt)
	{
		if (SHOWCOINS() < amt)
			return false;
		SaveCoins(SHOWCOINS() - amt);
		return true;
	}

	public static bool GET_LOLYPOP() { return spendCoins(lolypop_amt); }
	public static bool GET_MAGICALBALL() { return spendCoins(magicball_amt); }
	public static bool GETROWCLEAR_BOOSTER() { return spendCoins(rocket_amt); }
	public static bool GETCOLUMNCLEAR_BOOSTER() { return spendCoins(rocket_amt); }
	public static bool GET_CHOCOPLUSPOWER() { return spendCoins(chocopluspwr_amt); }
	public static bool GET_FREESWITCH() { return spendCoins(freeswitch_amt); }
	public static bool GET_CHOCOGRID() { return spendCoins(chocogrid_amt); }
	public static bool GET_COLORCHANGER() { return spendCoins(colorchanger_amt); }

	public static int[] getBoosterArray()
	{
		return PlayerPrefsX.GetIntArray("powerPacks", 0, 8);
	}

	public static void saveBoosterArray(int[] packs)
	{
		PlayerPrefsX.SetIntArray("powerPacks", packs);
	}

	// saved count of booster 1 (the colour cake)
	public static int GET_BOOSTER1_SAVED()
	{
		return getBoosterArray()[1];
	}
}
