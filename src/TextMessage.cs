/*
 * Shows a message on a shared TextMesh and keeps it visible for delay seconds. It then fades the
 * alpha over timer seconds, clears the text and restores the inspector colour. The TextMesh is
 * static, so every instance writes to the first one found, while timing and fade state belong to
 * the instance that was called.
 */
using UnityEngine;

public class TextMessage : MonoBehaviour {
	
	//- properties
	public float timer = 1f;
	public float delay = 5f;
	private float totalTime;
	private Color cacheColor;
	
	//- logic flag
	private bool isFade;
	
	public static TextMesh messageTextArea;
	
	private string actualMessage;
	
	void OnLevelWasLoaded (int level) {
		
		if(messageTextArea == null)
			messageTextArea = gameObject.GetComponent<TextMesh>();
		
		//clear text on level load
		gameObject.GetComponent<TextMesh>().text = string.Empty;
		
		//default color of text from inspector
        cacheColor = messageTextArea.color; // default color of text from inspector
	}
	
	void Start () {
		
        if(messageTextArea == null)
			messageTextArea = gameObject.GetComponent<TextMesh>();
		
        cacheColor = messageTextArea.color; // default color of text from inspector
		
		totalTime = timer + delay;
	}
	
	void Update () {
        if (isFade)
        {
            FadeOut();
        }
	}
	
	public void ShowTextMessage(string message)
	{
		//set text
		messageTextArea.text = message;
		
		//prepare count down
		totalTime = timer + delay;
		
		if(isFade == false)
			isFade = true;
	}
	
	public void FadeOut()
	{
		if( totalTime < timer && totalTime > 0)
		{
            // Alpha equals the remaining time, so with timer 1 it drops from 1 to 0 over the final
            // second.
            Color newColor = new Color(messageTextArea.color.r, messageTextArea.color.g, messageTextArea.color.b, totalTime);
            messageTextArea.color = newColor;
		}
		else if(totalTime < 0)
		{
			isFade=false;
			messageTextArea.text = string.Empty;
			totalTime = timer + delay;
			
			messageTextArea.color = cacheColor;
		}
		
		totalTime -= Time.deltaTime;
	}
	
}
