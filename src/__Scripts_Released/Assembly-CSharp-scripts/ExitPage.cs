/*
 * Drives an exit and invite overlay that survives scene loads. Awake stores the one instance in
 * the static Obj and hides every part. ShowInviteOnly and HideInviteOnly open and close a
 * friend-invite view that works with FBMainMenu and TargetBoard. showNewExitU5 first closes any
 * open friends popups, then shows either the in-game quit board (pausing the game) or the plain
 * exit background. hideAllChildrens is the shared reset: every hide path and ShowInviteOnly call
 * it before switching parts back on.
 */
using UnityEngine;

public class ExitPage : MonoBehaviour{

	public GameObject Close,BG,AllFriends,AppFriends,Send,SelectAll,Tint;
	public static ExitPage Obj;
	public Camera Exitcam,PopupCamera;
	public Camera ScrollCamera;
	public GameObject InviteBtn;
	public GameObject newExitBG;
	public GameObject ExitImg,FriendListPopup;
	public GameObject FeedBackBtn;
	public GameObject InvitHint;
	
	void Awake()
	{
		Obj = this;
		DontDestroyOnLoad(gameObject);
		hideAllChildrens();
		FeedBackBtn.SetActive(false);
		InvitHint.SetActive(false);
	}


	


	public void ShowInviteOnly()
	{
		hideAllChildrens();
		// Nothing is shown without a Facebook login, so the overlay stays fully hidden by the
		// reset above.
		if (FB.IsLoggedIn)
		{
			Debug.Log("Sam ShowExitPage custom");
			Exitcam.gameObject.SetActive(true);
			Close.SetActive(true);
			BG.SetActive(true);
			InviteBtn.SetActive(true);
			InvitHint.SetActive(true);
			FBMainMenu.ActiveFriendsList = 0;	// the first tab's friends: those Exit_Invite invites
			FBMainMenu.Instance.ScrollAreas[0].SetActive(true);
			FBMainMenu.Instance.ScrollAreas[1].SetActive(false);
			FBMainMenu.Instance.OpenPopup();
			
			// These are switched off after the popup is opened, so the invite button and hint are
			// the only actions this overlay offers.
			AllFriends.SetActive(false);
			Send.SetActive(false);
			SelectAll.SetActive(false);
			AppFriends.SetActive(false);
			ExitImg.SetActive(false);
		}
	}
	
	public void ShowBGAskLives()
	{
		Debug.Log("ExitPage SHowGAskLives");
		Close.SetActive(true);
		BG.SetActive(true);
		AllFriends.SetActive(true);
		Send.SetActive(true);
		SelectAll.SetActive(true);
		Tint.SetActive(true);
		AppFriends.SetActive(true);
	}
	
	public void HideInviteOnly()
	{
		hideAllChildrens();
		ExitImg.SetActive(true);
		// The black image stays up only when it is showing and no active Exit_Invite object is
		// found, because GameObject.Find returns active objects only. LController is re-enabled in
		// the same case, so neither step runs when a level icon was clicked.
		if (TargetBoard.obj && !TargetBoard.LevelIconClicked)
		{
			if (!TargetBoard.obj.BlackImage.activeInHierarchy)
			{
				TargetBoard.obj.HideBlackImage();
			}
			else if (TargetBoard.obj && TargetBoard.obj.BlackImage.activeInHierarchy 
			         && GameObject.Find("Exit_Invite") && (GameObject.Find("Exit_Invite").activeInHierarchy))
			{
				TargetBoard.obj.HideBlackImage();
			}
			LController.isEnabled = true;
			
			Debug.Log("Hide Invite POPup");
		}
	}
	
	
	public void showNewExitU5()
	{
		Debug.Log("---- showNewExitU5-----");

		// GameObject.Find sees only active objects, so an inactive popup clone is left alone.
		if(GameObject.Find("RequestsListPopup(Clone)")){
			Debug.Log("---RequestListPopUpOpened");
			Destroy(GameObject.Find("RequestsListPopup(Clone)"));
		}

		if (ScrollCamera)
		{
			if (TargetBoard.obj && TargetBoard.obj.BlackImage.activeInHierarchy 
			    && GameObject.Find("Exit_Invite") && (GameObject.Find("Exit_Invite").activeInHierarchy))
			{
				TargetBoard.obj.HideBlackImage();
			}
			Debug.Log("--- showNewExitU5 scrollCamera-----");
			HideInviteOnly();
			
			FBMainMenu.IsFBPopupOpened = false;
			ScrollCamera.gameObject.SetActive(false);
		}
		// When a popup camera is assigned, the friend list is slid to y 30 over half a second
		// rather than hidden.
		if(PopupCamera)
		{
			Debug.Log("---- showNewExitU5 PopupCamera-----");
			FBMainMenu.IsFBPopupOpened = false;
			iTween.MoveTo(FriendListPopup, iTween.Hash("y",30, "time", 0.5f));
		}
		
		// The quit board is used only while a level is in play: the InGame scene is loaded, no
		// LevelFailNew or LevelCom object is active, and the game is not over. Any other case,
		// including a finished level, shows the plain exit background.
		if (Application.loadedLevelName == "InGame" && GameObject.Find("LevelFailNew") == null
		    && GameObject.Find ("LevelCom")== null && !WinningConditions.obj.isGameOver)
		{
			RPlayer.obj.PlaySource5Clip(0, 1000);
			QuitBoard.obj.ShowQuitBoard();
			GameManager.gamePaused = true;
			Debug.Log("Alex Ingame Quit");
			
		}
		else
		{
			Exitcam.gameObject.SetActive(true);
			newExitBG.SetActive(true);
			Debug.Log("Alex Normal Quit");
			if (Application.loadedLevelName == "Menu" || Application.loadedLevelName == "InGame" ||
			    Application.loadedLevelName == "LevelSelection")
			{
				FeedBackBtn.SetActive(true);
			}
			else
			{
				FeedBackBtn.SetActive(false);
			}
		}
	}
	
	public void HideExitPage()
	{
		hideAllChildrens();
		gameConfigs.ismoreGamesShowing = false;
		if (Application.loadedLevelName == "InGame")
		{
			QuitBoard.obj.HideQuitBoard();
		}
	}
	
	public void hideNewExitU5()
	{
		Debug.Log("---- hideNewExitU5-----");
		hideAllChildrens();
		gameConfigs.ismoreGamesShowing = false;
		// Unlike HideExitPage, this also unpauses the game that showNewExitU5 paused.
		if (Application.loadedLevelName == "InGame")
		{
			QuitBoard.obj.HideQuitBoard();
			GameManager.gamePaused = false;
		}
		
	}
	
	
	/// <summary>
	/// This does not touch ExitImg, FeedBackBtn or FriendListPopup; callers set those themselves.
	/// </summary>
	void hideAllChildrens()
	{
		newExitBG.SetActive(false);
		Exitcam.gameObject.SetActive(false);
		Close.SetActive(false);
		BG.SetActive(false);
		AllFriends.SetActive(false);
		Send.SetActive(false);
		SelectAll.SetActive(false);
		Tint.SetActive(false);
		AppFriends.SetActive(false);
		InviteBtn.SetActive(false);
		InvitHint.SetActive(false);
	}
}
