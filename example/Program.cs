/*
 * The example plays the Unity engine's part for the game: it builds the menu, underground and main
 * scenes in code from the game's own components, loads the menu, then reads typed commands, one a
 * line, and passes the player's keys, mouse, triggers and UI events to the scripts through the
 * stand-in engine in stubs/.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the game's menu, underground and main scenes in code and drives them from console
/// commands, one a line. Main registers the scenes, loads the menu, runs one frame so its scripts
/// get Start, then reads lines until input ends or the engine reports a quit. Execute turns each
/// line into engine input, a trigger entry, a button click, a reflected method call or a slider or
/// dropdown change, writes any failure to the error output instead of stopping, and then steps one
/// frame. The build helpers share the wired map: Slider and the language dropdown store their
/// callbacks there, and Set runs them by hand after changing a value.
/// </summary>
public static class Example
{
	// The method that a Slider or Dropdown runs when its value changes, as the scene wires it.
	static readonly Dictionary<GameObject, UnityAction> wired = new Dictionary<GameObject, UnityAction>();

	public static void Main()
	{
		// Must come before LoadScene, which looks the name up among registered scenes and throws
		// ArgumentException when it is missing.
		Register();
		Engine.LoadScene("menu");
		Engine.Frame();
		string line;
		// A blank or whitespace line reaches Execute but returns before any frame runs.
		while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	// The scenes in build order: menu, underground, main.
	public static void Register()
	{
		Engine.Reset();
		wired.Clear();
		Engine.AddScene("menu", BuildMenu);
		Engine.AddScene("underground", BuildUnderground);
		Engine.AddScene("main", BuildMain);
	}

	// One command; each takes one frame but wait, which takes frames for its seconds, and show.
	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// Words are rejoined with single spaces, so "press mouse 0" gives the key name "mouse 0"
		// even if the line had extra spaces.
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				case "press":
					Engine.Press(rest);
					break;
				case "hold":
					Engine.Hold(rest);
					break;
				case "release":
					Engine.Release(rest);
					break;
				case "axis":
					// The last word is the value and the words between are the axis name: "axis
					// Mouse X 0.5" sets "Mouse X" to 0.5; the invariant culture makes the dot the
					// decimal sign on any locale.
					Engine.SetAxis(string.Join(" ", words.Skip(1).Take(words.Length - 2)), float.Parse(words.Last(), CultureInfo.InvariantCulture));
					break;
				case "look":
					Look(Named(rest));
					break;
				case "enter":
					// The player's collider is the BoxCollider that Hero adds, and each script on
					// the trigger object gets OnTriggerEnter with it.
					Engine.Enter(GameObject.FindWithTag("Player"), Named(rest));
					break;
				case "click":
					// Runs the listeners directly, so an inactive button still responds when Find
					// falls back to an inactive object.
					Named(rest).GetComponent<Button>().onClick.Invoke();
					break;
				case "call":
					// The object name is one word here; the optional fourth word is the single
					// argument, and a missing third word throws and is reported below.
					Call(Named(words[1]), words[2], words.Length > 3 ? words[3] : null);
					break;
				case "set":
					Set(Named(words[1]), words[2]);
					break;
				case "wait":
					// Runs frames for the seconds and returns without the extra frame: "wait 1" at
					// 0.02 s a frame is Ceiling(49.999) = 50 frames.
					Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
					return;
				case "show":
					Show(rest);
					return;
				default:
					// Unknown commands are echoed and take no frame.
					Console.WriteLine("[?] " + line);
					return;
			}
		}
		catch (Exception e)
		{
			// Call and Show reach scripts through reflection, which wraps a script's exception in
			// TargetInvocationException; unwrapping names the script's own exception.
			Exception error = e is TargetInvocationException ? e.InnerException : e;
			Console.Error.WriteLine("[error] " + line + ": " + error.GetType().Name + ": " + error.Message);
		}
		// Runs even after an error, so a pressed key is down for this frame's Update calls.
		Engine.Frame();
	}

	// An object by name, the active one first; null when there is none.
	public static GameObject Find(string name)
	{
		// OrderBy is stable, so among several objects of one name with the same activity the
		// earliest created wins; "Label" finds the one under InventorySlot1.
		return Engine.Objects.Where(go => go.name == name).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	static GameObject Named(string name)
	{
		GameObject found = Find(name);
		if (found == null)
		{
			// Thrown into Execute's catch, which reports it and still steps the frame.
			throw new ArgumentException("no object " + name);
		}
		return found;
	}

	// The player steps up to the object and the hero camera faces it from 1 m.
	static void Look(GameObject target)
	{
		// With both rotations reset, forward is +z and the camera sits at the player's position
		// plus its local offset; subtracting that offset and one unit of z puts the camera 1 m in
		// front of the target: a target at (3, 1.5, 5) with the offset (0, 1.6, 0) gives the
		// player (3, -0.1, 4) and the camera (3, 1.5, 4).
		GameObject player = GameObject.FindWithTag("Player");
		Transform camera = GameObject.FindWithTag("heroCamera").transform;
		player.transform.rotation = Quaternion.identity;
		camera.localRotation = Quaternion.identity;
		player.transform.position = target.transform.position - Vector3.forward - camera.localPosition;
	}

	static void Call(GameObject go, string method, string arg)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			// Takes the first public method, inherited ones included, whose name matches and whose
			// parameter count is 0 without an argument or 1 with one; other overloads of that name
			// are not tried.
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m != null)
			{
				Type type = arg == null ? null : m.GetParameters()[0].ParameterType;
				// An int parameter is parsed, a string is passed as written, and any other type
				// reads the argument as an object name and passes that object's component of the
				// parameter's type.
				object value = type == null ? null : type == typeof(int) ? int.Parse(arg) : type == typeof(string) ? arg : (object)Named(arg).GetComponent(type);
				m.Invoke(c, value == null ? null : new[] { value });
				return;
			}
		}
		// Reached only when no component of the object has such a method.
		throw new ArgumentException("no " + method + " on " + go.name);
	}

	static void Set(GameObject go, string value)
	{
		if (go.GetComponent<Slider>() != null)
		{
			// A Slider takes a float in the invariant culture; otherwise the object must hold a
			// Dropdown, which takes an int index.
			go.GetComponent<Slider>().value = float.Parse(value, CultureInfo.InvariantCulture);
		}
		else
		{
			go.GetComponent<Dropdown>().value = int.Parse(value);
		}
		// Only the three sliders and LanguageDropdown built by Gui have entries; any other object
		// throws KeyNotFoundException, which Execute reports.
		wired[go]();
	}

	// An object's state and its components, or the static values of a type.
	static void Show(string name)
	{
		GameObject go = Find(name);
		if (go != null)
		{
			Console.WriteLine(go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + ", tag " + go.tag);
			foreach (Component c in go.GetComponents<Component>())
			{
				// Scripts show enabled and their public instance fields; other components show
				// their ToString.
				string state = c is MonoBehaviour script
					? "enabled " + script.enabled + string.Concat(c.GetType().GetFields().Where(f => !f.IsStatic).Select(f => "; " + f.Name + " " + Value(f.GetValue(c))))
					: c.ToString();
				Console.WriteLine("  " + c.GetType().Name + ": " + state);
			}
			return;
		}
		// Type names are matched without namespace across all loaded assemblies, and the first
		// match is used.
		Type type = Engine.Types().FirstOrDefault(t => t.Name == name);
		if (type == null)
		{
			Console.WriteLine("[?] nothing named " + name);
			return;
		}
		// Without FlattenHierarchy, inherited static members are not listed.
		foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Static).Where(m => m is FieldInfo || m is PropertyInfo))
		{
			object value = member is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)member).GetValue(null);
			Console.WriteLine("  " + member.Name + " " + Value(value));
		}
	}

	static string Value(object value)
	{
		if (value is UnityEngine.Object o)
		{
			// A Unity object prints its name, or none when it compares equal to null.
			return o == null ? "none" : o.name;
		}
		// Dictionaries and other non-list collections show only a count; arrays and lists fall
		// through to the next branch.
		if (value is ICollection collection && !(value is Array) && !(value is IList))
		{
			return collection.Count + " entries";
		}
		if (value is IEnumerable items && !(value is string))
		{
			// Elements are formatted recursively, so startTitlesID prints "[20, 21]"; strings are
			// excluded so they print whole instead of as characters.
			return "[" + string.Join(", ", items.Cast<object>().Select(Value)) + "]";
		}
		return value == null ? "none" : value.ToString();
	}

	//------------------------------
	//---------- Scenes ------------
	//------------------------------

	static void BuildMenu()
	{
		// The language buttons capture this TextDictionary, so each menu load binds its buttons to
		// the settings object made in that load.
		TextDictionary texts = Settings().GetComponent<TextDictionary>();

		GameObject camera = Make("MainCamera", 0f, 1f, -10f, null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		MenuScript menu = camera.AddComponent<MenuScript>();
		menu.music = Clip("menu_theme");
		camera.AddComponent<LockCursor>();

		GameObject canvas = Ui("MainMenuCanvas", null);
		canvas.AddComponent<Canvas>();
		GameObject mainMenu = Ui("MainMenu", canvas.transform);
		// Each number is the label's guiMessageId; both back buttons share 14.
		Button("NewGameButton", mainMenu, 10, menu.LoadMainScene);
		Button("SettingsButton", mainMenu, 11, menu.ShowSettings);
		Button("CreditsButton", mainMenu, 12, menu.ShowCredits);
		Button("QuitButton", mainMenu, 13, menu.QuitGame);
		GameObject settingsPanel = Ui("Settings", canvas.transform);
		Button("CzechButton", settingsPanel, 25, () => texts.SwitchLanguage(0));
		Button("EnglishButton", settingsPanel, 26, () => texts.SwitchLanguage(1));
		Button("SettingsBackButton", settingsPanel, 14, menu.ShowMainMenu);
		GameObject credits = Ui("Credits", canvas.transform);
		Button("CreditsBackButton", credits, 14, menu.ShowMainMenu);

		GameObject loading = Ui("LoadingCanvas", null);
		// The loading canvas starts disabled with a bar 0 wide and 20 high.
		loading.AddComponent<Canvas>().enabled = false;
		Label("LoadingText", loading, 1);
		Ui("progressBar", loading.transform).GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 20f);
	}

	// The settings object that the menu makes and every scene keeps.
	public static GameObject Settings()
	{
		// Made while the menu builds, so it is registered with the menu's objects; the tag is
		// "gameSettings".
		GameObject settings = Make("GameSettings", 0f, 0f, 0f, null, "gameSettings");
		settings.AddComponent<GameSettings>();
		settings.AddComponent<TextDictionary>();
		settings.AddComponent<DDOSettings>();
		settings.AddComponent<CheckDoubles>();
		return settings;
	}

	static void BuildUnderground()
	{
		Hero();
		Gui();
		// The exit object is named ToMain here and ToUnderground in the main scene, and carries
		// the LoadScene script either way.
		World("ToMain");
		GameObject titles = Make("StartTitles", 0f, 0f, 0f);
		titles.AddComponent<Animator>();
		ShowTitles showTitles = titles.AddComponent<ShowTitles>();
		showTitles.showStartTitles = true;
		showTitles.showEndTitles = true;
		Make("UndergroundAmbience", 0f, 0f, 0f).AddComponent<DDOUnderground>();
		Make("CoffeMachineTrigger", 0f, 0f, 0f).AddComponent<CoffeMachineTrigger>();
		Things();
	}

	static void BuildMain()
	{
		// The main scene has only the hero, the GUI and the world: no titles, items or machines.
		Hero();
		Gui();
		World("ToUnderground");
	}

	// The DDO holder of dropped items, the floor and the trigger that loads the other scene.
	static void World(string exit)
	{
		Make("DDO", 0f, 0f, 0f).AddComponent<DDOMainscene>();
		// A 100 x 1 x 100 box centred at y -0.5, so its top is at y 0.
		Box(Make("Floor", 0f, -0.5f, 0f), 100f, 1f, 100f);
		// The exit's 2 m box is centred 1 m up, so it stands on the floor 20 m behind the start.
		GameObject door = Make(exit, 0f, 1f, -20f);
		Box(door, 2f, 2f, 2f);
		door.AddComponent<LoadScene>();
	}

	public static void Hero()
	{
		// Just above the floor top at 0; SpawnPoint below takes this as both its awake point and
		// its only important point.
		GameObject start = Make("PlayerStart", 0f, 0.05f, 0f);
		GameObject player = Make("Player", 0f, 0f, 0f, null, "Player");
		player.AddComponent<Inventory>();
		// Four AudioSources are on the player before SoundControl is added.
		for (int i = 0; i < 4; i++)
		{
			player.AddComponent<AudioSource>();
		}
		SoundControl sound = player.AddComponent<SoundControl>();
		// Clips are placed by position in these arrays, so reordering changes which clip sits at
		// each index.
		sound.heroClips = new[] { Clip("breath"), Clip("cough"), Clip("voice_start"), Clip("jump"), Clip("land"), Clip("hover") };
		sound.themesTracks = new[] { Clip("main_theme"), Clip("underground_theme") };
		player.AddComponent<LookSwitcher>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<MouseLook>();
		MovingSound steps = player.AddComponent<MovingSound>();
		steps.defaultWalk = new[] { Clip("step_walk"), Clip("step_run") };
		steps.metalWalk = new[] { Clip("metal_walk"), Clip("metal_run") };
		steps.carpetWalk = new[] { Clip("carpet_walk") };
		SpawnPoint spawn = player.AddComponent<SpawnPoint>();
		spawn.awake = start.transform;
		spawn.importantPoints = new[] { start.transform };
		player.AddComponent<Animator>();
		// A 2 m tall collider centred 0.9 m up spans from 0.1 m below the player's origin to 1.9 m
		// above it.
		Box(player, 0.6f, 2f, 0.6f).center = new Vector3(0f, 0.9f, 0f);
		player.AddComponent<DDOHero>();

		// Child of the player at eye height 1.6 m; the heroCamera tag is what Look finds.
		GameObject camera = Make("HeroCamera", 0f, 1.6f, 0f, player.transform, "heroCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<HeroActions>();
		camera.AddComponent<KeyboardControl>();
		camera.AddComponent<MouseLook>();
		camera.AddComponent<DepthOfField>().enabled = false;
		camera.AddComponent<Blur>().enabled = false;
		camera.AddComponent<LockCursor>();

		GameObject flashlight = Make("Flashlight", 0f, 0f, 0.2f, camera.transform);
		flashlight.AddComponent<Light>();
		FlashLightControl control = flashlight.AddComponent<FlashLightControl>();
		control.flashLightId = 0;
		control.flashOn = Clip("flash_on");
		control.flashOff = Clip("flash_off");
	}

	public static void Gui()
	{
		GameObject gui = Make("GUI", 0f, 0f, 0f);
		gui.AddComponent<DDOGui>();

		GameObject inGameGui = Ui("InGameGui", gui.transform, "inGameGui");
		inGameGui.AddComponent<Canvas>();
		inGameGui.AddComponent<Animator>();
		GameObject itemTextGui = Ui("ItemTextGui", inGameGui.transform);
		GameObject itemText = Ui("ItemText", itemTextGui.transform);
		itemText.AddComponent<Text>();
		itemText.AddComponent<GuiTextScroll>();
		itemText.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 400f);
		// Deactivated after its child is built, so ItemText starts inside an inactive parent.
		itemTextGui.SetActive(false);
		Ui("itemTitleSwitcher", inGameGui.transform).SetActive(false);

		// Uses a TextMesh on a plain Transform, unlike the canvas texts around it.
		GameObject messages = Make("MessageTextArea", 0f, 0f, 0f, gui.transform, "messageTextArea");
		messages.AddComponent<TextMesh>();
		messages.AddComponent<TextMessage>();

		GuiControl control = Make("GuiControl", 0f, 0f, 0f, gui.transform, "guiControl").AddComponent<GuiControl>();

		GameObject menuCanvas = Ui("InGameMenuCanvas", gui.transform);
		menuCanvas.AddComponent<Canvas>();
		InGameMenu menu = menuCanvas.AddComponent<InGameMenu>();
		GameObject controlPanel = Ui("ControlPanel", menuCanvas.transform);
		// The indices 1 and 0 given to subPanelSwitcher match the order of subPanel in the first
		// GuiWindow below: controlPanel is 0 and settingsPanel 1.
		Button("ResumeButton", controlPanel, 24, control.canvasClose);
		Button("OptionsButton", controlPanel, 11, () => control.subPanelSwitcher(1));
		Button("BackToMenuButton", controlPanel, 14, menu.BackToMenu);
		Button("QuitGameButton", controlPanel, 13, menu.QuitApplication);
		GameObject settingsPanel = Ui("SettingsPanel", menuCanvas.transform);
		// Start values are 1, 1 and 15; the callbacks are not attached to the sliders, so only the
		// set command runs them.
		Slider("SoundSlider", settingsPanel, 15, 1f, menu.VolumeSound);
		Slider("MusicSlider", settingsPanel, 16, 1f, menu.VolumeMusic);
		Slider("SensitivitySlider", settingsPanel, 17, 15f, menu.MouseSensitivity);
		GameObject language = Label("LanguageDropdown", settingsPanel, 18);
		Dropdown dropdown = language.AddComponent<Dropdown>();
		// Keyed by the object that holds the Dropdown, so "set LanguageDropdown 1" changes the
		// index and then passes the dropdown itself to ChangeLanguage.
		wired[language] = () => menu.ChangeLanguage(dropdown);
		Button("OptionsBackButton", settingsPanel, 14, () => control.subPanelSwitcher(0));
		menu.controlMenu = controlPanel;
		menu.settingsMenu = settingsPanel;
		// Deactivated only after its panels and wiring are complete.
		menuCanvas.SetActive(false);

		GameObject windowCanvas = Ui("InventoryCanvas", gui.transform);
		windowCanvas.AddComponent<Canvas>();
		GameObject inventoryPanel = Ui("InventoryPanel", windowCanvas.transform);
		inventoryPanel.AddComponent<InventoryMenu>();
		GameObject notesPanel = Ui("NotesPanel", windowCanvas.transform);
		notesPanel.AddComponent<NotesMenu>();
		for (int i = 1; i <= 4; i++)
		{
			// Slot and note objects are numbered 1 to 4, but every child is named "Label", so Find
			// by that name returns the first slot's.
			GameObject slot = Ui("InventorySlot" + i, inventoryPanel.transform, "inventorySlot");
			slot.AddComponent<Image>();
			slot.AddComponent<Button>();
			Ui("Label", slot.transform).AddComponent<Text>();
			GameObject noteSlot = Ui("NoteSlot" + i, notesPanel.transform, "noteSlot");
			noteSlot.AddComponent<Button>();
			Ui("Label", noteSlot.transform).AddComponent<Text>();
		}
		Ui("ItemDetailImage", inventoryPanel.transform).AddComponent<Image>();
		Ui("ItemDetailTitle", inventoryPanel.transform).AddComponent<Text>();
		Ui("ItemDetailDescription", inventoryPanel.transform).AddComponent<Text>();
		Label("Placeholder", inventoryPanel, 19);
		Ui("NoteTitle", notesPanel.transform).AddComponent<Text>();
		Ui("NoteDescription", notesPanel.transform).AddComponent<Text>();
		Ui("NoteHint", notesPanel.transform).AddComponent<Text>();
		windowCanvas.SetActive(false);

		// Window 0 is the in-game menu and window 1 the inventory with its notes.
		control.allGuiWindows = new List<GuiWindow>
		{
			new GuiWindow { canvas = menuCanvas, subPanel = new[] { controlPanel, settingsPanel } },
			new GuiWindow { canvas = windowCanvas, subPanel = new[] { inventoryPanel, notesPanel } }
		};

		GameObject titles = Ui("Titles", gui.transform, "titles");
		titles.AddComponent<Animator>();
		TitlesAnimation animation = titles.AddComponent<TitlesAnimation>();
		animation.startTitlesID = new[] { 20, 21 };
		animation.endTitlesID = new[] { 22 };
		Ui("TitleText", titles.transform).AddComponent<Text>();
	}

	// The things of the underground to look at, take, explore and open.
	static void Things()
	{
		GameObject sign = Make("Sign", -3f, 2.5f, 8f);
		sign.AddComponent<MeshRenderer>();
		sign.AddComponent<TextureSwitcher>().textures = new[] { new Texture2D { name = "sign_cz" }, new Texture2D { name = "sign_en" } };
		GameObject radio = Make("Radio", 3f, 2.5f, 8f);
		radio.AddComponent<AudioSource>();
		radio.AddComponent<PlaySoundInTimeline>().audios = new[] { Clip("voice_start") };

		// The key's id 2 is the requiredItemId that the door's Condition checks.
		Item("Key", -12f, 2).AddComponent<AddToInventory>().takeSound = Clip("take_key");
		Item("FlashlightItem", -9f, 0).AddComponent<AddToInventory>().takeSound = Clip("take_flashlight");
		GameObject letter = Thing("Letter", -6f);
		letter.AddComponent<AddToNotes>().noteId = 0;
		letter.GetComponent<AddToNotes>().takeSound = Clip("take_note");
		// Unlike the letter, the diary is taken by walking into its 1 x 2 x 1 box, with isCollider
		// set; the enter command reaches it.
		GameObject diary = Make("Diary", 0f, 1f, -10f);
		Box(diary, 1f, 2f, 1f);
		AddToNotes walkInto = diary.AddComponent<AddToNotes>();
		walkInto.noteId = 1;
		walkInto.isCollider = true;
		Explore("Book", -3f, 10);
		Explore("Mug", 0f, 11);
		GameObject map = Thing("Map", 3f);
		map.AddComponent<ItemActionText>().setId = 110;
		map.AddComponent<HoverItem>();

		GameObject door = Thing("Door", 6f);
		// Widens the 0.2 m cube from Thing into a door-shaped 1 x 2 x 0.2 box.
		door.GetComponent<BoxCollider>().size = new Vector3(1f, 2f, 0.2f);
		Opener(door, "isOpen", 100, 101, "door_open", "door_close", "door_locked");
		Condition key = door.AddComponent<Condition>();
		key.requiredInventoryItem = true;
		key.requiredItemId = 2;
		key.removeItemAfterSuces = true;
		key.successMessageId = 102;
		key.failMessageId = 103;
		key.doneMessageId = 104;
		key.successSound = Clip("unlock");

		GameObject safe = Make("Safe", 9f, 1.5f, 5f);
		SafeOpen keypad = safe.AddComponent<SafeOpen>();
		keypad.beep = Clip("safe_beep");
		keypad.codeAccept = Clip("safe_accept");
		Opener(safe, "isOpen", 120, 121, "safe_open", null, "safe_locked");
		safe.AddComponent<Condition>();
		Make("SafeLabel", 0f, 0.5f, -0.3f, safe.transform).AddComponent<TextMesh>().text = "SAFE";
		Make("SafeDisplay", 0f, 0.3f, -0.3f, safe.transform).AddComponent<TextMesh>();
		for (int digit = 1; digit <= 6; digit++)
		{
			// Digits 1 to 6 form a 3 by 2 grid: x is -0.2, 0 or 0.2 from (digit - 1) % 3, and y is
			// 0.1 for 1 to 3 and -0.1 for 4 to 6; each object is named by its digit.
			Box(Make(digit.ToString(), (digit - 1) % 3 * 0.2f - 0.2f, digit <= 3 ? 0.1f : -0.1f, -0.3f, safe.transform, "safeNumber"), 0.1f, 0.1f, 0.1f);
		}
		Box(Make("SafeHandle", 0.4f, 0f, -0.3f, safe.transform, "safeOpener"), 0.1f, 0.1f, 0.1f);

		GameObject machine = Make("CoffeeMachine", 13f, 1.5f, 5f);
		CoffeMachineOpen coffee = machine.AddComponent<CoffeMachineOpen>();
		coffee.buttonBeep = Clip("coffee_beep");
		coffee.makeCoffe = Clip("coffee_pour");
		Opener(machine, "isOn", 130, 131, "coffee_on", null, null);
		machine.AddComponent<Condition>();
		string[] buttons = { "02", "19", "05", "8" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Four buttons 0.2 apart from x -0.3: -0.3, -0.1, 0.1 and 0.3, each named by its
			// string.
			Box(Make(buttons[i], i * 0.2f - 0.3f, 0f, -0.3f, machine.transform, "coffeMachineButton"), 0.1f, 0.1f, 0.1f);
		}
	}

	// An object to look at: its renderer and collider.
	public static GameObject Thing(string name, float x)
	{
		// Each look target is a 0.2 m cube 1.5 m up on the line z = 5.
		GameObject go = Make(name, x, 1.5f, 5f);
		go.AddComponent<MeshRenderer>();
		Box(go, 0.2f, 0.2f, 0.2f);
		return go;
	}

	static GameObject Item(string name, float x, int id)
	{
		GameObject go = Thing(name, x);
		go.AddComponent<ItemId>().setId = id;
		go.AddComponent<HoverItem>();
		return go;
	}

	// An item to explore, on a table whose top is just under it.
	static void Explore(string name, float x, int id)
	{
		GameObject go = Item(name, x, id);
		go.AddComponent<AudioSource>();
		ExploreItem explore = go.AddComponent<ExploreItem>();
		// Clip names are lower-cased, so Book gets "book_take" and "book_drop".
		explore.takeSound = Clip(name.ToLower() + "_take");
		explore.dropSound = Clip(name.ToLower() + "_drop");
		// A 0.9 m thick top centred at y 1 has its upper face at 1.45, 0.05 below the item's
		// centre.
		Box(Make(name + "Table", x, 1f, 5f), 1f, 0.9f, 2f);
	}

	static void Opener(GameObject go, string parameter, int successMessageId, int failMessageId, string open, string close, string locked)
	{
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		OpenDoor door = go.AddComponent<OpenDoor>();
		door.requiredCondition = true;
		door.startConditionName = parameter;
		door.SuccessMessageId = successMessageId;
		door.FailMessageId = failMessageId;
		door.openDoor = Clip(open);
		// A null clip name leaves that sound unset instead of making a clip.
		door.closeDoor = close == null ? null : Clip(close);
		door.lockedDoor = locked == null ? null : Clip(locked);
	}

	//------------------------------
	//---------- Helpers -----------
	//------------------------------

	public static GameObject Make(string name, float x, float y, float z, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		// Parent is set before the position, so x, y and z are local to the parent, or world
		// coordinates when it is null.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		// The tag changes only when one is given, so other objects keep the default tag.
		go.tag = tag ?? go.tag;
		return go;
	}

	static GameObject Ui(string name, Transform parent, string tag = null)
	{
		// UI objects get a RectTransform and no position.
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.parent = parent;
		go.tag = tag ?? go.tag;
		return go;
	}

	static GameObject Label(string name, GameObject parent, int guiMessageId)
	{
		GameObject go = Ui(name, parent.transform);
		go.AddComponent<Text>();
		go.AddComponent<GuiText>().guiMessageId = guiMessageId;
		return go;
	}

	static void Button(string name, GameObject parent, int guiMessageId, UnityAction onClick)
	{
		Label(name, parent, guiMessageId).AddComponent<Button>().onClick.AddListener(onClick);
	}

	static void Slider(string name, GameObject parent, int guiMessageId, float value, UnityAction onChange)
	{
		GameObject go = Label(name, parent, guiMessageId);
		// Setting the value here runs no callback; the callback is stored only in wired.
		go.AddComponent<Slider>().value = value;
		wired[go] = onChange;
	}

	public static BoxCollider Box(GameObject go, float x, float y, float z)
	{
		// Returned so callers can adjust the size or centre afterwards.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	public static AudioClip Clip(string name)
	{
		// A named clip without audio data; each call makes a new object, so the hero's and the
		// radio's "voice_start" are distinct clips.
		return new AudioClip { name = name };
	}
}
