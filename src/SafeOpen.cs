/*
 * Runs a four-digit keypad. WriteCode fills the slots left to right and shows them, separated by
 * spaces, on the second child TextMesh. TryOpen sets this object's Condition to success when the
 * slots match one to four.
 */
using UnityEngine;
using System.Collections.Generic;

public class SafeOpen : MonoBehaviour {
	private TextMesh[] numberDisplay;
	List<string> numbers = new List<string>(4);
	public int one = 1;
	public int two = 5;
	public int three = 6;
	public int four = 6;
	private string keycode;
	private int countNumbers;
	public AudioClip beep;
	public AudioClip codeAccept;


	// Use this for initialization
	void Start () 
	{
		// Four "-" placeholders mark empty slots, so the display starts as "- - - -".
		numbers.Add("-");
		numbers.Add("-");
		numbers.Add("-");
		numbers.Add("-");
		
		numberDisplay = GetComponentsInChildren<TextMesh> ();
		
		keycode = string.Join (" ", numbers.ToArray ());
        numberDisplay[1].text = keycode;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void WriteCode(string name)
	{
		GetComponent<AudioSource>().volume = SoundControl.volumeSound;
		if (countNumbers < 4) {
			
			numbers[countNumbers] = name;
			keycode = string.Join(" ", numbers.ToArray());
            numberDisplay[1].text = keycode;
			GetComponent<AudioSource>().PlayOneShot(beep);
			countNumbers++;
			
		} else {
			
		    // A fifth press starts a new code with this digit in the first slot and clears the
		    // rest, so countNumbers restarts at 1.
		    numbers[0] = name;
			numbers[1] = "-";
			numbers[2] = "-";
		    numbers[3] = "-";
			keycode = string.Join(" ", numbers.ToArray());
            numberDisplay[1].text = keycode;
			countNumbers = 1;
			GetComponent<AudioSource>().PlayOneShot(beep);
		} 
		
		// With the default code 1,5,6,6, pressing 1,5,6,6 plays the accept sound here, but the
		// Condition is set only when TryOpen runs.
		if (numbers [0] == one.ToString () && numbers [1] == two.ToString () && numbers [2] == three.ToString () && numbers [3] == four.ToString ()) {
			GetComponent<AudioSource>().PlayOneShot(codeAccept);
		}
	}
	
	public void TryOpen(){
		GetComponent<AudioSource>().volume = SoundControl.volumeSound;
		if (numbers [0] == one.ToString () && numbers [1] == two.ToString () && numbers [2] == three.ToString () && numbers [3] == four.ToString ()) {
			GetComponent<AudioSource>().PlayOneShot(codeAccept);
			GetComponent<Condition>().setCondition(true);
		}
	}
}
