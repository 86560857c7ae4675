using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class ExitAndEffectsTests
{
	static float Alpha(string name) { return Game.Find(name).GetComponent<Renderer>().material.color.a; }
	static int Clones(string prefix) { return EngineHost.AllObjects().Count(g => g.name.StartsWith(prefix) && g.name.EndsWith("(Clone)")); }
	const string World = @"{ ""facebook"": { ""me"": { ""id"": ""1001"", ""first_name"": ""Anna"", ""name"": ""Anna Baker"" },
		""friends"": [ { ""id"": ""1002"", ""first_name"": ""Ben"", ""name"": ""Ben Cole"" } ], ""invitable_friends"": [ { ""id"": ""AV1"", ""first_name"": ""Cara"", ""name"": ""Cara Dune"" } ],
		""apprequests"": [ { ""id"": ""5001_1001"", ""from"": ""1002"", ""to"": ""1001"", ""message"": ""Life"", ""data"": ""Asking for life"" } ] } }";

	[Fact]
	public void PlayGamesButtonsSignInOutAchievementsLeaderboardAndScorePush()
	{
		Game.Start("{}", "PlayingForFirstTime", 1, "PGSSignedIn", 1);
		Game.Run("wait 6");
		Assert.True(Game.Find("G_signin") && !Game.Find("G_signout"));
		Assert.Contains("signed in as", Game.Run("click G_signin", "wait 0.1"));
		Assert.True(Game.Find("G_signout") && !Game.Find("G_signin"));
		Assert.Contains("showAchievements: unlocked []", Game.Run("click ACH BT"));
		Game.Run("click G_signout");
		Assert.False(PlayerPrefs.HasKey("PGSSignedIn"));
		Assert.Contains("Player signout check False", Game.Run("wait 1"));
		Assert.True(Game.Find("G_signin") && !Game.Find("G_signout"));
		// signed out, the leaderboard signs in first and shows on success
		string lb = Game.Run("click Leader Button", "wait 0.1");
		Assert.Matches("signed in as (?s:.*)showLeaderboard CgkIpastrymania_total: no score", lb);
		Assert.True(Game.Find("G_signout"));
		Game.Run("click Menu_Play", "wait 4", "click 1", "wait 1", "click TR_Play", "wait 4");
		string lc = Game.Run("play 12000", "wait 10");
		Assert.Contains("submitScore CgkIpastrymania_total 12000", lc);
		Assert.Contains("unlockAchievement CgkIpastry_ach_10k", lc);
		Assert.Contains("shown PopUpNavigator/AchUnlock", Game.Run("click LC_Next", "wait 1"));
		Assert.Contains("scene: LevelSelection", Game.Run("click Close_Ach", "wait 3"));
	}

	[Fact]
	public void FirstStartEverSignsInByItself()
	{
		Game.Start();
		Game.Run("wait 5");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.True(Game.Find("G_signout") && !Game.Find("G_signin"));
		Game.Start("{}", "PlayingForFirstTime", 1);
		Game.Run("wait 5");
		Assert.False(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void ScorePushUnlocksEachAchievementOnceAndOnlyWhenSignedIn()
	{
		Game.Start("{}", "PlayingForFirstTime", 1);
		GSConfig.PushLeaderBoardScore(60000);
		Assert.False(GSConfig.showAchivPopUp);
		Assert.Equal(0, PlayerPrefs.GetInt("CgkIpastry_ach_10k"));
		PlayGameServices.authenticate();
		GSConfig.PushLeaderBoardScore(60000);
		Assert.True(GSConfig.showAchivPopUp);
		Assert.Equal(1, PlayerPrefs.GetInt("CgkIpastry_ach_50k"));
		Assert.Equal(0, PlayerPrefs.GetInt("CgkIpastry_ach_200k"));
		GSConfig.PushLeaderBoardScore(70000);
		Assert.False(GSConfig.showAchivPopUp);
	}

	[Fact]
	public void BackKeyOpensTheExitPageWhoseButtonsCloseQuitAndMailFeedback()
	{
		Game.Start("{}", "PlayingForFirstTime", 1, "LevelsUnlocked", 7);
		Game.Run("wait 6");
		string open = Game.Run("key escape");
		Assert.Contains("shown ExitPage/newExitBG", open);
		Assert.True(Game.Find("FeedBack"));	// not only FeedBackDirect, always shown with the page
		Game.Run("click ExtiYes");
		Assert.True(EngineHost.QuitRequested);
		Assert.Contains("hidden ExitPage/newExitBG", Game.Run("click ExitNo"));
		Game.Run("key escape");
		string mail = Game.Run("click FeedBack");	// no subscribe popup in the scenes: the feedback mail
		Assert.Contains("hidden ExitPage/newExitBG", mail);
		Assert.Contains("OpenURL: mailto:", mail);
		Assert.Contains("Levels%20Unlocked%3D7", mail);
		Assert.Contains("Feedback%20Loading", Game.Run("key escape", "click FeedBackDirect", "click ExitNo"));
	}

	[Fact]
	public void BackKeyTogglesBlocksButtonsClosesRequestsAndInGameShowsTheQuitBoard()
	{
		Game.Start(World, "PlayingForFirstTime", 1);
		Game.Run("wait 6", "key escape");
		Assert.DoesNotContain("asyncLoader", Game.Run("click Menu_Play"));
		Assert.Contains("hidden ExitPage/newExitBG", Game.Run("key escape"));
		Game.Run("click Menu_Play", "wait 4", "click FBConnect", "wait 2", "click FBMessage", "wait 1");
		Assert.NotNull(Game.Find("RequestsListPopup(Clone)"));
		Game.Run("key escape");
		Assert.True(Game.Find("FeedBack"));
		Assert.Null(Game.Find("RequestsListPopup(Clone)"));
		Assert.Contains("hidden ExitPage/newExitBG", Game.Run("key escape"));
		Game.Run("click 1", "wait 1", "click TR_Play", "wait 4");
		string quit = Game.Run("key escape");
		Assert.Contains("shown InGame/QuitBoard", quit);
		Assert.DoesNotContain("newExitBG", quit);
		Assert.True(GameManager.gamePaused);
		Game.Run("click Quit_No", "wait 1");
		Assert.False(GameManager.gamePaused || Game.Find("QuitBoard"));
	}

	[Fact]
	public void InviteOnlyPageShowsTheInviteButtonAndCloseGivesTheMapBack()
	{
		Game.Start(World, "PlayingForFirstTime", 1);
		Game.Run("wait 6", "click Menu_Play", "wait 4", "click FB_Invite", "wait 2", "click Buttonlives");
		Assert.False(LController.isEnabled);	// the lives page holds the map
		string page = Game.Run("click FB_Invite", "wait 0.5");
		Assert.Contains("shown FriendListPopup/Exit_Invite", page);
		Assert.Contains("shown FriendListPopup/InvitHint", page);
		Assert.Null(Game.Find("Send"));
		Assert.Contains("hidden FriendListPopup/Exit_Invite", Game.Run("click InviteClose"));
		Assert.True(LController.isEnabled);
	}

	[Fact]
	public void EffectsBlinkBurstAnimateAndBorder()
	{
		Game.Start("{}", "PlayingForFirstTime", 1);
		Game.Run("wait 1.6");
		float a = Alpha("LightEffect");
		Game.Run("wait 1");
		Assert.NotEqual(a, Alpha("LightEffect"));
		Game.Run("wait 4", "click Menu_Play", "wait 4");
		Move_Lspointer.obj.MoveCam(0.5f, 3f);
		LightsEffect.obj.stopeffect();
		Game.Run("wait 1.1");
		Assert.Equal(new Vector3(0.5f, 3f, 0f), Game.Find("Lspointer").transform.position);
		Assert.Equal(3f, Game.Find("LsPointerCam").transform.position.y);
		Assert.Null(Game.Find("LightsEffect"));
		PetAnimation.Bgindex = 12;
		Game.Run("click 1", "wait 1", "click TR_Play", "wait 4");
		PetAnimation.Bgindex = 0;
		Assert.True(Game.Find("Bg8") && !Game.Find("Bg7"));
		Assert.All(new[] { "BORDER_top_left", "Border_top", "Boxx" }, n => Assert.Null(Game.Find(n)));
		BorderController border = Object.FindObjectOfType<BorderController>();
		border.ShowTop(); border.showTopLeftCurve(); border.ShowBox();
		Assert.True(Game.Find("Border_top") && Game.Find("BORDER_top_left") && Game.Find("Boxx"));
		border.RemoveUp();
		Assert.Null(Game.Find("Border_top"));
		Animator one = Game.Find("Pet_One").GetComponent<Animator>(), two = Game.Find("Pet_Two").GetComponent<Animator>();
		string seq = "";	// pets in turn: one plays, rest, the other plays with a sound, rest
		for (int i = 0; i < 130; i++, Game.Run("wait 0.1"))
		{
			string c = one.enabled ? (two.enabled ? "B" : "1") : two.enabled ? "2" : "-";
			if (!seq.EndsWith(c)) seq += c;
		}
		Assert.Contains("-2-1-", seq);
		Assert.DoesNotContain("B", seq);
		Assert.True(RPlayer.obj.Source3.isPlaying);
		Assert.Equal(0, Clones("Effect"));
		Game.Run("play 5000", "wait 30");
		Assert.Equal(50, Clones("Effect"));
	}

	[Fact]
	public void StoppedLightsBlinkAgainWhenShownAndSpinwheelBurstsOnEachEnabling()
	{
		Game.Start("{}", "PlayingForFirstTime", 1);
		Game.Run("scene LevelSelection", "wait 2");
		LightsEffect lights = LightsEffect.obj;
		lights.stopeffect();
		Game.Run("wait 0.1");
		lights.gameObject.SetActive(true);
		float a = Alpha("LightsEffect");
		Game.Run("wait 0.1");
		Assert.NotEqual(a, Alpha("LightsEffect"));
		Game.Run("click SpinWheelBtn", "wait 3", "click Spin_Close", "wait 3");
		int bursts = Clones("SpinEffect");
		Assert.Contains("shown SpinWheelAnim/SpinwheelEffects", Game.Run("click SpinWheelBtn", "wait 3"));
		Assert.Equal(bursts + 4, Clones("SpinEffect"));
	}
}
