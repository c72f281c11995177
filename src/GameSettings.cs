/*
 * Toggles fullscreen on the P key and sets cursor visibility by scene name when a scene loads:
 * shown in menu, hidden in underground and main.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public static bool isStartTitlePlayed = false;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            Debug.Log("test");
            Screen.fullScreen = !Screen.fullScreen;
        }
    }

    void Start()
    {
  
    }

    void OnLevelWasLoaded(int level)
    {       
        // Returning to the menu also clears the static start-title flag, so the title can play
        // again.
        if(Application.loadedLevelName == "menu")
        {
            isStartTitlePlayed = false;
            Cursor.visible = true;
        }

        if(Application.loadedLevelName == "underground")
        {
            Cursor.visible = false;
        }

        if(Application.loadedLevelName == "main")
        {
            Cursor.visible = false;
        }
    }
}
