// The InGame scene (build index 2): the board and its popups.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void InGame()
	{
		Audio();
		GameObject board = Obj("GameManager", null, typeof(GameManager));
		Placeholders(board);
	}
}
