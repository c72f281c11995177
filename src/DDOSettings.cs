/*
 * Keeps the first settings object across all scene loads and destroys later copies in Awake.
 */
using UnityEngine;

public class DDOSettings : MonoBehaviour
{
	public DDOSettings ()
	{}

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
