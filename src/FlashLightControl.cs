/*
 * Toggles the attached Light on and off, but only while the inventory reports the item with
 * flashLightId. The light starts off in Start, and each switch plays the matching clip through the
 * Player's SoundControl when one is assigned.
 */
using UnityEngine;

public class FlashLightControl : MonoBehaviour {

    public int flashLightId;
    public AudioClip flashOn;
    public AudioClip flashOff;

	void Start () {
        GetComponent<Light>().enabled = false;
	}
	
	public void flashLightSwitcher (Inventory inventory) {

        if (inventory.CheckItemInInventory(flashLightId))
        {
            if (GetComponent<Light>().enabled)
            {
                GetComponent<Light>().enabled = false;
                if (flashOff != null)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<SoundControl>().PlayActionSound(flashOff);
                }

            }
            else
            {
                GetComponent<Light>().enabled = true;
                if (flashOn != null)
                {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<SoundControl>().PlayActionSound(flashOn);
                }
            }
               
        }
	}
}
