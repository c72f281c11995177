/*
 * Loads every text for the selected language from an XML file into five static dictionaries keyed
 * by numeric id, then pushes the change to the scene. parseXmlData empties and refills all
 * dictionaries. Only after that does it tell every GuiText, TextureSwitcher and
 * PlaySoundInTimeline, and the player's SoundControl, to reload. switchXmlLanguage sets
 * currentLanguage before parsing, and the static getters serve lookups to other scripts without
 * needing an instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class TextDictionary : MonoBehaviour {

	private static Dictionary<string,int> l;
	/// <summary>
	/// Index into languageFiles and into each TextureSwitcher's textures array, so both must list
	/// the languages in the same order.
	/// </summary>
	public static int currentLanguage = 0;
	public static string[] languageFiles = {"xmlCzech", "xmlEnglish"};
	
	public static Dictionary<int,string> optionsDict = new Dictionary<int,string>();
	public static Dictionary<int,string> guiDict = new Dictionary<int,string>();
	public static Dictionary<int,string> storyDict = new Dictionary<int,string>();
	public static Dictionary<int,itemInfo> itemsDict = new Dictionary<int,itemInfo>();
	public static Dictionary<int,NoteText> notesDict = new Dictionary<int,NoteText>();
	
	//- delegates gui update
	public delegate void ChangeLanguage(int currentLanguage);
	public static event ChangeLanguage changeLanguage;
	
	void Start () {	
		parseXmlData();
	}
	
	public static void parseXmlData()
	{
		// Resources.Load takes a path relative to a Resources folder, without extension; language
		// 1, for example, loads Texts/xmlEnglish.
		TextAsset txt = (TextAsset)Resources.Load("Texts/" + languageFiles[currentLanguage]);
		
		//load xml file
		XmlDocument d = new XmlDocument();
		d.LoadXml(txt.text);
		
		// The dictionaries are emptied first because Add throws on a key already present, so the
		// previous language's ids would collide.
		optionsDict.Clear();
		storyDict.Clear();
		guiDict.Clear();
		itemsDict.Clear();
		notesDict.Clear();
		
		//parsing options messages
		XmlNodeList guiList = d.GetElementsByTagName("options");
		// Every child of an options, gui or story element must be an element with an integer id
		// attribute. A missing attribute, a non-numeric id or a repeated id throws and stops the
		// rest of the parse.
		foreach(XmlNode guiNode in guiList)
		{
			XmlNodeList messages = guiNode.ChildNodes;
			foreach(XmlNode message in messages)
			{
				int msgID = int.Parse(message.Attributes["id"].Value);
				optionsDict.Add(msgID,message.InnerText);
			}
		}
		
		//parsing gui messages
		XmlNodeList guiTextList = d.GetElementsByTagName("gui");
		foreach(XmlNode guiTextNode in guiTextList)
		{
			XmlNodeList messages = guiTextNode.ChildNodes;
			foreach(XmlNode message in messages)
			{
				int msgID = int.Parse(message.Attributes["id"].Value);
				guiDict.Add(msgID,message.InnerText);
			}
		}
		
		//parsing story messages
		XmlNodeList storyList = d.GetElementsByTagName("story");
		foreach(XmlNode storyNode in storyList)
		{
			XmlNodeList messages = storyNode.ChildNodes;
			foreach(XmlNode message in messages)
			{
				int msgID = int.Parse(message.Attributes["id"].Value);
				storyDict.Add(msgID,message.InnerText);
			}
		}
		
		//parsing items messages
		XmlNodeList itemList = d.GetElementsByTagName("items");
		foreach(XmlNode itemsNode in itemList)
		{
			XmlNodeList items = itemsNode.ChildNodes;
			foreach(XmlNode item in items)
			{
				int msgID = int.Parse(item.Attributes["id"].Value);
				
				// Item fields are read by position from the first five child elements, so an item
				// with fewer children throws.
				itemInfo newItem = new itemInfo(msgID,item.ChildNodes[0].InnerText,
											 item.ChildNodes[1].InnerText,item.ChildNodes[2].InnerText,
											 item.ChildNodes[3].InnerText,item.ChildNodes[4].InnerText);
				itemsDict.Add(msgID,newItem);
			}
		}
		
		//parsing notes messages
		XmlNodeList notesList = d.GetElementsByTagName("notes");
		foreach(XmlNode notesNode in notesList)
		{
			XmlNodeList notes = notesNode.ChildNodes;
			foreach(XmlNode note in notes)
			{
				int msgID = int.Parse(note.Attributes["id"].Value);
				
				// Notes likewise take their three fields from the first three children by
				// position.
				NoteText newNote = new NoteText(msgID,note.ChildNodes[0].InnerText,
											 note.ChildNodes[1].InnerText,note.ChildNodes[2].InnerText);
				notesDict.Add(msgID,newNote);
			}
		}
		
		// Scene components are refreshed only after every dictionary is rebuilt, so whatever they
		// read from here is already in the new language.
		GuiText[] gui = FindObjectsOfType<GuiText>();
		foreach (GuiText guiItem in gui)
		{
			guiItem.LoadText();
		}
		gui = null;
		
		//textury
		TextureSwitcher[] images = FindObjectsOfType<TextureSwitcher>();
		foreach (TextureSwitcher item in images)
		{
			item.LoadTexture();
		}
		images = null;
		
		PlaySoundInTimeline[] voices = FindObjectsOfType<PlaySoundInTimeline>();
		foreach (PlaySoundInTimeline item in voices)
		{
			item.SwitchVoiceLanguage();
		}
		voices = null;
		
		// Skipped when no Player-tagged object exists; GetComponentInChildren also checks the
		// player object itself.
		if(GameObject.FindGameObjectWithTag("Player")!=null)
		{
			SoundControl player = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<SoundControl>();
			player.SwitchVoiceLanguage();
			player = null;
		}
	}
	
	//- callback when button changing language is pressed
	public void SwitchLanguage(int languageIndex)
	{
		// Unity UI events bind to instance methods, so this forwards to the static switch.
		switchXmlLanguage(languageIndex);
	}
	
	public static void switchXmlLanguage(int languageIndex)
	{
		Debug.Log("switch");
		// There is no range check: languageIndex must be a valid index into languageFiles.
		currentLanguage = languageIndex;
		parseXmlData();
	}
		
	public string getMessage(int messageID,string dictName)
	{
		// An unrecognised dictName returns this empty string. A known dictionary that lacks the id
		// returns null, because TryGetValue resets its out value.
		string msg = string.Empty;
		
		switch(dictName)
		{
			case "optionsDict":
				optionsDict.TryGetValue(messageID,out msg);
				break;
			case "guiDict":
				guiDict.TryGetValue(messageID,out msg);
				break;
			case "storyDict":
				storyDict.TryGetValue(messageID,out msg);
				break;
		}
		return msg;
	}
	
	public static string getGuiMessage(int messageID)
	{
		// Returns null when the id is missing.
		string msg = null;
		guiDict.TryGetValue(messageID,out msg);
		return msg;
	}
	
	public static string getStoryMessage(int messageID)
	{
		string msg = null;
		storyDict.TryGetValue(messageID,out msg);
		return msg;
	}
	
	public static string getTestMessage(int messageID)
	{
		string msg = null;
		
		// Unlike getStoryMessage, a missing id yields an empty string rather than null.
		if(storyDict.TryGetValue(messageID,out msg))
			return msg;
		
		return string.Empty;
	}
	
	public static itemInfo getItemInfo(int itemId)
	{
		itemInfo item = new itemInfo(0,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
		if(itemsDict.TryGetValue(itemId,out itemInfo found))
			item = found;
		return item;
	}
	
	public static NoteText getNoteText(int itemId)
	{
		NoteText note = new NoteText(0,string.Empty,string.Empty,string.Empty);
		if(notesDict.TryGetValue(itemId,out NoteText found))
			note = found;
		return note;
	}
}
