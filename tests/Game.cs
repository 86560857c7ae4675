// Starts the game through the host example's scenes and runs the host's commands, as a player does.
using System;
using System.IO;
using UnityEngine;

public static class Game
{
	/// <summary>A fresh world: the stand-ins' world from json, a saved game from prefs (key, value pairs), then the Menu.</summary>
	public static void Start(string world = "{}", params object[] prefs)
	{
		EngineHost.Reset();
		string file = Path.GetTempFileName();
		File.WriteAllText(file, world);
		for (int i = 0; i + 1 < prefs.Length; i += 2)
		{
			if (prefs[i + 1] is int) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
			else PlayerPrefs.SetString((string)prefs[i], prefs[i + 1].ToString());
		}
		Scenes.Start(null, file);
	}

	/// <summary>Runs host commands and returns what they printed.</summary>
	public static string Run(params string[] commands)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string c in commands) Program.Run(c); }
		finally { Console.SetOut(old); }
		return output.ToString();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
}
