/*
 * Keeps a single instance across scene loads: the first one is kept with DontDestroyOnLoad, and
 * any later copy destroys itself in Awake.
 */
using UnityEngine;

public class CoffeMachineTrigger : MonoBehaviour
{
    //------------------------------
    //--------- Settings -----------
    //------------------------------
	private static bool isMachineTriggerCreated = false;

	void Awake(){
		if (!isMachineTriggerCreated) {
			DontDestroyOnLoad (gameObject);
			isMachineTriggerCreated = true;
		} else {
			Destroy (gameObject);
		}
	}
}
