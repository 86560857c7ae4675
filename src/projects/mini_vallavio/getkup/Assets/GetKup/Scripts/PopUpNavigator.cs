using UnityEngine;

// In-game popups: exit buttons with the sound/music toggles, level failed, out of moves/time
// (keep playing for coins, end game, skip level), purchase page and achievement unlocked.
public class PopUpNavigator : MonoBehaviour {

	public static PopUpNavigator obj;
	public static bool isContinuedGame;	// purchase page opened from a keep playing popup
	public bool OnExit;			// exit buttons shown

	public GameObject ExitButtons;
	public GameObject SoundOnBtn, SoundOffBtn, MusicOnBtn, MusicOffBtn;
	public GameObject LevelFailPage;
	public GameObject NoMovesPop, NoTimePop;
	public GameObject SkipLevelBoard;
	public GameObject PurchasePage;
	public GameObject AchUnlock;

	public static int KeepPlayingCost = 50;
	public static int ExtraMoves = 5;
	public static int ExtraSeconds = 15;

	private GameObject prevPopup;

	void Awake()
	{
		obj = this;
		isContinuedGame = false;
		OnExit = false;
		ExitButtons.SetActive(false);
		LevelFailPage.SetActive(false);
		NoMovesPop.SetActive(false);
		NoTimePop.SetActive(false);
		SkipLevelBoard.SetActive(false);
		PurchasePage.SetActive(false);
		AchUnlock.SetActive(false);
		SetToggles();
	}

	void ShowPop(GameObject pop)
	{
		pop.SetActive(true);
		pop.transform.localScale = Vector3.zero;
		iTween.ScaleTo(pop, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.4f, "easetype", "easeOutBack", "islocal", true));
	}

	void SetToggles()
	{
		bool sound = PlayerPrefs.GetInt("Sound", 1) == 1;
		bool music = PlayerPrefs.GetInt("Music", 1) == 1;
		SoundOnBtn.SetActive(sound);
		SoundOffBtn.SetActive(!sound);
		MusicOnBtn.SetActive(music);
		MusicOffBtn.SetActive(!music);
	}

	// the caller flips OnExit after this call
	public void ShowExitButtons()
	{
		if (!OnExit)
		{
			SetToggles();
			ShowPop(ExitButtons);
		}
		else
			iTween.ScaleTo(ExitButtons, iTween.Hash("x", 0, "y", 0, "time", 0.3f, "islocal", true, "oncomplete", "HideExitButtons", "oncompletetarget", gameObject));
	}

	void HideExitButtons()
	{
		if (!OnExit)
			ExitButtons.SetActive(false);
	}

	public void SoundOn()
	{
		PlayerPrefs.SetInt("Sound", 1);
		SetToggles();
	}

	public void SoundOff()
	{
		PlayerPrefs.SetInt("Sound", 0);
		SetToggles();
	}

	public void MusicOn()
	{
		PlayerPrefs.SetInt("Music", 1);
		SetToggles();
	}

	public void MusicOff()
	{
		PlayerPrefs.SetInt("Music", 0);
		SetToggles();
	}

	// a failed or quit level costs a life
	public void ShowLevelFail()
	{
		NoMovesPop.SetActive(false);
		NoTimePop.SetActive(false);
		SkipLevelBoard.SetActive(false);
		GameManager.gamePaused = true;
		if (PlayerPrefs.GetInt("GameLifes") > 0)
			PlayerPrefs.SetInt("GameLifes", PlayerPrefs.GetInt("GameLifes") - 1);
		ShowPop(LevelFailPage);
	}

	public void showNoMovesPop()
	{
		ShowPop(NoMovesPop);
	}

	public void showNoTimePop()
	{
		ShowPop(NoTimePop);
	}

	public void hideNoMovesPop()
	{
		prevPopup = NoMovesPop;
		NoMovesPop.SetActive(false);
	}

	public void hideNoTimePop()
	{
		prevPopup = NoTimePop;
		NoTimePop.SetActive(false);
	}

	// "endgame": 0 from the out of moves popup, 1 from the out of time popup
	public void OkClicked(int popup)
	{
		if (popup == 0)
			hideNoMovesPop();
		else
			hideNoTimePop();
		ShowLevelFail();
	}

	bool PayToContinue()
	{
		if (StoreManager.SHOWCOINS() < KeepPlayingCost)
		{
			ShowPurchasePage();
			return false;
		}
		StoreManager.AddCoins(-KeepPlayingCost);
		isContinuedGame = false;
		WinningConditions.obj.isGameOver = false;
		GameManager.gamePaused = false;
		return true;
	}

	public void KeepPlayingClicked()
	{
		hideNoMovesPop();
		if (PayToContinue())
			BalaLevelParserXML.currentLevelVo.moves += ExtraMoves;
	}

	public void TimekeepPlayin()
	{
		hideNoTimePop();
		if (PayToContinue())
			BalaLevelParserXML.currentLevelVo.timebase += ExtraSeconds;
	}

	public void ShowPrevPopup()
	{
		ShowPop(prevPopup);
	}

	public void ShowSkipLevelBoard()
	{
		ShowPop(SkipLevelBoard);
	}

	public void HideSkipLevelBoard()
	{
		SkipLevelBoard.SetActive(false);
		ShowPrevPopup();
	}

	public void ShowPurchasePage()
	{
		ShowPop(PurchasePage);
	}

	public void HidePurchases()
	{
		PurchasePage.SetActive(false);
	}

	public void ShowAchUnlock()
	{
		ShowPop(AchUnlock);
	}

	public void HideAchUnlock()
	{
		AchUnlock.SetActive(false);
	}
}
