/*
 * Checks a three-part button code on the coffee machine: each press beeps and then advances or
 * resets the progress flags, and a full match sets this object's Condition to success.
 */
using UnityEngine;

public class CoffeMachineOpen : MonoBehaviour {

	public AudioClip buttonBeep;
	public AudioClip makeCoffe;
	private bool firstSucess = false;
	private bool secondSucess = false;
	private bool thirdSucess = false;
	public string one = "02";
	public string two = "02";
	public string three = "19";

	public void PushButtons(string name){
		GetComponent<AudioSource>().volume = SoundControl.volumeSound;
		GetComponent<AudioSource>().PlayOneShot(buttonBeep);
		if(firstSucess){
			if(secondSucess){
					thirdButton(name);
			} else {
				secondButton(name);
			}
		} else {
			firstButton(name);
		}
		if(makeCoffe != null && name == "8"){
			GetComponent<AudioSource>().PlayOneShot(buttonBeep);
			GetComponent<AudioSource>().PlayOneShot(makeCoffe);
		}
	}

	public void Open(){
		GetComponent<Condition>().setCondition(true);
	}

	void firstButton(string name){
		if(name == one){
			firstSucess = true;
		}
	}

	void secondButton(string name){
		if(name == two){
			secondSucess = true;
		} else {
			firstSucess = false;
		}
	}

	/// <summary>
	/// A wrong third press clears both flags, so the next press is compared against one again; a
	/// wrong second press clears only the first flag.
	/// </summary>
	void thirdButton(string name){
		if(name == three){
			thirdSucess = true;
			Open();
		} else {
			firstSucess = false;
			secondSucess = false;
		}
	}
}
