/*
 * Sits on the player body and switches movement (CharacterMotor), look (MouseLook on this object
 * and its children) and HeroActions interaction on and off together. The Switcher methods read the
 * current state and set the opposite.
 */
using UnityEngine;

public class LookSwitcher : MonoBehaviour {
	AudioSource[] audios;
	/// <summary>
	/// Cached in Start, unlike MouseLookOn and MouseLookOff, which query the children fresh on
	/// every call.
	/// </summary>
	MouseLook[] mouselook;

	// Use this for initialization
	void Start ()
	{
		audios = GetComponentsInChildren<AudioSource>();
		mouselook = GetComponentsInChildren<MouseLook>();	
	}
	
	public void MouseLookSwitcher() {
		// The decision uses only this object's MouseLook; every cached one is then set to the
		// opposite state.
		if(GetComponent<MouseLook>().enabled) {
			foreach(MouseLook MLook in mouselook) {			
				MLook.enabled = false;			
			}
		} else {
			foreach(MouseLook MLook in mouselook) {			
				MLook.enabled = true;			
			}
		}
	}
	
	public void MouseLookOff() {
		MouseLook[] mouselook = GetComponentsInChildren<MouseLook>();
		foreach(MouseLook MLook in mouselook) {			
			MLook.enabled = false;			
		}
	}
	
	public void MouseLookOn() {
		MouseLook[] mouselook = GetComponentsInChildren<MouseLook>();
		foreach(MouseLook MLook in mouselook) {			
			MLook.enabled = true;			
		}
	}
	
	public void AllMovingOff() {
		GetComponent<CharacterMotor>().enabled = false;
		foreach(MouseLook MLook in mouselook) {			
			MLook.enabled = false;			
		}
	}
	
	public void AllMovingOn() {
		GetComponent<CharacterMotor>().enabled = true;
		foreach(MouseLook MLook in mouselook) {			
			MLook.enabled = true;			
		}
	}
	
	public void AllActionsON() {
		GetComponent<CharacterMotor>().enabled = true;
        // Found with GetComponentInChildren, since HeroActions sits on the camera child.
        GetComponentInChildren<HeroActions>().enabled = true;
		foreach(MouseLook MLook in mouselook) {			
			MLook.enabled = true;			
		}
	}
	
	public void AllActionsOff() {
		GetComponent<CharacterMotor>().enabled = false;
		
		// The current target is un-highlighted first, because HeroActions stops updating once
		// disabled and would leave it highlighted.
		if(GetComponentInChildren<HeroActions>().objectCache != null)
		{			
			GetComponentInChildren<HeroActions>().exitItem(GetComponentInChildren<HeroActions>().objectCache);
		}
		
		GetComponentInChildren<HeroActions>().enabled = false;
		foreach(MouseLook MLook in mouselook) {			
			MLook.enabled = false;			
		}
		
		GetComponent<SoundControl>().StopHeroSound();
	}
	
	public void AllActionsSwitcher() {
		// The decision uses CharacterMotor's state. HeroActions is left as it is.
		if(GetComponent<CharacterMotor>().enabled) {
			GetComponent<CharacterMotor>().enabled = false;
			foreach(MouseLook MLook in mouselook) {			
				MLook.enabled = false;			
			}
			GetComponent<SoundControl>().StopHeroSound();
		} else {
			GetComponent<CharacterMotor>().enabled = true;
			foreach(MouseLook MLook in mouselook) {			
				MLook.enabled = true;			
			}
		}
	}
}
