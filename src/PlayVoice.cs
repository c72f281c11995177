/*
 * Asks the player's SoundControl to play a hero voice clip by index, either when called directly
 * or once when the player enters this trigger, which is then destroyed.
 */
using UnityEngine;

//when trigger, play voice
public class PlayVoice : MonoBehaviour {

	public int voiceNum;

	public void PlayHeroVoice(int voiceNum) {
		
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<SoundControl>().PlayVoiceSound(voiceNum);

	}

	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {

			other.GetComponent<Collider>().gameObject.GetComponent<SoundControl>().PlayVoiceSound(voiceNum);
			Destroy(gameObject);
		}
	}
	
}
