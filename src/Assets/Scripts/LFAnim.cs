using UnityEngine;

// Level failed page ("LevelFailNew", shown by PopUpNavigator.ShowLevelFail): the board slides in with the level number.
public class LFAnim : MonoBehaviour {

	public static LFAnim obj;
	public GameObject Board;
	public GameObject FreeCoinsImage;	// "free coins" badge on the Facebook login button
	public TextMesh Level_no;

	void Awake()
	{
		obj = this;
	}

	void Start()
	{
		if (FadeImage.Instance)
			FadeImage.Instance.SetFade(false);
		if (PlayerPrefs.GetInt("FBLoginForFirstTime", 0) == 1)
			FreeCoinsImage.SetActive(false);
		if (!LController.ChallengeMode)
			Level_no.text = "Level " + BalaLevelParserXML.currentLevel;
		else
			Level_no.text = "Level " + (BalaLevelParserXML.currentLevel - 999);
		Board.transform.localPosition = new Vector3(-10, Board.transform.localPosition.y, Board.transform.localPosition.z);
		iTween.MoveTo(Board, iTween.Hash("x", 0, "time", 0.5f, "delay", 0.2f, "islocal", true, "easetype", "easeOutBack"));
	}
}
