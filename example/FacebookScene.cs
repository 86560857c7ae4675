// Facebook's objects in each scene: login buttons, friends and requests popups, shares (jobs 13, 14, 15, 16).
using System;
using UnityEngine;

public static partial class Scenes
{
	static void FacebookObjects(ExitPage exit)
	{
		GameObject fb = Obj("FBMainMenu", null, typeof(FBMainMenu));
		FBMainMenu f = fb.GetComponent<FBMainMenu>();
		f.FriendPrefab = EngineHost.NewPrefab("FriendRow");
		f.FriendRequestPrefab = EngineHost.NewPrefab("RequestRow");
		f.RequestListPopupPrefab = EngineHost.NewPrefab("RequestsListPopup");
		f.FriendsListPopup = exit.FriendListPopup;
		Placeholders(fb);
	}

	static void FacebookMenu(GameObject root) { }
	static void FacebookMap(GameObject root) { }
	static void FacebookInGame(GameObject root) { }
}
