// The map's coin pages: store, lives, spin wheel (jobs 4, 5, 6).
using System;
using UnityEngine;

public static partial class Scenes
{
	static void CoinPages(GameObject root)
	{
	}
}
