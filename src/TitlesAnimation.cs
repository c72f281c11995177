/*
 * Drives the opening and closing titles by setting the slide text to gui messages chosen by index.
 * It also starts the hero's Animator, loads the menu scene and shows or hides the in-game canvas.
 * Tagged objects are looked up only once in Start, so the Player and inGameGui objects must exist
 * by then.
 */
using UnityEngine;

public class TitlesAnimation : MonoBehaviour {
	
	Animator anim;
	public int[] startTitlesID;
	public int[] endTitlesID;
	UnityEngine.UI.Text slideText;
	GameObject hero;
	GameObject inGameGui;
	
	void Start ()
	{
		slideText = GetComponentInChildren<UnityEngine.UI.Text>();
		
		inGameGui = GameObject.FindGameObjectWithTag("inGameGui");
		hero = GameObject.FindGameObjectWithTag("Player");
	}
	
	public void ChangeStartTitleText(int textNum)
	{
		slideText.text = TextDictionary.getGuiMessage(startTitlesID[textNum]);
	}
	
	public void ChangeEndTitleText(int textNum)
	{
		slideText.text = TextDictionary.getGuiMessage(endTitlesID[textNum]);
	}
	
	public void StartGame()
	{
		anim = hero.GetComponent<Animator>();
		anim.SetBool("isStart",true);
		GameSettings.isStartTitlePlayed = true;
	}
	
	public void EndGame()
	{
		Application.LoadLevel("menu");
	}
	
	public void InGameGuiOff() {
		inGameGui.GetComponent<Canvas>().enabled = false;
	}
	
	public void InGameGuiOn() {
		inGameGui.GetComponent<Canvas>().enabled = true;
	}
}
