// The LevelSelection scene (build index 1): the level map and its pages.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void LevelSelection()
	{
		Audio();
		GameObject map = Obj("LevelSelection", null, typeof(LevelSelection));
		Placeholders(map);
	}
}
