// A plain stand-in for the Unity engine, which is not rebuilt here: the player loop that the host
// drives frame by frame, with time, coroutines, Invoke and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 1f / 60;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)>();
		static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;

		/// <summary>Runs one frame of 1/60 s of real time.</summary>
		public static void Frame()
		{
			frameCount++;
			if (Application.pendingLevel >= 0)
				Application.Load();
			Input.NextFrame();
			Time.Advance(FrameTime);
			List<MonoBehaviour> fresh;
			while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs once per frame whatever fixedDeltaTime is. Unity runs it zero
				// or more times per frame so that fixed time keeps pace in steps of
				// fixedDeltaTime.
				Broadcast("FixedUpdate");
				Physics.Step();
			}
			Broadcast("Update");
			foreach (var i in invokes.Where(i => i.due <= Time.now + 1e-6).ToList())
			{
				invokes.Remove(i);
				if (i.owner)
					Call(i.owner, i.method, null);
			}
			foreach (var c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (c.due <= Time.now + 1e-6 && c.frame < frameCount)
				{
					coroutines.Remove(c);
					Resume(c.owner, c.routine);
				}
			}
			Broadcast("LateUpdate");
			foreach (MonoBehaviour b in Live().Where(b => b.GetComponent<Camera>() is Camera cam && cam.enabled))
				Call(b, "OnPreRender", null);
			// OnGUI is called once per frame here, while Unity calls it once per GUI event, which
			// is several times in most frames.
			Broadcast("OnGUI");
			foreach (var d in destroys.Where(d => d.due <= Time.now + 1e-6).ToList())
			{
				destroys.Remove(d);
				Remove(d.target);
			}
		}

		/// <summary>Runs frames for that many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
				Frame();
		}

		/// <summary>Empties the scene and sets time, input, screen, platform and PlayerPrefs back to how they start.</summary>
		public static void Reset()
		{
			Unload();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Screen.width = 800;
			Screen.height = 480;
			Application.Reset();
			PlayerPrefs.DeleteAll();
			GUI.skin = null;
			GUI.enabled = true;
		}

		internal static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled);
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Live().ToList())
				if (b && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, message, null);
		}

		internal static void Send(Behaviour b, string message)
		{
			if (b is MonoBehaviour m)
				Call(m, message, null);
		}

		/// <summary>Calls the method of that name on the script, public or private, where it has one.</summary>
		internal static void Call(MonoBehaviour b, string name, object argument)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length == (argument == null ? 0 : 1)).FirstOrDefault();
				methods[key] = method;
			}
			// A missing method is skipped silently, whereas Unity's SendMessage by default logs an
			// error when no receiver exists.
			if (method == null)
				return;
			object result;
			try
			{
				result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				// The script's own exception escapes the frame and stops it. Unity logs such an
				// exception and carries on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine)
				StartCoroutine(b, routine);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Resume(owner, routine);
			return new Coroutine();
		}

		static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			// Any yielded value other than WaitForSeconds just resumes the routine next frame.
			// That includes a nested Coroutine, which Unity would wait on until it finishes.
			double due = routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
			coroutines.Add((owner, routine, due, frameCount));
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add((owner, method, Time.now + delay));
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target)
				destroys.Add((target, Time.now + delay));
		}

		static void Remove(Object target)
		{
			if (target is GameObject g)
			{
				foreach (Transform child in g.transform)
					Remove(child.gameObject);
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
				objects.Remove(g);
			}
			else if (target is Component c && c.gameObject != null)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static void Unload()
		{
			foreach (GameObject g in objects.ToList())
				Remove(g);
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		internal static double now, sinceLoad, fixedNow;

		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
		public static float fixedTime { get { return (float)fixedNow; } }

		internal static void Advance(float real)
		{
			deltaTime = real * timeScale;
			now += deltaTime;
			sinceLoad += deltaTime;
			fixedNow += deltaTime;
		}

		internal static void Reset()
		{
			now = sinceLoad = fixedNow = 0;
			deltaTime = 0;
			timeScale = 1;
			fixedDeltaTime = 0.02f;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		internal static int pendingLevel = -1;

		/// <summary>Set by the host: makes the objects of the level with that build index.</summary>
		public static Action<int> levelBuilder;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; private set; }

		public static void LoadLevel(int index) { pendingLevel = index; }
		/// <summary>
		/// The URL is only printed to the console; nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		internal static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			Player.Unload();
			loadedLevel = level;
			Time.sinceLoad = 0;
			if (levelBuilder != null)
				levelBuilder(level);
		}

		internal static void Reset()
		{
			pendingLevel = -1;
			loadedLevel = 0;
			platform = RuntimePlatform.Android;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// Values live only in memory for the process and Save writes nothing, unlike Unity, which
		/// stores them on disk.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix;
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
