/*
 * Starts an animation on targetAnimation. This happens either through its PlayAnimation component,
 * on a mouse event or trigger entry, or by setting the Animator bool named startConditionName
 * directly. While conditionStart is true, Update polls this object's Condition every frame, sets
 * the bool once it succeeds, and then stops polling.
 */
using UnityEngine;

//discribe animations when trigger/rayEvent
public class PlayTargetAnimation : MonoBehaviour {
	
	public GameObject targetAnimation;
	public bool isLooping;
	public bool isCollider;
	public bool conditionStart = false;
	public bool directAnimation;
	AudioClip[] music;
	Animator anim;

	public string startConditionName;


	void Start () {
	
	}
	
	void Update () {
		if (conditionStart) {
			PlayConditionDirectAnimation();
		}
	
	}

	//MouseEvent in RaySelector
	public void PlayTarget() {

		if (!directAnimation) {
			
			Inventory inventory = GameObject.FindGameObjectWithTag ("Player").GetComponent<Inventory> ();

			targetAnimation.GetComponent<PlayAnimation> ().PlayAnimationClip(inventory, startConditionName);

		}
	}


	public void PlayDirectAnimation() {

		if (directAnimation) {
			
			anim = targetAnimation.GetComponent<Animator>();
			
			anim.SetBool(startConditionName, true);
		}
	}

	public void PlayConditionDirectAnimation() {
		if (GetComponent<Condition>().isSuccess()) {
			
			anim = targetAnimation.GetComponent<Animator>();
			
			anim.SetBool(startConditionName, true);
			conditionStart = false;
		}
	}


	//trigger
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player" && targetAnimation != null && isCollider) {
			targetAnimation.GetComponent<PlayAnimation>().PlayOnEvent(startConditionName);
			// Without isLooping this component is disabled after the first qualifying entry, which
			// also ends any Update polling.
			if(!isLooping) {
				GetComponent<PlayTargetAnimation>().enabled = false;
			}
		}
	}
}
