using UnityEngine;

// Popup for a booster still locked: its icon, name and the level that unlocks it (DiscriptPopupClose).
public class BoosterLockPopup : MonoBehaviour {

	public static BoosterLockPopup Obj;
	public GameObject[] BoosterIcons;	// 0 popper, 1 criss cross, 2 flavour bomb, 3 color cake, 4 oven mittens
	public TextMesh BoosterName;
	public TextMesh UnlockTxt;

	void Awake()
	{
		Obj = this;
		gameObject.SetActive(false);
	}

	public void ShowBoosterLockpopup(int icon, string boosterName, int level)
	{
		for (int i = 0; i < BoosterIcons.Length; i++)
			BoosterIcons[i].SetActive(i == icon);
		BoosterName.text = boosterName;
		UnlockTxt.text = "Complete Level " + level + "\nto unlock";
		GameManager.gamePaused = true;
		gameObject.SetActive(true);
		transform.localScale = Vector3.zero;
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.4f, "easetype", "easeOutBack", "islocal", true));
	}

	public void HideBoosterLockpopup()
	{
		GameManager.gamePaused = false;
		gameObject.SetActive(false);
	}
}
