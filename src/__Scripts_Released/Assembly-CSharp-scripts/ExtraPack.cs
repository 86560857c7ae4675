/*
 * Keeps the player's booster stock in the static powerPacks array, loaded from StoreManager at
 * Start, and shows each count on its TextMesh. It also picks a random piece colour for the
 * colour-changer icon.
 */
using System;
using UnityEngine;
using Parse;

public class ExtraPack : MonoBehaviour {

	public static bool Switchfreely = false;
	public TextMesh[] specialPacks_txt;
	public GameObject[] specialPacks_btns;
	public static int ColorPowerNumber=0;

	private static GameManager gm
	{
		get { return JMFUtils.gm; }
	}

	public static int[] powerPacks = new int[]{};
	public static ExtraPack mee;
	public GameObject colorchangerPwr;

	private int randomcheck;

	void Start()
	{

		powerPacks=StoreManager.getBoosterArray();
		// The key is seeded only the first time; an existing saved value is left unchanged.
		if (!PlayerPrefs.HasKey ("powerPacks")) {
			PlayerPrefsX.SetIntArray("powerPacks", powerPacks);
		}else{
		}

		updatePowerpackText ();
		colorbomb ();
	}

	void Awake()
	{
		mee = this;
	}

	public void colorbomb()
	{
		// The int Random.Range excludes its upper bound, so with activeCandyNums 4 the result is 0
		// to 4, indexing skin entries 0 to 4.
		ColorPowerNumber =UnityEngine.Random.Range (0, (BalaLevelParserXML.currentLevelVo.activeCandyNums+1));
		colorchangerPwr.gameObject.GetComponent<SpriteRenderer> ().sprite = gm.pieceTypes [0].skin [ColorPowerNumber].GetComponent<SpriteRenderer> ().sprite;
	}

	public void updatePowerpackText()
	{
		for (int i=0; i<specialPacks_txt.Length; i++) {
			// powerPacks must hold at least as many entries as specialPacks_txt; counts of zero or
			// less show a plus sign.
			if (powerPacks [i] > 0) {
				specialPacks_txt [i].text = powerPacks [i] + "";
			
			} 
			else{
				specialPacks_txt[i].text = "+";
			}
		}
	}
}
