/*
 * Handles one inventory step: it looks for requiredItemId in the player's inventory, marks
 * success, optionally takes the item, and calls the matching action on ConditionActions on the
 * same object.
 */
using UnityEngine;

public class InventoryCondition : MonoBehaviour
{
	public int requiredItemId;
	public bool removeItemAfterSuces;
	public bool success = false;

	//  Проверяет наличие объекта в инвентаре
	public bool CheckInventory()
	{
		Inventory inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
		if (inventory.CheckItemInInventory(requiredItemId))
		{
			if (removeItemAfterSuces)
			{
				inventory.RemoveItem(requiredItemId);
			}
			success = true;
			return true;
		}
		return false;
	}

	public bool CheckCondition()
	{
		// After the first success, each call runs the completed action and returns false, so true
		// is returned only on the call that took the item.
		if (success == true) 
		{
			GetComponent<ConditionActions> ().DoCompletedAction();
		}
		else if(success == false && CheckInventory() == true)
		{
			GetComponent<ConditionActions> ().DoSuccessAction();
			return true;
		}else if(success == false && CheckInventory() == false)
		{
			GetComponent<ConditionActions> ().DoFailAction();
			return false;
		}
		return false;
	}
	
	public bool isSuccess()
	{
		if (success)
		{
			return true;
		}
		return false;
	}
}
