/*
 * Plays clip on this object's AudioSource at the shared SoundControl.volumeSound level, delayed
 * when delay is non-zero. PlayAudioClip first checks an inventory Condition or another object's
 * Condition, while PlayOnEvent plays with no check. A non-looping sound plays once for the
 * component's lifetime, tracked by wasPlayed.
 */
using UnityEngine;

/// <summary>
/// Когда обнаруживаем предмет, в trigger; Переключает звук.
/// </summary>
public class PlaySound : MonoBehaviour 
{
	public bool requiredItemInInventory;
	public bool requiredObjectCondition;
	public GameObject objectCondition;
	public float delay;
	public AudioClip clip;
	public bool isLooping;

	bool wasPlayed = false;

	void Update () {
	
	}

	//this function is mouse button playSound -> called
	public void PlayAudioClip(Inventory inventory) {
		
		// requiredItemInInventory wins when both flags are set, so the object condition is then
		// never checked, even if the inventory check fails.
		if (requiredItemInInventory) {
			if(GetComponent<Condition>().CheckInventory()) {
				Play ();
			}
		}

		else if (requiredObjectCondition && objectCondition != null) {
			if(objectCondition.GetComponent<Condition>().isSuccess()) {
				Play ();
			}
		}

		else if (!requiredItemInInventory && !requiredObjectCondition) {
			Play ();
		}
	}


	//this function is called by targetSound component
	public void PlayOnEvent() {
		Play ();
	}

	void Play() {
		// With isLooping true the clip replays on every call, because wasPlayed is neither checked
		// nor set there.
		if (!isLooping && !wasPlayed) {

			//if delay not zero
			if(delay != 0) {

				GetComponent<AudioSource>().volume = SoundControl.volumeSound;
				GetComponent<AudioSource>().clip = clip;
				GetComponent<AudioSource>().PlayDelayed(delay);

			}
			//else don't
			else {

				GetComponent<AudioSource>().volume = SoundControl.volumeSound;
				GetComponent<AudioSource>().clip = clip;
				GetComponent<AudioSource>().Play();
			}

			wasPlayed = true;
		}

		else if (isLooping) {

			if(delay != 0) {
				
				GetComponent<AudioSource>().volume = SoundControl.volumeSound;
				GetComponent<AudioSource>().clip = clip;
				GetComponent<AudioSource>().PlayDelayed(delay);
				
			}
			//else don't
			else {
				
				GetComponent<AudioSource>().volume = SoundControl.volumeSound;
				GetComponent<AudioSource>().clip = clip;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	
}
