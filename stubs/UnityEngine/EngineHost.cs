// Stand-in for the Unity engine's player loop: the world of objects, messages called by name, frames on a simulated clock,
// Invoke, coroutines, Destroy, Instantiate and scene loading. Not Unity: the host example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal Func<bool> ready;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class EngineHost
	{
		class Pending { public MonoBehaviour mb; public string method; public float at, repeat; }
		static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Action> posted = new List<Action>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int building;
		/// <summary>Exceptions thrown inside the scripts' messages, printed and counted as Unity's console would.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static bool QuitRequested;
		public const float FrameTime = 1f / 30f;

		internal static void Register(GameObject go) { all.Add(go); }
		internal static List<GameObject> Live() { return all.Where(g => !g.destroyed).ToList(); }
		/// <summary>Every object of the world, active or not (prefab templates left out).</summary>
		public static List<GameObject> AllObjects() { return Live().Where(g => !g.transform.root.gameObject.asset).ToList(); }

		/// <summary>Runs an action at the start of the next frame (for asynchronous answers of the service stand-ins).</summary>
		public static void Post(Action a) { posted.Add(a); }

		/// <summary>Creates a prefab template: an object outside the scene that only Instantiate copies bring to life.</summary>
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			go.persistent = true;
			return go;
		}

		/// <summary>Builds objects as one scene: every script is wired before the first Awake, as when Unity loads a scene.</summary>
		public static void Build(Action build)
		{
			int first = all.Count;
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) foreach (GameObject go in all.Skip(first).ToList()) if (!go.destroyed && go.activeInHierarchy) Wake(go);
		}

		static void Wake(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (go.destroyed || !go.activeInHierarchy) return;
				if (!mb.awoken) Arrive(mb);
			}
		}

		internal static void Arrive(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || building > 0) return;
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake", null, false); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable", null, false);
		}

		internal static void ActivityChanged(GameObject go, bool active)
		{
			if (building > 0) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				if (active) { if (!mb.awoken) Arrive(mb); else if (mb.enabled) Send(mb, "OnEnable", null, false); }
				else
				{
					if (mb.awoken && mb.enabled) Send(mb, "OnDisable", null, false);
					StopCoroutines(mb, r => true);
				}
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
		{
			if (building > 0) return;
			if (enabled) { if (!mb.awoken) Arrive(mb); else Send(mb, "OnEnable", null, false); }
			else if (mb.awoken) Send(mb, "OnDisable", null, false);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message by name on one script, as Unity does; an exception is printed and the world goes on.</summary>
		public static bool Send(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && arg == null && !withArg) return false;
			try
			{
				object r = m.Invoke(mb, ps.Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, name);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, mb.GetType().Name + "." + name); }
			catch (ArgumentException e) { Report(e, mb.GetType().Name + "." + name); }
			return true;
		}

		static void Report(Exception e, string where)
		{
			Exceptions.Add(e);
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + where + ") " + at.Trim());
		}

		// Invoke
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new Pending { mb = mb, method = method, at = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(p => p.mb == (object)mb && (method == null || p.method == method)); }

		// Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { owner = mb, routine = routine, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)mb && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e, c.owner.GetType().Name + " coroutine"); more = false; }
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			object y = c.routine.Current;
			int frame = Time.frameCount;
			if (y is WaitForSeconds) { float at = Time.time + ((WaitForSeconds)y).seconds; c.ready = () => Time.time >= at; }
			else if (y is Coroutine) { Coroutine inner = (Coroutine)y; c.ready = () => inner.done; }
			else if (y is IEnumerator) { Coroutine inner = StartCoroutine(c.owner, (IEnumerator)y, null); c.ready = () => inner.done; }
			else if (y is AsyncOperation) { AsyncOperation op = (AsyncOperation)y; c.ready = () => op.isDone; }
			else if (y is WWW) { WWW w = (WWW)y; c.ready = () => w.isDone && Time.frameCount > frame; }
			else c.ready = () => Time.frameCount > frame;
		}

		// Destroy
		internal static void DestroyLater(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				bool wasActive = go.activeInHierarchy;
				foreach (GameObject g in go.transform.Subtree().Reverse().ToList())
				{
					foreach (Component c in g.components.ToList()) Gone(c, wasActive && g.activeInHierarchy);
					g.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				all.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component && !(obj is Transform)) { Gone((Component)obj, ((Component)obj).gameObject.activeInHierarchy); ((Component)obj).gameObject.components.Remove((Component)obj); }
			else obj.destroyed = true;
		}
		static void Gone(Component c, bool active)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken)
			{
				if (active && mb.enabled) Send(mb, "OnDisable", null, false);
				Send(mb, "OnDestroy", null, false);
			}
			if (mb != null) { StopCoroutines(mb, r => true); CancelInvoke(mb, null); }
			c.destroyed = true;
		}

		// Instantiate
		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = null;
			building++;
			try
			{
				foreach (GameObject g in src.transform.Subtree())
				{
					GameObject copy = new GameObject(g == src ? g.name + "(Clone)" : g.name);
					if (root == null) root = copy;
					copy.active = g.active; copy.tag = g.tag; copy.layer = g.layer;
					map[g] = copy; map[g.transform] = copy.transform;
					copy.transform.localPosition = g.transform.localPosition;
					copy.transform.localRotation = g.transform.localRotation;
					copy.transform.localScale = g.transform.localScale;
					if (g != src) copy.transform.SetParent((Transform)map[g.transform.parent], false);
					foreach (Component c in g.components.Where(c => !(c is Transform) && !c.destroyed))
					{
						Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
						cc.go = copy;
						copy.components.Add(cc);
						map[c] = cc;
					}
				}
				foreach (KeyValuePair<object, object> pair in map.ToList())
				{
					if (!(pair.Key is Component) || pair.Key is Transform) continue;
					if (pair.Key is Behaviour) ((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
					for (Type t = pair.Key.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
				}
				if (parent != null) root.transform.SetParent(parent, false);
			}
			finally { building--; }
			if (building == 0) foreach (GameObject g in root.transform.Subtree().ToList()) if (g.activeInHierarchy) Wake(g);
			return original is GameObject ? root : (Object)map[original];
		}
		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			if (v == null) return null;
			if (v is Object && map.TryGetValue(v, out m)) return m;
			if (v is Material) return new Material((Material)v);
			if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			return v;
		}

		// Scenes
		/// <summary>Registers a scene builder; the order of registration is Unity's build order.</summary>
		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static AsyncOperation LoadAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = name };
			loads.Add(op);
			return op;
		}
		/// <summary>Loads a scene now: the objects of the old one go, but those kept by DontDestroyOnLoad.</summary>
		public static void LoadScene(string name)
		{
			int index = SceneIndex(name);
			if (index < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject g in Live().Where(g => g.transform.parent == null && !g.persistent && !g.asset)) DestroyNow(g);
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			Build(scenes[index].Value);
			foreach (GameObject g in Live().Where(g => g.activeInHierarchy))
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) Send(mb, "OnLevelWasLoaded", index, true);
		}

		// Frames
		/// <summary>Runs one frame of dt seconds of the simulated clock.</summary>
		public static void Frame(float dt)
		{
			foreach (Action a in posted.ToList()) { posted.Remove(a); try { a(); } catch (Exception e) { Report(e, "callback"); } }
			Time.Advance(dt);
			for (int pass = 0; pass < 5; pass++)
			{
				List<MonoBehaviour> fresh = Behaviours().Where(b => !b.started).ToList();
				if (fresh.Count == 0) break;
				foreach (MonoBehaviour mb in fresh) if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !mb.started) { mb.started = true; Send(mb, "Start", null, false); }
			}
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "Update", null, false);
			foreach (Pending p in invokes.Where(p => p.at <= Time.time).OrderBy(p => p.at).ToList())
			{
				if (p.repeat > 0) p.at += p.repeat; else invokes.Remove(p);
				if (!p.mb.destroyed && !Send(p.mb, p.method, null, false)) Debug.LogError("Trying to Invoke method: " + p.mb.GetType().Name + "." + p.method + " couldn't be called.");
			}
			foreach (Coroutine c in coroutines.ToList()) if (!c.done && c.ready != null && c.ready()) Step(c);
			foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.Key); }
			foreach (AsyncOperation op in loads.ToList())
			{
				op.progress = Math.Min(0.9f, op.progress + 0.015f);
				if (op.progress >= 0.9f && op.allowSceneActivation) { loads.Remove(op); LoadScene(op.scene); op.progress = 1f; op.isDone = true; }
			}
			Input.EndFrame();
		}
		static List<MonoBehaviour> Behaviours()
		{
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Runs frames for the given simulated seconds.</summary>
		public static void Wait(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame(FrameTime);
		}

		/// <summary>A click on an object, as Unity's mouse events on its collider: OnMouseDown, OnMouseUp, OnMouseUpAsButton; none while its colliders are all disabled.</summary>
		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			List<Collider> colliders = go.components.OfType<Collider>().ToList();
			if (colliders.Count > 0 && !colliders.Any(c => c.enabled)) return false;
			foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
					if (!mb.destroyed && mb.enabled && go.activeInHierarchy) Send(mb, m, null, false);
			return true;
		}

		/// <summary>The application goes to the background (true) or comes back (false).</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours()) Send(mb, "OnApplicationPause", paused, true);
		}

		/// <summary>Empties the world (for tests): objects, timers, scenes, clock, input and prefs.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Live().Where(g => g.transform.parent == null)) DestroyNow(g);
			all.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); posted.Clear(); scenes.Clear(); loads.Clear(); Exceptions.Clear();
			QuitRequested = false;
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
			Time.Reset(); Input.EndFrame(); PlayerPrefs.Use(null);
		}
	}
}
