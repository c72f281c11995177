/*
 * Holds the id HoverItem looks up with TextDictionary.getTestMessage.
 */
using UnityEngine;

[System.Serializable]
public class ItemActionText : MonoBehaviour
{
	public int setId;
}
