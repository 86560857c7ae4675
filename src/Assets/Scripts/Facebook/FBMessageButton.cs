/*
 * Shows FBMainMenu's pending request count on the counter label and asks FBMainMenu to refresh
 * requests at start. A tap plays a punch-scale effect and, after 0.3 seconds, opens the requests
 * popup unless a Facebook popup is already open.
 */
using UnityEngine;

public class FBMessageButton : MonoBehaviour
{
	public TextMesh CounterTxt;

	// Use this for initialization
	void Start ()
	{
		GotMessages ();
		//UPDATING FB REQUESTS FOR LIVES CLICK
		updateRequests ();
	}
	
	void updateRequests ()
	{
		FBMainMenu.Instance.RefreshRequests ();
	}
	
	public void GotMessages ()
	{
		if (CounterTxt) {
			CounterTxt.text = FBMainMenu.Instance.NoOfRequests.ToString ();
		}
	}
	
	void AfterClick ()
	{
		Debug.Log ("Fb messages clicked");
		
		if(FBMainMenu.IsFBPopupOpened)
			return;
		
		TargetBoard.LevelIconClicked = true;
		//Show Requests Popup
		FBMainMenu.Instance.ShowRequests ();
	}
	
	void OnMouseDown ()
	{
		iTween.PunchScale (this.gameObject, iTween.Hash ("x", 0.5, "y", 0.5, "time", 0.5));
		Invoke ("AfterClick", 0.3f);
	}
	
	void OnDestroy ()
	{
	}
}
