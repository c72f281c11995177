/*
 * When the player enters the trigger holding checkInventoryItem, enables the HoverItem on Archive
 * and removes this component so it fires only once; otherwise it waits for a later entry.
 */
using UnityEngine;

public class ArchiveActive : MonoBehaviour {

	public GameObject Archive;
	public int checkInventoryItem;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			GameObject player = other.GetComponent<Collider> ().transform.gameObject;
			Inventory inventory = player.GetComponent<Inventory> ();
			if(inventory.CheckItemInInventory (checkInventoryItem)){
				Archive.GetComponent<HoverItem> ().enabled = true;
				Destroy(this);
			}
		}
	}
}
