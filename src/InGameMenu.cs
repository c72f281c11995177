/*
 * Handles the pause menu: returning to the menu scene, quitting, and passing slider and dropdown
 * values to SoundControl, MouseLook and TextDictionary settings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class InGameMenu : MonoBehaviour
{
    private GameObject hero;
    public GameObject controlMenu;
    public GameObject settingsMenu;
    private Slider[] sliders;
    private Dropdown[] languageDropdown;
    private Button[] buttons;

    void Awake()
    {
        hero = GameObject.FindGameObjectWithTag("Player");
        

        // Sliders are used by index in hierarchy order: 0 is sound volume, 1 is music volume and 2
        // is mouse sensitivity, so reordering them in the settings menu changes which setting each
        // one controls.
        sliders = settingsMenu.GetComponentsInChildren<Slider>();
        languageDropdown = settingsMenu.GetComponentsInChildren<Dropdown>();
        buttons = controlMenu.GetComponentsInChildren<Button>();
        SetActualLanguage();
    }

    public void BackToMenu()
    {
        // Movement and time scale are restored first because freezePlayer turns both off, and
        // Time.timeScale carries over when a new scene loads.
        hero.GetComponent<LookSwitcher>().AllMovingOn();
        Time.timeScale = 1.0f;
        Application.LoadLevel("menu");
    }

    public void QuitApplication()
    {
        Application.Quit();
    }

    public void VolumeSound()
    {
        SoundControl.volumeSound = sliders[0].value;
        hero.GetComponent<SoundControl>().VolumeSound();        
    }

    public void VolumeMusic()
    {
        SoundControl.volumeMusic = sliders[1].value;
        hero.GetComponent<SoundControl>().VolumeMusic();
    }

    public void MouseSensitivity()
    {
        MouseLook[] sensiComp;
        sensiComp = hero.GetComponents<MouseLook>();
        foreach(MouseLook look in sensiComp)
        {
           MouseLook.sensitivityX = sliders[2].value;
           MouseLook.sensitivityY = sliders[2].value;
        }
    }

    public void ChangeLanguage(Dropdown target)
    {
        TextDictionary.switchXmlLanguage(target.value);
        target.RefreshShownValue();
    }

    public void SetActualLanguage()
    {
        languageDropdown[0].value = TextDictionary.currentLanguage;
    }
}
