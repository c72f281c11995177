using UnityEngine;

//show message in timeline(trigger)
public class ShowMessageInTimeline : MonoBehaviour {

	public int[] messages;
	


	// Use this for initialization
	void Start () {

		Debug.Log ("start");
	}

	public void ShowMessage(int num) {
		TextMessage.messageTextArea.text = TextDictionary.getStoryMessage(messages[num]);
	}
}
