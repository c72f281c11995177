/*
 * Holds an array of transforms set in the Inspector; its Start and Update are empty.
 */
using UnityEngine;

public class AnimateCamera : MonoBehaviour {

	public Transform[] targeStartPoint;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
