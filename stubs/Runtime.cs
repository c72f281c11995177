/*
 * Stand-in for the Unity engine's Time, Input, Application and Resources. Input is set by the host
 * through Engine; Resources reads the Resources folder copied beside the built program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		Escape,
		P
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> down = new HashSet<string>();
		internal static readonly HashSet<string> up = new HashSet<string>();
		internal static readonly HashSet<string> releaseNext = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(string name)
		{
			return down.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetKeyDown(key.ToString().ToLowerInvariant());
		}

		public static bool GetMouseButton(int button)
		{
			return held.Contains("mouse " + button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return down.Contains("mouse " + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return up.Contains("mouse " + button);
		}

		public static float GetAxis(string name)
		{
			// An axis never set gives 0 in this stub, unlike Unity, which throws for an axis not
			// set up in its input manager.
			return axes.TryGetValue(name, out float value) ? value : 0f;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			foreach (string key in releaseNext)
			{
				held.Remove(key);
				up.Add(key);
			}
			releaseNext.Clear();
		}

		internal static void Clear()
		{
			held.Clear();
			down.Clear();
			up.Clear();
			releaseNext.Clear();
			axes.Clear();
		}
	}

	public class AsyncOperation
	{
		internal readonly string scene;

		internal AsyncOperation(string scene)
		{
			this.scene = scene;
		}

		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static bool isLoadingLevel
		{
			get { return Engine.loading != null; }
		}

		// Loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingLoad = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.loading = new AsyncOperation(name);
		}

		public static void Quit()
		{
			// Only a line and a flag here, whereas Unity's Quit closes the running player.
			Console.WriteLine("[quit]");
			Engine.hasQuit = true;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// .xml or .txt gives a TextAsset, .png a Texture2D or Sprite, .wav an AudioClip, and .prefab a
		// GameObject with the components named one a line; a missing path gives null.
		public static Object Load(string path, Type type)
		{
			string key = path + ":" + type.Name;
			if (cache.TryGetValue(key, out Object found))
			{
				return found;
			}
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			Object asset = null;
			switch (file == null ? string.Empty : Path.GetExtension(file))
			{
				case ".xml":
				case ".txt":
					asset = new TextAsset { text = File.ReadAllText(file) };
					break;
				case ".png":
					asset = type == typeof(Sprite) ? new Sprite() : new Texture2D();
					break;
				case ".wav":
					asset = new AudioClip();
					break;
				case ".prefab":
					GameObject prefab = new GameObject(Path.GetFileName(path), true);
					foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
					{
						prefab.Attach((Component)Activator.CreateInstance(Engine.Types().First(t => t.Name == line.Trim() && t.IsSubclassOf(typeof(Component)))));
					}
					asset = prefab;
					break;
			}
			if (asset == null || !type.IsInstanceOfType(asset))
			{
				return null;
			}
			asset.name = Path.GetFileName(path);
			return cache[key] = asset;
		}
	}
}
