using UnityEngine;

// In-game booster panel (object "BoosterPanel"): a booster's box with its name, cost and count, bought with coins.
public class BoosterPanel : MonoBehaviour {

	public static BoosterPanel obj;
	public GameObject Panel;
	public GameObject SelectBooster;
	public TextMesh BoosterName;
	public TextMesh BoosterCost;
	public TextMesh BoosterCount;
	public TextMesh AvailableCoins;

	private string selected = string.Empty;

	void Awake()
	{
		obj = this;
		Panel.SetActive(false);
		SelectBooster.SetActive(false);
	}

	public void DisplayBooster(string booster)
	{
		// in the order of ExtraPack.powerPacks
		string[] ids = { StoreManager.LOLYPOP, StoreManager.MAGICBALL, StoreManager.ROCKET_H, StoreManager.ROCKET_V, StoreManager.CHOCO_PLUS_PWR, StoreManager.FREESWITCH, StoreManager.CHOCOGRID, StoreManager.COLORCHANGER };
		string[] names = { "Pastry Popper", "Color Cake", "Horizontal Power", "Vertical Power", "Criss Cross Cutters", "Oven Mittens", "Flavour Bomb", "Color Changer" };
		int[] costs = { StoreManager.lolypop_amt, StoreManager.magicball_amt, StoreManager.rocket_amt, StoreManager.rocket_amt, StoreManager.chocopluspwr_amt, StoreManager.freeswitch_amt, StoreManager.chocogrid_amt, StoreManager.colorchanger_amt };
		int i = System.Array.IndexOf(ids, booster);

		selected = booster;
		BoosterName.text = names[i];
		BoosterCost.text = "Cost :" + costs[i];
		BoosterCount.text = ExtraPack.powerPacks[i].ToString();
		AvailableCoins.text = "Available :" + StoreManager.SHOWCOINS();
		GameManager.gamePaused = true;
		Panel.SetActive(true);
		SelectBooster.SetActive(true);
		SelectBooster.transform.localScale = Vector3.zero;
		iTween.ScaleTo(SelectBooster, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.4f, "easetype", "easeOutBack", "islocal", true));
	}

	public void HideSelectBooster()
	{
		selected = string.Empty;
		SelectBooster.SetActive(false);
	}

	// instant: no slide out; keepPaused: the game stays paused (another popup follows)
	public void HidePanel(bool instant, bool keepPaused)
	{
		HideSelectBooster();
		if (!keepPaused)
			GameManager.gamePaused = false;
		if (instant)
			Panel.SetActive(false);
		else
			iTween.MoveTo(Panel, iTween.Hash("y", -12, "time", 0.4f, "islocal", true, "oncomplete", "AfterHide", "oncompletetarget", gameObject));
	}

	void AfterHide()
	{
		Panel.SetActive(false);
		Panel.transform.localPosition = new Vector3(Panel.transform.localPosition.x, 0, Panel.transform.localPosition.z);
	}

	// 3 more of the shown booster for its price in coins, or the purchase page when coins are short
	public void PurchaseBooster()
	{
		Extrapack_btns.selectedPowerIs = selected;
		Extrapack_btns.ConformPurchasesBooster();
		HideSelectBooster();
	}
}
