// The host example: does Unity's part for the game's scripts (scenes, frames, clicks) and reads commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = null, world = null;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--world") world = args[++i];
		}
		Scenes.Start(prefs, world);
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			Run(line);
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Runs one command and prints what it changed in the scene.</summary>
	public static void Run(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		string scene = Application.loadedLevelName;
		Dictionary<GameObject, string> before = Snapshot();
		switch (parts[0])
		{
			case "click":
				if (!EngineHost.Click(GameObject.Find(arg))) Console.WriteLine("no click: " + arg + " is not active or its collider is off");
				EngineHost.Wait(0.5f);
				break;
			case "wait" when IsNum(arg): EngineHost.Wait(Num(arg)); break;
			case "show": Show(arg); return;
			case "key": Input.PressKey(KeyCode.Escape); EngineHost.Frame(EngineHost.FrameTime); break;
			case "drag" when IsNum(arg):
				Input.AddTouch(TouchPhase.Began, Vector2.zero, Vector2.zero); EngineHost.Frame(EngineHost.FrameTime);
				Input.AddTouch(TouchPhase.Moved, new Vector2(0, Num(arg)), new Vector2(0, Num(arg))); EngineHost.Frame(EngineHost.FrameTime);
				Input.AddTouch(TouchPhase.Ended, new Vector2(0, Num(arg)), Vector2.zero); EngineHost.Frame(EngineHost.FrameTime); break;
			case "play" when IsNum(arg): Scenes.Play((int)Num(arg)); EngineHost.Wait(0.5f); break;
			case "pause": EngineHost.ApplicationPause(true); EngineHost.Frame(EngineHost.FrameTime); break;
			case "resume": EngineHost.ApplicationPause(false); EngineHost.Frame(EngineHost.FrameTime); break;
			case "scene": EngineHost.LoadScene(arg); break;
			case "prefs": foreach (KeyValuePair<string, string> p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + p.Value); return;
			default: Console.WriteLine("commands: click NAME, wait SECONDS, show NAME, key escape, drag DY, play SCORE, pause, resume, scene NAME, prefs, quit"); return;
		}
		if (Application.loadedLevelName != scene) { Console.WriteLine("scene: " + Application.loadedLevelName); return; }
		Diff(before, Snapshot());
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static bool IsNum(string s) { float n; return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out n); }

	static Dictionary<GameObject, string> Snapshot()
	{
		return EngineHost.AllObjects().ToDictionary(g => g, g => (g.activeInHierarchy ? "1" : "0") + Text(g));
	}
	static string Text(GameObject g) { TextMesh t = g.GetComponent<TextMesh>(); return t == null ? "" : t.text; }

	static void Diff(Dictionary<GameObject, string> before, Dictionary<GameObject, string> after)
	{
		int printed = 0;
		foreach (KeyValuePair<GameObject, string> a in after)
		{
			string b;
			string line = null;
			if (!before.TryGetValue(a.Key, out b)) { if (a.Value[0] == '1') line = "new " + Path(a.Key); }
			else if (b[0] != a.Value[0]) line = (a.Value[0] == '1' ? "shown " : "hidden ") + Path(a.Key);
			else if (b.Substring(1) != a.Value.Substring(1) && a.Value[0] == '1') line = Path(a.Key) + " text: \"" + b.Substring(1) + "\" -> \"" + a.Value.Substring(1) + "\"";
			if (line != null && printed++ < 40) Console.WriteLine(line);
		}
		if (printed > 40) Console.WriteLine("... " + (printed - 40) + " more changes");
	}

	static string Path(GameObject g) { Transform p = g.transform.parent; return p == null ? g.name : p.name + "/" + g.name; }

	static void Show(string name)
	{
		GameObject g = GameObject.Find(name) ?? EngineHost.AllObjects().FirstOrDefault(o => o.name == name);
		if (g == null) { Console.WriteLine("no object " + name); return; }
		Renderer r = g.GetComponent<Renderer>();
		Texture tex = r != null ? r.sharedMaterial.mainTexture : null;
		Console.WriteLine(Path(g) + ": active " + g.activeInHierarchy + ", text \"" + Text(g) + "\", position " + g.transform.localPosition
			+ ", scale " + g.transform.localScale + (tex != null ? ", texture " + tex.name + " " + tex.width + "x" + tex.height : ""));
	}
}
