/*
 * Holds the id HoverItem looks up with TextDictionary.getItemInfo.
 */
using UnityEngine;

public class ItemId : MonoBehaviour
{
	public int setId;
}
