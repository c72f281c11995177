/*
 * Keeps one instance across scene loads. Loading the menu destroys it and clears the static flag
 * so a later copy is kept; the underground and main branches do nothing.
 */
using UnityEngine;

public class DDOMainscene : MonoBehaviour
{
	private static bool isDDOMainScene = false;
	
	void Awake(){
		if (!isDDOMainScene) {
			DontDestroyOnLoad (gameObject);
			isDDOMainScene = true;
		} else {
			Destroy (gameObject);
		}
	}

    void OnLevelWasLoaded(int level){
        if (Application.loadedLevelName == "menu")
        {
            Destroy(gameObject);
            isDDOMainScene = false;
        } else if (Application.loadedLevelName == "underground") {
                
        } else if (Application.loadedLevelName == "main") {

        }
    }
}
