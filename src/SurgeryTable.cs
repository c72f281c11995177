/*
 * Declares an empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class SurgeryTable : MonoBehaviour 
{
	void Start()
	{
	}
	
	void Update()
	{
	}
}
