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
	}

	/// <summary>The map, its tiles, the target board, settings and more-games pages (jobs 2, 3, 7).</summary>
	static GameObject MapScene()
	{
		return Obj("LevelSelection", null, typeof(LevelSelection));
	}
}
