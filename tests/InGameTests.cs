using System.Linq;
using UnityEngine;
using Xunit;

// In game: boosters, exit, quit and fail, the new-user tutorial, help animations.
public class InGameTests
{
	static void Level(int level, params object[] prefs)
	{
		Game.Start("{}", prefs);
		Game.Run("click Menu_Play", "wait 3", "click " + level, "click TR_Play", "wait 3");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal(level, BalaLevelParserXML.currentLevel);
	}

	static string Count(string booster) { return Game.Find(booster).transform.Find("Count").GetComponent<TextMesh>().text; }
	static bool Lit(string booster) { return Game.Find(booster).transform.Find("Highlight").gameObject.activeSelf; }
	static int Coins() { return PlayerPrefs.GetInt("GAMEKEY4COINS"); }

	[Fact]
	public void BoostersHighlightBuyWithCoinsAndSlide()
	{
		Level(12, "GAMEKEY4COINS", 100, "LevelsUnlocked", 13, "powerPacks", "2,0,0,0,0,0,0,0");
		Assert.Equal("2", Count("loly_pwr"));
		Assert.Equal("+", Count("magic_pwr"));
		Game.Run("click loly_pwr");
		Assert.True(Lit("loly_pwr"));
		Game.Run("click loly_pwr");
		Assert.False(Lit("loly_pwr"));
		Assert.Contains("shown BoosterPanel/BuyConformBox", Game.Run("click magic_pwr"));
		Assert.True(GameManager.gamePaused);
		Assert.Equal("Color Cake", Game.Text("boostername"));
		Assert.Equal("Available :100", Game.Text("availablecoins"));
		Assert.Contains("magic_pwr/Count text: \"+\" -> \"3\"", Game.Run("click Boo_Conf_Yes"));
		Assert.Equal(60, Coins());
		Assert.Equal("2,3,0,0,0,0,0,0", PlayerPrefs.GetString("powerPacks"));
		Assert.False(GameManager.gamePaused);
		Game.Run("click InGame/BoosterPanel/AllBoosterPannel/rocketH_pwr/Plus");	// the panel knows all eight boosters
		Assert.Equal(new[] { "Horizontal Power", "Cost :30", "0" }, new[] { "SB_Name", "SB_Cost", "SB_Count" }.Select(Game.Text));
		Assert.Contains("rocketH_pwr/Count text: \"+\" -> \"3\"", Game.Run("click BOOSTER_BUY"));
		Assert.Equal(30, Coins());
		Assert.Contains("hidden BoosterPanel/Panel", Game.Run("click BPClose", "wait 1"));
		Assert.False(GameManager.gamePaused);
		Game.Run("click Right_Arrow");
		Assert.Equal(-17.4f, Game.Find("AllBoosterPannel").transform.localPosition.x, 2);
		Game.Run("click Left_Arrow");
		Assert.Equal(5.7f, Game.Find("AllBoosterPannel").transform.localPosition.x, 2);
	}

	[Fact]
	public void BuyingABoosterNeedsItsPriceInCoinsElseOpensThePurchasePage()
	{
		Level(12, "GAMEKEY4COINS", 30, "LevelsUnlocked", 13, "powerPacks", "0,0,0,0,0,0,0,0");
		Game.Run("click chocoplus_pwr", "click Boo_Conf_Yes");
		Assert.Equal(0, Coins());
		Assert.Equal("3", Count("chocoplus_pwr"));
		string poor = Game.Run("click loly_pwr", "click Boo_Conf_Yes");
		Assert.Contains("shown PopUpNavigator/PurchasePage", poor);
		Assert.Equal("+", Count("loly_pwr"));
		Assert.Equal("0,0,0,0,3,0,0,0", PlayerPrefs.GetString("powerPacks"));
		Game.Run("click PUR_Close", "click freeSwitch_pwr");
		Assert.Contains("hidden BoosterPanel/BuyConformBox", Game.Run("click Boo_Conf_No"));
		Assert.Equal("None", Extrapack_btns.selectedPowerIs);
		Assert.False(Game.Find("PurchasePage"));
	}

	[Fact]
	public void BoostersUnlockByLevelsReachedAndLockedOnesTellTheirLevel()
	{
		Level(8, "GAMEKEY4COINS", 100, "LevelsUnlocked", 8);
		Assert.False(Game.Find("loly_pwr").transform.Find("Disabled").gameObject.activeSelf);
		Assert.False(Game.Find("chocoplus_pwr").transform.Find("Disabled").gameObject.activeSelf);
		Assert.True(Game.Find("chocogrid_pwr").transform.Find("Disabled").gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("IsChacoplusUnlocked"));
		Assert.False(PlayerPrefs.HasKey("IsGridUnlocked"));
		Assert.Contains("shown InGame/BoosterLockPopup", Game.Run("click chocogrid_pwr"));
		Assert.Equal("Flavour Bomb", Game.Text("BoosterName"));
		Assert.Equal("Complete Level 9\nto unlock", Game.Text("UnlockTxt"));
		Assert.Contains("hidden InGame/BoosterLockPopup", Game.Run("click DiscriptPopupClose"));
		Assert.False(GameManager.gamePaused);
	}

	[Fact]
	public void InvitedColourCakesAddUpToFiveAndTheColourChangerTakesALevelColour()
	{
		Game.Start("{\"facebook\":{\"me\":{\"id\":\"1001\",\"first_name\":\"Anna\"},\"invitable_friends\":[{\"id\":\"AV1\",\"first_name\":\"Cara\"},"
			+ "{\"id\":\"AV2\",\"first_name\":\"Dan\"},{\"id\":\"AV3\",\"first_name\":\"Eve\"},{\"id\":\"AV4\",\"first_name\":\"Finn\"},{\"id\":\"AV5\",\"first_name\":\"Gus\"}]}}",
			"LevelsUnlocked", 13, "powerPacks", "0,1,0,0,0,0,0,0");
		Game.Run("click Menu_Play", "wait 3", "click FB_Invite", "wait 2", "click FB_Invite", "wait 1");	// logs in, then the invite page
		Assert.Contains("to=AV1,AV2,AV3,AV4,AV5", Game.Run("click Exit_Invite", "wait 1"));
		Game.Run("click InviteClose", "click 12", "click TR_Play", "wait 3");
		Assert.Equal("5", Count("magic_pwr"));	// 1 and a cake per invited friend, at most 5
		Assert.Equal("0,5,0,0,0,0,0,0", PlayerPrefs.GetString("powerPacks"));
		Assert.Equal(0, gameConfigs.AddColorCakes);
		string skin = Game.Find("colorchanger_pwr").GetComponent<SpriteRenderer>().sprite.name;
		Assert.Contains(skin, Enumerable.Range(0, 6).Select(i => "Piece" + i));	// level 12 has 5 colours
	}

	[Fact]
	public void ExitQuitAndLevelFailed()
	{
		Level(12, "LevelsUnlocked", 13, "GameLifes", 5);
		Assert.Contains("shown PopUpNavigator/ExitButtons", Game.Run("click Ingame_Exit", "wait 1"));
		Assert.True(GameManager.gamePaused);
		Assert.Contains("hidden PopUpNavigator/ExitButtons", Game.Run("click Ingame_Exit", "wait 1"));
		Assert.False(GameManager.gamePaused);
		Assert.Contains("shown InGame/QuitBoard", Game.Run("click Ingame_Exit", "click Exit", "wait 1"));
		Assert.Contains("hidden InGame/QuitBoard", Game.Run("click Quit_No", "wait 1"));
		Assert.False(GameManager.gamePaused);
		string quit = Game.Run("click Ingame_Exit", "click Exit", "click Quit_Yes", "wait 1");
		Assert.Contains("tracked balutm {level=12, etype=quits}", quit);
		Assert.Contains("shown PopUpNavigator/LevelFailNew", quit);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.Contains("scene: LevelSelection", Game.Run("click LF_Close", "wait 3"));
	}

	[Fact]
	public void OutOfMovesOffersKeepPlayingForCoinsSkipOrEnd()
	{
		Level(12, "LevelsUnlocked", 13, "GameLifes", 1, "GAMEKEY4COINS", 60);
		Assert.Contains("shown PopUpNavigator/NoMovesPop", Game.Run("play 100"));
		Game.Run("click keepmoving");
		Assert.Equal(10, Coins());
		Assert.False(WinningConditions.obj.isGameOver);
		Assert.Equal(31, BalaLevelParserXML.currentLevelVo.moves);
		Game.Run("play 200", "click keepmoving");
		Assert.True(Game.Find("PurchasePage"));
		Assert.Contains("shown PopUpNavigator/NoMovesPop", Game.Run("click PUR_Close"));
		Assert.Contains("shown PopUpNavigator/SkipLevelBoard", Game.Run("click SkipMoveLevel"));
		Assert.Contains("shown PopUpNavigator/NoMovesPop", Game.Run("click Skip_Level_No"));
		Assert.Contains("shown PopUpNavigator/LevelFailNew", Game.Run("click endgame"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameLifes"));
		Assert.Contains("scene: LevelSelection", Game.Run("click LF_Replay", "wait 3"));	// no life left to replay
	}

	[Fact]
	public void OutOfTimeKeepsPlayingForFifteenSecondsThenReplays()
	{
		Level(8, "LevelsUnlocked", 13, "GameLifes", 3, "GAMEKEY4COINS", 100);
		Assert.DoesNotContain("NoTimePop", Game.Run("wait 85"));
		Assert.Contains("shown PopUpNavigator/NoTimePop", Game.Run("wait 6"));
		Game.Run("click Time_keepmoving");
		Assert.Equal(50, Coins());
		Assert.Contains("shown PopUpNavigator/NoTimePop", Game.Run("wait 16"));
		Game.Run("click SkipTimeLevel", "click Skip_Level_No", "click endgame");
		WinningConditions failed = WinningConditions.obj;
		Game.Run("click LF_Replay", "wait 3");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.NotSame(failed, WinningConditions.obj);
		Assert.Equal(2, PlayerPrefs.GetInt("GameLifes"));
		Assert.False(GameManager.gamePaused);
	}

	[Fact]
	public void TutorialStepsThroughOkBtnThenFreesTheBoard()
	{
		Level(2, "LevelsUnlocked", 13);
		Game.Run("wait 1");
		Assert.True(Game.Find("messageObject2"));
		Assert.True(Game.Find("transparentBg"));
		Assert.Equal(-3f, JMFUtils.gm.board[1, 6].piece.thisPiece.transform.position.z);
		Assert.True(TargetBoard.IsHelpShowing);
		Assert.DoesNotContain("ExitButtons", Game.Run("click Ingame_Exit"));
		Assert.Contains("shown NewUserHelp/messageObject7", Game.Run("click okBtn", "wait 1"));
		Assert.Contains("shown NewUserHelp/message_Go9", Game.Run("click okBtn", "wait 1"));
		Game.Run("click okBtn", "wait 1");
		Assert.Contains("hidden GameManager/transparentBg", Game.Run("click okBtn", "wait 1"));
		Assert.False(TargetBoard.IsHelpShowing);
		Assert.Contains("shown PopUpNavigator/ExitButtons", Game.Run("click Ingame_Exit"));
	}

	[Fact]
	public void LevelsWithoutShowhelpHaveNoTutorial()
	{
		Level(9, "LevelsUnlocked", 13);
		Assert.Null(Game.Find("okBtn"));
		Assert.False(TargetBoard.IsHelpShowing);
		Assert.Contains("shown PopUpNavigator/ExitButtons", Game.Run("click Ingame_Exit"));
		Game.Run("click Ingame_Exit");
		Game.Run("wait 2");
		Assert.True(WinningConditions.obj.timePlayed > 1f);
	}

	[Fact]
	public void HelpPopupPlaysEachKindAgainAndContinueCloses()
	{
		Game.Start();
		Game.Run("click Menu_Play", "wait 3", "click Setting_Btn");
		Assert.Contains("shown Map/HelpPage", Game.Run("click LS_Help"));
		Game.Run("wait 0.5");
		Assert.NotNull(Game.Find("horizontalAnim(Clone)"));
		Assert.NotNull(Game.Find("FivepowerAnim(Clone)"));
		// the moved piece made a row of three: a burst on each, in one row side by side
		Vector3[] bursts = Game.Find("THREE_MATCH").GetComponentsInChildren<Transform>().Where(t => t.name == "PieceDestroyEffect(Clone)").Select(t => t.position).ToArray();
		Assert.Equal(3, bursts.Length);
		Assert.All(bursts, b => Assert.Equal(bursts[0].y, b.y, 3));
		Assert.Equal(2 * HelpManager.Instance.Distance, bursts.Max(b => b.x) - bursts.Min(b => b.x), 3);
		Transform three = Game.Find("THREE_MATCH").transform.GetChild(0);
		Assert.False(three.GetChild(0).gameObject.activeSelf);
		Game.Run("wait 1.1");	// the move and effects take 1.5 s, then the help starts again
		Assert.True(three.GetChild(0).gameObject.activeSelf);
		Assert.Contains("hidden Map/HelpPage", Game.Run("click HelpContinue"));
	}
}
