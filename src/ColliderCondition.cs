/*
 * Records success once the player enters this trigger; nothing in this class sets the flag back to
 * false.
 */
using UnityEngine;

public class ColliderCondition : MonoBehaviour {
	public bool success = false;
	// Collider obvject.
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			success = true;
		}
	}

	public bool isSuccess()
	{
		if (success)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
