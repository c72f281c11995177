/*
 * Each frame, enables this object's HoverItem once the Condition on targetCondition reports
 * success; with no target set it does nothing.
 */
using UnityEngine;

public class CoffeMachineAnim : MonoBehaviour {
	public GameObject targetCondition;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (targetCondition != null)
		{
			if (targetCondition.GetComponent<Condition>().success == true)
			{
				GetComponent<HoverItem>().enabled = true;
			}
		}
	}
}
