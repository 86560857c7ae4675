using UnityEngine;
using Prime31;

// Google Play Games: achievements and the leaderboard of the total score.
public class GSConfig {

	public static string LEADERBOARD_ID = "CgkIpastrymania_total";
	public static string ACH_FIRSTSPIN = "CgkIpastry_ach_firstspin";
	static string[] ACH_IDS = { "CgkIpastry_ach_10k", "CgkIpastry_ach_50k", "CgkIpastry_ach_200k" };
	static int[] ACH_SCORES = { 10000, 50000, 200000 };
	// an achievement was unlocked since the last score push: level complete shows its popup
	public static bool showAchivPopUp;

	// not signed in: sign in first and show them when sign-in succeeds (Menu)
	public static void ShowAchievements()
	{
		GameConfigs2015.ShowAchievementsOnSignIn = !PlayGameServices.isSignedIn();
		if (GameConfigs2015.ShowAchievementsOnSignIn) PlayGameServices.authenticate();
		else PlayGameServices.showAchievements();
	}

	public static void ShowLeaderBoard()
	{
		GameConfigs2015.ShowLeaderBoardsOnSignIn = !PlayGameServices.isSignedIn();
		if (GameConfigs2015.ShowLeaderBoardsOnSignIn) PlayGameServices.authenticate();
		else PlayGameServices.showLeaderboard(LEADERBOARD_ID);
	}

	public static void PushLeaderBoardScore(int totalScore)
	{
		showAchivPopUp = false;
		if (!PlayGameServices.isSignedIn()) return;
		PlayGameServices.submitScore(LEADERBOARD_ID, totalScore);
		for (int i = 0; i < ACH_IDS.Length; i++)
		{
			if (totalScore >= ACH_SCORES[i] && PlayerPrefs.GetInt(ACH_IDS[i]) == 0)
			{
				PlayerPrefs.SetInt(ACH_IDS[i], 1);
				PlayGameServices.unlockAchievement(ACH_IDS[i], true);
				showAchivPopUp = true;
			}
		}
	}
}
