using UnityEngine;

// On the close button of a Facebook popup: the friends popup of the exit page, or the requests popup
// that FBMainMenu.ShowRequests instantiates off screen (y 30), slides in here and destroys when it closes.
public class ClosePopup : MonoBehaviour
{
	public bool IsRequestsPopup;

	void OnEnable ()
	{
		FBMainMenu.IsFBPopupOpened = true;
		if (IsRequestsPopup) {
			FBMainMenu.RequestPopupEvent += ShowPopup;
			FBMainMenu.CloseRequestPopupEvent += Close;
		} else {
			FBMainMenu.ClosePopupEvent += Close;
		}
	}

	void OnDisable ()
	{
		FBMainMenu.IsFBPopupOpened = false;
		FBMainMenu.RequestPopupEvent -= ShowPopup;
		FBMainMenu.CloseRequestPopupEvent -= Close;
		FBMainMenu.ClosePopupEvent -= Close;
	}

	void OnMouseUpAsButton ()
	{
		Close ();
	}

	void ShowPopup ()
	{
		FBMainMenu.ActiveRequestsList = 0;	// the popup opens on its first tab
		iTween.MoveTo (FBMainMenu.Instance.RequestPopup, iTween.Hash ("y", 0, "time", 0.5f, "islocal", true));
	}

	void Close ()
	{
		if (IsRequestsPopup) {
			iTween.MoveTo (FBMainMenu.Instance.RequestPopup, iTween.Hash ("y", 30, "time", 0.5f, "islocal", true, "oncomplete", "DestroyThis", "oncompletetarget", gameObject));
		} else {
			ExitPage.Obj.HideInviteOnly ();
		}
	}

	public void DestroyThis ()
	{
		Destroy (FBMainMenu.Instance.RequestPopup);
	}
}
