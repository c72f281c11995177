/*
 * Locks and hides the cursor in "main" and "underground", and frees and shows it in every other
 * scene.
 */
using UnityEngine;

public class LockCursor : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if(Application.loadedLevelName == "main" || Application.loadedLevelName == "underground") {
			Screen.lockCursor = true;
			Cursor.visible = false;
		} else {
			Screen.lockCursor = false;
			Cursor.visible = true;
		}
	}
}
