using UnityEngine;

/*
 *      WinningConditions ends the level when its moves or time (timebase seconds) run out:
 *      won (level complete page, next level unlocked) when the board's score reached
 *      the level's target, else out of moves (or time): keep playing, skip or end (level fail page)
 */

public class WinningConditions : MonoBehaviour {

	public static WinningConditions obj;
	public static bool Maxlevelplayed;	// the last level of the map is won
	public bool isGameOver;
	public GameObject LevelCom;			// the level complete page (LcAnim), inactive till won
	public float timePlayed;			// seconds played of a timed level
	private bool timerOn;

	void Awake ()
	{
		obj = this;
		Maxlevelplayed = false;
		isGameOver = false;
		gameConfigs.currentLevelNumberU5 = BalaLevelParserXML.currentLevel;	// the level played, for its rating and fact popups
		GameManager.gamePaused = false;
		NewUserHelp help = FindObjectOfType<NewUserHelp> ();
		if (help && BalaLevelParserXML.currentLevelVo.showhelp == 0) {
			help.gameObject.SetActive (false);	// the new user help runs on the levels with showhelp only
		}
	}

	void Start ()
	{
		if (BalaLevelParserXML.currentLevelVo.showhelp == 0) {
			StartTimer ();
		}
	}

	public void StartTimer ()
	{
		timerOn = true;
	}

	void Update ()
	{
		if (isGameOver || GameManager.gamePaused)
			return;
		if (timerOn)
			timePlayed += Time.deltaTime;
		if (BalaLevelParserXML.currentLevelVo.timebase > 0 ? timePlayed >= BalaLevelParserXML.currentLevelVo.timebase : BalaLevelParserXML.currentLevelVo.moves <= 0) {
			GameOver ();
		}
	}

	public void GameOver ()
	{
		isGameOver = true;
		GameManager.gamePaused = true;
		LevelVo level = BalaLevelParserXML.currentLevelVo;
		level.score = (int)JMFUtils.gm.score;
		Debug.Log ("Level " + BalaLevelParserXML.currentLevel + " over: score " + level.score + ", target " + level.targetScore);
		if (level.score < level.targetScore) {
			if (level.timebase > 0)
				PopUpNavigator.obj.showNoTimePop ();
			else
				PopUpNavigator.obj.showNoMovesPop ();
			return;
		}
		level.starsGained = bar.StarCount;
		int levelNo = BalaLevelParserXML.currentLevel;
		if (!LController.ChallengeMode && levelNo >= PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr)) {
			PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, levelNo + 1);
		}
		Maxlevelplayed = !LController.ChallengeMode && levelNo >= LController.totallevels;
		LevelCom.SetActive (true);
	}
}
