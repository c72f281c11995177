/*
 * Picks up an item: reads the object's ItemId, adds that id to the given inventory, plays the
 * optional take sound through the inventory, then destroys the object.
 */
using UnityEngine;

public class AddToInventory : MonoBehaviour {
	
    public AudioClip takeSound;

    public void AddItem(Inventory inventory)
    {
        // Add to the inventory and then destroy.
        int item = GetComponent<ItemId>().setId;
        inventory.AddItem(item);
        if (takeSound != null)
        {
            inventory.PlayInventorySound(takeSound);
        }
        Destroy(gameObject);
    }
}
