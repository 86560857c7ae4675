// The Menu scene (build index 0), with the managers the game keeps across scenes.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
		if (ExitPage.Obj == null) Managers();
		Audio();
		GameObject menu = Obj("Menu", null, typeof(Menu));
		Menu m = menu.GetComponent<Menu>();
		m.Tittle = Blank("Tittle", menu);
		m.TittleAnimation = m.Tittle.GetComponent<Animator>();
		m.Play = Button("Menu_Play", menu);
		m.FbShare = Button("FBLogin", menu, typeof(FBLoginButton));
		m.FbShare.GetComponent<FBLoginButton>().LoginText = Blank("BtnText", m.FbShare).GetComponent<TextMesh>();
		m.CharAnimation = Blank("CharAnimation", menu);
		m.CharAnimation.AddComponent<MainCharacter>();
		m.UnlimitedPopup = Blank("UnlimitedPopup", menu);
		Button("Unlimited_close", m.UnlimitedPopup);
		m.UnlimitedPopup.SetActive(false);
		m.updatePopUpInMenu = Page("UpdatePopup", menu, false, "UpdateBT", "CancelBT");
		m.GplusParent = Blank("GplusParent", menu);
		m.Gsignin = Button("G_signin", m.GplusParent);
		m.Gsignout = Button("G_signout", m.GplusParent);
		m.Ach = Button("ACH BT", menu);
		m.LB = Button("Leader Button", menu);
		ExitAndEffectsMenu(menu);
		Placeholders(menu);
	}

	/// <summary>The managers of the whole game; each keeps itself across scenes with its own DontDestroyOnLoad.</summary>
	static void Managers()
	{
		Obj("ListenerClass", null, typeof(ListenerClass));
		Obj("InitializeParseUser", null, typeof(InitializeParseUser));
		Obj("CountTimer", null, typeof(CountTimer));
		GameObject configs = Obj("gameConfigs", null, typeof(gameConfigs));
		configs.GetComponent<gameConfigs>().asyncLoader = Blank("asyncLoader", configs);
		Obj("GameConfigs2015", null, typeof(GameConfigs2015));
		Obj("InAppPurchaseManager", null, typeof(InAppPurchaseManager), typeof(DontDestroy));
		Obj("parseScoreLoaderScript", null, typeof(parseScoreLoaderScript));
		Obj("PlusButtons", null, typeof(PlusButtonsAPIExample));
		Blank("FadeImage", null).AddComponent<FadeImage>();
		FacebookObjects(ExitPageObjects());
	}

	/// <summary>The game's audio player, one in each scene.</summary>
	static void Audio()
	{
		GameObject audio = Obj("RPlayer", null, typeof(RPlayer));
		Sizes["RPlayer.Clips"] = 9;
		Placeholders(audio);
		RPlayer r = audio.GetComponent<RPlayer>();
		r.BgSource.clip = r.Clips[0];
	}
}
