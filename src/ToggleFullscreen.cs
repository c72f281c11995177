/*
 * Switches between fullscreen and windowed each time P is pressed.
 */
using UnityEngine;

public class ToggleFullscreen : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.P))
			Screen.fullScreen = !Screen.fullScreen;
	}
}
