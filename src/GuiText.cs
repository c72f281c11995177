/*
 * Writes the message for guiMessageId into the attached Text on start and on every enable, so a
 * reopened panel shows the current text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiText : MonoBehaviour
{
    private string text = string.Empty;
    public int guiMessageId;

    void Start()
    {
       LoadText();
    }

    void OnEnable()
    {
        LoadText();
    }

    public void LoadText()
    {
        text = TextDictionary.getGuiMessage(guiMessageId);
        GetComponent<Text>().text = text;
    }
}
