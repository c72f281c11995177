using UnityEngine;

//Transform targetCondition 1(collider) to targetCondition 2;    Inverse logic
public class RequiredColliderEnter : MonoBehaviour {

	public GameObject targetCondition;

	//this trigger enter -> transform targetCondition.condition1 in Condition (transform to true) -> play targetSound (targetSound.GetComponent<Condition>().isSuccess());
	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {
			targetCondition.GetComponent<Condition>().setCondition(true);
		}
	}
	
}
