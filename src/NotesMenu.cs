/*
 * Fills the notes window from the hero's Inventory notes each time it is enabled, with one button
 * per note in slot-name order. Clicking a button shows that note's title, description and hint and
 * stores its index in lastNote. On every refresh the last note in the list is shown, and its
 * button is drawn bold while the others are reset to normal.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using System.Collections.Generic;

public class NotesMenu : MonoBehaviour
{
    private GameObject hero;
    private Inventory inventory;
    private List<GameObject> noteItemButtons = new List<GameObject>();
    private GameObject[] noteSlots;
    private Text notesBtn;
    private Text noteDetailTitle;
    private Text noteDetailDescription;
    private Text noteDetailHint;
    public int lastNote;

    void Awake()
    {
        hero = GameObject.FindGameObjectWithTag("Player");
        inventory = hero.GetComponent<Inventory>();

        Transform[] childTransforms = gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform child in childTransforms)
        {
            if (child.name == "NoteTitle")
            {
                noteDetailTitle = child.GetComponent<Text>();
            }

            if (child.name == "NoteDescription")
            {
                noteDetailDescription = child.GetComponent<Text>();
            }

            if (child.name == "NoteHint")
            {
                noteDetailHint = child.GetComponent<Text>();
            }
        }

        CreateNoteSlots();
    }

    void OnEnable()
    {
        UpdateNoteSlots();
    }

    /// <summary>
    /// Like the inventory slots, these are collected once from Awake while still active, then
    /// hidden and sorted by name as strings.
    /// </summary>
    public void CreateNoteSlots()
    {
        noteSlots = GameObject.FindGameObjectsWithTag("noteSlot");
        foreach (var noteSlot in noteSlots)
        {
            noteItemButtons.Add(noteSlot);
            noteSlot.SetActive(false);
        }

        noteItemButtons = noteItemButtons.OrderBy(go => go.name).ToList();
    }

    public void UpdateNoteSlots()
    {
        for (int i = 0; i < inventory.notes.Count; i++)
        {
            if (i == noteItemButtons.Count)
            {
                break;
            }

            noteItemButtons[i].gameObject.SetActive(true);

            //load item name into inventory button
            Text noteSlotName = noteItemButtons[i].GetComponentInChildren<Text>();
            NoteText noteObject = TextDictionary.getNoteText(inventory.notes[i]);
            // Every filled button is reset to normal first, so only the last note stays bold after
            // the refresh.
            noteSlotName.fontStyle = FontStyle.Normal;
            noteSlotName.text = noteObject.name;
            
            //add listener to itemButton and pass item description into itemDescription panel
            Button itemButton = noteItemButtons[i].GetComponent<Button>();

            // A copy of i is taken because all the lambdas share the for-loop variable; without
            // it, every button would report the final value of i.
            int noteIndex = i;
            itemButton.onClick.RemoveAllListeners();
            itemButton.onClick.AddListener(() => { UpdateNoteDescription(noteIndex, noteObject.name, noteObject.description, noteObject.hint); });
        }

        if (inventory.notes.Count > 0)
        {
            NoteText noteObject = TextDictionary.getNoteText(inventory.notes[inventory.notes.Count - 1]);
            UpdateNoteDescription(inventory.notes.Count - 1, noteObject.name, noteObject.description, noteObject.hint);
            // Bold is applied only when the last note has a button; for example, with 10 notes and
            // 8 slots the tenth note's text is still shown but nothing is bolded.
            if (inventory.notes.Count <= noteItemButtons.Count)
            {
                Text noteSlotName = noteItemButtons[inventory.notes.Count - 1].GetComponentInChildren<Text>();
                noteSlotName.fontStyle = FontStyle.Bold;
            }
        }
    }

    public void UpdateNoteDescription(int i, string name, string description, string hint)
    {
        lastNote = i;

        noteDetailTitle.text = name;
        noteDetailDescription.text = description;
        noteDetailHint.text = hint;
    }
}
