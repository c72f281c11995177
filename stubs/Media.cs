/*
 * Stand-in for the Unity engine's media and components that hold state and neither draw nor sound:
 * clips, sources, animators, renderers, textures, text meshes, cameras, lights and canvases. The
 * AudioSource writes a line for each clip it starts (the stand-in's loudspeaker).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			PlayDelayed(0f);
		}

		public void PlayDelayed(float delay)
		{
			isPlaying = clip != null;
			Sound(clip, delay > 0f ? " after " + delay + " s" : string.Empty);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Sound(oneShot, " once");
		}

		public void Stop()
		{
			isPlaying = false;
		}

		void Sound(AudioClip played, string how)
		{
			if (played != null)
			{
				Console.WriteLine("[sound] " + name + ": " + played.name + how + ", volume " + volume);
			}
		}

		public override string ToString()
		{
			return "clip " + (clip == null ? "none" : clip.name) + ", volume " + volume + (isPlaying ? ", playing" : string.Empty);
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Any parameter name is stored in this stub, and a trigger stays set. Unity's Animator, by
		/// contrast, ignores a parameter its controller lacks and clears a trigger once a
		/// transition uses it.
		/// </summary>
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = string.Empty;

		public void SetBool(string parameter, bool value)
		{
			parameters[parameter] = value;
		}

		public bool GetBool(string parameter)
		{
			return parameters.TryGetValue(parameter, out object value) && value is true;
		}

		public void SetTrigger(string parameter)
		{
			parameters[parameter] = "trigger";
		}

		public void Play(string stateName)
		{
			// Only the name is kept here, whereas Unity's Animator switches to that state and
			// plays it.
			state = stateName;
		}

		public override string ToString()
		{
			return "state " + state + "; " + string.Join(", ", parameters.Select(p => p.Key + " " + p.Value));
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();

		public override string ToString()
		{
			return "colour " + material.color + (material.mainTexture == null ? string.Empty : ", texture " + material.mainTexture.name);
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
		public Color color { get; set; } = Color.white;

		public override string ToString()
		{
			return "text \"" + text + "\"";
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		public override string ToString()
		{
			return "field of view " + fieldOfView;
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;

		public override string ToString()
		{
			return base.ToString() + ", intensity " + intensity;
		}
	}

	public class Canvas : Behaviour
	{
	}

	public enum FontStyle
	{
		Normal,
		Bold
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; }
		public static bool lockCursor { get; set; }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("[log] " + message);
		}
	}
}
