/*
 * Texts and language, in a layout of a label, a language texture, a voice in a timeline and
 * the hero and GUI of the example; then the rules of the text getters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Both tests start from the same layout: a label with GuiText id 10, a two-texture sign, and a
/// radio with one timeline clip.
/// </summary>
public class TextTests
{
	static void Layout()
	{
		Play.Layout(() =>
		{
			Play.Base();
			GameObject label = new GameObject("Label", typeof(RectTransform));
			label.AddComponent<Text>();
			label.AddComponent<GuiText>().guiMessageId = 10;
			GameObject sign = new GameObject("Sign");
			sign.AddComponent<MeshRenderer>();
			// Texture 0 is used for language 0 and texture 1 for language 1.
			sign.AddComponent<TextureSwitcher>().textures = new[] { new Texture2D { name = "sign_cz" }, new Texture2D { name = "sign_en" } };
			GameObject radio = new GameObject("Radio");
			radio.AddComponent<AudioSource>();
			radio.AddComponent<PlaySoundInTimeline>().audios = new[] { Example.Clip("voice_start") };
		});
	}

	/// <summary>
	/// An empty suffix means language 0; "_EN" means texture 1, and the suffix is appended to the
	/// hero's clip 2 and to the radio's clip.
	/// </summary>
	static void AssertLanguage(string label, string suffix)
	{
		Assert.Equal(label, Play.Text("Label"));
		Assert.Equal(suffix == "" ? "sign_cz" : "sign_en", Play.Get<Renderer>("Sign").material.mainTexture.name);
		Assert.Equal("voice_start" + suffix, Play.Get<SoundControl>("Player").heroClips[2].name);
		Assert.Equal("voice_start" + suffix, Play.Get<PlaySoundInTimeline>("Radio").audios[0].name);
	}

	[Fact]
	public void TextsAndLanguage()
	{
		Layout();
		AssertLanguage("Nová hra", "");
		TextDictionary texts = Play.Get<TextDictionary>("GameSettings");
		texts.SwitchLanguage(1);
		AssertLanguage("New game", "_EN");
		Assert.Equal("English", texts.getMessage(1, "optionsDict"));
		Assert.Equal("Loading...", texts.getMessage(1, "guiDict"));
		Assert.Equal("The door is locked.", texts.getMessage(101, "storyDict"));
		texts.SwitchLanguage(0);
		AssertLanguage("Nová hra", "");

		// Each press of l toggles the language.
		Play.Do("press l");
		AssertLanguage("New game", "_EN");
		Play.Do("press l");
		AssertLanguage("Nová hra", "");
		// Picking 1 in the options dropdown sets the static currentLanguage and updates the label.
		Play.Do("press escape", "click OptionsButton", "set LanguageDropdown 1");
		Assert.Equal(1, TextDictionary.currentLanguage);
		Assert.Equal("New game", Play.Text("Label"));
	}

	[Fact]
	public void TextGetters()
	{
		Layout();
		itemInfo book = TextDictionary.getItemInfo(10);
		Assert.Equal(new[] { "Kniha", "Ošoupaná kniha.", "Na první stránce je napsáno: 1566.", "book_thumb", "book" },
			new[] { book.name, book.description, book.text, book.thumbnail, book.image });
		NoteText note = TextDictionary.getNoteText(1);
		Assert.Equal(new[] { "Deník", "Kód od trezoru znám jen já.", "Podívej se do knihy." }, new[] { note.name, note.description, note.hint });
		// Unknown ids come back in different forms: an item with an empty name, an empty test
		// message, null for gui and story messages, and null from getMessage.
		Assert.Equal(string.Empty, TextDictionary.getItemInfo(99).name);
		Assert.Equal("Stará mapa na zdi", TextDictionary.getTestMessage(110));
		Assert.Equal(string.Empty, TextDictionary.getTestMessage(999));
		Assert.Null(TextDictionary.getGuiMessage(999));
		Assert.Null(TextDictionary.getStoryMessage(999));
		TextDictionary texts = Play.Get<TextDictionary>("GameSettings");
		Assert.Null(texts.getMessage(999, "guiDict"));
		// An id that does exist gives an empty string when asked for in itemsDict.
		Assert.Equal(string.Empty, texts.getMessage(1, "itemsDict"));
	}
}
