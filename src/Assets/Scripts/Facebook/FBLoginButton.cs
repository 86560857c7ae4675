using UnityEngine;

/// <summary>
/// Tap-driven button whose role (login, ask for lives, share or invite) comes from its inspector
/// flags. Its caption follows the login state.
/// </summary>
public class FBLoginButton : MonoBehaviour
{
	
	public delegate void Login ();
	public static event Login LoginEvent;
	
	public TextMesh LoginText;
	public GameObject[] RefBtn;
	public bool IsAskForLives;
	public bool IsShare;
	public bool IsBeatShare, IsFactShare;
	
	public bool ShouldBeActive;
	public bool InviteFbShare;
	public bool InviteOnly;
    public bool ShowFriendsOnLoggedIn;
	
	public static FBLoginButton Obj ;
	
	void Awake ()
	{
		// The last button to wake becomes Obj. AfterClick sets it again before a share that waits
		// for login.
		Obj = this;	
	}
	
	// Use this for initialization
	void Start ()
	{
		// Syncs the caption with the current state, since a LoggedInEvent raised before this
		// button was enabled never reached it.
		LoggedInEventHandler (FB.IsLoggedIn);
	}
	
	void openLvlselection ()
	{
		
		if (PlusButtonsAPIExample.mee)
			PlusButtonsAPIExample.mee.HideButtons();
		
		RPlayer.obj.PlayClip (0);
		Menu.obj.CloudAnim ();
	}
	
	void AfterClick ()
	{
		// Clicks are ignored while a Facebook popup is already open.
		if (FBMainMenu.IsFBPopupOpened)
			return;
		
		//Facebook login clicked
		if (!FB.IsLoggedIn) {
			if (IsShare) {
				FBMainMenu.IsShareOnLoggedIn = true;
				Obj = this;	// FBMainMenu shares by this button's kind once logged in
			}
			
			if (IsAskForLives) {
				FBMainMenu.OpenPopupOnLoggedIn = true; //Open Ask for lives Popup When Logged In
			} 
            if (ShowFriendsOnLoggedIn)
            {
                FBMainMenu.ShoouldShowScores = true;
            }
            
			// The FBMainMenu flags above are set before LoginEvent is raised, so its handlers see
			// them.
			if (LoginEvent != null)
			{
				LoginEvent ();
				
				if (Application.loadedLevelName == "Menu") {
				}
			}
			
		} else { //If Already Logged In
			
			if (IsAskForLives) {
				if (FBMainMenu.IsFBPopupOpened)
					return;
				//Open Ask Lives Popup
				FBMainMenu.Instance.OpenPopup ();
			} else if (IsShare) {
				if (!InviteFbShare) { //Normal
					if (!IsBeatShare && !IsFactShare) {
						FBMainMenu.Instance.ShareLevelComplete ();
					} else if (IsBeatShare) {
						FBMainMenu.Instance.ShareOnBeat ();
					} else if (IsFactShare) {
						FBMainMenu.Instance.ShareFact ();
					}
					Debug.Log ("sharing..");
				}else{ //If it is for Invite
					Debug.Log ("invitesharing..");
					FBMainMenu.Instance.InviteShare ();
				}
			} else if (InviteOnly) {
				ExitPage.Obj.ShowInviteOnly ();
			} else {
				LoginEvent ();
			}
		}
		
	}
	
	void OnMouseDown ()
	{
		if(!gameConfigs.IsSubscribePopupOpened)
		{
			iTween.PunchScale(this.gameObject, iTween.Hash("x", 0.2, "y", 0.2, "time", 0.5));
			// AfterClick runs 0.5 s later, when the punch-scale animation has finished.
			Invoke ("AfterClick", 0.5f);
		}
	}
	
	//If Button Needs to be enabled, Subscribe to Events
	void OnEnable ()
	{
		FBMainMenu.LoggedInEvent += LoggedInEventHandler;
	}
	
	void OnDisable ()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	
	//Unsubsrible from Events when bbject gets distroyed
	void OnDestroy ()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	
	void LoggedInEventHandler (bool isLoggedIn)
	{
		if (!LoginText)
			return;
		
		if (isLoggedIn) {
			if (IsAskForLives) {
				LoginText.text = "Get Lives";
			} else if (IsShare) {
				LoginText.text = "Share It";
			} else {
				LoginText.text = "Disconnect";
			}
			
			//If it is not used in Menu then Use it for Toggle MEthod in some Ocassions.
			if (gameObject.activeInHierarchy && !ShouldBeActive) {
					if (RefBtn.Length > 0 && Application.loadedLevelName == "Menu") {
					}else
					{
						gameObject.SetActive(false);
					}
				
			}
		} else {
			// Share buttons keep their caption when logged out, and ask-for-lives buttons read
			// "Get Lives" in both states.
			if (!IsShare)
				LoginText.text = "Connect";
			
			if (IsAskForLives)
				LoginText.text = "Get Lives";
		}
	}
}
