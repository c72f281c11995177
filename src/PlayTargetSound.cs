using UnityEngine;

//discribes sounds in obj when in trigger/colider event
public class PlayTargetSound : MonoBehaviour {

	public bool isCollider;
	public GameObject targetSound;
	public bool isLooping;

	public void PlayObjectSound(Inventory inventory) {
		if(!isCollider && targetSound != null) {
			targetSound.GetComponent<PlaySound>().PlayAudioClip(inventory);
		}
	}
	
	//when trigger enter, transform trigger to this obj;
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player" && targetSound != null && isCollider) {
			targetSound.GetComponent<PlaySound>().PlayOnEvent();
			if(!isLooping) {
				GetComponent<PlayTargetSound>().enabled = false;
			}
		}
	}
}
