// Stand-in for Unity's application services: Time (simulated clock), Input (set by the host), Debug, PlayerPrefs (kept in a file
// the host names), Application, Screen, WWW (real fetches of http(s) and file URLs) and AndroidJavaClass (a device stand-in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledTime, timeScale = 1f;
		public static int frameCount;
		public static float unscaledDeltaTime;
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt; unscaledTime += dt;
			deltaTime = dt * timeScale; time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum KeyCode { None, Escape, Return, Space, Backspace, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool[] down = new bool[3], held = new bool[3], up = new bool[3];
		static readonly List<KeyCode> keys = new List<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButton(int b) { return held[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		public static bool GetKeyDown(KeyCode k) { return keys.Contains(k); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }

		/// <summary>Host: a key pressed in the next frame.</summary>
		public static void PressKey(KeyCode k) { keys.Add(k); }
		/// <summary>Host: a finger at position, moved by delta, in the next frame (the mouse too).</summary>
		public static void AddTouch(TouchPhase phase, Vector2 position, Vector2 delta)
		{
			touches.Add(new Touch { phase = phase, position = position, deltaPosition = delta });
			mousePosition = new Vector3(position.x, position.y, 0);	// the finger is the mouse too, as on a device
			down[0] = phase == TouchPhase.Began; held[0] = phase != TouchPhase.Ended; up[0] = phase == TouchPhase.Ended;
		}
		internal static void EndFrame() { keys.Clear(); touches.Clear(); axes.Clear(); down = new bool[3]; up = new bool[3]; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>Host: keeps the prefs in this file (loaded now, saved on every change); null keeps them in memory only.</summary>
		public static void Use(string path)
		{
			file = path;
			values = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}
		static void Set(string key, string v) { values[key] = v; Save(); }
		static string Get(string key, char type) { string v; return values.TryGetValue(key, out v) && v[0] == type ? v.Substring(2) : null; }
		public static void SetInt(string key, int value) { Set(key, "i:" + value); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); Save(); }
		public static void Save() { if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true })); }
		/// <summary>Host: every key with its value, for the `prefs` command.</summary>
		public static IEnumerable<KeyValuePair<string, string>> All() { return values.OrderBy(p => p.Key).Select(p => new KeyValuePair<string, string>(p.Key, p.Value.Substring(2))); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;	// this machine has no internet
		public static string persistentDataPath = Path.GetTempPath();
		public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.LoadAsync(name); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); EngineHost.QuitRequested = true; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	/// <summary>Fetches a URL (http, https or file) when made; isDone at once, as the host does not wait on the network.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public readonly string url;
		public byte[] bytes = new byte[0];
		public string error;
		public bool isDone { get { return true; } }
		public WWW(string url)
		{
			this.url = url;
			try
			{
				Uri uri = new Uri(url);
				bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
			}
			catch (Exception e) { error = e.Message; }
		}
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(8, 8); t.LoadImage(bytes); t.name = url; return t; } }
	}

	/// <summary>Device stand-in for Android's Java classes: each call is printed; a string answer is the world's for "class.method", else empty.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public static Dictionary<string, string> Answers = new Dictionary<string, string>();
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Print("new", args); }
		protected void Print(string method, object[] args) { Console.WriteLine("Android: " + className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).className : a)) + ")"); }
		T Answer<T>(string name) { string s; return typeof(T) == typeof(string) ? (T)(object)(Answers.TryGetValue(className + "." + name, out s) ? s : "") : typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + name) : default(T); }
		public void CallStatic(string method, params object[] args) { Print(method, args); }
		public T CallStatic<T>(string method, params object[] args) { Print(method, args); return Answer<T>(method); }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
