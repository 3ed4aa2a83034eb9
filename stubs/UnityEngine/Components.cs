// A plain stand-in for the Unity engine, which is not rebuilt here: cameras and the components and
// assets that keep their values. There is no renderer and no sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public enum ParticleSystemSimulationSpace { Local, World }

	public sealed class HideInInspectorAttribute : Attribute { }

	/// <summary>An orthographic camera of orthographicSize over the Screen, looking along its forward.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Player.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float PixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) * PixelsPerUnit + Screen.width / 2f, Vector3.Dot(d, transform.up) * PixelsPerUnit + Screen.height / 2f, Vector3.Dot(d, transform.forward));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.right * ((position.x - Screen.width / 2f) / PixelsPerUnit)
				+ transform.up * ((position.y - Screen.height / 2f) / PixelsPerUnit) + transform.forward * position.z;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public AudioRolloffMode rolloffMode;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Plays nothing, where Unity plays the clip once on this source.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>
		/// An unknown name gets a new state here; Unity returns null for a clip the component
		/// lacks.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		/// <summary>
		/// Always true, and IsPlaying stays true for that name until another Play, as no clip runs;
		/// Unity returns false for a missing clip and stops a clip when it finishes, unless it
		/// loops.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public TextAnchor anchor;
		public float characterSize = 1;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material shared;

		public bool enabled = true;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Light : Behaviour { }

	public class ParticleSystem : Component
	{
		public ParticleSystemSimulationSpace simulationSpace;
	}

	/// <summary>The legacy particle emitter: its sizes never go below 0.</summary>
	public class ParticleEmitter : Component
	{
		float min, max;

		public float minSize { get { return min; } set { min = Math.Max(0, value); } }
		public float maxSize { get { return max; } set { max = Math.Max(0, value); } }
	}

	public static class RenderSettings
	{
		public static float fogDensity;
	}
}
