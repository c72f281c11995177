/*
 * The game played from the example's menu, underground and main scenes, through typed commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// Each test starts a fresh scene through Play.Menu or Play.Game and drives it with Play.Do, whose
/// commands run in the order given. The tests then check scene objects, static Time, Cursor,
/// Application and TextMessage values, and printed lines through Play.Heard, such as the "[sound]
/// source: clip" lines AudioSource writes.
/// </summary>
public class ExampleTests
{
	/// <summary>
	/// The colour the Key's material must take while the Key is looked at.
	/// </summary>
	static readonly Color red = new Color(1f, 0f, 0f);

	[Fact]
	public void MainMenu()
	{
		// The menu scene's main camera must be playing the menu theme from the start.
		Play.Menu();
		Assert.Equal("menu_theme", Play.Get<AudioSource>("MainCamera").clip.name);
		Assert.True(Play.Get<AudioSource>("MainCamera").isPlaying);
		// The main menu, settings and credits panels show one at a time: each click turns one on
		// and the one it replaces off.
		Play.Do("click SettingsButton");
		Assert.True(Play.Named("Settings").activeSelf);
		Assert.False(Play.Named("MainMenu").activeSelf);
		Play.Do("click SettingsBackButton", "click CreditsButton");
		Assert.True(Play.Named("Credits").activeSelf);
		Assert.False(Play.Named("Settings").activeSelf);
		Play.Do("click CreditsBackButton");
		Assert.True(Play.Named("MainMenu").activeSelf);
		Assert.False(Play.Named("Credits").activeSelf);

		// New game swaps the menu canvas for the loading canvas and starts an asynchronous load,
		// so Application.isLoadingLevel reads true while Engine.loading is set.
		Play.Do("click NewGameButton");
		Assert.False(Play.Get<Canvas>("MainMenuCanvas").enabled);
		Assert.True(Play.Get<Canvas>("LoadingCanvas").enabled);
		Assert.True(Application.isLoadingLevel);
		// The progress bar is sampled after 0.02 s and again after another 0.02 s. It must be
		// wider than zero at the first sample and wider still at the second, so it widens while
		// the load lasts rather than all at once at the end.
		Play.Do("wait 0.02");
		float width = Play.Get<RectTransform>("progressBar").sizeDelta.x;
		Play.Do("wait 0.02");
		Assert.True(Play.Get<RectTransform>("progressBar").sizeDelta.x > width && width > 0f);
		// After 0.1 s more the load has finished and the underground scene is current.
		Play.Do("wait 0.1");
		Assert.Equal("underground", Application.loadedLevelName);

		// A fresh menu is needed because the load above left the underground scene. In this stub,
		// quitting only prints and sets Engine.hasQuit.
		Play.Menu();
		Play.Do("click QuitButton");
		Assert.True(Engine.hasQuit);
	}

	[Fact]
	public void LookingAtThings()
	{
		Play.Game();
		// Looking at the Key turns its material red, plays the hover clip from the Player and
		// writes the Key's name into the TextMesh under it.
		Play.Do("look Key");
		Assert.Equal(red, Play.Get<Renderer>("Key").material.color);
		Assert.Contains("[sound] Player: hover", Play.Heard);
		Assert.Equal("Klíč", Play.Named("Key").GetComponentInChildren<TextMesh>().text);
		// Looking at the Map must undo both changes on the Key (white material, empty label) while
		// the Map's own label fills, so only the item looked at is marked.
		Play.Do("look Map");
		Assert.Equal(Color.white, Play.Get<Renderer>("Key").material.color);
		Assert.Equal(string.Empty, Play.Named("Key").GetComponentInChildren<TextMesh>().text);
		Assert.Equal("Stará mapa na zdi", Play.Named("Map").GetComponentInChildren<TextMesh>().text);
	}

	[Fact]
	public void PickingUpAnItem()
	{
		Play.Game();
		// A left click on the looked-at Key adds its id 2 to heroInventory, sets
		// showAddedToInventory on the InGameGui animator, plays take_key and removes the Key, so
		// it can no longer be found by name.
		Play.Do("look Key", "press mouse 0");
		Inventory inventory = Play.Get<Inventory>("Player");
		Assert.Equal(new[] { 2 }, inventory.heroInventory);
		Assert.Contains("showAddedToInventory", Play.Get<Animator>("InGameGui").ToString());
		Assert.Contains("[sound] Player: take_key", Play.Heard);
		Assert.Null(Play.Named("Key"));
		// Ids are appended in pick-up order: key 2, then flashlight 0, gives { 2, 0 }.
		Play.Do("look FlashlightItem", "press mouse 0");
		Assert.Equal(new[] { 2, 0 }, inventory.heroInventory);
	}

	[Fact]
	public void TakingANote()
	{
		Play.Game();
		// The click on the Letter adds note 0 and takes the AddToNotes component off the Letter.
		Play.Do("enter Letter", "look Letter", "press mouse 0");
		Inventory inventory = Play.Get<Inventory>("Player");
		Assert.Equal(new[] { 0 }, inventory.notes);
		Assert.Null(Play.Get<AddToNotes>("Letter"));
		// A second click adds nothing more, while merely walking into the Diary adds note 1 and
		// removes the Diary, giving { 0, 1 }.
		Play.Do("press mouse 0", "enter Diary");
		Assert.Equal(new[] { 0, 1 }, inventory.notes);
		Assert.Null(Play.Named("Diary"));
	}

	[Fact]
	public void InventoryWindow()
	{
		Play.Game();
		GameObject player = Play.Named("Player");
		// Pressing i opens the inventory and pauses play. Time.timeScale is 0, the cursor shows,
		// the CharacterMotor and every MouseLook under the Player are off, and the Blur is on.
		Play.Do("press i");
		Assert.True(Play.Named("InventoryPanel").activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Cursor.visible);
		Assert.False(player.GetComponent<CharacterMotor>().enabled);
		Assert.All(player.GetComponentsInChildren<MouseLook>(), look => Assert.False(look.enabled));
		Assert.True(player.GetComponentInChildren<Blur>().enabled);
		// With an empty inventory, the placeholder text shows and the detail image stays hidden.
		Assert.True(Play.Get<Text>("Placeholder").enabled);
		Assert.False(Play.Get<Image>("ItemDetailImage").enabled);
		// Pressing i again closes the window and turns each of those settings back.
		Play.Do("press i");
		Assert.False(Play.Named("InventoryCanvas").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(player.GetComponent<CharacterMotor>().enabled);
		Assert.False(player.GetComponentInChildren<Blur>().enabled);

		// With the key and the flashlight taken, the slots list them in pick-up order, each with
		// its name and thumbnail sprite. The unused third slot is inactive, and the detail pane
		// opens on the first slot's item with title, description and image.
		Play.Do("look Key", "press mouse 0", "look FlashlightItem", "press mouse 0", "press i");
		Assert.Equal("Klíč", Play.Named("InventorySlot1").GetComponentInChildren<Text>().text);
		Assert.Equal("key_thumb", Play.Get<Image>("InventorySlot1").sprite.name);
		Assert.Equal("Svítilna", Play.Named("InventorySlot2").GetComponentInChildren<Text>().text);
		Assert.False(Play.Named("InventorySlot3").activeSelf);
		Assert.Equal("Klíč", Play.Text("ItemDetailTitle"));
		Assert.Equal("Rezavý klíč od dveří.", Play.Text("ItemDetailDescription"));
		Assert.Equal("key", Play.Get<Image>("ItemDetailImage").sprite.name);
		Assert.False(Play.Get<Text>("Placeholder").enabled);
		// Clicking a slot moves the detail pane to that slot's item.
		Play.Do("click InventorySlot2");
		Assert.Equal("Svítilna", Play.Text("ItemDetailTitle"));
		Assert.Equal("flashlight", Play.Get<Image>("ItemDetailImage").sprite.name);
		// Using the key on the door takes it out of the inventory. After reopening, the flashlight
		// sits in slot 1 and slot 2 is off, so the slots show the list without gaps.
		Play.Do("press i", "look Door", "press mouse 0", "press i");
		Assert.Equal("Svítilna", Play.Named("InventorySlot1").GetComponentInChildren<Text>().text);
		Assert.False(Play.Named("InventorySlot2").activeSelf);
	}

	[Fact]
	public void NotesWindow()
	{
		Play.Game();
		// With notes 0 and 1 taken, n opens the notes panel and leaves the inventory panel off.
		Play.Do("look Letter", "press mouse 0", "enter Diary", "press n");
		Assert.True(Play.Named("NotesPanel").activeInHierarchy);
		Assert.False(Play.Named("InventoryPanel").activeSelf);
		// Slots run oldest first, and only the newest note's title is bold. The pane opens on the
		// newest note with its title, text and hint.
		Text first = Play.Named("NoteSlot1").GetComponentInChildren<Text>();
		Text newest = Play.Named("NoteSlot2").GetComponentInChildren<Text>();
		Assert.Equal("Dopis", first.text);
		Assert.Equal(FontStyle.Normal, first.fontStyle);
		Assert.Equal("Deník", newest.text);
		Assert.Equal(FontStyle.Bold, newest.fontStyle);
		Assert.Equal("Deník", Play.Text("NoteTitle"));
		Assert.Equal("Kód od trezoru znám jen já.", Play.Text("NoteDescription"));
		Assert.Equal("Podívej se do knihy.", Play.Text("NoteHint"));
		// Clicking slot 1 shows that note and records its index, 0, in NotesMenu.lastNote.
		Play.Do("click NoteSlot1");
		Assert.Equal("Dopis", Play.Text("NoteTitle"));
		Assert.Equal(0, Play.Get<NotesMenu>("NotesPanel").lastNote);
		// The window is closed, the Player's AddNote is called with ids already held (0 twice,
		// then 1), and the window is reopened. The pane is back on note 1, and no error line was
		// printed for the repeats.
		Play.Do("press n", "call Player AddNote 0", "call Player AddNote 0", "call Player AddNote 1", "press n");
		Assert.Equal("Deník", Play.Text("NoteTitle"));
		Assert.DoesNotContain("[error]", Play.Heard);
	}

	[Fact]
	public void ExploringAnItem()
	{
		Play.Game();
		GameObject camera = Play.Named("HeroCamera");
		GameObject book = Play.Named("Book");
		// Clicking the Book takes it up for a closer look. It is reparented under HeroCamera, the
		// camera's DepthOfField turns on, the Book's text and the title switcher show, and
		// book_take plays from the Book.
		Play.Do("look Book", "press mouse 0");
		Assert.Same(camera.transform, book.transform.parent);
		Assert.True(camera.GetComponent<DepthOfField>().enabled);
		Assert.Equal("Na první stránce je napsáno: 1566.", Play.Text("ItemText"));
		Assert.True(Play.Named("itemTitleSwitcher").activeSelf);
		Assert.Contains("[sound] Book: book_take", Play.Heard);

		// t turns the ItemTextGui panel on and then off. The animator's showTitlesSwitcher stays
		// true throughout.
		Play.Do("press t");
		Assert.True(Play.Named("ItemTextGui").activeSelf);
		Play.Do("press t");
		Assert.False(Play.Named("ItemTextGui").activeSelf);
		Assert.True(Play.Get<Animator>("InGameGui").GetBool("showTitlesSwitcher"));

		// The rotation is compared as text because only a change matters. Holding the right button
		// with Mouse X at 1 turns the Book and switches off both the camera's and the Player's
		// MouseLook.
		string turned = book.transform.localRotation.ToString();
		Play.Do("axis Mouse X 1", "hold mouse 1");
		Assert.NotEqual(turned, book.transform.localRotation.ToString());
		Assert.False(camera.GetComponent<MouseLook>().enabled);
		Assert.False(Play.Get<MouseLook>("Player").enabled);
		// Zeroing the axis and releasing the button gives the camera its MouseLook back.
		Play.Do("axis Mouse X 0", "release mouse 1");
		Assert.True(camera.GetComponent<MouseLook>().enabled);

		// A second left click drops the Book back under DDO. Depth of field and the switcher turn
		// off, book_drop plays, and the Book gets a Rigidbody.
		Play.Do("press mouse 0");
		Assert.Equal("DDO", book.transform.parent.name);
		Assert.False(camera.GetComponent<DepthOfField>().enabled);
		Assert.False(Play.Named("itemTitleSwitcher").activeSelf);
		Assert.Contains("[sound] Book: book_drop", Play.Heard);
		Assert.NotNull(book.GetComponent<Rigidbody>());
		// Just over two seconds later, that Rigidbody has been removed again.
		Play.Do("wait 2.1");
		Assert.Null(book.GetComponent<Rigidbody>());

		// Two clicks in a row take the Mug up and drop it, and the Mug has its own drop clip,
		// mug_drop.
		Play.Do("look Mug", "press mouse 0", "press mouse 0");
		Assert.Equal("DDO", Play.Named("Mug").transform.parent.name);
		Assert.Contains("[sound] Mug: mug_drop", Play.Heard);
	}

	[Fact]
	public void Door()
	{
		Play.Game();
		Animator door = Play.Get<Animator>("Door");
		// Without the key, the door stays shut, shows the locked message and plays door_locked.
		Play.Do("look Door", "press mouse 0");
		Assert.Equal("Dveře jsou zamčené.", TextMessage.messageTextArea.text);
		Assert.Contains("[sound] Door: door_locked", Play.Heard);
		Assert.False(door.GetBool("isOpen"));

		// With the key taken, the first click uses it up (heroInventory is empty afterwards),
		// plays unlock from the Player and door_open from the Door, and opens the door. A further
		// click closes it again with door_close.
		Play.Do("look Key", "press mouse 0", "look Door", "press mouse 0");
		Assert.Empty(Play.Get<Inventory>("Player").heroInventory);
		Assert.Equal("Odemkl jsem dveře klíčem.", TextMessage.messageTextArea.text);
		Assert.Contains("[sound] Player: unlock", Play.Heard);
		Assert.Contains("[sound] Door: door_open", Play.Heard);
		Assert.True(door.GetBool("isOpen"));
		Play.Do("press mouse 0");
		Assert.False(door.GetBool("isOpen"));
		Assert.Contains("[sound] Door: door_close", Play.Heard);
	}

	[Fact]
	public void Safe()
	{
		Play.Game();
		// Four digit buttons fill the display as "1 2 3 4". Pulling the handle with that code
		// leaves Condition.success false and the safe shut, and safe_accept never plays.
		Play.Do("look 1", "press mouse 0", "look 2", "press mouse 0", "look 3", "press mouse 0", "look 4", "press mouse 0");
		Assert.Equal("1 2 3 4", Play.Named("SafeDisplay").GetComponent<TextMesh>().text);
		Play.Do("look SafeHandle", "press mouse 0");
		Assert.False(Play.Get<Condition>("Safe").success);
		Assert.False(Play.Get<Animator>("Safe").GetBool("isOpen"));
		Assert.Equal("Trezor je zamčený.", TextMessage.messageTextArea.text);
		Assert.DoesNotContain("safe_accept", Play.Heard);

		// A digit pressed after a full code starts a new one. The display shows "1 - - -", with a
		// dash in each unfilled place.
		Play.Do("look 1", "press mouse 0");
		Assert.Equal("1 - - -", Play.Named("SafeDisplay").GetComponent<TextMesh>().text);
		// 1 5 6 6, the number written in the Book, plays safe_accept on its fourth digit. The
		// handle then opens the safe.
		Play.Do("look 5", "press mouse 0", "look 6", "press mouse 0", "press mouse 0");
		Assert.Contains("[sound] Safe: safe_accept", Play.Heard);
		Play.Do("look SafeHandle", "press mouse 0");
		Assert.True(Play.Get<Condition>("Safe").success);
		Assert.True(Play.Get<Animator>("Safe").GetBool("isOpen"));
		Assert.Equal("Trezor je otevřený.", TextMessage.messageTextArea.text);
	}

	/// <summary>
	/// Looks at and clicks each named coffee-machine button, one after another.
	/// </summary>
	static void PushCoffee(params string[] buttons)
	{
		foreach (string button in buttons)
		{
			Play.Do("look " + button, "press mouse 0");
		}
	}

	[Fact]
	public void CoffeeMachine()
	{
		Play.Game();
		Condition condition = Play.Get<Condition>("CoffeeMachine");
		// The sequences 02 19 02 19 and 02 02 05 19 leave the machine off, with the no-response
		// message. 02 02 19 pressed after them turns it on.
		PushCoffee("02", "19", "02", "19");
		Assert.False(condition.success);
		PushCoffee("02", "02", "05", "19");
		Assert.False(condition.success);
		Assert.Equal("Kávovar nereaguje.", TextMessage.messageTextArea.text);
		PushCoffee("02", "02", "19");
		Assert.True(condition.success);
		Assert.True(Play.Get<Animator>("CoffeeMachine").GetBool("isOn"));
		// Switching the machine on pours nothing. coffee_pour plays only once button 8 is pressed.
		Assert.DoesNotContain("coffee_pour", Play.Heard);
		PushCoffee("8");
		Assert.Contains("[sound] CoffeeMachine: coffee_pour", Play.Heard);
	}

	[Fact]
	public void Flashlight()
	{
		Play.Game();
		Light light = Play.Get<Light>("Flashlight");
		// f leaves the Light off until the flashlight item is taken. After that it toggles the
		// Light, with flash_on and flash_off from the Player.
		Play.Do("press f");
		Assert.False(light.enabled);
		Play.Do("look FlashlightItem", "press mouse 0", "press f");
		Assert.True(light.enabled);
		Assert.Contains("[sound] Player: flash_on", Play.Heard);
		Play.Do("press f");
		Assert.False(light.enabled);
		Assert.Contains("[sound] Player: flash_off", Play.Heard);
	}

	[Fact]
	public void Cheat()
	{
		Play.Game();
		// Pressing u, t and b in a row fills heroInventory with ids 0, 2, 28, 39 and 41, in that
		// order.
		Play.Do("press u", "press t", "press b");
		Assert.Equal(new[] { 0, 2, 28, 39, 41 }, Play.Get<Inventory>("Player").heroInventory);
	}

	[Fact]
	public void Zoom()
	{
		Play.Game();
		Camera camera = Play.Get<Camera>("HeroCamera");
		// Holding the right button narrows the field of view from 60 step by step: between 40 and
		// 59 after 1 s, and narrower still 1.5 s later. Three seconds after release it is back at
		// exactly 60.
		Play.Do("hold mouse 1", "wait 1");
		float zoomed = camera.fieldOfView;
		Assert.InRange(zoomed, 40f, 59f);
		Play.Do("wait 1.5");
		Assert.True(camera.fieldOfView < zoomed);
		Play.Do("release mouse 1", "wait 3");
		Assert.Equal(60f, camera.fieldOfView);
	}

	[Fact]
	public void InGameMenu()
	{
		Play.Game();
		GameObject player = Play.Named("Player");
		// Escape pauses as the inventory does: the control panel shows, timeScale is 0 and the
		// CharacterMotor is off.
		Play.Do("press escape");
		Assert.True(Play.Named("ControlPanel").activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(player.GetComponent<CharacterMotor>().enabled);
		// The sound slider sets SoundControl.volumeSound and the Player's third AudioSource, and
		// the music slider sets the first. The sensitivity slider sets both MouseLook axes.
		Play.Do("click OptionsButton", "set SoundSlider 0.5", "set MusicSlider 0.25", "set SensitivitySlider 4");
		Assert.True(Play.Named("SettingsPanel").activeInHierarchy);
		Assert.Equal(0.5f, SoundControl.volumeSound);
		Assert.Equal(0.5f, player.GetComponents<AudioSource>()[2].volume);
		Assert.Equal(0.25f, player.GetComponents<AudioSource>()[0].volume);
		Assert.Equal(4f, MouseLook.sensitivityX);
		Assert.Equal(4f, MouseLook.sensitivityY);
		// Back to menu sets timeScale to 1 again and loads the menu scene.
		Play.Do("click BackToMenuButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("menu", Application.loadedLevelName);

		Play.Game();
		// Quitting from the in-game menu also ends in Engine.hasQuit.
		Play.Do("press escape", "click QuitGameButton");
		Assert.True(Engine.hasQuit);
	}

	[Fact]
	public void ChangingScenes()
	{
		Play.Game();
		GameObject player = Play.Named("Player");
		GameObject gui = Play.Named("GUI");
		GameObject settings = Play.Named("GameSettings");
		// In play the cursor is hidden, and the Player's first AudioSource, the music, is playing.
		Assert.False(Cursor.visible);
		Assert.True(player.GetComponents<AudioSource>()[0].isPlaying);
		// Engine.Enter puts the Player straight into the ToMain trigger. The loading message shows
		// and the music stops before the load.
		Engine.Enter(player, Play.Named("ToMain"));
		Assert.Equal("Načítání...", TextMessage.messageTextArea.text);
		Assert.False(player.GetComponents<AudioSource>()[0].isPlaying);
		// After one frame, main is loaded, yet the Player, GUI, GameSettings and DDO each exist
		// exactly once, still the same objects.
		Engine.Frame();
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(new[] { player }, GameObject.FindGameObjectsWithTag("Player"));
		Assert.Equal(new[] { gui }, Engine.Objects.Where(o => o.name == "GUI"));
		Assert.Equal(new[] { settings }, GameObject.FindGameObjectsWithTag("gameSettings"));
		Assert.Single(Engine.Objects, o => o.name == "DDO");
		// The carried-over music source switches to main_theme and plays again.
		Assert.Equal("main_theme", player.GetComponents<AudioSource>()[0].clip.name);
		Assert.True(player.GetComponents<AudioSource>()[0].isPlaying);

		// ToUnderground loads the underground scene, whose ambience and CoffeMachineTrigger exist
		// once each. The music turns to underground_theme.
		Play.Do("enter ToUnderground");
		Assert.Equal("underground", Application.loadedLevelName);
		Assert.Equal(new[] { player }, GameObject.FindGameObjectsWithTag("Player"));
		Assert.Single(Engine.Objects, o => o.name == "UndergroundAmbience");
		Assert.Single(Engine.Objects, o => o.name == "CoffeMachineTrigger");
		Assert.Equal("underground_theme", player.GetComponents<AudioSource>()[0].clip.name);
		// p switches Screen.fullScreen on.
		Play.Do("press p");
		Assert.True(Screen.fullScreen);

		// Going back to the menu shows the cursor and removes the Player, GUI, DDO and ambience.
		// Only GameSettings carries on.
		Play.Do("press escape", "click BackToMenuButton", "wait 0.02");
		Assert.True(Cursor.visible);
		Assert.Null(Play.Named("Player"));
		Assert.Null(Play.Named("GUI"));
		Assert.Null(Play.Named("DDO"));
		Assert.Null(Play.Named("UndergroundAmbience"));
		Assert.Equal(new[] { settings }, GameObject.FindGameObjectsWithTag("gameSettings"));
		// A new game then builds a single Player that is not the earlier instance.
		Play.Do("click NewGameButton", "wait 0.1");
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Assert.NotSame(player, Play.Named("Player"));
	}

	[Fact]
	public void Titles()
	{
		Play.Game();
		// The Titles animator starts in startTitles. Its methods, called by name here, set
		// TitleText from an index, set isStart on the Player's animator, toggle the InGameGui
		// canvas and end in the menu scene.
		Assert.Contains("state startTitles", Play.Get<Animator>("Titles").ToString());
		Play.Do("call Titles ChangeStartTitleText 1");
		Assert.Equal("Někde pod městem...", Play.Text("TitleText"));
		Play.Do("call Titles ChangeEndTitleText 0");
		Assert.Equal("Konec hry", Play.Text("TitleText"));
		Play.Do("call Titles StartGame");
		Assert.True(Play.Get<Animator>("Player").GetBool("isStart"));
		Play.Do("call Titles InGameGuiOff");
		Assert.False(Play.Get<Canvas>("InGameGui").enabled);
		Play.Do("call Titles InGameGuiOn");
		Assert.True(Play.Get<Canvas>("InGameGui").enabled);
		Play.Do("call Titles EndGame");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
