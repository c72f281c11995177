/*
 * Stand-in for the Unity engine's player loop, for a host program that plays the engine's part: it
 * registers the scenes in build order, loads one, sets the frame's input, steps frames and sends
 * the engine's messages (Awake, OnEnable, Start, Update, OnLevelWasLoaded, OnTriggerEnter) to the
 * scripts. An exception in one script's message is written to the error output and the run goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<GameObject> built;
		internal static bool building;
		internal static string pendingLoad;
		internal static AsyncOperation loading;
		static bool loadedOnce;

		// Seconds of one frame, before Time.timeScale.
		public static float frameTime = 0.02f;

		public static bool hasQuit { get; internal set; }

		public static GameObject[] Objects
		{
			get { return objects.ToArray(); }
		}

		// A new run: no objects, scenes, input or loads, and the scripts' static fields as at start.
		public static unsafe void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.Remove();
			}
			scenes.Clear();
			pendingLoad = null;
			loading = null;
			loadedOnce = false;
			hasQuit = false;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Input.Clear();
			Screen.fullScreen = false;
			Screen.lockCursor = false;
			Cursor.visible = true;
			Application.loadedLevelName = string.Empty;
			Resources.cache.Clear();
			foreach (Type type in Types().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
				{
					field.SetValue(null, null);
				}
				if (type.TypeInitializer != null)
				{
					((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
				}
			}
		}

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// Destroys the objects not kept, builds the scene, wakes it, then tells every active script.
		public static void LoadScene(string name)
		{
			int level = scenes.FindIndex(s => s.Key == name);
			if (level < 0)
			{
				throw new ArgumentException("No scene " + name);
			}
			pendingLoad = null;
			loading = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
			{
				go.Remove();
			}
			Application.loadedLevel = level;
			Application.loadedLevelName = name;
			Console.WriteLine("[scene] " + name);
			built = new List<GameObject>();
			building = true;
			try
			{
				scenes[level].Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in built.Where(o => o.transform.parent == null))
			{
				Activate(go);
			}
			built = null;
			if (loadedOnce)
			{
				foreach (MonoBehaviour script in Scripts())
				{
					if (script.enabled && script.gameObject.activeInHierarchy)
					{
						Send(script, "OnLevelWasLoaded", level);
					}
				}
			}
			loadedOnce = true;
		}

		// One frame: Start for new scripts, then every Update, then a pending load.
		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				if (script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Send(script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
			{
				if (script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
				{
					Send(script, "Update", null);
				}
			}
			Input.EndFrame();
			if (loading != null)
			{
				if (loading.progress >= 0.9f)
				{
					loading.progress = 1f;
					LoadScene(loading.scene);
				}
				else
				{
					loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
				}
			}
			else if (pendingLoad != null)
			{
				LoadScene(pendingLoad);
			}
		}

		// Frames for that much unscaled time.
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Ceiling(seconds / frameTime - 0.001f) && !hasQuit; i++)
			{
				Frame();
			}
		}

		// Down this frame, up the next; key names as the engine's ("f", "escape", "mouse 0").
		public static void Press(string key)
		{
			Hold(key);
			Input.releaseNext.Add(key);
		}

		public static void Hold(string key)
		{
			Input.down.Add(key);
			Input.held.Add(key);
		}

		public static void Release(string key)
		{
			Input.held.Remove(key);
			Input.up.Add(key);
		}

		public static void SetAxis(string name, float value)
		{
			Input.axes[name] = value;
		}

		// The collider of who enters the trigger on that object: its scripts hear it, enabled or not.
		public static void Enter(GameObject who, GameObject trigger)
		{
			Collider collider = who.GetComponent<Collider>();
			if (trigger.activeInHierarchy)
			{
				foreach (MonoBehaviour script in trigger.GetComponents<MonoBehaviour>())
				{
					Send(script, "OnTriggerEnter", collider);
				}
			}
		}

		// Calls the script's method of that name, private or public, with or without the argument.
		public static void Send(MonoBehaviour script, string methodName, object value)
		{
			Type type = script.GetType();
			string key = type.FullName + "." + methodName;
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			if (method == null || script.destroyed)
			{
				return;
			}
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("[error] " + type.Name + "." + methodName + " on " + script.name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			built?.Add(go);
		}

		// Awake once and OnEnable for the scripts of an object that has just become active, and its children.
		internal static void Activate(GameObject go)
		{
			foreach (Transform t in go.transform.Subtree())
			{
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (t.gameObject.activeInHierarchy)
					{
						Wake(c);
					}
				}
			}
		}

		internal static void Wake(Component c)
		{
			if (c is MonoBehaviour script && !script.destroyed)
			{
				if (!script.awoken)
				{
					script.awoken = true;
					Send(script, "Awake", null);
				}
				if (script.enabled && script.gameObject.activeInHierarchy)
				{
					Send(script, "OnEnable", null);
				}
			}
		}

		// The types of the program: the engine's, the game's and the host's.
		public static IEnumerable<Type> Types()
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes());
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
		}
	}
}
