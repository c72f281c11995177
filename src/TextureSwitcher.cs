/*
 * Sets the renderer's texture to the current language's entry, at start and again whenever the
 * language is reparsed.
 */
using UnityEngine;

public class TextureSwitcher : MonoBehaviour
{
	public Texture2D[] textures;
	
	// Use this for initialization
	void Start ()
	{
		LoadTexture();
	}
	
	void OnEnable()
	{
		
	}
	
	public void LoadTexture()
	{
		int currentLanguage = TextDictionary.currentLanguage;
		
		GetComponent<Renderer>().material.mainTexture = textures[currentLanguage];
	}
}
