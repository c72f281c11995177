/*
 * In the underground scene with showStartTitles set, plays the start title animations on this
 * object and on the tagged titles object; EndTitlesStart plays endTitles only when showEndTitles
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowTitles : MonoBehaviour {

	public bool showStartTitles;
	public bool showEndTitles;
	GameObject titles;
	Animator anim;

	// Use this for initialization
	void Start () {
		titles = GameObject.FindGameObjectWithTag ("titles");
		anim = titles.GetComponent<Animator> ();

		if (showStartTitles && Application.loadedLevelName == "underground") {
			
			GetComponent<Animator>().Play("startTitle");
			anim.Play ("startTitles");
		}
	}
	
	public void EndTitlesStart() {
		if (showEndTitles) {
			anim.Play ("endTitles");
		}
	}
}
