// The exit page, Google Play Games buttons and effects in each scene.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static ExitPage ExitPageObjects()
	{
		GameObject exit = Obj("ExitPage", null, typeof(ExitPage));
		ExitPage e = exit.GetComponent<ExitPage>();
		e.newExitBG = Blank("newExitBG", exit);
		Button("ExtiYes", e.newExitBG);
		Button("ExitNo", e.newExitBG);
		e.FeedBackBtn = Button("FeedBack", e.newExitBG);
		Button("FeedBackDirect", e.newExitBG);
		e.ExitImg = Blank("ExitImg", e.newExitBG);
		// the friends popup (FBMainMenu.FriendsListPopup): asking lives, or the invite-only page
		GameObject popup = e.FriendListPopup = Blank("FriendListPopup", exit);
		e.Close = Button("Close", popup, typeof(ClosePopup));
		e.BG = Blank("BG", popup);
		e.Tint = Blank("Tint", popup);
		e.AllFriends = Blank("AllFriends", popup);
		e.AppFriends = Blank("AppFriends", popup);
		e.SelectAll = Blank("SelectAll", popup);
		e.Send = Button("Send", popup, typeof(AskLives));
		e.InviteBtn = Button("Exit_Invite", popup);
		e.InvitHint = Blank("InvitHint", popup);
		Button("InviteClose", e.InviteBtn);	// shown with the invite button only
		Placeholders(exit);
		e.PopupCamera = e.ScrollCamera = null;	// optional: nothing shows them again once the back key has put them away
		return e;
	}

	static void ExitAndEffectsMenu(GameObject root)
	{
		Blank("LightEffect", root).AddComponent<LightEffect>();
	}

	static void ExitAndEffectsMap(GameObject root)
	{
		Blank("LightsEffect", root).AddComponent<LightsEffect>();
		Move_Lspointer m = Obj("LsPointerCam", root, typeof(Move_Lspointer)).GetComponent<Move_Lspointer>();
		m.pointer = Blank("Lspointer", root);
		FBLoginButton invite = Button("FB_Invite", root, typeof(FBLoginButton)).GetComponent<FBLoginButton>();
		invite.InviteOnly = invite.ShouldBeActive = true;
		SpinWheelAnim wheel = root.GetComponentsInChildren<SpinWheelAnim>(true).FirstOrDefault();
		Effects(Obj("SpinwheelEffects", wheel ? wheel.gameObject : root, typeof(EffectInstanceSpinwheel)).GetComponent<EffectInstanceSpinwheel>().Effects, "SpinEffect");
	}

	static void ExitAndEffectsInGame(GameObject root)
	{
		PetAnimation pets = Obj("PetAnimation", root, typeof(PetAnimation)).GetComponent<PetAnimation>();
		pets.Pet_One = Blank("Pet_One", pets.gameObject).GetComponent<Animator>();
		pets.Pet_Two = Blank("Pet_Two", pets.gameObject).GetComponent<Animator>();
		pets.Pet_One.gameObject.AddComponent<AfterAnimation>();
		pets.Pet_Two.gameObject.AddComponent<AfterAnimation>();
		pets.Bgs = new GameObject[8];
		for (int i = 0; i < 8; i++) pets.Bgs[i] = Blank("Bg" + (i + 1), pets.gameObject);
		GameObject border = Obj("BorderController", root, typeof(BorderController));
		foreach (string n in new[] { "BORDER_top_left", "BORDER_top_right", "BORDER_bottom_left", "BORDER_bottom_right", "Border_top", "Border_right", "Border_down", "Border_left", "Boxx" })
			Blank(n, border);
		LcAnim lc = root.GetComponentsInChildren<LcAnim>(true).FirstOrDefault();
		Effects(Obj("CelebrationEffects", lc ? lc.gameObject : root, typeof(EffectInstance)).GetComponent<EffectInstance>().Effects, "Effect");
	}

	/// <summary>Four burst templates (outside the scene) at four places.</summary>
	static void Effects(GameObject[] effects, string name)
	{
		for (int i = 0; i < effects.Length; i++)
		{
			effects[i] = Blank(name + (i + 1), EngineHost.NewPrefab(name + "s" + (i + 1)));
			effects[i].transform.position = new Vector3(i - 1.5f, 1, 0);
		}
	}
}
