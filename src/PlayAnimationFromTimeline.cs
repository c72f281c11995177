/*
 * Sets the named bool to true on targetAnimation's Animator, so another object's animation can be
 * started from here.
 */
using UnityEngine;

public class PlayAnimationFromTimeline : MonoBehaviour {
	public GameObject targetAnimation;
	public string animationName;

	public void PlayTargetAnimation(string targetAnimationName){
		targetAnimation.GetComponent<Animator> ().SetBool (targetAnimationName, true);
	}

}
