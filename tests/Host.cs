using System;
using System.IO;
using UnityEngine;

/// <summary>The one helper the tests share: levels from example's Scenes, objects, input as the host passes it, printed lines.</summary>
static class Host
{
	public static void Level(int level)
	{
		Player.Reset();
		Load(level);
	}

	public static void Load(int level)
	{
		Application.levelBuilder = Scenes.Build;
		Application.LoadLevel(level);
		Player.Frame();
	}

	public static GameObject Get(string name) { return Scenes.Objects[name]; }

	public static T Get<T>(string name) { return Scenes.Objects[name].GetComponent<T>(); }

	public static GameObject Box(string name, float x, float y, float z = 0, string tag = "Untagged", Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<BoxCollider>();
		return g;
	}

	/// <summary>Mouse button 0 goes down over the object, as the camera (the level's UI camera at first) sees it.</summary>
	public static void Press(GameObject target, Camera camera = null)
	{
		Input.mousePosition = (camera ?? Get<Camera>("UiCamera")).WorldToScreenPoint(target.transform.position);
		Input.SetMouseButton(0, true);
		Player.Frame();
	}

	public static void Release()
	{
		Input.SetMouseButton(0, false);
		Player.Frame();
	}

	public static void Tap(GameObject target, Camera camera = null)
	{
		Press(target, camera);
		Release();
	}

	public static void Touch(Vector2 point, TouchPhase phase)
	{
		Input.SetTouches(new Touch { position = point, phase = phase });
		Player.Frame();
	}

	/// <summary>A click at a GUI point, y counting from the top.</summary>
	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y);
		Input.SetMouseButton(0, true);
		Player.Frame();
		Release();
	}

	public static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}

/// <summary>The owner that the IMGUI dialogs need: it calls their OnGUI from its own.</summary>
public class GuiHost : MonoBehaviour
{
	public Action gui;

	void OnGUI() { gui(); }
}
