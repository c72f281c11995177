/*
 * Fills the inventory window from the hero's Inventory each time the window is enabled. Awake
 * finds the detail widgets by exact child name and collects the slot buttons once.
 * UpdateInventorySlots then shows one button per item, in inventory order, with its name and
 * thumbnail; it hides the rest and shows the first item's details, or a placeholder when the
 * inventory is empty. Clicking a button shows that item's image, name and description.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using System.Collections.Generic;

public class InventoryMenu : MonoBehaviour
{
    private GameObject hero;
    private Inventory inventory;
    private List<GameObject> inventoryItemButtons = new List<GameObject>();
    private GameObject[] inventorySlots;
    private Text inventoryBtn;
    private Image itemDetailImage;
    private Text itemDetailTitle;
    private Text itemDetailDescription;
    private Text placeholder;
    public bool isActive;
    void Awake()
    {
        hero = GameObject.FindGameObjectWithTag("Player");
        inventory = hero.GetComponent<Inventory>();

        //basic info for item
        Transform[] childTransforms = gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform child in childTransforms)
        {
            if (child.name == "ItemDetailImage")
            {
                itemDetailImage = child.GetComponent<Image>();     
            }

            if (child.name == "ItemDetailTitle")
            {
                itemDetailTitle = child.GetComponent<Text>();
            }

            if (child.name == "ItemDetailDescription")
            {
                itemDetailDescription = child.GetComponent<Text>();
            }

            if (child.name == "Placeholder")
            {
                placeholder = child.GetComponent<Text>();
            }
        }

        CreateInventorySlots();
    }

    void OnEnable()
    {
        //load inventory each time window is opened
        UpdateInventorySlots();
    }

    /// <summary>
    /// Runs once from Awake. The tag lookup returns only active objects and this method deactivates
    /// every slot, so a second call would find nothing. Sorting by name uses string order, so
    /// Slot10 comes before Slot2.
    /// </summary>
    public void CreateInventorySlots()
    {
        // find all inventory equipment slots objets and make them inactive
        inventorySlots = GameObject.FindGameObjectsWithTag("inventorySlot");
        foreach (var inventorySlot in inventorySlots)
        {
            inventoryItemButtons.Add(inventorySlot);
            inventorySlot.SetActive(false);
        }

        //consistent inventory, can not be evaivated by random number generation
        inventoryItemButtons = inventoryItemButtons.OrderBy(go => go.name).ToList();
    }

    public void UpdateInventorySlots()
    {
        // Items beyond the number of slot buttons are not shown.
        for (int i = 0; i < inventory.heroInventory.Count; i++)
        {
            if (i == inventoryItemButtons.Count)
            {
                break;
            }

            inventoryItemButtons[i].gameObject.SetActive(true);

            //load item name into inventory button
            Text itemBtnName = inventoryItemButtons[i].GetComponentInChildren<Text>();
            // itemObject is declared inside the loop, so each click listener captures its own
            // item's info.
            itemInfo itemObject = TextDictionary.getItemInfo(inventory.heroInventory[i]);
            itemBtnName.text = itemObject.name;


            //load item image into inventory button

            Image itemBtnImage = inventoryItemButtons[i].GetComponent<Image>();
            Sprite sprite = Resources.Load("Images/" + itemObject.thumbnail, typeof(Sprite)) as Sprite;
            itemBtnImage.sprite = sprite;

            //add listener to itemButton and pass item description into itemDescription panel
            Button itemButton = inventoryItemButtons[i].gameObject.GetComponent<Button>();
            
            // Listeners are cleared first because this runs on every enable; otherwise each
            // opening would add another handler to the same button.
            itemButton.onClick.RemoveAllListeners();
            itemButton.onClick.AddListener(() => { UpdateItemDescription(itemObject.image, itemObject.name, itemObject.description); });
        }

        // Hides slots left over when there are fewer items than buttons; for example, 3 items and
        // 8 slots hides indices 3 to 7.
        for (int i = inventory.heroInventory.Count; i < inventoryItemButtons.Count; i++)
        {
            inventoryItemButtons[i].SetActive(false);
        }

        if (inventory.heroInventory.Count > 0)
        {
            placeholder.enabled = false;
            itemDetailImage.enabled = true;

            //first item description on load
            itemInfo itemObject = TextDictionary.getItemInfo(inventory.heroInventory[0]);
            UpdateItemDescription(itemObject.image, itemObject.name, itemObject.description);
            
        }
        else
        {
            placeholder.enabled = true;
            itemDetailImage.enabled = false;

        }
    }

    /// <summary>
    /// The image is loaded from Resources under Images/ with the given name; a missing file gives a
    /// null sprite.
    /// </summary>
    public void UpdateItemDescription(string imageName, string name, string description)
    {         
        Sprite sprite = Resources.Load("Images/" + imageName, typeof(Sprite)) as Sprite; 
        itemDetailImage.sprite = sprite;                                                  
        itemDetailTitle.text = name;
        itemDetailDescription.text = description;
    }
}
