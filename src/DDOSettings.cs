/*
 * Keeps the first settings object across all scene loads and destroys later copies in Awake.
 */
using UnityEngine;

public class DDOSettings : MonoBehaviour
{
	private static bool isSettingsCreated = false;
   
	void Awake(){
		if (!isSettingsCreated) {
			DontDestroyOnLoad (gameObject);
			isSettingsCreated = true;
		} else {
			Destroy (gameObject);
		}
	}
}
