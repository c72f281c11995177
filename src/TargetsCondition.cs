/*
 * Succeeds once every target's InventoryCondition, TargetsCondition or ColliderCondition reports
 * success, and reports the result through ConditionActions. With autoUpdate set, it checks itself
 * every frame.
 */
using UnityEngine;

public class TargetsCondition : MonoBehaviour {

	public GameObject[] targetsItems;
	public bool success = false;
	public bool autoUpdate;
	
	public bool CheckTargetsCondition()
	{
		foreach (GameObject target in targetsItems)
		{
			// Each target is judged by the first of these three components it has. A target with
			// none of them does not block success, and an empty list succeeds at once.
			if(target.GetComponent<InventoryCondition>())
			{
				if (!target.GetComponent<InventoryCondition>().isSuccess())
				{
					return false;
				}

			}else if(target.GetComponent<TargetsCondition>()){
			    if (!target.GetComponent<TargetsCondition>().isSuccess())
				{
					return false;
				}
				
			}else if(target.GetComponent<ColliderCondition>()){
				if (!target.GetComponent<ColliderCondition>().isSuccess())
				{
					return false;
				}
			}
		}
		success = true;
		return true;
	}
	
	public bool CheckCondition()
	{
		if (success == true) 
		{
			GetComponent<ConditionActions> ().DoCompletedAction();

		}
		else if(success == false && CheckTargetsCondition() == true)
		{
			GetComponent<ConditionActions> ().DoSuccessAction();
			return true;

		}else if(success == false && CheckTargetsCondition() == false)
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

		}else{
			return false;
		}
	}

	void Update()
	{
		if(autoUpdate)
		{
			CheckCondition();
			// autoUpdate is cleared after the successful frame, so the completed action does not
			// run every frame; until then, every failing frame runs the fail action.
			if(success == true)
			{
				autoUpdate = false;
			}
		}
	}
}
