// The host's scenes in Unity's build order (Menu 0, LevelSelection 1, InGame 2, Loading 3), built from the game's scripts.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Starts the game as the player does: the saved game, the stand-ins' world, the scenes, then the Menu.</summary>
	public static void Start(string prefs, string world)
	{
		if (prefs != null) PlayerPrefs.Use(prefs);
		if (world != null) StandInWorld.Load(world); else StandInWorld.FromJson("{}");
		EngineHost.RegisterScene("Menu", Menu);
		EngineHost.RegisterScene("LevelSelection", LevelSelection);
		EngineHost.RegisterScene("InGame", InGame);
		EngineHost.RegisterScene("Loading", Loading);
		EngineHost.LoadScene("Menu");
	}

	/// <summary>The player's play, which the board stand-in cannot make: the level ends with this score.</summary>
	public static void Play(int score)
	{
		if (WinningConditions.obj == null) { Console.WriteLine("no level is being played"); return; }
		JMFUtils.gm.score = score;
		WinningConditions.obj.GameOver();
	}

	static void Loading()
	{
		GameObject root = Obj("Loading", null, typeof(Loading));
		Placeholders(root);
	}
}
