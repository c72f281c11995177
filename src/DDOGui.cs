/*
 * Keeps one GUI object across scene loads and destroys it when the menu scene loads, resetting the
 * flag so the next scene's copy is kept.
 */
using UnityEngine;

public class DDOGui : MonoBehaviour
{
    private static bool isDDOGui = false;

    void Awake(){
	    if (!isDDOGui) {
		    DontDestroyOnLoad (gameObject);
            isDDOGui = true;
	    } else {
		    Destroy (gameObject);
	    }
    }

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "menu")
        {
            Destroy(gameObject);
            isDDOGui = false;
        }
    }
}
