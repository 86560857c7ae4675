// The exit page, Google Play Games buttons and effects in each scene (jobs 17, 18, 19).
using System;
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
		e.FriendListPopup = Blank("FriendListPopup", exit);
		e.Close = Button("Close", e.FriendListPopup, typeof(ClosePopup));
		e.InviteBtn = Button("Exit_Invite", e.FriendListPopup);
		e.InvitHint = Blank("InvitHint", e.FriendListPopup);
		Button("InviteClose", e.FriendListPopup);
		e.Send = Button("Send", e.FriendListPopup, typeof(AskLives));
		Placeholders(exit);
		return e;
	}

	static void ExitAndEffectsMenu(GameObject root) { }
	static void ExitAndEffectsMap(GameObject root) { }
	static void ExitAndEffectsInGame(GameObject root) { }
}
