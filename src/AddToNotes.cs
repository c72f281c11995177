/*
 * Adds a note id to the player's inventory, either when another script calls AddNote or when the
 * player walks into the trigger with isCollider set.
 */
using UnityEngine;

public class AddToNotes : MonoBehaviour
{

	public AudioClip takeSound;
	public int noteId;
	private Inventory inventory;
	public bool isCollider;

	// Use this for initialization
	void Start ()
	{
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
	}
	
    public void AddNote(Inventory inventory)
    {
        inventory.AddNote(noteId);
        if (takeSound != null)
        {
            inventory.PlayInventorySound(takeSound);
        }
        // Removes only this component, so the object stays in the scene but can no longer be
        // collected as a note.
        Destroy(gameObject.GetComponent<AddToNotes>());
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && isCollider)
        {
            inventory.AddNote(noteId);
            if (takeSound != null)
            {
                inventory.PlayInventorySound(takeSound);
            }
            Destroy(gameObject);
        }
    }
}
