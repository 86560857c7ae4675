// The LevelSelection scene (build index 1): the level map and its pages.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void LevelSelection()
	{
		Audio();
		GameObject root = MapScene();
		CoinPages(root);
		FacebookMap(root);
		ExitAndEffectsMap(root);
		Placeholders(root);
		Child(root, "FB_Invite").GetComponent<FBLoginButton>().LoginText = null;	// the invite-only button has no login text
	}

	/// <summary>The map, its tiles, the target board, settings and more-games pages.</summary>
	static GameObject MapScene()
	{
		GameObject root = Obj("Map", null);
		// the level map: LevelSelection copies the tile block and names blocks 0, 1, ... and their tiles by level
		GameObject block = EngineHost.NewPrefab("TileBlock");
		for (int j = 0; j < 10; j++) Button("tile", block).transform.localPosition = new Vector3(j % 2 == 0 ? -1 : 1, j, 0);
		GameObject map = Obj("LevelSelection", root, typeof(LevelSelection));
		LevelSelection ls = map.GetComponent<LevelSelection>();
		ls.obj = block; ls.totallevels = LController.totallevels; ls.totalobjectsinprefab = 10;
		ls.reqdisttootherprefab = 10; ls.finalval = 9; ls.pos = Vector3.zero;
		ls.bgtheme = new GameObject[0]; ls.clone = new GameObject[0];
		Obj("LController", root, typeof(LController)).GetComponent<LController>().Pieces = map;

		LsCam cam = Obj("LsCam", root, typeof(LsCam)).GetComponent<LsCam>();
		cam.cam1 = Obj("Camera1", cam.gameObject, typeof(Camera));
		cam.cam2 = Obj("Camera2", cam.gameObject, typeof(Camera));
		cam.cam2.SetActive(false);
		cam.Cloud1 = Blank("Cloud1", cam.gameObject);
		cam.Cloud2 = Blank("Cloud2", cam.gameObject);
		cam.CustomProfile = EngineHost.NewPrefab("FriendIcon");
		cam.CustomProfile.AddComponent<FBFriendLevelSelection>().ProfilePic = Blank("ProfilePic", cam.CustomProfile).GetComponent<SpriteRenderer>();

		// the target board and the map's popups (TargetBoard hides and shows them)
		TargetBoard tb = Obj("TargetBoard", root, typeof(TargetBoard)).GetComponent<TargetBoard>();
		tb.BlackImage = Page("BlackImage", tb.gameObject, false);
		tb.Target = Page("Target", tb.gameObject, false, "TR_Play", "TR_Close");
		tb.LevelTxt = Blank("LevelTxt", tb.Target).GetComponent<TextMesh>();
		tb.TargetTxt = Blank("TargetTxt", tb.Target).GetComponent<TextMesh>();
		tb.MovesTxt = Blank("MovesTxt", tb.Target).GetComponent<TextMesh>();
		tb.FbPopup = Page("FBPOPUP", tb.gameObject, false, "FBpopClose");
		tb.Discount = Page("Discount", tb.gameObject, true, "DiscpopClose", "Discount_buy");
		RandomDisc disc = tb.Discount.AddComponent<RandomDisc>();
		disc.Offers = new[] { Blank("Offer0", tb.Discount), Blank("Offer1", tb.Discount), Blank("Offer2", tb.Discount) };
		tb.ChallengeModePage = Page("ChallengeModePage", tb.gameObject, true, "ChallengeClose");
		Button("LoadChallengeLevel", tb.ChallengeModePage, typeof(LoadChallengeLevel));
		tb.FreeDownloadGames = Page("FreeDownloadGames", tb.gameObject, true, "FreeDownloadClose");
		Button("DownloadFreeGame", tb.FreeDownloadGames, typeof(DownloadFreeGame)).AddComponent<SpriteRenderer>();
		tb.FreeLivesPage = Page("FreeLivesPage", tb.gameObject, true, "FreeLivesClose", "freeLivesDownload", "freeLivesClaim");
		tb.FreeLiveDownLoad = Child(tb.FreeLivesPage, "freeLivesDownload");
		tb.FreeLiveClaim = Child(tb.FreeLivesPage, "freeLivesClaim");
		tb.FreeCoinsImage = Blank("FreeCoinsImage", root);

		// settings, about and help pages (SettingPageAnim hides them in Awake)
		Button("Setting_Btn", root);
		SettingPageAnim sp = Page("SettingPage", root, true, "Sound_On", "Sound_Off", "Music_On", "Music_Off", "Hints_On", "Hints_Off",
			"Notific_On", "Notific_Off", "Setting_Close", "Setting_HomeBT", "About_Btn", "LS_Help").AddComponent<SettingPageAnim>();
		Func<string, GameObject> s = n => Child(sp.gameObject, n);
		tb.SoundBts = new[] { s("Sound_On"), s("Sound_Off") };
		tb.MusicBts = new[] { s("Music_On"), s("Music_Off") };
		tb.HintBts = new[] { s("Hints_On"), s("Hints_Off") };
		tb.NotificBts = new[] { s("Notific_On"), s("Notific_Off") };
		sp.FreeCoinsImg = Blank("FreeCoinsImg", sp.gameObject);
		sp.AboutPageObj = Page("AboutPage", root, true, "About_Close");
		sp.AboutPageObj.AddComponent<AboutPage>();
		sp.HelpPage = HelpPopup(root);	// InGameScene.cs

		// more games: the list page, and the promoted games carousel opened from the rotating icon
		Button("Moregames", root);
		sp.MgPage = Page("MgPage", root, true, "MoreFun_close");
		Obj("MoreGamesList", sp.MgPage, typeof(MoreGamesList));
		NewMoreFun nmf = Obj("NewMoreFun", root, typeof(NewMoreFun)).GetComponent<NewMoreFun>();
		nmf.New_MoreGames = Hidden("NewMoreGame", 5, nmf.gameObject);
		Button("More_gm", nmf.gameObject);
		nmf.OpenPage = Page("MoreFunPage", root, false, "R_btn", "L_btn", "MainGame_btn", "MoreFun_close");
		MoreFunGames mfg = nmf.OpenPage.AddComponent<MoreFunGames>();
		mfg.MainTexture = Blank("MainTexture", nmf.OpenPage);
		mfg.MainDot = Blank("MainDot", nmf.OpenPage);
		mfg.dots = new GameObject[5];
		for (int i = 0; i < 5; i++) (mfg.dots[i] = Blank("dot" + i, nmf.OpenPage)).transform.localPosition = new Vector3(i - 2, -3, 0);
		return root;
	}

	/// <summary>A page (blank, so scripts can tween or fade it) with its buttons; built inactive when no script hides it.</summary>
	static GameObject Page(string name, GameObject parent, bool active, params string[] buttons)
	{
		GameObject page = Blank(name, parent);
		foreach (string b in buttons) Button(b, page);
		page.SetActive(active);
		return page;
	}
}
