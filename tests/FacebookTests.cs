using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Facebook login, friends and lives, requests, shares (the Facebook stand-in answers from the world below;
// its own ids, as FBMainMenu keeps friends' pictures by id for the life of the game).
public class FacebookTests
{
	// a placeholder picture (PNG header of a 64x64 image) per person, as file URLs
	static string Pic(string name)
	{
		string dir = Path.Combine(Path.GetTempPath(), "pastrymania-fb-pics");
		Directory.CreateDirectory(dir);
		string file = Path.Combine(dir, name + ".png");
		File.WriteAllBytes(file, new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 64, 0, 0, 0, 64 });
		return new Uri(file).AbsoluteUri;
	}

	static string World()
	{
		return @"{ ""facebook"": {
			""me"": { ""id"": ""7001"", ""first_name"": ""Anna"", ""name"": ""Anna Baker"", ""picture"": """ + Pic("anna") + @""", ""score"": 1200 },
			""friends"": [ { ""id"": ""7002"", ""first_name"": ""Benjamin"", ""name"": ""Benjamin Cole"", ""picture"": """ + Pic("ben") + @""", ""score"": 5400 },
				{ ""id"": ""7003"", ""first_name"": ""Dora"", ""name"": ""Dora Finch"", ""picture"": """ + Pic("dora") + @""" } ],
			""invitable_friends"": [ { ""id"": ""AVtest7"", ""first_name"": ""Cassandra"", ""name"": ""Cassandra Dune"", ""picture"": """ + Pic("cassandra") + @""" } ],
			""apprequests"": [ { ""id"": ""5001_7001"", ""from"": ""7002"", ""to"": ""7001"", ""message"": ""Life"" },
				{ ""id"": ""5002_7001"", ""from"": ""7003"", ""to"": ""7001"", ""message"": ""Accept Life"" },
				{ ""id"": ""5003_7001"", ""from"": ""7003"", ""to"": ""7001"", ""message"": ""Play And Invite"" } ] },
			""parse"": { ""users"": [ { ""objectId"": ""u7002"", ""username"": ""ben"", ""fbid"": ""7002"", ""myname"": ""Benjamin Cole"", ""level3"": 1500, ""pnid"": ""push-ben"" },
				{ ""objectId"": ""u7003"", ""username"": ""dora"", ""fbid"": ""7003"", ""myname"": ""Dora Finch"", ""level3"": 300 } ] } }";
	}

	static void ToMap(bool login, params object[] prefs)
	{
		Game.Start(World(), new object[] { "LevelsUnlocked", 12 }.Concat(prefs).ToArray());
		Game.Run("wait 6", "click Menu_Play", "wait 3");
		if (login) Game.Run("click FBConnect", "wait 2");
	}

	static string Win(int level, int score)
	{
		Game.Run("click " + level, "click TR_Play", "wait 3");
		return Game.Run("play " + score, "wait 8");
	}

	static string Texture(string name) { return Game.Find(name).GetComponent<Renderer>().material.mainTexture.name; }

	[Fact]
	public void LoginGivesTheFirstBonusOnceAndLogoutTurnsTheButtonsBack()
	{
		ToMap(false);
		Assert.Equal("Connect", Game.Text("FBConnectText"));
		string login = Game.Run("click FBConnect", "wait 2");
		Assert.Contains("Parse user linked to Facebook 7001", login);
		Assert.Contains("totalcoins text: \"0\" -> \"100\"", login);
		Assert.Contains("hidden Map/FreeCoinsImage", login);
		Assert.Contains("hidden Map/FBConnect", login);	// a plain login button goes once logged in
		Assert.DoesNotContain("FB_Invite/", login);	// the invite-only button keeps its own label
		Assert.Equal("Get Lives", Game.Text("FBAskLivesText"));
		Assert.Equal("2", Game.Text("MsgCount"));
		Assert.Equal("Anna", GameStateManager.Username);
		Assert.EndsWith("anna.png", GameStateManager.UserTexture.name);
		Game.Run("scene Menu", "wait 1");
		Assert.Equal("Disconnect", Game.Text("BtnText"));
		Assert.Contains("FBLogin/BtnText text: \"Disconnect\" -> \"Connect\"", Game.Run("click FBLogin"));
		Assert.Contains("FBLogin/BtnText text: \"Connect\" -> \"Disconnect\"", Game.Run("click FBLogin", "wait 2"));
		Assert.Equal(100, PlayerPrefs.GetInt("GAMEKEY4COINS"));
	}

	[Fact]
	public void GetLivesOpensTheFriendsPopupSendAsksTheSelectedAndExitInviteEarnsCakes()
	{
		ToMap(true);
		Assert.Contains("shown FriendListPopup/Send", Game.Run("click FBAskLives", "click AllFriends", "wait 1"));
		Assert.Equal("Cassandr", Game.Text("FriendName"));	// invitable friends first, names cut to 8
		Assert.EndsWith("cassandra.png", Texture("FriendPic"));
		Assert.Contains("\"Life\" AskFor PastryManiaLife to=AVtest7,7002,7003", Game.Run("click Send", "wait 1"));
		Game.Run("click FB_Invite", "wait 1");
		string invite = Game.Run("click Exit_Invite", "wait 1");
		Assert.Contains("\"Play And Invite\"   to=AVtest7,7002,7003", invite);
		Assert.Contains("Toast:", invite);
		Assert.Equal(3, gameConfigs.AddColorCakes);
		Game.Run("click InviteClose", "click FBAskLives", "wait 1", "click AppFriends");
		Assert.Equal("Benjamin", Game.Text("FriendName"));	// the friends who play
		Game.Run("click SelectAll");
		Assert.Equal("Select All", Game.Text("SelectAll"));
		string ask = Game.Run("click FriendRow(Clone)", "click Send", "wait 1");
		Assert.Contains("\"Life\" AskFor PastryManiaLife to=7002 ", ask);
		Assert.Contains("hidden FriendListPopup/Send", ask);	// closed when the answer came
		Assert.Contains(StandInWorld.Current.Facebook.Apprequests, r => r.To == "7002" && r.Message == "Life" && r.From == "7001");
		Assert.Contains("\"Life\" AskFor PastryManiaLife to=AVtest7,7002,7003 ", Game.Run("click FBAskLives", "wait 1", "click AllFriends", "click Send", "wait 1"));	// reopened: all ticked again
		Game.Run("click FBAskLives", "wait 1", "click AppFriends", "click Send", "wait 1", "click FB_Invite", "wait 1");
		Assert.Null(Game.Find("AppFriendsArea"));	// the invite page lists the first tab
		Assert.Contains("\"Play And Invite\"   to=AVtest7,7002,7003", Game.Run("click Exit_Invite", "wait 1"));
	}

	[Fact]
	public void RequestsPopupSendsAndAcceptsLivesAndTheCountFollows()
	{
		ToMap(true, "GameLifes", 2);
		Assert.Equal("2", Game.Text("MsgCount"));	// the invite is not a life request
		Game.Run("click FBMessage", "wait 1");
		Assert.Equal("Benjamin C", Game.Text("ReqName"));
		Assert.Equal("Asked for life", Game.Text("ReqInfo"));
		Game.Run("click GaveTab");
		Assert.Equal("Gave you a life", Game.Text("ReqInfo"));
		Assert.Equal("Accept", Game.Text("BtnText"));
		string send = Game.Run("click AskedTab", "click SendLives", "wait 1");
		Assert.Contains("\"Accept Life\" Send PastryManiaLife to=7002 ", send);
		Assert.Contains("FB.API DELETE 5001_7001", send);
		Assert.Contains("MsgCount text: \"2\" -> \"1\"", send);
		Assert.Null(Game.Find("RequestsListPopup(Clone)"));
		string accept = Game.Run("click FBMessage", "wait 1", "click GaveTab", "click SendLives", "wait 1");
		Assert.Contains("FB.API DELETE 5002_7001", accept);
		Assert.Equal(3, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("0", Game.Text("MsgCount"));
		Assert.Null(Game.Find("RequestsListPopup(Clone)"));
		Assert.Equal(new[] { "5003_7001" }, StandInWorld.Current.Facebook.Apprequests.Where(r => r.To == "7001").Select(r => r.Id));
	}

	[Fact]
	public void DeselectedRequestsStayAndTheReopenedPopupStartsOnItsFirstTab()
	{
		ToMap(true, "GameLifes", 2);
		string none = Game.Run("click FBMessage", "wait 1", "click GaveTab", "click RequestRow(Clone)", "click SendLives", "wait 1");
		Assert.Contains("0life added", none);
		Assert.DoesNotContain("DELETE", none);
		Assert.Equal(2, PlayerPrefs.GetInt("GameLifes"));
		Game.Run("click RequestsClose", "wait 1");
		Assert.Null(Game.Find("RequestsListPopup(Clone)"));
		Assert.Contains("\"Accept Life\" Send PastryManiaLife to=7002 ", Game.Run("click FBMessage", "wait 1", "click SendLives", "wait 1"));
	}

	[Fact]
	public void BeatenFriendPopupSharesAndTheLevelPageSharesPost()
	{
		ToMap(true);
		Win(3, 2000);
		Assert.Equal(new[] { "1. Anna", "2000", "2. Benjamin", "1500", "3. Dora", "300" }, Game.Find("Scroller").GetComponentsInChildren<TextMesh>().Select(t => t.text));
		string pop = Game.Run("click LC_Close", "wait 2");
		Assert.Contains("devuser error while idiot push", pop);	// the push server is not here
		Assert.Equal(new[] { "Anna", "2000", "Benjamin", "1500", "Dora", "300" }, new[] { "MyName", "MyScore", "FriendName1", "FriendScore1", "FriendName2", "FriendScore2" }.Select(Game.Text));
		Assert.EndsWith("ben.png", Texture("FriendPic1"));
		Assert.EndsWith("anna.png", Texture("MyPic"));
		Assert.Null(Game.Find("BeatedFriend3"));
		Assert.Contains("FB.Feed to=7002 link=http://share.example/pastrymania/fb/ name=Pastry Mania caption=Pastry Mania message=I beat Benjamin Cole's high score on Level 3", Game.Run("click FBBeatShare", "wait 1"));
		Game.Run("click FBpopup_close", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Win(4, 3000);
		Assert.True(Game.Find("Scroller"));
		Assert.Contains("message=Yes! I earned 3 stars in Level 4 in Pastry Mania", Game.Run("click FBButton", "wait 1"));
		string intents = Game.Run("click Twitter", "click Messanger", "click Whatsup");
		foreach (string s in new[] { "shareTwitter(", "shareFBMessenger(", "WhatsAppShare(" }) Assert.Contains("webViewClass." + s + "Pastry Mania - Yummy", intents);
		string next = Game.Run("click LC_Next", "wait 2");
		Assert.Contains("hidden FBScroller/Scroller", next);
		Assert.Contains("message=Hey there folks! Here's a fun fact from PASTRY MANIA! \nThe 9th of December", Game.Run("click Fact_share", "wait 1"));
	}

	[Fact]
	public void OnlyFriendsPassedByThisPlayAreBeaten()
	{
		ToMap(true);
		Win(3, 1000);	// passes Dora (300), not Benjamin (1500)
		Game.Run("click LC_Close", "wait 2");
		Assert.Equal("Dora", Game.Text("FriendName1"));
		Assert.Null(Game.Find("BeatedFriend2"));
		Game.Run("click FBpopup_close", "wait 3");
		Win(3, 1200);	// Dora was passed by the best before: nobody new
		Game.Run("click LC_Close", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LoggedOutShareButtonsLogInThenShareTheirOwnKind()
	{
		ToMap(false);
		Win(4, 3000);
		string invite = Game.Run("click InviteFrnd", "wait 3");	// the Parse name comes just after the first login
		Assert.Contains("message=Anna Baker invited you to play Pastry Mania", invite);
		Assert.DoesNotContain("I earned", invite);
		Game.Run("scene Menu", "wait 1", "click FBLogin", "click Menu_Play", "wait 3");
		Win(4, 3000);
		Assert.Contains("message=Yes! I earned 3 stars in Level 4", Game.Run("click FBButton", "wait 2"));
	}
}
