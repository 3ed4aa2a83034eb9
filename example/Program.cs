// The host's part: loads the levels that Scenes makes, runs the frames, and passes a player's input
// from standard input, one command a line (click NAME, hold NAME SECONDS, key KEYCODE,
// wait SECONDS, show NAME, move NAME X Y Z).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static void Main()
	{
		Application.levelBuilder = level =>
		{
			Console.WriteLine("level " + level);
			Scenes.Build(level);
		};
		Application.LoadLevel(0);
		Player.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0 && !Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)))
				Console.WriteLine("skipped: " + line.Trim());
	}

	static bool Command(string[] words)
	{
		float seconds = 0;
		float[] xyz = new float[3];
		string last = words[words.Length - 1];
		if ((words[0] == "wait" || words[0] == "hold") && !(float.TryParse(last, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0))
			return false;
		if (words[0] == "move" && !(words.Length == 5 && Enumerable.Range(0, 3).All(i => float.TryParse(words[i + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out xyz[i]))))
			return false;
		if (words.Length != (words[0] == "hold" ? 3 : words[0] == "move" ? 5 : 2))
			return false;
		if (words[0] == "wait")
			Player.Run(seconds);
		else if (words[0] == "key" && Enum.TryParse(last, out KeyCode key))
		{
			Input.SetKey(key, true);
			Player.Frame();
			Input.SetKey(key, false);
		}
		else if (words[0] == "click" || words[0] == "hold" || words[0] == "show" || words[0] == "move")
		{
			GameObject target = Find(words[1]);
			if (target == null)
				Console.WriteLine("no " + words[1] + " in this level");
			else if (words[0] == "show")
				Show(target);
			// Where the engine's physics would have carried it: the stand-in has no dynamics.
			else if (words[0] == "move")
				target.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
			else
				Tap(target, seconds);
		}
		else
			return false;
		return true;
	}

	static GameObject Find(string name)
	{
		return Scenes.Objects.TryGetValue(name, out GameObject g) && g ? g : GameObject.Find(name);
	}

	/// <summary>A touch on the object, at the screen point of whichever enabled camera's ray hits it: Began, held, then Ended.</summary>
	static void Tap(GameObject target, float seconds)
	{
		foreach (Camera camera in Scenes.Objects.Values.Where(g => g && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled))
		{
			Vector3 point = camera.WorldToScreenPoint(target.transform.position);
			if (!Physics.Raycast(camera.ScreenPointToRay(point), out RaycastHit hit) || hit.collider.gameObject != target)
				continue;
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Began });
			Player.Frame();
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Stationary });
			Player.Run(seconds);
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Ended });
			Player.Frame();
			Input.SetTouches();
			return;
		}
		Console.WriteLine("no camera sees " + target.name);
	}

	/// <summary>The object's active state and position, then each other component's public fields and properties.</summary>
	static void Show(GameObject target)
	{
		Console.WriteLine(target.name + " active " + target.activeInHierarchy + " at " + target.transform.position);
		foreach (Component c in target.GetComponents<Component>().Where(c => !(c is Transform)))
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!typeof(Component).IsAssignableFrom(m.DeclaringType) || m.DeclaringType == typeof(Component))
					continue;
				object value;
				if (m is FieldInfo f)
					value = f.GetValue(c);
				else if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0)
					value = p.GetValue(c);
				else
					continue;
				if (value is Array a)
					value = "[" + string.Join(", ", a.Cast<object>()) + "]";
				Console.WriteLine("  " + c.GetType().Name + "." + m.Name + " = " + value);
			}
	}
}
