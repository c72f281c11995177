/*
 * Trigger volume: when a "Player"-tagged collider enters, it stops that object's sounds and
 * switches between the "main" and "underground" scenes, setting GUI message 1. In any other scene
 * only the sounds stop.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			other.GetComponent<SoundControl>().StopAllSounds();

			if(Application.loadedLevelName == "main") {
				Application.LoadLevel("underground");
				TextMessage.messageTextArea.text = TextDictionary.getGuiMessage(1);
			} else if(Application.loadedLevelName == "underground") {
				Application.LoadLevel("main");
				TextMessage.messageTextArea.text = TextDictionary.getGuiMessage(1);
			}
		}
	}
}
