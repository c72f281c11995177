/*
 * Asks the player's SoundControl to play a theme track by index, either when called directly or
 * when the player enters this trigger.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour {

	public int musicNum;

	public void PlayMusicClip(int musicNum) {

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<SoundControl>().PlayMusic(musicNum);

	}

	//this is trigger
	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {
		
			// The trigger object destroys itself after the first entry, so the track is started
			// only once.
			other.GetComponent<Collider>().gameObject.GetComponent<SoundControl>().PlayMusic(musicNum);
			Destroy(gameObject);
		}
	}
	
}
