using System;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

public class LevelCompleteTests
{
	static string Win(int level, int score)
	{
		Game.Run("click " + level, "click TR_Play", "wait 3");
		return Game.Run("play " + score, "wait 8");
	}

	static void ToMap(params object[] prefs)
	{
		Game.Start("{}", new object[] { "LevelsUnlocked", 12 }.Concat(prefs).ToArray());
		Game.Run("wait 6", "click Menu_Play", "wait 3");
	}

	static float Scale(string name) { return Game.Find(name).transform.localScale.x; }

	[Fact]
	public void WinningShowsTheBoardSavesTheBestScoreAndNextGoesToTheMap()
	{
		ToMap("HighScore", "700,900,400");
		string lc = Win(3, 2000);
		Assert.Equal("Level 3", Game.Text("Level_no"));
		Assert.Equal("2000", Game.Text("Score"));
		Assert.Equal("2000", Game.Text("BestScore"));
		Assert.Equal(new[] { 1f, 1f, 0f }, new[] { Scale("Star1"), Scale("Star2"), Scale("Star3") });	// 2000 of 950,1900,2850
		int[] best = PlayerPrefsX.GetIntArray("HighScore");
		Assert.Equal(LController.totallevels, best.Length);
		Assert.Equal(2000, best[2]);
		Assert.Contains("\"level3\":2000", lc);
		Assert.Contains("submitScore CgkIpastrymania_total 3600", lc);	// best scores up to the first level not played
		Game.Run("click LC_Next", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Win(3, 1000);	// a lower score keeps the best
		Assert.Equal("2000", Game.Text("BestScore"));
		Assert.Equal(2000, PlayerPrefsX.GetIntArray("HighScore")[2]);
		Game.Run("click LC_Close", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		ToMap("LevelsUnlocked", 60, "HighScore", string.Join(",", Enumerable.Repeat(100, 60)));
		Assert.Contains("submitScore CgkIpastrymania_total 17900", Win(60, 12000));	// every level played: all best scores
	}

	[Fact]
	public void CountersAndTheRestPutReachParse()
	{
		ToMap();
		Game.Run("click 5");
		Assert.Contains("Parse: saved LL/kq2LLcount {\"L5\":1}", Game.Run("click TR_Play", "wait 3"));
		Assert.Contains("PUT /1/classes/Quits/lsp9TEBZmV {\"L5\":40} -> 200", Game.Run("pause"));
		Game.Run("click okBtn", "click okBtn", "click okBtn", "click okBtn");	// through level 5's tutorial
		Assert.Contains("Parse: saved Quits/lsp9TEBZmV {\"L5\":41}", Game.Run("click Ingame_Exit", "click Exit", "click Quit_Yes"));	// the quit adds to the PUT's 40
		ParseObject quits = ParseObject.GetQuery("Quits").FindAsync().Result.Single(o => o.ObjectId == "lsp9TEBZmV");
		Assert.Equal(41L, Convert.ToInt64(quits["L5"]));
		string lc = Game.Run("click LF_Replay", "wait 3", "play 9000", "wait 8");
		Assert.Contains("Parse: saved LCs/mt7LCcount {\"L5\":1}", lc);
		Assert.Contains("tracked renlatia {level=5, etype=LC}", lc);
		string like = Game.Run("click FBLikeNew");
		Assert.Contains("\"Like\":1", like);
		Assert.Contains("tracked renlatia {etype=Like}", like);
	}

	[Fact]
	public void DailyChallengeSavesItsOwnScoreAndTheGoldBoxPays()
	{
		ToMap("GAMEKEY4COINS", 200, "HighScore", "700,0");
		int n = (DateTime.Now.DayOfYear - 1) % 20 + 1;
		Game.Run("click LoadChallengeLevel");	// the play button of the map's daily challenge page
		Assert.Contains("Parse: saved Others/ob3Others {\"DCL" + n + "\":1}", Game.Run("click TR_Play", "wait 3"));
		string won = Game.Run("play 9000", "wait 4");
		Assert.Contains("\"DCLComp" + n + "\":1", won);
		Assert.Contains("shown LevelCom/GoldBox", won);
		Game.Run("click GoldBoxCLose", "wait 5");
		Assert.Equal("Level " + n, Game.Text("Level_no"));
		Assert.Equal("Good job", Game.Text("GoodJob"));
		Assert.Equal(200 + (n <= 10 ? 50 : 100), PlayerPrefs.GetInt("GAMEKEY4COINS"));
		Assert.Equal(9000, PlayerPrefsX.GetIntArray("DailyHighScore")[n - 1]);
		Assert.Equal("700,0", PlayerPrefs.GetString("HighScore"));
		Assert.Null(Game.Find("BestScore"));	// no best score in a challenge
		Game.Run("click LC_Next", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.False(LController.ChallengeMode);	// the map's levels are no challenge
	}

	[Fact]
	public void NextOpensTheRatingOnceAndTheFactOnTheirLevels()
	{
		ToMap();
		Win(6, 3000);
		Game.Run("click LC_Next");
		Assert.True(Game.Find("RatingPopup").activeSelf);
		Assert.Contains("OpenURL: market://details?id=com.timuzsolutions.pastrymania", Game.Run("click Rating_Yes", "wait 3"));
		Assert.Equal("true", PlayerPrefs.GetString("rated"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Win(6, 3000);
		Game.Run("click LC_Next", "wait 3");	// rated: straight on
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Game.Run("click 4", "click TR_Play", "wait 3", "play 2000", "wait 4", "click LC_Next");	// Next as soon as shown
		Assert.Equal(LcAnim.AllFacts_txt[0], Game.Text("FactTxt"));
		Game.Run("click Fact_close", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	const string Friends = @"{ ""facebook"": { ""me"": { ""id"": ""1001"", ""first_name"": ""Anna"", ""name"": ""Anna Baker"" },
		""friends"": [ { ""id"": ""1002"", ""first_name"": ""Ben"", ""name"": ""Ben Cole"" } ] },
		""parse"": { ""users"": [ { ""objectId"": ""u1002"", ""username"": ""ben"", ""fbid"": ""1002"", ""myname"": ""Ben Cole"", ""level3"": 900 } ] } }";

	[Fact]
	public void ShareTickSharesOnNextAndABeatenFriendHoldsClose()
	{
		Game.Start(Friends, "LevelsUnlocked", 12);
		Game.Run("wait 6", "click Menu_Play", "wait 3");
		Win(10, 2500);
		Assert.True(Game.Find("tickShareBox").activeSelf);	// every 10th level
		Game.Run("click tickShareBox");
		Assert.True(Game.Find("untickShareBox").activeSelf);
		Assert.DoesNotContain("FB.Feed", Game.Run("click LC_Next", "wait 3"));
		Win(10, 2500);
		string next = Game.Run("click LC_Next", "wait 3");	// logged out: logs in, then shares
		Assert.Contains("FB.Login", next);
		Assert.Matches("FB.Feed to=1001 .*message=Yes! I earned 3 stars in Level ?10 ", next);
		Win(4, 2000);
		Game.Run("click LC_Next");
		Assert.Matches("FB.Feed to=1001 .*fun fact", Game.Run("click Fact_share", "wait 0.5"));	// on the player's own feed
		Game.Run("click Fact_close", "wait 3");
		Win(3, 1000);	// Ben has 900 on level 3
		Assert.True(LcAnim.IsFBscoreBeated);
		Game.Run("click LC_Close", "wait 2");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.True(Game.Find("FBShareBeatedpopup").activeSelf);
	}
}
