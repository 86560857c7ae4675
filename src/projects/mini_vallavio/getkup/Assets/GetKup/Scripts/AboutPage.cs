using UnityEngine;

// About page opened from the settings page (About_Close).
public class AboutPage : MonoBehaviour {

	public static AboutPage obj;

	void Awake()
	{
		obj = this;
	}

	public void HideAboutPage()
	{
		TargetBoard.obj.HideBlackImage();
		LController.isEnabled = true;
		LController.obj.ShowPieces();
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3f, "islocal", true, "oncomplete", "AfterHide", "oncompletetarget", gameObject));
	}

	void AfterHide()
	{
		gameObject.SetActive(false);
	}
}
