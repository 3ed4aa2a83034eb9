// A plain stand-in for the Unity engine, which is not rebuilt here: the Android bridge, the uGUI
// Button and the SocialPlatforms namespace. There is no Android device here: each Java call prints
// a line naming the class and the method.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Console.WriteLine(className + " " + methodName); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Console.WriteLine(className + " " + methodName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Holds the namespace that the menus import; nothing of it is used.</summary>
	internal static class Namespace { }
}
