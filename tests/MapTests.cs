using System.IO;
using Parse;
using UnityEngine;
using Xunit;

// The level map, its settings, more games and popups, on the LevelSelection scene reached from Menu.
public class MapTests
{
	const string Friends = "{\"facebook\":{\"me\":{\"id\":\"1001\",\"first_name\":\"Anna\",\"name\":\"Anna Baker\"},"
		+ "\"friends\":[{\"id\":\"1002\",\"first_name\":\"Ben\",\"name\":\"Ben Cole\"},{\"id\":\"1003\",\"first_name\":\"Dora\",\"name\":\"Dora Finch\"},{\"id\":\"1004\",\"first_name\":\"Eli\"}]},"
		+ "\"parse\":{\"users\":[{\"objectId\":\"u4\",\"username\":\"eli\",\"fbid\":\"1004\",\"levelsUnlocked\":61},{\"objectId\":\"u2\",\"username\":\"ben\",\"fbid\":\"1002\",\"levelsUnlocked\":12},"
		+ "{\"objectId\":\"u3\",\"username\":\"dora\",\"fbid\":\"1003\",\"levelsUnlocked\":4}]}}";

	static void Map(string world = "{}", params object[] prefs)
	{
		Game.Start(world, prefs);
		Game.Run("click Menu_Play", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	static string Tex(string name) { return Game.Find(name).GetComponent<Renderer>().material.mainTexture.name; }

	[Fact]
	public void TileOpensTheTargetBoardAndPlayLoadsThatLevel()
	{
		Map("{}", "LevelsUnlocked", 5);
		Transform map = Game.Find("LevelSelection").transform;
		Assert.Equal(6, map.childCount);
		Assert.NotNull(map.GetChild(5).Find("60"));
		string open = Game.Run("click 3");
		Assert.Contains("shown TargetBoard/Target", open);
		Assert.Contains("hidden Map/LevelSelection", open);
		Assert.Equal("Level 3", Game.Text("LevelTxt"));
		Assert.Equal("950", Game.Text("TargetTxt"));
		string close = Game.Run("click TR_Close");
		Assert.Contains("hidden TargetBoard/Target", close);
		Assert.Contains("shown Map/LevelSelection", close);
		Game.Run("click 3", "click TR_Play", "wait 3");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal(3, BalaLevelParserXML.currentLevel);
	}

	[Fact]
	public void MapScrollsWithinBoundsAndLockedOrCoveredTilesStayShut()
	{
		Map("{}", "LevelsUnlocked", 5);
		Transform map = Game.Find("LevelSelection").transform;
		Game.Run("drag -100", "wait 0.1");
		Assert.Equal(-10f, map.position.y, 3);
		Game.Run("drag -1000", "wait 0.1");
		Assert.Equal(-54f, map.position.y, 3);
		Game.Run("drag 2000", "wait 0.1");
		Assert.Equal(0f, map.position.y, 3);
		Assert.DoesNotContain("TargetBoard/Target", Game.Run("click 6"));
		Game.Run("click Moregames");
		Transform list = Game.Find("MoreGamesList").transform;
		Game.Run("drag -100");
		Assert.InRange(list.localPosition.y, -15f, -1f);	// the list follows the finger, within its six games' bounds
		Game.Run("wait 2");
		Assert.Equal(-15f, list.localPosition.y, 3);
		Assert.StartsWith("commands:", Game.Run("drag", "wait x"));	// no number: the usage, and the host goes on
		Assert.DoesNotContain("TargetBoard/Target", Game.Run("click 3"));
		Assert.Contains("hidden Map/MgPage", Game.Run("click MoreFun_close"));
		Assert.Contains("shown TargetBoard/Target", Game.Run("click 3"));
	}

	[Fact]
	public void FriendsWhoPlayShowOnTheirLevelsButNotOnThePlayersOwn()
	{
		Game.Start(Friends, "LevelsUnlocked", 4);
		Game.Run("click FBLogin", "wait 3", "click Menu_Play", "wait 3");
		Assert.Contains("shown LsCam/Camera2", Game.Run("wait 3"));
		Assert.NotNull(Game.Find("60").transform.Find("FriendIcon(Clone)"));	// Eli won the last level
		Assert.NotNull(Game.Find("12").transform.Find("FriendIcon(Clone)"));
		Assert.Null(Game.Find("4").transform.Find("FriendIcon(Clone)"));
	}

	[Fact]
	public void SettingsSwitchSaveAndComeBackAfterARestart()
	{
		Map("{\"device\":{\"com.bribevia.moregames.webViewClass.getPushTag\":\"push-anna\"}}", "LevelsUnlocked", 5);
		Assert.Contains("shown Map/SettingPage", Game.Run("click Setting_Btn"));
		string off = Game.Run("click Sound_On", "click Music_On", "click Hints_On", "click Notific_On");
		Assert.Contains("shown SettingPage/Sound_Off", off);
		foreach (string key in new[] { "Sound", "Music", "Hints", "Notific" }) Assert.Equal(0, PlayerPrefs.GetInt(key, 1));
		Assert.Equal("off", ParseUser.CurrentUser["pnid"]);
		Game.Run("click Notific_Off");
		Assert.Equal(1, PlayerPrefs.GetInt("Notific"));
		Assert.Equal("push-anna", ParseUser.CurrentUser["pnid"]);	// the device's push tag
		Assert.Contains("shown Map/AboutPage", Game.Run("click About_Btn", "wait 1"));
		Assert.Contains("shown Map/LevelSelection", Game.Run("click About_Close"));
		Assert.Contains("shown Map/HelpPage", Game.Run("click Setting_Btn", "click LS_Help"));
		Game.Run("click Setting_HomeBT", "wait 3");
		Assert.Equal("Menu", Application.loadedLevelName);

		Map("{}", "LevelsUnlocked", 5, "Sound", 0, "Music", 0, "Hints", 0);
		Game.Run("click Setting_Btn");
		Assert.NotNull(Game.Find("Sound_Off"));
		Assert.Null(Game.Find("Music_On"));
		Assert.NotNull(Game.Find("Notific_On"));
	}

	[Fact]
	public void MoreGamesCarouselAndTheFreeGameShowTheConfigsPictures()
	{
		string old = Resources.Root, dir = Path.Combine(Path.GetTempPath(), "maptests-resources");
		Directory.CreateDirectory(dir);
		foreach (string f in Directory.GetFiles(old))
			File.WriteAllText(Path.Combine(dir, Path.GetFileName(f)), File.ReadAllText(f).Replace("http://share.example/", new System.Uri(dir).AbsoluteUri + "/"));
		foreach (string sub in new[] { "moregames", "freegame" }) Directory.CreateDirectory(Path.Combine(dir, sub));
		foreach (string png in new[] { "moregames/cookiecrunch", "moregames/candylanes", "moregames/donutdrop", "moregames/jellyjam", "moregames/fruitfiesta", "moregames/wordcookies", "freegame/bakeryblast" })
			File.WriteAllText(Path.Combine(dir, png + ".png"), png);
		Resources.Root = dir;
		try
		{
			Map("{}", "LevelsUnlocked", 5);
			Assert.EndsWith("bakeryblast.png", Tex("DownloadFreeGame"));
			Assert.Contains("OpenURL: market://details?id=com.timuzsolutions.bakeryblast", Game.Run("click DownloadFreeGame"));
			Assert.Contains("shown Map/MgPage", Game.Run("click Moregames"));
			Assert.Contains("shown Map/MoreFunPage", Game.Run("click More_gm"));
			Assert.False(LController.isEnabled);
			Assert.EndsWith("cookiecrunch.png", Tex("MainTexture"));
			Game.Run("click L_btn");
			Assert.EndsWith("fruitfiesta.png", Tex("MainTexture"));
			Assert.Equal(Game.Find("dot4").transform.localPosition, Game.Find("MainDot").transform.localPosition);
			Game.Run("click R_btn", "click R_btn");
			Assert.EndsWith("candylanes.png", Tex("MainTexture"));
			Assert.Contains("OpenURL: market://details?id=com.timuzsolutions.candylanes", Game.Run("click MainGame_btn"));
			Assert.Contains("hidden Map/MoreFunPage", Game.Run("click Map/MoreFunPage/MoreFun_close"));
			Assert.True(LController.isEnabled);
		}
		finally { Resources.Root = old; }
	}

	[Fact]
	public void MapPopupsCloseAndTheFreeLivesAreGivenOnce()
	{
		Map("{}", "LevelsUnlocked", 5, "GameLifes", 0);
		Assert.True(TargetBoard.DIscountShowing);
		Assert.Contains("hidden TargetBoard/Discount", Game.Run("click DiscpopClose"));
		Assert.False(TargetBoard.DIscountShowing);
		Assert.Contains("hidden TargetBoard/ChallengeModePage", Game.Run("click ChallengeClose"));
		Assert.Contains("hidden TargetBoard/FreeDownloadGames", Game.Run("click FreeDownloadClose"));
		Assert.Equal(Vector3.zero, Game.Find("freeLivesClaim").transform.localScale);
		Game.Run("click freeLivesDownload", "wait 0.3");
		Assert.Equal(1f, Game.Find("freeLivesClaim").transform.localScale.x, 3);
		Assert.Contains("hidden TargetBoard/FreeLivesPage", Game.Run("click freeLivesClaim"));
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Game.Run("scene LevelSelection", "wait 1");
		Assert.Null(Game.Find("FreeLivesPage"));
	}
}
