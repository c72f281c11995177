using UnityEngine;

public class itemInfo {
	public int id;
	public string name; //item name (title)
	public string description;  //item full description
	public string text;  //what is specifically at floor or table etc. "Target: big cross. Stone. Grey. Big. Various patterns at the bottom of the target."
	public string thumbnail;  //image for inventory window (png fixed 90x90)
	public string image;  //image for photos (png 1200x900)
	
	// Constructor
	public itemInfo(int aId, string aName, string aDescription, string aText, string aThumbnail, string aImage) 
	{
		id = aId;
		name = aName;
		description = aDescription;
		text = aText;
		thumbnail = aThumbnail;
		image = aImage;
	}
}
