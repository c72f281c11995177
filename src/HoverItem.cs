/*
 * Highlights an object under the crosshair by swapping its material color and shows a floating
 * TextMesh label instantiated from a Resources prefab as its child. HeroActions calls
 * HighlightColor and showTitle on enter, and ReturnColor and HideTitle on exit. The label text
 * comes from TextDictionary by the ItemId or ItemActionText id, and Update keeps a visible label
 * turned to the camera.
 */
using UnityEngine;

public class HoverItem : MonoBehaviour
{
	/// <summary>
	/// Original color read in Start. Renderer.material gives this renderer its own material
	/// instance, so only this object changes color.
	/// </summary>
	private Color colorCache;
	public Color highligtColorVal = new Color(1.0f,0.0f,0.0f);
	/// <summary>
	/// Offset from the object's position to where the label is placed.
	/// </summary>
	public Vector3 messageAdjust = new Vector3(0, 0, 0);
	private int itemId;

	private GameObject title;
	private GameObject playerCamera;
	private bool isMessageVisible;

	void Start ()
	{
		colorCache = GetComponent<Renderer>().material.color;

		playerCamera = GameObject.FindWithTag("heroCamera");

		// The prefab must carry a TextMesh, which showTitle and HideTitle write to.
		title = Instantiate(Resources.Load("Prefabs/textMessage", typeof(GameObject)))as GameObject;
		title.transform.SetParent(transform);
		title.transform.position = transform.position + messageAdjust;
	}

	void Update() {
		AdjustTitle();
	}
	
	public void HighlightColor()
	{
		GetComponent<Renderer>().material.color = highligtColorVal;
		PlayHoverSound();
	}
	
	public void showTitle(GameObject gameSettings) {			
		// ItemId wins over ItemActionText. An object with neither is highlighted with no label,
		// and isMessageVisible stays false.
		if(gameObject.GetComponent<ItemId>() != null) {
			title.transform.rotation = playerCamera.transform.rotation;

			ItemId item = gameObject.GetComponent<ItemId>();
            itemInfo itemInfoSet = TextDictionary.getItemInfo(item.setId);
			
			isMessageVisible = true;
			title.GetComponent<TextMesh>().text = itemInfoSet.name;

		} else if(gameObject.GetComponent<ItemActionText>() != null) {
			title.transform.rotation = playerCamera.transform.rotation;

			ItemActionText actionItem = gameObject.GetComponent<ItemActionText>();
			string actionText = TextDictionary.getTestMessage(actionItem.setId);

			isMessageVisible = true;
			title.GetComponent<TextMesh>().text = actionText;
		}
	}

	public void PlayHoverSound() {
		// The SoundControl is found on the "Player"-tagged object on every hover.
		SoundControl soundControl = GameObject.FindGameObjectWithTag("Player").GetComponent<SoundControl>();
		soundControl.PlayHeroAnimSound(5);
	}

	public void ReturnColor()
	{
		GetComponent<Renderer>().material.color = colorCache;		
	}
	
	public void HideTitle() {
		// This also clears the shared TextMessage area, not only this label.
		TextMessage.messageTextArea.text = string.Empty;
		title.GetComponent<TextMesh>().text = string.Empty;
		isMessageVisible = false;
	}

	public void AdjustTitle() {
		if(playerCamera != null && isMessageVisible) {
			title.transform.rotation = playerCamera.transform.rotation;

			// If the label sits below the object and the object is below the camera, its local y
			// is negated to move it above; for example -0.3 becomes 0.3. After that the first test
			// fails, so it flips only once.
			if(title.transform.position.y < transform.position.y) {
				if(transform.position.y < playerCamera.transform.position.y) {
					title.transform.localPosition = new Vector3(title.transform.localPosition.x, title.transform.localPosition.y * -1,title.transform.localPosition.z);
				}
			}
		}
	}
}
