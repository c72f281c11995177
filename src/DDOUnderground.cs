/*
 * Keeps one instance across scene loads. Only the menu scene releases it, destroying it and
 * clearing the flag so the next copy becomes the kept one.
 */
using UnityEngine;

public class DDOUnderground : MonoBehaviour
{
	private static bool isDDOUnderground = false;
	
	void Awake(){
		if (!isDDOUnderground) {
			DontDestroyOnLoad (gameObject);
			isDDOUnderground = true;
		} else {
			Destroy (gameObject);
		}
	}

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "menu")
        {
            Destroy(gameObject);
            isDDOUnderground = false;
        }
        else if (Application.loadedLevelName == "main")
        {

        }
        else if (Application.loadedLevelName == "underground")
        {

        }
    }
}
