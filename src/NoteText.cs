using UnityEngine;

public class NoteText{
	public int id;
	public string name; //item name (title)
	public string description;  //item full description
	public string hint; //secret hint 
	
	// Constructor
	public NoteText (int aId, string aName, string aDescription, string aHint) 
	{
		id = aId;
		name = aName;
		description = aDescription;
		hint = aHint;
	}
}
