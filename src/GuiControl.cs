/*
 * Opens and closes UI windows, each a canvas with numbered sub-panels, and pauses the game while
 * one is open. canvasSwitcher chooses between closing, switching sub-panel or opening. Opening
 * hides every other canvas and calls freezePlayer, which stops time and frees the cursor; closing
 * calls unFreezePlayer to undo it. activeSubPanel is a single value shared by all windows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using System.Collections.Generic;

[System.Serializable]
public class GuiWindow
{
    public GameObject canvas;
    public GameObject[] subPanel;
}

public class GuiControl : MonoBehaviour
{
    private GameObject hero;
    private GameObject inGameGui;
    public List<GuiWindow> allGuiWindows;
    private int activeCanvas;
    private int activeSubPanel;

    void Start()
    {
        activeCanvas = 0;
        activeSubPanel = 0;
        hero = GameObject.FindGameObjectWithTag("Player");
        inGameGui = GameObject.FindGameObjectWithTag("inGameGui");
    }

    /// <summary>
    /// If the same canvas and sub-panel are already open, they close, so one button toggles its
    /// window. The same canvas with another sub-panel only switches panels. Otherwise every canvas
    /// is hidden and the requested one opens. For example, opening (1,0), then asking for (1,2)
    /// switches panels, and asking for (1,2) again closes the window.
    /// </summary>
    public void canvasSwitcher(int canvasNum, int subPanelNum)
    {
        if (allGuiWindows[canvasNum].canvas.activeSelf && activeSubPanel == subPanelNum)
        {
            allGuiWindows[canvasNum].canvas.SetActive(false);
            unFreezePlayer();
        }
        else
        {
            if (allGuiWindows[canvasNum].canvas.activeSelf && activeSubPanel != subPanelNum)
            {
                subPanelSwitcher(subPanelNum);
            }
            else
            {
                foreach (GuiWindow guiWindow in allGuiWindows)
                {
                    guiWindow.canvas.SetActive(false);
                }

                activeCanvas = canvasNum;
                allGuiWindows[canvasNum].canvas.SetActive(true);
                subPanelSwitcher(subPanelNum);
                freezePlayer();
            }
        }
    }

    public void canvasClose()
    {
        foreach (GuiWindow guiWindow in allGuiWindows)
        {
            if (guiWindow.canvas.activeSelf)
            {
                guiWindow.canvas.SetActive(false);
                foreach (GameObject subPanelActive in guiWindow.subPanel)
                {
                    subPanelActive.SetActive(false);
                }
                unFreezePlayer();
            }
        }
    }

    /// <summary>
    /// Applies to every active canvas, so panelNum must be a valid index in each of their subPanel
    /// arrays.
    /// </summary>
    public void subPanelSwitcher(int panelNum)
    {
        foreach (GuiWindow guiWindow in allGuiWindows)
        {
            if (guiWindow.canvas.activeSelf)
            {
                foreach (GameObject subPanelActive in guiWindow.subPanel)
                {
                    subPanelActive.SetActive(false);
                }
                guiWindow.subPanel[panelNum].SetActive(true);
                activeSubPanel = panelNum;
            }
        }
    }

    public void freezePlayer()
    {
        // A time scale of 0 halts time-scaled updates and physics while the window is shown.
        Time.timeScale = 0.0f;
        Screen.lockCursor = false;
        Cursor.visible = true;
        hero.GetComponent<LookSwitcher>().AllMovingOff();
        hero.GetComponentInChildren<Blur>().enabled = true;
    }

    public void unFreezePlayer()
    {
        Time.timeScale = 1.0f;
        Screen.lockCursor = true;
        Cursor.visible = false;
        hero.GetComponent<LookSwitcher>().AllMovingOn();
        hero.GetComponentInChildren<Blur>().enabled = false;
    }
}
