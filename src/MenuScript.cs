/*
 * Runs the title screen. It plays the menu music on the main camera, finds the menu panels and
 * canvases by name, and switches between main menu, settings and credits. LoadMainScene hides the
 * menu, shows the loading canvas and starts an asynchronous load of the underground scene, and
 * Update draws its progress as a bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour
{
    private GameObject mainMenu;             
    private GameObject settings;             
    private GameObject credits;              
    private Canvas mainMenuCanvas;           
    private Canvas loadingCanvas;           
    private AsyncOperation loadingBarStatus; 
    private RectTransform loadingBar;
    public AudioClip music;

    void Start()
    {
        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        cam.GetComponent<AudioSource>().clip = music;
        cam.GetComponent<AudioSource>().Play();

        mainMenu = GameObject.Find("MainMenu");
        settings = GameObject.Find("Settings");
        credits = GameObject.Find("Credits");
        mainMenuCanvas = GameObject.Find("MainMenuCanvas").GetComponent<Canvas>();
        loadingCanvas = GameObject.Find("LoadingCanvas").GetComponent<Canvas>();
        loadingBar = GameObject.Find("progressBar").GetComponent<RectTransform>();

        ShowMainMenu();
    }
	
	void Update ()
    {
	    // The bar width is 150 times the load progress, so progress 0.4 gives 60. It relies on
	    // loadingBarStatus having been set by LoadMainScene.
	    if(Application.isLoadingLevel)
        {
            float barWidth = loadingBarStatus.progress * 150f;
            loadingBar.sizeDelta = new Vector2(barWidth, loadingBar.sizeDelta.y);
        }
	}

    public void LoadMainScene()
    {
        mainMenuCanvas.enabled = false;
        loadingCanvas.enabled = true;
        loadingBarStatus = Application.LoadLevelAsync("underground");
    }

    public void QuitGame()
    {
        Application.Quit();
    }


    /// <summary>
    /// Each of the three Show methods leaves exactly one of main menu, settings and credits active.
    /// </summary>
    public void ShowSettings()
    {
        mainMenu.SetActive(false);
        credits.SetActive(false);
        settings.SetActive(true);
    }

    public void ShowMainMenu()
    {
        mainMenuCanvas.enabled = true;
        mainMenu.SetActive(true);
        credits.SetActive(false);
        settings.SetActive(false);
    }

    public void ShowCredits()
    {
        mainMenu.SetActive(false);
        credits.SetActive(true);
        settings.SetActive(false);
    }
}
