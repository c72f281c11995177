/*
 * Shows a TextDictionary message, read as a GUI or story message by messageType, in the tagged
 * TextMessage area. As a one-shot pickup trigger it also plays takeSound through the player's
 * Inventory and then destroys itself.
 */
using UnityEngine;

//show describe message of item
public class ShowMessageInTextarea : MonoBehaviour {

	public int messages;
	Inventory inventory;
	public AudioClip takeSound;
	TextMessage textArea;
	public MessageTypes messageType = MessageTypes.guiMessage;

	// Use this for initialization
	void Start () {
		// Both lookups happen in Start, so the Player and messageTextArea tagged objects must
		// exist when the scene starts.
		inventory = GameObject.FindGameObjectWithTag ("Player").GetComponent<Inventory> ();
		textArea = GameObject.FindGameObjectWithTag ("messageTextArea").GetComponent<TextMessage> ();
	}
	
	public void ShowMessage() {
		switch (messageType) {
		case MessageTypes.guiMessage:
			textArea.ShowTextMessage(TextDictionary.getGuiMessage(messages));
			break;
		case MessageTypes.storyMessage:
			textArea.ShowTextMessage(TextDictionary.getStoryMessage(messages));
			break;
		default:
			textArea.ShowTextMessage(TextDictionary.getGuiMessage(messages));
			break;
		}
	}

	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {

			ShowMessage();

			//sound
			if(takeSound != null) {
				inventory.PlayInventorySound(takeSound);
			}

			//destroy all the object
			Destroy (gameObject);
		}
	}

	public enum MessageTypes {
		guiMessage, 
		storyMessage, 
	}
}
