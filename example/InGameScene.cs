// The InGame scene (build index 2): the board and its popups.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void InGame()
	{
		Audio();
		GameObject root = BoardScene();
		LevelCompletePages(root);
		FacebookInGame(root);
		ExitAndEffectsInGame(root);
		Placeholders(root);
	}

	/// <summary>The board, boosters, exit/quit/fail popups, the tutorial and help.</summary>
	static GameObject BoardScene()
	{
		GameObject root = Obj("InGame", null);
		GameManager gm = Obj("GameManager", root, typeof(GameManager)).GetComponent<GameManager>();
		gm.pieceTypes = new[] { new PieceDefinition { skin = Pieces("Piece", 7) } };
		gm.transparentBg = Blank("transparentBg", gm.gameObject);
		gm.transparentBg.SetActive(false);
		GameObject levelCom = Obj("LevelCom", root);
		levelCom.SetActive(false);
		Obj("WinningConditions", root, typeof(WinningConditions)).GetComponent<WinningConditions>().LevelCom = levelCom;
		Obj("TargetBoard", root, typeof(TargetBoard));
		foreach (string f in new[] { "SoundBts", "MusicBts", "NotificBts", "HintBts" }) Sizes["TargetBoard." + f] = 2;
		ExitAndFail(root);
		Boosters(root);
		Tutorial(root);
		return root;
	}

	/// <summary>Prefab templates of pieces, one per colour (the board's and the help's skins).</summary>
	static GameObject[] Pieces(string name, int n)
	{
		GameObject[] skins = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			skins[i] = EngineHost.NewPrefab(name + i);
			skins[i].AddComponent<SpriteRenderer>().sprite = new Sprite { name = name + i };
		}
		return skins;
	}

	/// <summary>The exit buttons, quit board, level-failed page and the out-of-moves/time popups.</summary>
	static void ExitAndFail(GameObject root)
	{
		PopUpNavigator nav = Obj("PopUpNavigator", root, typeof(PopUpNavigator)).GetComponent<PopUpNavigator>();
		nav.ExitButtons = Page("ExitButtons", nav.gameObject, true, "Exit");
		nav.SoundOnBtn = Button("iSound_On", nav.ExitButtons);
		nav.SoundOffBtn = Button("iSound_Off", nav.ExitButtons);
		nav.MusicOnBtn = Button("iMusic_On", nav.ExitButtons);
		nav.MusicOffBtn = Button("iMusic_Off", nav.ExitButtons);
		nav.LevelFailPage = Page("LevelFailNew", nav.gameObject, true, "LF_Replay", "LF_Close");
		nav.NoMovesPop = Page("NoMovesPop", nav.gameObject, true, "keepmoving", "endgame", "SkipMoveLevel");
		nav.NoTimePop = Page("NoTimePop", nav.gameObject, true, "Time_keepmoving", "endgame", "SkipTimeLevel");
		nav.SkipLevelBoard = Page("SkipLevelBoard", nav.gameObject, true, "Skip_Level_No");
		nav.PurchasePage = Page("PurchasePage", nav.gameObject, true, "PUR_Close");
		nav.AchUnlock = Page("AchUnlock", nav.gameObject, true, "Close_Ach");
		Blank("ExitArrow", Button("Ingame_Exit", root));
		Page("QuitBoard", root, true, "Quit_Yes", "Quit_No", "HomeBT").AddComponent<QuitBoard>();
	}

	static readonly string[] BoosterNames = { "loly_pwr", "magic_pwr", "rocketH_pwr", "rocketV_pwr", "chocoplus_pwr", "freeSwitch_pwr", "chocogrid_pwr", "colorchanger_pwr" };

	/// <summary>The booster strip (counts, locks, highlights, Plus), its buy box and panel, lock popup and arrows.</summary>
	static void Boosters(GameObject root)
	{
		GameObject panel = Obj("BoosterPanel", root, typeof(BoosterPanel), typeof(BoosterStrip), typeof(ExtraPack));
		BoosterStrip strip = panel.GetComponent<BoosterStrip>();
		ExtraPack pack = panel.GetComponent<ExtraPack>();
		GameObject all = Obj("AllBoosterPannel", panel);
		pack.specialPacks_txt = new TextMesh[8];
		pack.specialPacks_btns = new GameObject[8];
		string[] icon = { "lolypop_icon", "magicstrip_icon", "rocket_h_icon", "rocket_v_icon", "chacoplus_icon", "freeswitch_icon", "chacogrid_icon", "colorchanger_icon" };
		string[] light = { "highlight_loly", "highlight_magicstick", "highlight_rocket_h", "highlight_rocket_v", "highlight_chacoplus", "hightlight_freeswitch", "highlight_chocogrid", "highlight_colorch" };
		for (int i = 0; i < 8; i++)
		{
			GameObject b = Button(BoosterNames[i], all, typeof(Extrapack_btns));
			b.AddComponent<SpriteRenderer>();
			GameObject count = Blank("Count", b);
			pack.specialPacks_txt[i] = count.GetComponent<TextMesh>();
			pack.specialPacks_btns[i] = b;
			Set(strip, icon[i], b);
			Set(strip, "icon" + (i + 1) + "_no_text", count);
			Set(strip, "icon" + (i + 1) + "_bg_disabled", Blank("Disabled", b));
			Set(strip, light[i], Blank("Highlight", b));
			Button("Plus", b);
		}
		pack.colorchangerPwr = pack.specialPacks_btns[7];
		BoosterPanel bp = panel.GetComponent<BoosterPanel>();
		bp.Panel = Page("Panel", panel, true, "BPClose");
		bp.SelectBooster = Page("SelectBooster", bp.Panel, true, "BOOSTER_BUY", "SPClose");
		bp.BoosterName = Blank("SB_Name", bp.SelectBooster).GetComponent<TextMesh>();
		bp.BoosterCost = Blank("SB_Cost", bp.SelectBooster).GetComponent<TextMesh>();
		bp.BoosterCount = Blank("SB_Count", bp.SelectBooster).GetComponent<TextMesh>();
		bp.AvailableCoins = Blank("SB_Coins", bp.SelectBooster).GetComponent<TextMesh>();
		GameObject box = Page("BuyConformBox", panel, true, "Boo_Conf_Yes", "Boo_Conf_No");
		strip.buyConformBox = box;
		strip.availablecoins = Blank("availablecoins", box).GetComponent<TextMesh>();
		strip.boostername = Blank("boostername", box).GetComponent<TextMesh>();
		strip.boostercost = Blank("boostercost", box).GetComponent<TextMesh>();
		strip.Discription = Blank("Discription", box).GetComponent<TextMesh>();
		foreach (string d in new[] { "disp_bx_loly", "disp_bx_magic", "disp_bx_chacoplus", "disp_bx_freeswitch", "disp_bx_grid" }) Set(strip, d, Blank(d, box));
		foreach (string a in new[] { "Right_Arrow", "Left_Arrow" }) Button(a, panel, typeof(BosterPannelMove)).GetComponent<BosterPannelMove>().AllBoosterPannel = all;
		BoosterLockPopup lockPop = Page("BoosterLockPopup", root, true, "DiscriptPopupClose").AddComponent<BoosterLockPopup>();
		Sizes["BoosterLockPopup.BoosterIcons"] = 5;
		lockPop.BoosterName = Blank("BoosterName", lockPop.gameObject).GetComponent<TextMesh>();
		lockPop.UnlockTxt = Blank("UnlockTxt", lockPop.gameObject).GetComponent<TextMesh>();
	}

	static void Set(object o, string field, object v) { o.GetType().GetField(field).SetValue(o, v); }

	/// <summary>The new-user tutorial's messages, arrow, frame and ok button (the game keeps them off on levels without showhelp).</summary>
	static void Tutorial(GameObject root)
	{
		NewUserHelp help = Obj("NewUserHelp", root, typeof(NewUserHelp)).GetComponent<NewUserHelp>();
		help.messageObject = Hidden("messageObject", 19, help.gameObject);
		help.message_Go = Hidden("message_Go", 15, help.gameObject);
		Sizes["NewUserHelp.messageTexture"] = 27;
		Sizes["NewUserHelp.arrowsTexture"] = 4;
		Sizes["NewUserHelp.highlightobjects"] = 0;
		help.frame1 = Blank("frame1", help.gameObject);
		help.bg2 = Blank("bg2", help.gameObject);
		help.frame1.SetActive(false);
		help.bg2.SetActive(false);
		help.okbtn = Button("okBtn", help.gameObject, typeof(ButtonsHandler));
		help.okbtn.AddComponent<SpriteRenderer>();
	}

	static GameObject[] Hidden(string name, int n, GameObject parent)
	{
		GameObject[] a = new GameObject[n];
		for (int i = 0; i < n; i++) { a[i] = Blank(name + i, parent); a[i].SetActive(false); }
		return a;
	}

	/// <summary>The help popup (SettingPageAnim.HelpPage, opened by LS_Help): a Help per HelpOf kind, its pieces and effects, HelpContinue.</summary>
	static GameObject HelpPopup(GameObject parent)
	{
		GameObject popup = Blank("HelpPage", parent);
		GameObject kit = Obj("HelpManager", parent, typeof(HelpManager), typeof(CustomAnimations), typeof(SpecialFive));
		HelpManager hm = kit.GetComponent<HelpManager>();
		hm.HelpPopup = popup;
		hm.PiecesTypes = new PieceDefinition[5];
		for (int i = 0; i < 5; i++) hm.PiecesTypes[i] = new PieceDefinition { skin = Pieces("HelpPiece" + i + "_", 6) };
		CustomAnimations fx = kit.GetComponent<CustomAnimations>();
		fx.PieceDestroyEffect = EngineHost.NewPrefab("PieceDestroyEffect");
		fx.horizontalAnim = EngineHost.NewPrefab("horizontalAnim");
		fx.verticalAnim = EngineHost.NewPrefab("verticalAnim");
		fx.bombAnim = EngineHost.NewPrefab("bombAnim");
		kit.GetComponent<SpecialFive>().FivepowerAnim = EngineHost.NewPrefab("FivepowerAnim");
		int slot = 0;
		foreach (HelpOf kind in Enum.GetValues(typeof(HelpOf)))
		{
			Help h = Obj(kind.ToString(), popup, typeof(Help)).GetComponent<Help>();
			h.HelpType = kind;
			h.SlotNum = slot++ % 6;
		}
		Button("HelpContinue", popup, typeof(HelpContinue));
		return popup;
	}
}
