// Facebook's objects in each scene: login buttons, friends and requests popups, shares.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>FBMainMenu (kept across scenes) with its prefabs, and its scripts on the exit page's friends popup.</summary>
	static void FacebookObjects(ExitPage exit)
	{
		GameObject fb = Obj("FBMainMenu", null, typeof(FBMainMenu));
		FBMainMenu f = fb.GetComponent<FBMainMenu>();
		f.ObjectName = "life";
		f.LifeObjectID = "PastryManiaLife";
		f.FriendPrefab = FriendRow();
		f.FriendRequestPrefab = RequestRow();
		f.RequestListPopupPrefab = RequestsPopup();
		f.FriendsListPopup = exit.FriendListPopup;
		f.ScrollAreas = new[] { Obj("AllFriendsArea", exit.FriendListPopup), Obj("AppFriendsArea", exit.FriendListPopup) };
		f.ScrollAreas[1].SetActive(false);
		Tabs(exit.AllFriends, exit.AppFriends, f.ScrollAreas, false);
		SelectAllFriends all = exit.SelectAll.AddComponent<SelectAllFriends>();
		all.ActiveTwoTabs = new bool[2];
		all.SelectText = exit.SelectAll.GetComponent<TextMesh>();
		all.SelectDeselectTextures = new Texture[0];
		Placeholders(fb);
	}

	static void Tabs(GameObject first, GameObject second, GameObject[] areas, bool requests)
	{
		GameObject[] tabs = { first, second };
		for (int i = 0; i < 2; i++)
		{
			TabSelector t = tabs[i].AddComponent<TabSelector>();
			t.ScrollAreas = areas;
			t.CurrentArea = i;
			t.IsRequestsPopup = requests;
		}
	}

	/// <summary>A friend in the friends popup: name, picture, tick.</summary>
	static GameObject FriendRow()
	{
		GameObject row = EngineHost.NewPrefab("FriendRow");
		row.AddComponent<BoxCollider>();
		GetImage img = row.AddComponent<GetImage>();
		img.NameText = Blank("FriendName", row).GetComponent<TextMesh>();
		img.FriendImg = Blank("FriendPic", row).GetComponent<Renderer>();
		SelectThis select = row.AddComponent<SelectThis>();
		select.ParentDetails = img;
		select.Tick = Blank("Tick", row);
		Placeholders(row);
		return row;
	}

	/// <summary>A request in the requests popup: sender, what for, picture, tick.</summary>
	static GameObject RequestRow()
	{
		GameObject row = EngineHost.NewPrefab("RequestRow");
		row.AddComponent<BoxCollider>();
		Request req = row.AddComponent<Request>();
		req.NameText = Blank("ReqName", row).GetComponent<TextMesh>();
		req.InfoText = Blank("ReqInfo", row).GetComponent<TextMesh>();
		req.ProfilePic = Blank("ReqPic", row).GetComponent<Renderer>();
		SelectRequest select = row.AddComponent<SelectRequest>();
		select.ParentDetails = req;
		select.Tick = Blank("ReqTick", row);
		return row;
	}

	/// <summary>The requests popup: asked-for-life and gave-a-life tabs, the Send/Accept button, close.</summary>
	static GameObject RequestsPopup()
	{
		GameObject popup = EngineHost.NewPrefab("RequestsListPopup");
		GameObject[] areas = { Obj("AskedArea", popup), Obj("GaveArea", popup) };
		areas[1].SetActive(false);
		Tabs(Blank("AskedTab", popup), Blank("GaveTab", popup), areas, true);
		GameObject send = Blank("SendLives", popup);
		send.AddComponent<LivesHandler>();
		Blank("BtnText", send);
		Button("RequestsClose", popup, typeof(ClosePopup)).GetComponent<ClosePopup>().IsRequestsPopup = true;
		Placeholders(popup);
		return popup;
	}

	static FBLoginButton LoginButton(string name, GameObject parent, bool shouldBeActive)
	{
		GameObject b = Button(name, parent, typeof(FBLoginButton));
		FBLoginButton l = b.GetComponent<FBLoginButton>();
		l.LoginText = Blank(name + "Text", b).GetComponent<TextMesh>();
		l.RefBtn = new GameObject[0];
		l.ShouldBeActive = shouldBeActive;
		return l;
	}

	/// <summary>The map's login button (hides once logged in), ask for lives, and the requests (message) button.</summary>
	static void FacebookMap(GameObject root)
	{
		LoginButton("FBConnect", root, false);
		LoginButton("FBAskLives", root, true).IsAskForLives = true;
		GameObject msg = Button("FBMessage", root, typeof(FBMessageButton));
		msg.GetComponent<FBMessageButton>().CounterTxt = Blank("MsgCount", msg).GetComponent<TextMesh>();
	}

	/// <summary>The level-complete page's invite and share intents, the friends' scores and the beaten-friend popup.</summary>
	static void FacebookInGame(GameObject root)
	{
		LcAnim lc = root.GetComponentsInChildren<LcAnim>(true).FirstOrDefault();
		GameObject page = lc != null && lc.LcPage != null ? lc.LcPage : root;
		FBLoginButton invite = LoginButton("InviteFrnd", page, true);
		invite.IsShare = invite.InviteFbShare = true;
		GameObject tw = Button("Twitter", page), fm = Button("Messanger", page), wt = Button("Whatsup", page);
		FriendsScores(root);
		if (lc == null) return;
		lc.Invitefrnd = invite.gameObject;
		lc.tw = tw; lc.Fm = fm; lc.Wt = wt;
		lc.FBpopup = BeatedPopup(lc.gameObject);
	}

	/// <summary>The strip of friends' scores on the level (SliderControlHorizontal): its scroll camera and a row template (picture, name, score).</summary>
	static void FriendsScores(GameObject root)
	{
		SliderControlHorizontal strip = Obj("FBScroller", root, typeof(SliderControlHorizontal)).GetComponent<SliderControlHorizontal>();
		strip.ScrollCamera = Obj("ScrollCamera", strip.gameObject, typeof(Camera)).GetComponent<Camera>();
		strip.Scroller = Obj("Scroller", strip.gameObject);
		strip.ScoreRow = EngineHost.NewPrefab("ScoreRow");
		strip.ScoreRow.AddComponent<FBFriendLevelSelection>().ProfilePic = Obj("RowPic", strip.ScoreRow, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		Obj("RowName", strip.ScoreRow, typeof(TextMesh));
		Obj("RowScore", strip.ScoreRow, typeof(TextMesh));
	}

	/// <summary>LcFBShare's popup (shown by LcAnim.ShowFBpopup): the player and up to three beaten friends, share, close.</summary>
	static GameObject BeatedPopup(GameObject parent)
	{
		GameObject pop = Obj("FBShareBeatedpopup", parent);
		LcFBShare s = pop.AddComponent<LcFBShare>();
		s.FbPopup = Blank("FBpopupBoard", pop);
		s.MyProfilepic = Blank("MyPic", s.FbPopup);
		s.MyProfilepic.AddComponent<FBFriendLevelSelection>().ProfilePic = s.MyProfilepic.GetComponent<Renderer>();
		s.myName = Blank("MyName", s.FbPopup).GetComponent<TextMesh>();
		s.MyscoreTxt = Blank("MyScore", s.FbPopup).GetComponent<TextMesh>();
		GameObject[] pics = new GameObject[3];
		TextMesh[] names = new TextMesh[3], scores = new TextMesh[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject row = Obj("BeatedFriend" + (i + 1), s.FbPopup);
			pics[i] = Blank("FriendPic" + (i + 1), row);
			names[i] = Blank("FriendName" + (i + 1), row).GetComponent<TextMesh>();
			scores[i] = Blank("FriendScore" + (i + 1), row).GetComponent<TextMesh>();
		}
		s.FrndProfilepic = pics[0]; s.FrndProfilepic2 = pics[1]; s.FrndProfilepic3 = pics[2];
		s.beatedName = names[0]; s.beatedNametext2 = names[1]; s.beatedNametext3 = names[2];
		s.FrndScoreText = scores[0]; s.FrndscoreText2 = scores[1]; s.FrndscoreText3 = scores[2];
		FBLoginButton share = LoginButton("FBBeatShare", pop, true);
		share.IsShare = share.IsBeatShare = true;
		s.FbBt = share.gameObject;
		s.CloseBtn = Button("FBpopup_close", pop);
		Placeholders(pop);
		pop.SetActive(false);
		return pop;
	}
}
