// The host's scene kit: named objects carrying the game's scripts, and blank placeholders for what the scenes still leave unset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>An object under parent (or a root) with the given scripts.</summary>
	public static GameObject Obj(string name, GameObject parent, params Type[] scripts)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		foreach (Type t in scripts) g.AddComponent(t);
		return g;
	}

	/// <summary>An object the player clicks: a collider and the game's click handler.</summary>
	public static GameObject Button(string name, GameObject parent, params Type[] scripts)
	{
		GameObject g = Obj(name, parent, scripts);
		g.AddComponent<BoxCollider>();
		if (scripts.Length == 0) g.AddComponent<onMouseDownFun>();
		return g;
	}

	/// <summary>The object of that name under root, active or not (scripts' statics are not set while a scene is built).</summary>
	public static GameObject Child(GameObject root, string name)
	{
		Transform t = root.GetComponentsInChildren<Transform>(true).FirstOrDefault(c => c.name == name);
		return t == null ? null : t.gameObject;
	}

	/// <summary>A blank object that any script can read as text, sprite, renderer, collider or animator.</summary>
	public static GameObject Blank(string name, GameObject parent)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<TextMesh>();
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider>();
		g.AddComponent<Animator>();
		return g;
	}

	/// <summary>Array sizes of public fields the placeholders fill, as the scripts index them ("Class.field").</summary>
	public static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>();

	/// <summary>Fills every public field of the scripts under root still unset with a blank placeholder child named after it.</summary>
	public static void Placeholders(GameObject root)
	{
		foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (t.IsArray && Blankable(t.GetElementType()))
				{
					Array a = (Array)f.GetValue(mb);
					int n;
					if (a == null) a = Array.CreateInstance(t.GetElementType(), Sizes.TryGetValue(mb.GetType().Name + "." + f.Name, out n) ? n : 10);
					for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null || (a.GetValue(i) is UnityEngine.Object && !(UnityEngine.Object)a.GetValue(i))) a.SetValue(Make(t.GetElementType(), f.Name + i, mb.gameObject), i);
					f.SetValue(mb, a);
				}
				else if (Blankable(t))
				{
					object v = f.GetValue(mb);
					if (v == null || (v is UnityEngine.Object && !(UnityEngine.Object)v)) f.SetValue(mb, Make(t, f.Name, mb.gameObject));
				}
			}
	}

	static bool Blankable(Type t)
	{
		return t == typeof(GameObject) || t == typeof(Transform) || t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(Material)
			|| t == typeof(Sprite) || t == typeof(AudioClip) || (typeof(Component).IsAssignableFrom(t) && t.Namespace == "UnityEngine");
	}

	static object Make(Type t, string name, GameObject owner)
	{
		if (t == typeof(Texture) || t == typeof(Texture2D)) return new Texture2D(1, 1) { name = name };
		if (t == typeof(Material)) return new Material { name = name };
		if (t == typeof(Sprite)) return new Sprite { name = name };
		if (t == typeof(AudioClip)) return new AudioClip { name = name };
		GameObject g = Blank(name, owner);
		if (t == typeof(GameObject)) return g;
		if (t == typeof(Transform)) return g.transform;
		return g.GetComponent(t) ?? g.AddComponent(t);
	}
}
