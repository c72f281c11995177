/*
 * The designer components, each run in a layout of a few objects with the example's
 * hero, GUI and settings object.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds its own layout through Play.Layout, which resets the engine and starts a new
/// log, so Play.Heard and Play.Count only see lines from that test's run; the static text area read
/// by Message is shared, which fits with parallel runs being switched off for the assembly in Play.
/// </summary>
public class LayoutTests
{
	/// <summary>
	/// Makes a named object through Example.Thing, passing x on unchanged, and attaches a new T;
	/// the layouts give each object its own x, in steps of 3, so no two share a spot.
	/// </summary>
	static T Add<T>(string name, float x) where T : Component
	{
		return Example.Thing(name, x).AddComponent<T>();
	}

	/// <summary>
	/// A click is two commands, in this order: look at the named object, then press mouse button 0,
	/// so the press acts on whatever the look command has just aimed at.
	/// </summary>
	static void Click(string name)
	{
		Play.Do("look " + name, "press mouse 0");
	}

	/// <summary>
	/// Puts item id 2 into the hero's inventory; the layouts ask for id 2 in requiredItemId and
	/// checkInventoryItem, so this one call meets every item check in these tests.
	/// </summary>
	static void GiveKey()
	{
		Play.Get<Inventory>("Player").heroInventory.Add(2);
	}

	/// <summary>
	/// Reads the shared static text area, so it holds the last message shown by any component, and
	/// it is empty once a message has faded (see Messages).
	/// </summary>
	static string Message
	{
		get { return TextMessage.messageTextArea.text; }
	}

	[Fact]
	public void Conditions()
	{
		Play.Layout(() =>
		{
			Play.Base();
			// The gate needs item 2, takes it away on success, and has separate message ids for
			// success, failure and an already-done gate, plus a sound and a music change on
			// success.
			Condition gate = Add<Condition>("Gate", 0f);
			gate.requiredInventoryItem = true;
			gate.requiredItemId = 2;
			gate.removeItemAfterSuces = true;
			gate.successMessageId = 102;
			gate.failMessageId = 103;
			gate.doneMessageId = 104;
			gate.successSound = Example.Clip("unlock");
			gate.changeMusic = true;
			// The lever's checks pass only once the gate's condition has succeeded (asserted false
			// at the first check and true at the last).
			Condition lever = Add<Condition>("Lever", 3f);
			lever.requiredTargetsConditions = true;
			lever.targetsConditions = new[] { gate.gameObject };
			Condition zone = Add<Condition>("Zone", 6f);
			zone.isEnterTrigger = true;
			zone.successSound = Example.Clip("zone");
			// Entering the Plate object succeeds the Switch condition, and the Machine's
			// CoffeMachineAnim watches that same condition, which is why Machine turns enabled at
			// the end.
			Condition target = Add<Condition>("Switch", 9f);
			Add<RequiredColliderEnter>("Plate", 12f).targetCondition = target.gameObject;
			Add<ColliderCondition>("Corridor", 15f);
			// Archive starts disabled; ArchiveActive enables it when its zone is entered while
			// item 2 is held.
			HoverItem archive = Add<HoverItem>("Archive", 18f);
			archive.enabled = false;
			ArchiveActive archiveZone = Add<ArchiveActive>("ArchiveZone", 21f);
			archiveZone.Archive = archive.gameObject;
			archiveZone.checkInventoryItem = 2;
			HoverItem machine = Add<HoverItem>("Machine", 24f);
			machine.enabled = false;
			machine.gameObject.AddComponent<CoffeMachineAnim>().targetCondition = target.gameObject;
		});
		// The gate component is fetched once, so both success checks read the same instance across
		// clicks.
		Condition gateCondition = Play.Get<Condition>("Gate");
		Click("Gate");
		Assert.False(gateCondition.success);
		Assert.Equal("Potřebuji klíč.", Message);
		// Before the key, a failed click on the gate leaves the lever's condition false.
		Assert.False(Play.Get<Condition>("Lever").CheckAllConditionNoText());
		Play.Do("enter ArchiveZone");
		Assert.False(Play.Get<HoverItem>("Archive").enabled);

		GiveKey();
		Play.Do("enter ArchiveZone");
		Assert.True(Play.Get<HoverItem>("Archive").enabled);
		// After it succeeds, ArchiveActive is gone from ArchiveZone, so a later entry does
		// nothing.
		Assert.Null(Play.Get<ArchiveActive>("ArchiveZone"));
		Click("Gate");
		Assert.True(gateCondition.success);
		// The inventory is empty because removeItemAfterSuces took item 2 on success.
		Assert.Empty(Play.Get<Inventory>("Player").heroInventory);
		Assert.Equal("Klíč pasuje.", Message);
		Click("Gate");
		Assert.Equal("Dveře už jsou odemčené.", Message);
		// The second click only shows the done message; the unlock sound is heard once in all.
		Assert.Equal(1, Play.Count("Player: unlock"));
		// Six seconds of waiting follow the success before main_theme is counted once on Player, a
		// result of the gate's changeMusic.
		Play.Do("wait 6");
		Assert.Equal(1, Play.Count("Player: main_theme"));
		Assert.True(Play.Get<Condition>("Lever").CheckAllConditionNoText());

		// The three enter commands run in order in a single Play.Do.
		Play.Do("enter Zone", "enter Plate", "enter Corridor");
		Assert.True(Play.Get<Condition>("Zone").success);
		Assert.Contains("Player: zone", Play.Heard);
		Assert.True(Play.Get<Condition>("Switch").success);
		Assert.True(Play.Get<HoverItem>("Machine").enabled);
		Assert.True(Play.Get<ColliderCondition>("Corridor").isSuccess());
	}

	[Fact]
	public void ConditionActions()
	{
		Play.Layout(() =>
		{
			Play.Base();
			// The lid stands at (0, 3, 5) with its own Animator, as the target of the chest's
			// target animation.
			GameObject lid = Example.Make("Lid", 0f, 3f, 5f);
			lid.AddComponent<Animator>();
			InventoryCondition chest = Add<InventoryCondition>("Chest", 0f);
			chest.requiredItemId = 2;
			chest.removeItemAfterSuces = true;
			chest.gameObject.AddComponent<Animator>();
			ConditionActions actions = chest.gameObject.AddComponent<ConditionActions>();
			actions.PlayAnimation = true;
			actions.AnimationSuccessName = "open";
			actions.AnimationCompletedName = "shut";
			actions.repeatAnimation = true;
			actions.PlayTargetAnimation = true;
			actions.TargetAnimationObject = lid;
			actions.TargetAnimationName = "lift";
			actions.ActionText = true;
			actions.SuccessMessageId = 102;
			actions.FailMessageId = 103;
			actions.CompletedMessageId = 104;
			actions.PlaySound = true;
			actions.SuccessSound = Example.Clip("chest_ok");
			actions.FailSound = Example.Clip("chest_fail");
			// The corridor sits at x 20 with a ColliderCondition, and Console polls it because
			// autoUpdate is on.
			GameObject corridor = Example.Make("Corridor", 20f, 0f, 0f);
			corridor.AddComponent<ColliderCondition>();
			TargetsCondition console = Add<TargetsCondition>("Console", 3f);
			console.targetsItems = new[] { corridor };
			console.autoUpdate = true;
			console.gameObject.AddComponent<ConditionActions>();
			// The panel watches both the chest and the console, so it succeeds only after both
			// have.
			TargetsCondition panel = Add<TargetsCondition>("Panel", 6f);
			panel.targetsItems = new[] { chest.gameObject, console.gameObject };
			panel.autoUpdate = true;
			panel.gameObject.AddComponent<Animator>();
			ConditionActions lights = panel.gameObject.AddComponent<ConditionActions>();
			lights.PlayAnimation = true;
			lights.AnimationSuccessName = "lit";
			lights.PlaySound = true;
			lights.SuccessSound = Example.Clip("panel_ok");
		});
		Animator chestAnimator = Play.Get<Animator>("Chest");
		Click("Chest");
		Assert.Equal("Potřebuji klíč.", Message);
		Assert.Contains("Player: chest_fail", Play.Heard);
		Assert.False(chestAnimator.GetBool("open"));

		// From here FailSound is null, so the remaining clicks run ConditionActions with no fail
		// clip set.
		Play.Get<ConditionActions>("Chest").FailSound = null;
		GiveKey();
		Click("Chest");
		Assert.True(Play.Get<InventoryCondition>("Chest").isSuccess());
		Assert.Empty(Play.Get<Inventory>("Player").heroInventory);
		Assert.True(chestAnimator.GetBool("open"));
		Assert.True(Play.Get<Animator>("Lid").GetBool("lift"));
		Assert.Equal("Klíč pasuje.", Message);
		Assert.Contains("Player: chest_ok", Play.Heard);
		Click("Chest");
		Assert.Equal("Dveře už jsou odemčené.", Message);
		// With repeatAnimation on, each later click flips between the completed name and the
		// success name: the second click sets shut and clears open.
		Assert.True(chestAnimator.GetBool("shut"));
		Assert.False(chestAnimator.GetBool("open"));
		Click("Chest");
		Assert.True(chestAnimator.GetBool("open"));
		Assert.False(chestAnimator.GetBool("shut"));
		// chest_ok is counted 3 times, one for each of the three clicks made after the key was
		// given.
		Assert.Equal(3, Play.Count("Player: chest_ok"));

		// Panel is still false because Console has not succeeded yet.
		Assert.False(Play.Get<TargetsCondition>("Panel").success);
		// The 0.04 s wait gives the autoUpdate polling frames in which to see the corridor's
		// change.
		Play.Do("enter Corridor", "wait 0.04");
		Assert.True(Play.Get<TargetsCondition>("Console").success);
		Assert.True(Play.Get<Animator>("Panel").GetBool("lit"));
		// Once the panel has succeeded, its autoUpdate is off, and panel_ok is heard only once.
		Assert.False(Play.Get<TargetsCondition>("Panel").autoUpdate);
		Assert.Equal(1, Play.Count("Player: panel_ok"));
	}

	/// <summary>
	/// A PlayAnimation whose start parameter is given by name, with its own Animator; Bool reads
	/// that Animator's bool parameter.
	/// </summary>
	static PlayAnimation Animated(string name, float x, string parameter)
	{
		PlayAnimation play = Add<PlayAnimation>(name, x);
		play.startConditionName = parameter;
		play.gameObject.AddComponent<Animator>();
		return play;
	}

	static bool Bool(string name, string parameter)
	{
		return Play.Get<Animator>(name).GetBool(parameter);
	}

	[Fact]
	public void Animations()
	{
		Play.Layout(() =>
		{
			Play.Base();
			PlayAnimation cupboard = Animated("Cupboard", 0f, "open");
			// The cupboard is moved to z -5 and is opened only through Handle at x 42, and it
			// needs item 2 through its own Condition.
			cupboard.transform.position = new Vector3(0f, 0f, -5f);
			PlayTargetAnimation handle = Add<PlayTargetAnimation>("Handle", 42f);
			handle.targetAnimation = cupboard.gameObject;
			handle.startConditionName = "open";
			cupboard.requiredItemInInventory = true;
			// Two clips and two AudioSources let PlaySound and PlaySecondSound put clips on
			// different sources.
			cupboard.clip = new[] { Example.Clip("creak"), Example.Clip("bang") };
			cupboard.gameObject.AddComponent<AudioSource>();
			cupboard.gameObject.AddComponent<AudioSource>();
			Condition key = cupboard.gameObject.AddComponent<Condition>();
			key.requiredInventoryItem = true;
			key.requiredItemId = 2;
			PlayAnimation drawer = Animated("Drawer", 3f, "open");
			drawer.requiredThisCondition = true;
			drawer.gameObject.AddComponent<Condition>();
			// The valve holds both a Condition and a TargetsCondition; the test later opens the
			// hatch by setting the TargetsCondition's success.
			GameObject valve = Example.Make("Valve", 0f, 0f, -5f);
			valve.AddComponent<Condition>();
			valve.AddComponent<TargetsCondition>();
			PlayAnimation hatch = Animated("Hatch", 6f, "open");
			hatch.requiredObjectCondition = true;
			hatch.objectCondition = valve;
			PlayAnimation cabinet = Animated("Cabinet", 9f, "open");
			cabinet.requiredChildCondition = true;
			// Lock is a child of the cabinet, so its Condition serves the cabinet's
			// requiredChildCondition.
			Example.Make("Lock", 0f, 0f, -1f, cabinet.transform).AddComponent<Condition>();
			// Shelf has no requirement, so it is the only one that opens on the first click.
			Animated("Shelf", 12f, "open");
			// Vent is never clicked: it is started by its Condition, which follows the drawer's
			// condition.
			PlayAnimation vent = Animated("Vent", 15f, "open");
			vent.conditionStarter = true;
			Condition ventCondition = vent.gameObject.AddComponent<Condition>();
			ventCondition.requiredTargetsConditions = true;
			ventCondition.targetsConditions = new[] { drawer.gameObject };
			StopAnimation fan = Add<StopAnimation>("Fan", 18f);
			fan.stopConditionName = "stop";
			fan.gameObject.AddComponent<Animator>();
			PlayTargetAnimation button = Add<PlayTargetAnimation>("Button", 21f);
			// Stage is aimed at by five different triggers, and each one sets its own parameter on
			// Stage's Animator.
			button.targetAnimation = Animated("Stage", 40f, "idle").gameObject;
			button.startConditionName = "spin";
			PlayTargetAnimation tripwire = Add<PlayTargetAnimation>("Tripwire", 24f);
			tripwire.targetAnimation = button.targetAnimation;
			tripwire.isCollider = true;
			tripwire.startConditionName = "fall";
			PlayTargetAnimation remote = Add<PlayTargetAnimation>("Remote", 27f);
			remote.targetAnimation = button.targetAnimation;
			remote.directAnimation = true;
			remote.startConditionName = "glow";
			PlayTargetAnimation sensor = Add<PlayTargetAnimation>("Sensor", 30f);
			sensor.targetAnimation = button.targetAnimation;
			sensor.conditionStart = true;
			sensor.startConditionName = "beep";
			sensor.gameObject.AddComponent<Condition>();
			PlayAnimationFromTimeline timeline = Add<PlayAnimationFromTimeline>("Timeline", 33f);
			timeline.targetAnimation = button.targetAnimation;
			Add<Flashes>("FlashZone", 36f).startConditionName = "flash";
			Add<Flashes>("Flasher", 39f).startConditionName = "blind";
		});
		Click("Handle");
		Click("Drawer");
		Click("Hatch");
		Click("Cabinet");
		// Before the key and the conditions, none of the five sets open.
		Assert.DoesNotContain(new[] { "Cupboard", "Drawer", "Hatch", "Cabinet", "Vent" }, name => Bool(name, "open"));
		Click("Shelf");
		Assert.True(Bool("Shelf", "open"));

		GiveKey();
		// Each requirement is met in a different way: the inventory, the drawer's own condition,
		// the valve's success flag and the child lock.
		Play.Get<Condition>("Drawer").setCondition(true);
		Play.Get<TargetsCondition>("Valve").success = true;
		Play.Get<Condition>("Lock").setCondition(true);
		Click("Handle");
		Click("Drawer");
		Click("Hatch");
		Click("Cabinet");
		Assert.All(new[] { "Cupboard", "Drawer", "Hatch", "Cabinet", "Vent" }, name => Assert.True(Bool(name, "open")));
		// Once the vent has started, conditionStarter is switched off, so it runs only once.
		Assert.False(Play.Get<PlayAnimation>("Vent").conditionStarter);

		PlayAnimation cupboard = Play.Get<PlayAnimation>("Cupboard");
		cupboard.PlayOnEvent("shake");
		Assert.True(Bool("Cupboard", "shake"));
		cupboard.PlaySound(1);
		cupboard.PlaySecondSound(0);
		Assert.Contains("Cupboard: bang", Play.Heard);
		// PlaySound(1) gives clip 1, bang, to the first source, and PlaySecondSound(0) gives clip
		// 0, creak, to the second.
		Assert.Equal(new[] { "bang", "creak" }, Play.Named("Cupboard").GetComponents<AudioSource>().Select(s => s.clip.name));
		cupboard.DisableAnimator();
		// DisableAnimator removes the Animator component, so Get returns null.
		Assert.Null(Play.Get<Animator>("Cupboard"));

		Click("Fan");
		Assert.True(Bool("Fan", "stop"));
		Click("Button");
		// The tripwire fires on enter, the remote through a method call, and the timeline through
		// a call that names the parameter, dance.
		Play.Do("enter Tripwire", "call Remote PlayDirectAnimation", "call Timeline PlayTargetAnimation dance");
		// Sensor waits for its Condition; only after the condition is set and 0.02 s have passed
		// does beep appear.
		Assert.False(Bool("Stage", "beep"));
		Play.Get<Condition>("Sensor").setCondition(true);
		Play.Do("wait 0.02");
		Assert.All(new[] { "spin", "fall", "glow", "dance", "beep" }, parameter => Assert.True(Bool("Stage", parameter)));
		// The tripwire disables itself after it fires.
		Assert.False(Play.Get<PlayTargetAnimation>("Tripwire").enabled);

		// Both Flashes set their parameters on the Player's Animator, and FlashZone's component is
		// removed after the enter.
		Play.Do("enter FlashZone", "call Flasher StartFlash");
		Assert.True(Bool("Player", "flash"));
		Assert.True(Bool("Player", "blind"));
		Assert.Null(Play.Get<Flashes>("FlashZone"));
	}

	/// <summary>
	/// A PlaySound with one clip and one AudioSource of its own.
	/// </summary>
	static PlaySound Sound(string name, float x, string clip)
	{
		PlaySound sound = Add<PlaySound>(name, x);
		sound.clip = Example.Clip(clip);
		sound.gameObject.AddComponent<AudioSource>();
		return sound;
	}

	[Fact]
	public void Sounds()
	{
		Play.Layout(() =>
		{
			Play.Base();
			// The bell plays once even though it is clicked twice.
			Sound("Bell", 0f, "bell");
			PlaySound gong = Sound("Gong", 3f, "gong");
			// The gong loops with a 0.5 s delay, and it is counted once for each of its two
			// clicks.
			gong.isLooping = true;
			gong.delay = 0.5f;
			PlaySound chime = Sound("Chime", 6f, "chime");
			chime.requiredItemInInventory = true;
			chime.transform.position = new Vector3(6f, 0f, -5f);
			Condition key = chime.gameObject.AddComponent<Condition>();
			key.requiredInventoryItem = true;
			key.requiredItemId = 2;
			// ChimeButton at x 30 plays the chime, but only while the Condition with item 2 on the
			// chime holds.
			Add<PlayTargetSound>("ChimeButton", 30f).targetSound = chime.gameObject;
			PlaySound horn = Sound("Horn", 9f, "horn");
			horn.requiredObjectCondition = true;
			horn.objectCondition = Example.Make("Switch", 0f, 0f, -5f);
			horn.objectCondition.AddComponent<Condition>();
			// The siren is placed at x 40 and played from a click on Speaker and from entering
			// SirenZone: it is heard twice and no error line appears.
			PlaySound siren = Sound("Siren", 40f, "siren");
			siren.isLooping = true;
			Add<PlayTargetSound>("Speaker", 12f).targetSound = siren.gameObject;
			PlayTargetSound zone = Add<PlayTargetSound>("SirenZone", 15f);
			zone.targetSound = siren.gameObject;
			zone.isCollider = true;
			GameObject robot = Example.Make("Robot", 0f, 0f, -5f);
			robot.AddComponent<AudioSource>();
			robot.AddComponent<AudioSource>();
			robot.AddComponent<PlayAnimationSound>().audios = new[] { Example.Clip("whirr"), Example.Clip("beep") };
			GameObject radio = Example.Make("Radio", 0f, 0f, -5f);
			radio.AddComponent<AudioSource>();
			radio.AddComponent<PlaySoundInTimeline>().audios = new[] { Example.Clip("voice_start") };
			Add<PlayMusic>("MusicZone", 18f).musicNum = 0;
			Add<PlayMusic>("MusicBox", 21f);
			Add<PlayVoice>("VoiceZone", 24f).voiceNum = 2;
			Add<PlayVoice>("Voice", 27f);
			// The jukebox has three AudioSources and survives the load of main through
			// DontDestroyOnLoad.
			GameObject jukebox = Example.Make("Jukebox", 0f, 0f, -5f);
			for (int i = 0; i < 3; i++)
			{
				jukebox.AddComponent<AudioSource>();
			}
			ChangeMusic music = jukebox.AddComponent<ChangeMusic>();
			music.undergroundSceneMusic = Example.Clip("deep");
			music.mainSceneMusic = Example.Clip("city");
			music.delay = 1f;
			Object.DontDestroyOnLoad(jukebox);
		}, "underground");
		Click("Bell");
		Click("Bell");
		Assert.Equal(1, Play.Count("Bell: bell"));
		Click("Gong");
		Click("Gong");
		Assert.Equal(2, Play.Count("Gong: gong after 0.5 s"));
		Click("ChimeButton");
		Click("Horn");
		// DoesNotContain on a string checks for a substring anywhere in the log.
		Assert.DoesNotContain("chime", Play.Heard);
		Assert.DoesNotContain("horn", Play.Heard);
		GiveKey();
		Play.Get<Condition>("Switch").setCondition(true);
		Click("ChimeButton");
		Click("Horn");
		Assert.Contains("Chime: chime", Play.Heard);
		Assert.Contains("Horn: horn", Play.Heard);
		Click("Speaker");
		Play.Do("enter SirenZone");
		Assert.Equal(2, Play.Count("Siren: siren"));
		Assert.DoesNotContain("[error]", Play.Heard);

		Play.Get<PlayAnimationSound>("Robot").PlayAnimSound(1, 1);
		AudioSource[] robot = Play.Named("Robot").GetComponents<AudioSource>();
		// PlayAnimSound(1, 1) plays clip 1 on source 1 and leaves source 0 silent.
		Assert.True(robot[1].isPlaying && robot[1].clip.name == "beep" && !robot[0].isPlaying);
		PlaySoundInTimeline radio = Play.Get<PlaySoundInTimeline>("Radio");
		radio.PlayAnimSound(0);
		Assert.Contains("Radio: voice_start", Play.Heard);
		radio.StopAnimSound(0);
		Assert.Null(Play.Get<AudioSource>("Radio").clip);

		// As the asserts show, hero source 0 carries music and source 3 carries voice.
		AudioSource[] hero = Play.Named("Player").GetComponents<AudioSource>();
		Play.Do("enter MusicZone");
		Assert.Equal("main_theme", hero[0].clip.name);
		// The MusicZone object is destroyed after it is entered.
		Assert.Null(Play.Named("MusicZone"));
		// Music number 1 is underground_theme and 0 is main_theme, as the asserts show; voice
		// numbers 2 and 1 give voice_start and cough.
		Play.Do("call MusicBox PlayMusicClip 1");
		Assert.Equal("underground_theme", hero[0].clip.name);
		Play.Do("enter VoiceZone");
		Assert.Equal("voice_start", hero[3].clip.name);
		Play.Do("call Voice PlayHeroVoice 1");
		Assert.Equal("cough", hero[3].clip.name);

		AudioSource[] jukebox = Play.Named("Jukebox").GetComponents<AudioSource>();
		Assert.Contains("Jukebox: deep after 1 s", Play.Heard);
		Play.Get<ChangeMusic>("Jukebox").ChangeSound(Example.Clip("ding"));
		Assert.Equal("ding", jukebox[0].clip.name);

		SoundControl control = Play.Get<SoundControl>("Player");
		control.ChangeMusic(0);
		Play.Do("wait 1");
		// The change fades: 1 s in, the volume is below 1 and the old clip is still set; 6 s in,
		// main_theme plays at volume 1.
		Assert.True(hero[0].volume < 1f);
		Assert.Equal("underground_theme", hero[0].clip.name);
		Play.Do("wait 5");
		Assert.Equal("main_theme", hero[0].clip.name);
		Assert.Equal(1f, hero[0].volume);
		Assert.True(hero[0].isPlaying);

		// After main loads, one frame puts mainSceneMusic, city, on the jukebox's third source.
		Application.LoadLevel("main");
		Engine.Frame();
		Assert.Equal("city", jukebox[2].clip.name);
	}

	[Fact]
	public void Footsteps()
	{
		Play.Layout(() =>
		{
			// There is no GUI or settings object here: only the hero and three floors of 10 by 1
			// by 10 at x 0, 20 and 40, the outer two made with an extra string argument.
			Example.Hero();
			Example.Box(Example.Make("MetalFloor", 20f, -0.5f, 0f, null, "metalSound"), 10f, 1f, 10f);
			Example.Box(Example.Make("Carpet", 40f, -0.5f, 0f, null, "carpetSound"), 10f, 1f, 10f);
			Example.Box(Example.Make("Floor", 0f, -0.5f, 0f), 10f, 1f, 10f);
		});
		// The Player's second AudioSource is the one that plays footsteps.
		AudioSource steps = Play.Named("Player").GetComponents<AudioSource>()[1];
		// A Vertical axis of 0.5 gives walking steps and 1 gives running steps, each heard once
		// within 0.1 s.
		Play.Do("axis Vertical 0.5", "wait 0.1");
		Assert.Equal(1, Play.Count("Player: step_walk"));
		Play.Do("axis Vertical 1", "wait 0.1");
		Assert.Equal(1, Play.Count("Player: step_run"));
		Assert.True(steps.isPlaying);
		Play.Do("axis Vertical 0", "wait 0.1");
		Assert.False(steps.isPlaying);
		// The player is set at y 0.05 over the metal floor, and the steps there use the metal
		// clips.
		Play.Named("Player").transform.position = new Vector3(20f, 0.05f, 0f);
		Play.Do("axis Vertical 0.5", "wait 0.1", "axis Vertical 1", "wait 0.1");
		Assert.Contains("Player: metal_walk", Play.Heard);
		Assert.Contains("Player: metal_run", Play.Heard);
		Play.Named("Player").transform.position = new Vector3(40f, 0.05f, 0f);
		// On the carpet only carpet_walk is checked, after the axis goes from 0 to 1.
		Play.Do("axis Vertical 0", "wait 0.1", "axis Vertical 1", "wait 0.1");
		Assert.Contains("Player: carpet_walk", Play.Heard);
		Play.Named("Player").transform.position = new Vector3(0f, 0.05f, 0f);
		Play.Do("wait 0.1");
		// Back on the plain floor with the axis still at 1, a second step_run is counted.
		Assert.Equal(2, Play.Count("Player: step_run"));
	}

	[Fact]
	public void Messages()
	{
		Play.Layout(() =>
		{
			Play.Base();
			Add<ShowMessageInTextarea>("Sign", 0f).messages = 1;
			ShowMessageInTextarea story = Add<ShowMessageInTextarea>("Story", 3f);
			story.messages = 101;
			story.messageType = ShowMessageInTextarea.MessageTypes.storyMessage;
			story.takeSound = Example.Clip("paper");
			Add<ShowMessageInTimeline>("Timeline", 6f).messages = new[] { 100, 102 };
		});
		// Shown at time 0: at 4.5 s the text is fully opaque, at 5.7 s it is partly faded, and at
		// 6.2 s it is cleared with alpha back at 1.
		Play.Get<TextMessage>("MessageTextArea").ShowTextMessage("Ahoj");
		Play.Do("wait 4.5");
		Assert.Equal("Ahoj", Message);
		Assert.Equal(1f, TextMessage.messageTextArea.color.a);
		Play.Do("wait 1.2");
		Assert.InRange(TextMessage.messageTextArea.color.a, 0.01f, 0.99f);
		Play.Do("wait 0.5");
		Assert.Equal(string.Empty, Message);
		Assert.Equal(1f, TextMessage.messageTextArea.color.a);

		// The direct Engine.Enter of Story and Sign leaves Sign in place, while the player's enter
		// below removes it.
		Engine.Enter(Play.Named("Story"), Play.Named("Sign"));
		Assert.NotNull(Play.Named("Sign"));
		Play.Do("enter Sign");
		Assert.Equal("Načítání...", Message);
		Assert.Null(Play.Named("Sign"));
		Play.Do("enter Story");
		Assert.Equal("Dveře jsou zamčené.", Message);
		Assert.Contains("Player: paper", Play.Heard);
		// ShowMessage 1 picks index 1 of the timeline's ids, that is 102.
		Play.Do("call Timeline ShowMessage 1");
		Assert.Equal("Klíč pasuje.", Message);
	}

	[Fact]
	public void VisualEffectsAndScreen()
	{
		Play.Layout(() =>
		{
			GameObject lamp = Example.Make("Lamp", 0f, 0f, 0f);
			lamp.AddComponent<Light>();
			lamp.AddComponent<LightBlinking>();
			TextureSprites tiles = Example.Make("Tiles", 0f, 0f, 0f).AddComponent<TextureSprites>();
			tiles.gameObject.AddComponent<MeshRenderer>();
			tiles.totalColumns = 4;
			tiles.totalRows = 2;
			tiles.currentTile = 6;
			GameObject scroll = new GameObject("Scroll", typeof(RectTransform));
			// With a sizeDelta height of 1, the scroll's limits are checked below.
			scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 1f);
			scroll.AddComponent<GuiTextScroll>();
			Example.Make("Screen", 0f, 0f, 0f).AddComponent<ToggleFullscreen>();
		});
		RectTransform text = Play.Get<RectTransform>("Scroll");
		Play.Do("axis Mouse ScrollWheel -0.1");
		// A wheel step of -0.1 moves the text to y 5 and +0.1 brings it back to 0, compared to 3
		// decimals.
		Assert.Equal(5f, text.localPosition.y, 3);
		Play.Do("axis Mouse ScrollWheel 0.1", "axis Mouse ScrollWheel 0");
		Assert.Equal(0f, text.localPosition.y, 3);
		// With the wheel at 0, the text drifts to between 1 and 1.2 within 3 s and then stays put;
		// RevertText sets it to 0.
		Play.Do("wait 3");
		float end = text.localPosition.y;
		Assert.InRange(end, 1f, 1.2f);
		Play.Do("wait 1");
		Assert.Equal(end, text.localPosition.y);
		Play.Get<GuiTextScroll>("Scroll").RevertText();
		Assert.Equal(0f, text.localPosition.y);

		Light lamp = Play.Get<Light>("Lamp");
		HashSet<float> seen = new HashSet<float>();
		// Over 150 frames the intensity stays within 0 and 1 and takes more than one value.
		for (int i = 0; i < 150; i++)
		{
			Engine.Frame();
			Assert.InRange(lamp.intensity, 0f, 1f);
			seen.Add(lamp.intensity);
		}
		Assert.True(seen.Count > 1);

		Material tile = Play.Get<Renderer>("Tiles").material;
		// The scale is 1/columns by 1/rows: 1/4 = 0.25 and 1/2 = 0.5; for tile 6 the offset is
		// asserted as (0.25, 0).
		Assert.Equal(new Vector2(0.25f, 0.5f), tile.mainTextureScale);
		Assert.Equal(new Vector2(0.25f, 0f), tile.mainTextureOffset);

		// Each press of p toggles full screen.
		Play.Do("press p");
		Assert.True(Screen.fullScreen);
		Play.Do("press p");
		Assert.False(Screen.fullScreen);
	}

	[Fact]
	public void SpawnAndCameraPoints()
	{
		Play.Layout(() =>
		{
			Play.Base();
			GameObject first = Example.Make("Point0", 5f, 0f, 5f);
			GameObject second = Example.Make("Point1", 10f, 0f, 0f);
			Example.Make("CameraPoint", 0f, 1f, 0f, second.transform).transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
			Play.Get<SpawnPoint>("Player").importantPoints = new[] { first.transform, second.transform };
			Add<HoverItem>("Vase", 0f).gameObject.AddComponent<ItemActionText>();
		});
		Transform player = Play.Named("Player").transform;
		// After the layout, the hero stands at (0, 0.05, 0).
		Assert.Equal(new Vector3(0f, 0.05f, 0f), player.position);
		SpawnPoint spawn = Play.Get<SpawnPoint>("Player");
		Play.Get<MovingSound>("Player").isMoving = true;
		// SetPosition moves the hero to point 0 and clears MovingSound.isMoving.
		spawn.SetPosition(0);
		Assert.Equal(new Vector3(5f, 0f, 5f), player.position);
		Assert.False(Play.Get<MovingSound>("Player").isMoving);
		// The camera point moves the hero to point 1 and copies the CameraPoint child's local
		// rotation to HeroCamera.
		spawn.SetAnimationCameraPoint(1);
		Assert.Equal(new Vector3(10f, 0f, 0f), player.position);
		Assert.Equal(Play.Named("CameraPoint").transform.localRotation, Play.Named("HeroCamera").transform.localRotation);
		// SetLastPoint returns the hero to point 0, where SetPosition last put it.
		spawn.SetLastPoint();
		Assert.Equal(new Vector3(5f, 0f, 5f), player.position);

		LookSwitcher look = Play.Get<LookSwitcher>("Player");
		MouseLook[] looks = player.GetComponentsInChildren<MouseLook>();
		CharacterMotor motor = Play.Get<CharacterMotor>("Player");
		// The switches cover mouse look alone, movement, and all actions; the switcher calls
		// toggle.
		look.MouseLookOff();
		Assert.All(looks, l => Assert.False(l.enabled));
		look.MouseLookSwitcher();
		Assert.All(looks, l => Assert.True(l.enabled));
		look.AllMovingOff();
		Assert.False(motor.enabled || looks.Any(l => l.enabled));
		look.AllMovingOn();
		Assert.True(motor.enabled && looks.All(l => l.enabled));
		// Looking at the vase colours it red through ItemActionText; AllActionsOff sets it back to
		// white.
		Play.Do("look Vase");
		Assert.Equal(new Color(1f, 0f, 0f), Play.Get<Renderer>("Vase").material.color);
		look.AllActionsOff();
		Assert.Equal(Color.white, Play.Get<Renderer>("Vase").material.color);
		Assert.False(Play.Get<HeroActions>("HeroCamera").enabled || motor.enabled);
		look.AllActionsON();
		Assert.True(Play.Get<HeroActions>("HeroCamera").enabled && motor.enabled);
		look.AllActionsSwitcher();
		Assert.False(motor.enabled || looks.Any(l => l.enabled));
		look.AllActionsSwitcher();
		Assert.True(motor.enabled);
	}
}
