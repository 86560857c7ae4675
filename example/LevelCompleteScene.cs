// The level-complete page and the analytics wiring of the board (jobs 12, 20).
using System;
using UnityEngine;

public static partial class Scenes
{
	static void LevelCompletePages(GameObject root)
	{
	}
}
