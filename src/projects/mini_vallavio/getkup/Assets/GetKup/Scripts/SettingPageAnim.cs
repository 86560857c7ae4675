using UnityEngine;

// Settings page on the level map, and the about, help and more games pages opened from it.
public class SettingPageAnim : MonoBehaviour {

	public static SettingPageAnim obj;
	public GameObject FreeCoinsImg;	// "free coins" badge on the Facebook login button
	public GameObject AboutPageObj;
	public GameObject HelpPage;
	public GameObject MgPage;

	void Awake()
	{
		obj = this;
		if (PlayerPrefs.GetInt("FBLoginForFirstTime", 0) == 1)
			FreeCoinsImg.SetActive(false);
		AboutPageObj.SetActive(false);
		HelpPage.SetActive(false);
		MgPage.SetActive(false);
		transform.localScale = Vector3.zero;
		gameObject.SetActive(false);
	}

	void ShowPage(GameObject page)
	{
		TargetBoard.obj.ShowBlackImage();
		LController.isEnabled = false;
		LController.obj.HidePieces();
		page.SetActive(true);
		page.transform.localScale = Vector3.zero;
		iTween.ScaleTo(page, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.5f, "easetype", "easeOutBack", "islocal", true));
	}

	public void ShowSettingPage()
	{
		ShowPage(gameObject);
	}

	public void HideSettingPage()
	{
		TargetBoard.obj.HideBlackImage();
		LController.isEnabled = true;
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3f, "islocal", true, "oncomplete", "AfterHide", "oncompletetarget", gameObject));
	}

	void AfterHide()
	{
		gameObject.SetActive(false);
	}

	public void ShowAboutPage()
	{
		ShowPage(AboutPageObj);
	}

	public void ShowHelp()
	{
		HelpPage.SetActive(true);
	}

	public void ShowMgPage()
	{
		MgPage.SetActive(true);
		LController.isEnabled = false;
	}
}
