/*
 * Keeps collected item ids and note ids as int lists on the player and fires a GUI Animator
 * trigger on each add. Other scripts query it through CheckItemInInventory or change heroInventory
 * directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inventory : MonoBehaviour {
	
	public GameObject inGameGui;
	private ItemId item;
	
	/// <summary>
	/// Add does not check for duplicates, so an id can appear more than once.
	/// </summary>
	public List<int> heroInventory = new List<int>();
	public List<int> notes = new List<int>();
	
	void Start()
	{
		inGameGui = GameObject.FindGameObjectWithTag("inGameGui");
	}
	
	public void AddItem(int itemId)
	{		
		heroInventory.Add(itemId);
        inGameGui.GetComponent<Animator>().SetTrigger("showAddedToInventory");
	}
	
	public void AddNote(int noteId)
	{		
		notes.Add(noteId);
        inGameGui.GetComponent<Animator>().SetTrigger("showAddedToNotes");
	}
	public void RemoveItem(int itemId)
	{		
		// List.Remove drops only the first match and does nothing if the id is absent.
		heroInventory.Remove(itemId);
	}
	
	public void PlayInventorySound(AudioClip clip) {
		GetComponent<SoundControl>().PlayActionSound(clip);
	}
	
	/// <summary>
	/// Linear scan that returns true on the first equal id.
	/// </summary>
	public bool CheckItemInInventory(int requiredItemId) {
		foreach(int idItem in heroInventory)
		{
			if(requiredItemId == idItem)
			{
				return true;
			}
		}
		
		return false;
	}
}
