// A plain stand-in for the Unity engine, which is not rebuilt here: IMGUI, which draws nothing
// (there is no renderer) but answers clicks, and Resources, which reads the game's files.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState active = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;

		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text) { }

		/// <summary>True in the frame in which mouse button 0 went down inside the rect, y counting from the top.</summary>
		public static bool Button(Rect position, string text)
		{
			Vector3 mouse = Input.mousePosition;
			return enabled && Input.GetMouseButtonDown(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}

		public static bool Toggle(Rect position, bool value, string text) { return Button(position, text) ? !value : value; }
	}

	/// <summary>Reads the files of the game's Resources folder, copied beside the game assembly.</summary>
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, null); }

		public static Object Load(string path, Type type)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Array.Find(Directory.GetFiles(folder), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
			if (file == null)
				return null;
			if (loaded.TryGetValue((file, type), out Object asset))
				return asset;
			string ext = Path.GetExtension(file);
			if (ext == ".png")
			{
				byte[] png = File.ReadAllBytes(file);
				Texture2D texture = new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
				if (type == typeof(Sprite))
					asset = new Sprite();
				else if (type == typeof(GUISkin))
				{
					GUISkin skin = new GUISkin();
					skin.button.active.background = skin.label.active.background = texture;
					asset = skin;
				}
				else
					asset = texture;
			}
			else if (ext == ".wav")
				asset = new AudioClip();
			else if (ext == ".prefab")
				asset = new GameObject(Path.GetFileName(path), false);
			if (asset != null)
				asset.name = Path.GetFileName(path);
			return loaded[(file, type)] = asset;
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
