// Stand-in for Unity's built-in components and assets: they hold their data (no rendering, no audio output, no physics).
using System;
using System.IO;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { ARGB32, RGB24, RGBA32 }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture2D : Texture
	{
		public byte[] data = new byte[0];
		public TextureWrapMode wrapMode;
		public void Apply() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>Keeps the bytes; the size is read from a PNG or JPEG header (no decoding: not a renderer).</summary>
		public bool LoadImage(byte[] bytes)
		{
			if (bytes == null || bytes.Length < 24) return false;
			data = bytes;
			if (bytes[0] == 0x89 && bytes[1] == 'P') { width = BigEndian(bytes, 16); height = BigEndian(bytes, 20); return true; }
			for (int i = 2; i + 8 < bytes.Length; i++)
				if (bytes[i] == 0xFF && (bytes[i + 1] == 0xC0 || bytes[i + 1] == 0xC2)) { height = bytes[i + 5] << 8 | bytes[i + 6]; width = bytes[i + 7] << 8 | bytes[i + 8]; return true; }
			return bytes[0] == 0xFF && bytes[1] == 0xD8;
		}
		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { name = "Default-Material"; }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		Material shared = new Material();
		bool own;
		public bool enabled = true;
		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }
		public Material material
		{
			get { if (!own) { shared = new Material(shared); own = true; } return shared; }
			set { shared = value; own = true; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour { }

	public class Animator : Behaviour { }

	public class Camera : Behaviour { }

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null && enabled; }
		public void Stop() { isPlaying = false; }
	}

	public static class Resources
	{
		/// <summary>Assets under Resources/ (data files shipped with the scripts): text files become TextAssets.</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path)
		{
			foreach (string ext in new[] { ".xml", ".txt", ".json", ".bytes" })
			{
				string file = Path.Combine(Root, path + ext);
				if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			return null;
		}
	}
}
