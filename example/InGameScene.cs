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

	/// <summary>The board, boosters, exit/quit/fail popups, the tutorial and help (jobs 8, 9, 10, 11).</summary>
	static GameObject BoardScene()
	{
		return Obj("GameManager", null, typeof(GameManager));
	}
}
