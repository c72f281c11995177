using UnityEngine;

public class KeyboardControl : MonoBehaviour {
	private Inventory inventory;
	/// <summary>
	/// The latch flags persist across frames with no timeout, so the three presses can be far
	/// apart.
	/// </summary>
	bool firstChar;
	bool secondChar;
	bool thirdChar;
	private GameObject inGameMenu;
	private GameObject inventoryMenu;
	private GameObject guiControl;
	private GameObject inGameGui;
	
	void Start()
	{
		inventoryMenu = GameObject.FindWithTag("inventoryMenu");	
		guiControl = GameObject.FindWithTag("guiControl");	
		inGameGui = GameObject.FindWithTag("inGameGui");

		// The same parent Inventory that HeroActions uses.
		inventory = transform.parent.gameObject.GetComponent<Inventory>();
	}

	void Update() {
		flashlightSwitcher();	
		inventorySwitcher();
		languageSwitcher();
		Cheats();
		InGameMenuSwitcher();
		itemTitleSwitcher();
	}
	
	void flashlightSwitcher() {
		if(Input.GetKeyDown("f"))
		{
			if(inventory.CheckItemInInventory(0)) {
				GetComponentInChildren<FlashLightControl>().flashLightSwitcher(inventory);
			}		
		}
	}
	
	void inventorySwitcher() {
		if(Input.GetKeyDown("i"))
		{
			guiControl.GetComponent<GuiControl>().canvasSwitcher(1, 0);
		}
		
		if(Input.GetKeyDown("n"))
		{
			guiControl.GetComponent<GuiControl>().canvasSwitcher(1, 1);
		}
	}
	
	void itemTitleSwitcher() {
		if(Input.GetKeyDown("t") && ExploreItem.itemExploring)
		{
			// Finds the child by name. The Animator bool is set to the opposite of the title's new
			// active state.
			Transform itemTitle = inGameGui.transform.Find("ItemTextGui");
			if(itemTitle.gameObject.activeSelf)
			{
				itemTitle.gameObject.SetActive(false);
                inGameGui.GetComponent<Animator>().SetBool("showTitlesSwitcher", true);
			} else
			{
				itemTitle.gameObject.SetActive(true);
                inGameGui.GetComponent<Animator>().SetBool("showTitlesSwitcher", false);
			}
		}
	}

	void languageSwitcher() {
		if(Input.GetKeyDown("l"))
		{
			int curLang = TextDictionary.currentLanguage;
			// Any value other than 0 maps to 0, so only languages 0 and 1 are reachable.
			if(curLang == 0)
			{
				curLang = 1;
			} else
			{
				curLang = 0;	
			}
			TextDictionary.switchXmlLanguage(curLang);
		}
	}

	void InGameMenuSwitcher()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			guiControl.GetComponent<GuiControl>().canvasSwitcher(0, 0);
		}
	}
	
	void Cheats() {
		if(Input.GetKeyDown("u"))
		{
			firstChar = true;
		}
		
		if(Input.GetKeyDown("t"))
		{
			secondChar = true;
		}
		
		if(Input.GetKeyDown("b"))
		{
			thirdChar = true;	
		}
		
		if(firstChar && secondChar && thirdChar)
		{
			// The flags reset first, so the sequence can fire again and add the same ids again.
			firstChar = false;
			secondChar = false;
			thirdChar = false;
			
			// Writing the list directly skips AddItem, so no GUI trigger fires.
			inventory.heroInventory.Add(0);
			inventory.heroInventory.Add(2);
			inventory.heroInventory.Add(28);
			inventory.heroInventory.Add(39);
			inventory.heroInventory.Add(41);
		}
	}


}
