using UnityEngine;

// Gold box shown after a daily challenge: opens to show the coins, then the level complete page pays them (LcAnim).
public class GoldCoinBox : MonoBehaviour {

	public static GoldCoinBox obj;
	public GameObject Lid;
	public TextMesh CoinsTxt;
	private bool opened;

	void Awake()
	{
		obj = this;
		CoinsTxt.transform.localScale = Vector3.zero;
	}

	public void ShowGoldBox()
	{
		if (opened)
			return;
		opened = true;
		int challenge = BalaLevelParserXML.currentLevel - 999;
		CoinsTxt.text = "+" + (challenge <= 10 ? LcAnim.DCMoney1 : LcAnim.DCMoney2);
		iTween.MoveTo(Lid, iTween.Hash("y", 2, "time", 0.5f, "islocal", true, "easetype", "easeOutBack"));
		iTween.ScaleTo(CoinsTxt.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0.3f, "islocal", true));
		Invoke("AfterOpen", 1.5f);
	}

	void AfterOpen()
	{
		LcAnim.Obj.ShowLevelCompletepage();
	}
}
