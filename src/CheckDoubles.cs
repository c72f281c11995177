/*
 * After each scene load, finds the objects tagged Player, gameSettings and inventory and
 * deactivates the second one found for each tag. This keeps a carried-over object and a newly
 * loaded copy from both running; a third copy would stay active.
 */
using UnityEngine;

public class CheckDoubles : MonoBehaviour {
	private GameObject[] heroes;
	private GameObject[] gameSettings;
	private GameObject[] inventoryMenu;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnLevelWasLoaded(){
		heroes = GameObject.FindGameObjectsWithTag ("Player");
		gameSettings = GameObject.FindGameObjectsWithTag ("gameSettings");
		inventoryMenu = GameObject.FindGameObjectsWithTag ("inventory");
		if (heroes.Length > 1) {
			heroes[1].SetActive(false);
			
		}
		if (gameSettings.Length > 1) {
			gameSettings[1].SetActive(false);
			
		}
		if (inventoryMenu.Length > 1) {
			inventoryMenu[1].SetActive(false);
		}
	}
}
