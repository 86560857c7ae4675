using UnityEngine;

/*
 *      TargetBoard shows the level's target before playing (opened by a click on a level tile)
 *      and the level map's pages and popups over the black image; it keeps the sound, music,
 *      notification and hint settings ("Sound", "Music", "Notific", "Hints": 1 on, 0 off)
 */

public class TargetBoard : MonoBehaviour {

	public static TargetBoard obj;
	public static bool IsHelpShowing;		// the new user help runs in game
	public static bool LevelIconClicked;	// the target board (or a popup over the map) is open
	public static bool DIscountShowing;
	public static LevelVo PregameValues;	// the values of the level on the target board
	public int LevelNo;

	public GameObject BlackImage;
	public GameObject Target;
	public TextMesh LevelTxt, TargetTxt, MovesTxt;
	public GameObject StorePage, FbPopup, Discount, ChallengeModePage, FreeDownloadGames, FreeLivesPage;
	public GameObject FreeCoinsImage;		// "free coins" badge on the Facebook login button
	public GameObject FreeLiveDownLoad, FreeLiveClaim;
	public GameObject[] SoundBts, MusicBts, NotificBts, HintBts;	// [0] the "on" button, [1] the "off" button

	void Awake ()
	{
		obj = this;
		IsHelpShowing = false;
		LevelIconClicked = false;
		LevelNo = BalaLevelParserXML.currentLevel;
	}

	void Start ()
	{
		if (PlayerPrefs.GetInt ("FBLoginForFirstTime", 0) == 1) {
			FreeCoinsImage.SetActive (false);
		}
		DIscountShowing = Discount.activeSelf;
		(PlayerPrefs.GetInt ("FreeGameDownloaded") == 0 ? FreeLiveClaim : FreeLiveDownLoad).transform.localScale = Vector3.zero;
		if (PlayerPrefs.GetInt ("FreeLivesClaimed") == 1) {
			FreeLivesPage.SetActive (false);	// the free lives are given once
		}
		SetToggle (SoundBts, "Sound", PlayerPrefs.GetInt ("Sound", 1));
		SetToggle (MusicBts, "Music", PlayerPrefs.GetInt ("Music", 1));
		SetToggle (NotificBts, "Notific", PlayerPrefs.GetInt ("Notific", 1));
		SetToggle (HintBts, "Hints", PlayerPrefs.GetInt ("Hints", 1));
	}

	// a click on the tile of an unlocked level
	public void ShowTarget (int level)
	{
		RPlayer.obj.PlayClip (0, 1000);
		LevelIconClicked = true;
		LevelNo = level;
		BalaLevelParserXML.currentLevel = level;
		PregameValues = BalaLevelParserXML.getMyBoardColumnsData (1);
		LevelTxt.text = "Level " + (LController.ChallengeMode ? level - 999 : level);
		TargetTxt.text = PregameValues.targetScore.ToString ();
		MovesTxt.text = (PregameValues.timebase > 0 ? PregameValues.timebase + " sec" : PregameValues.moves.ToString ());
		LController.obj.HidePieces ();
		Show (Target);
	}

	public void HideTarget ()
	{
		Hide (Target);
	}

	void Show (GameObject page)
	{
		ShowBlackImage ();
		LController.isEnabled = false;
		page.SetActive (true);
		page.transform.localScale = Vector3.zero;
		iTween.ScaleTo (page, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", 0.5f, "easetype", "easeOutBack", "islocal", true));
	}

	void Hide (GameObject page)
	{
		page.SetActive (false);
		HideBlackImage ();
		LController.isEnabled = true;
	}

	public void ShowBlackImage ()
	{
		BlackImage.SetActive (true);
	}

	public void HideBlackImage ()
	{
		BlackImage.SetActive (false);
	}

	public void ShowStorepage ()
	{
		LController.obj.HidePieces ();
		Show (StorePage);
	}

	public void HideStorepage ()
	{
		Hide (StorePage);
		LController.obj.ShowPieces ();
	}

	public void ShowLifespage ()
	{
		Buttonlives.obj.ShowLifepage ();
	}

	public void HideLifespage ()
	{
		Hide (GetMoreLifeAnim.obj.gameObject);
	}

	public void HideFbPopup ()
	{
		Hide (FbPopup);
	}

	public void HideDiscount ()
	{
		DIscountShowing = false;
		Hide (Discount);
	}

	public void HideChallengeMode ()
	{
		Hide (ChallengeModePage);
	}

	public void HideFreeDownloadGames ()
	{
		Hide (FreeDownloadGames);
	}

	public void HideFreeLivesPage ()
	{
		Hide (FreeLivesPage);
	}

	void SetToggle (GameObject[] bts, string key, int on)
	{
		PlayerPrefs.SetInt (key, on);
		bts [0].SetActive (on == 1);
		bts [1].SetActive (on == 0);
	}

	public void SoundOn () { SetToggle (SoundBts, "Sound", 1); }
	public void SoundOff () { SetToggle (SoundBts, "Sound", 0); }
	public void MusicOn () { SetToggle (MusicBts, "Music", 1); }
	public void MusicOff () { SetToggle (MusicBts, "Music", 0); }
	public void HintOn () { SetToggle (HintBts, "Hints", 1); }
	public void HintsOff () { SetToggle (HintBts, "Hints", 0); }

	public void Notific_On ()
	{
		SetToggle (NotificBts, "Notific", 1);
	}

	public void Notific_Off ()
	{
		SetToggle (NotificBts, "Notific", 0);
	}
}
