/*
 * Each frame casts a 2-unit ray from this object along the camera's forward direction and keeps
 * the object it hits in objectCache, so that hover highlighting is switched on and off only when
 * the target changes. When the ray hits, the click handlers from TakeObject to CoffeMachineOpen
 * read the shared hit field and act on whichever interaction components the collider carries. A
 * left click on an ExploreItem stores it in holdenObjectCache, and HoldDropSwitcher later in the
 * same frame picks it up or drops it. While an item is held, right mouse rotates it; otherwise
 * right mouse zooms the camera's field of view between its starting value and zoom.
 */
using UnityEngine;

public class HeroActions : MonoBehaviour
{
	/// <summary>
	/// Set to this object in Start, so other scripts can reach it without a tag lookup.
	/// </summary>
	public static GameObject Player;
	/// <summary>
	/// Result of the latest raycast in Update; the click handlers rely on it, so they are called
	/// only inside the successful-hit branch.
	/// </summary>
	private RaycastHit hit;
	private Ray ray;
	private int layerMask;
	/// <summary>
	/// Object hit in the previous frame, or null. It is public so that LookSwitcher.AllActionsOff
	/// can remove its highlight before disabling this script.
	/// </summary>
	public  GameObject objectCache;
	/// <summary>
	/// Item chosen by a left click on an ExploreItem. While it is non-null, hover highlighting and
	/// right-mouse zoom are suppressed and RotateObject acts on it.
	/// </summary>
	private GameObject holdenObjectCache;
	private GameObject playerCam;
	private GameObject gameSettings;
	private Inventory inventory;
	/// <summary>
	/// Rate at which zoomLerpTimer falls per second; at 0.5 a full zoom in or out takes about two
	/// seconds.
	/// </summary>
	public float zoomSpeed = 0.5f;

	private bool isZoom;

	//зуммирование
	private float zoomLerpTimer = 1.0f;
	/// <summary>
	/// Field of view in degrees when fully zoomed in.
	/// </summary>
	public float zoom = 40.0f;
	/// <summary>
	/// Camera field of view captured in Start; it is the zoomed-out limit.
	/// </summary>
	private float fieldOfView;

	/// <summary>
	/// Passed to PlayAnimationClip. This class never assigns it, so it holds null.
	/// </summary>
	private string startConditionName;

	private GameObject inGameGui;



	void Start ()
	{
		Player = gameObject;

		// The camera is this same object, so a Camera component is required here.
		playerCam = gameObject;

		fieldOfView = playerCam.GetComponent<Camera>().fieldOfView;

		inGameGui = GameObject.FindWithTag("inGameGui");
				
		// The Inventory lives on the parent body object, which KeyboardControl looks up the same
		// way.
		inventory = transform.parent.gameObject.GetComponent<Inventory>();

		gameSettings = GameObject.FindWithTag("gameSettings");
	
	}
	
	void Awake()
	{
		// Awake runs before Start; in the "main" scene it forces the parent's Animator into
		// "idle".
		if(Application.loadedLevelName == "main") {
			Animator animator = transform.parent.GetComponent<Animator>();
			animator.Play("idle");
		}
	}
	
	void Update ()
	{
       ray = new Ray(transform.position, playerCam.transform.forward);
		// The 2-unit range limits interaction to nearby objects.
		if(Physics.Raycast(ray, out hit, 2f))
		{			
			// Coming from no target: cache it and highlight it. The check below then finds the two
			// equal, so enter does not fire twice.
			if(objectCache == null)
			{
				objectCache = hit.collider.gameObject;
				enterItem(hit.collider.gameObject);
			}
			// The ray moved straight from one object to another, so the old one is un-highlighted
			// before the new one is highlighted.
			if(objectCache != hit.collider.gameObject)
			{
				exitItem(objectCache);
				enterItem(hit.collider.gameObject);
			}
			// Each handler tests its own component and the same GetMouseButtonDown(0), so one
			// click can fire several actions on one object in this order.
			TakeObject();
			AddToInventory();
			AddToNotes();
			CheckConditions();
			CheckTargetsConditions();
			CheckInventoryConditions();
			OpenCurrentDoor();
			PlayObjectAnimation();
			StopObjectClip();
			PlayTargetAnimation();
			PlaySound();
			PlayTargetSound();
			SafeOpen();
			CoffeMachineOpen();
			
			// Updated after the handlers so that the next frame compares against this frame's
			// target.
			objectCache = hit.collider.gameObject;
		}
		else
		{
			// The ray hit nothing, so the last target's highlight is cleared once and the cache is
			// emptied.
			if(objectCache != null)
			{
				exitItem(objectCache);
				objectCache = null;
			}
		}
		// These run whether or not the ray hits, so a held item can still be rotated or dropped
		// while looking at empty space.
		RotateObject();
		HoldDropSwitcher();
		Zooming();
	}
	
	void enterItem(GameObject hit)
	{
		HoverObject(hit);
	}
	public void exitItem(GameObject hit)
	{
		OutObject(hit);
	}

	/// <summary>
	/// Holding right mouse zooms in. Releasing it sets isZoom through ZoomOut, and isZoom keeps
	/// ZoomOut running each frame until the full view is restored. While it is true, ZoomIn cannot
	/// restart.
	/// </summary>
	void Zooming() {
		if (holdenObjectCache == null) {
			if (Input.GetMouseButton(1) && !isZoom) {
				ZoomIn();
			} else if (Input.GetMouseButtonUp(1) || isZoom) {
				ZoomOut();
			}
		}
	}
	
	void ZoomIn() {
		// Mathf.Lerp clamps t to 0..1, so the field of view moves from fieldOfView to zoom as the
		// timer falls from 1. For example, with 60 and 40, t = 0.75 gives 55. Once it reaches
		// zoom, the timer resets for the next zoom.
		if (playerCam.GetComponent<Camera>().fieldOfView <= zoom) {
			zoomLerpTimer = 1.0f;
		} else {
			playerCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(zoom, fieldOfView, zoomLerpTimer);
			zoomLerpTimer -= Time.deltaTime * zoomSpeed;
		}
	}

	void ZoomOut() {
		isZoom = true;
		// This is the reverse of ZoomIn: as the timer falls, the view returns from zoom to
		// fieldOfView. Reaching the limit resets the timer and clears isZoom.
		if (playerCam.GetComponent<Camera>().fieldOfView >= fieldOfView) {
			zoomLerpTimer = 1.0f;
			isZoom = false;
		} else {
			playerCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(fieldOfView, zoom, zoomLerpTimer);
			zoomLerpTimer -= Time.deltaTime * zoomSpeed;
		}
	}
	
	/// <summary>
	/// MouseLook is turned off on both this object and its parent, so neither the camera nor the
	/// body turns while an item is rotated.
	/// </summary>
	void CameraScriptOff() {
		GetComponent<MouseLook>().enabled = false;	
		transform.parent.gameObject.GetComponent<MouseLook>().enabled = false;
	}
	
	void CameraScriptOn() {
		GetComponent<MouseLook>().enabled = true;
		transform.parent.gameObject.GetComponent<MouseLook>().enabled = true;
	}

	void HoverObject(GameObject hit) {
		// No highlighting while an item is held, so other objects stay plain during examination.
		if(hit.GetComponent<HoverItem>() != null && holdenObjectCache == null && hit.GetComponent<HoverItem>().enabled) {
			hit.GetComponent<HoverItem>().HighlightColor();
			hit.GetComponent<HoverItem>().showTitle(gameSettings);
		}
	}
	
	void OutObject(GameObject hit) {
		// Unlike HoverObject, this ignores holdenObjectCache, so a highlight is always removed on
		// exit.
		if(hit.GetComponent<HoverItem>() != null && hit.GetComponent<HoverItem>().enabled) {
			hit.GetComponent<HoverItem>().ReturnColor();
			hit.GetComponent<HoverItem>().HideTitle();
		}
	}
	
	void TakeObject() {	
		// This only records the selection; HoldDropSwitcher runs later in the same Update and sees
		// the same click, so one click both selects and takes the item.
		if(hit.collider.GetComponent<ExploreItem>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{
				holdenObjectCache = hit.collider.gameObject;
			}
		}
	}
	
	void HoldDropSwitcher() {	
		if(holdenObjectCache != null)
			{
			if(Input.GetMouseButtonDown(0) && !holdenObjectCache.GetComponent<ExploreItem>().isHolden)
				{
					//выключаем выделение
					holdenObjectCache.GetComponent<HoverItem>().ReturnColor();
					holdenObjectCache.GetComponent<HoverItem>().HideTitle();
					// TakeItem receives the camera object.
					holdenObjectCache.GetComponent<ExploreItem>().TakeItem(playerCam);
				}
				else if(Input.GetMouseButtonDown(0) && holdenObjectCache.GetComponent<ExploreItem>().isHolden)
				{
					// Clearing the reference re-enables hover highlighting and zoom.
					holdenObjectCache.GetComponent<ExploreItem>().DropItem(playerCam);
					holdenObjectCache = null;				
				}
			}
	}
	
	void RotateObject() {	
		if(holdenObjectCache != null)
		{
			// Called every frame while an item is selected, so any zoom is undone during
			// examination.
			ZoomOut();
			//высчитываем разницу между мышкой.. синхронизируем с объектом, который крутим
			if(Input.GetMouseButton(1) && holdenObjectCache.GetComponent<ExploreItem>().isHolden)
			{
				holdenObjectCache.GetComponent<ExploreItem>().RotateItem(playerCam);
				
				//выключаем скрипт обзора, когда начинает вращать объект
				CameraScriptOff();
			}
			
			//возвращаем обратно, когда мышка отжата
			if(Input.GetMouseButtonUp(1) && holdenObjectCache.GetComponent<ExploreItem>().isHolden)
			{
				CameraScriptOn();
			}
		}
	}


	//------------------------ Actions -----------------------------//

	void AddToInventory() {	
		// Both AddToInventory and ItemId must be present.
		if(hit.collider.GetComponent<AddToInventory>() != null && hit.collider.GetComponent<ItemId>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{	
				hit.collider.GetComponent<AddToInventory>().AddItem(inventory);
			}
		}
	}

	void AddToNotes() {
		if(hit.collider.GetComponent<AddToNotes>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{	
				hit.collider.GetComponent<AddToNotes>().AddNote(inventory);
			}
		}
	}
	
	void CheckConditions() {	
		if(hit.collider.gameObject.GetComponent<Condition>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{	
                hit.collider.gameObject.GetComponent<Condition>().CheckAllCondition();
			}
		}
	}
	
	void CheckTargetsConditions() {
		if(hit.collider.gameObject.GetComponent<TargetsCondition>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{	
                hit.collider.gameObject.GetComponent<TargetsCondition>().CheckCondition();
			}
		}
	}

    void CheckInventoryConditions() {
        if(hit.collider.gameObject.GetComponent<InventoryCondition>() != null)
        {
            if(Input.GetMouseButtonDown(0))
            {   
                hit.collider.gameObject.GetComponent<InventoryCondition>().CheckCondition();
            }
        }
    }
	
	void OpenCurrentDoor() {	
		if(hit.collider.gameObject.GetComponent<OpenDoor>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{	
				hit.collider.gameObject.GetComponent<OpenDoor>().PlayAnimationClip(inventory);
			}
		}
	}
	
	void PlayObjectAnimation() {	
		if(hit.collider.gameObject.GetComponent<PlayAnimation>() != null)
		{
			// The PlayAnimation component must also be enabled.
			if(Input.GetMouseButtonDown(0) && hit.collider.GetComponent<PlayAnimation>().enabled == true)
			{	
				hit.collider.gameObject.GetComponent<PlayAnimation>().PlayAnimationClip(inventory, startConditionName);
			}
		}
	}

	void StopObjectClip() {		
		if(hit.collider.gameObject.GetComponent<StopAnimation>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{
				hit.collider.gameObject.GetComponent<StopAnimation>().StopAnimationClip();
			}
		}
	}

	void PlayTargetAnimation() {	
		if(hit.collider.gameObject.GetComponent<PlayTargetAnimation>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{
				hit.collider.gameObject.GetComponent<PlayTargetAnimation>().PlayTarget();
			}
		}
	}
	
	void PlayTargetSound() {		
		if(hit.collider.gameObject.GetComponent<PlayTargetSound>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{
				hit.collider.gameObject.GetComponent<PlayTargetSound>().PlayObjectSound(inventory);
			}
		}
	}
	
	void PlaySound() {	
		if(hit.collider.gameObject.GetComponent<PlaySound>() != null)
		{
			if(Input.GetMouseButtonDown(0))
			{	
				hit.collider.gameObject.GetComponent<PlaySound>().PlayAudioClip(inventory);
			}
		}
	}
	
	void SafeOpen() {
		// A "safeOpener" collider asks the parent's SafeOpen to try the code, then plays the
		// parent's OpenDoor clip. A "safeNumber" collider passes its own object name to WriteCode.
		if(hit.collider.tag == "safeOpener") {
			if(Input.GetMouseButtonDown(0)) {
				hit.collider.transform.parent.GetComponent<SafeOpen>().TryOpen();
				hit.collider.transform.parent.GetComponent<OpenDoor>().PlayAnimationClip(inventory);
			}
		} else if(hit.collider.tag == "safeNumber") {
			if(Input.GetMouseButtonDown(0)) {
				hit.collider.transform.parent.GetComponent<SafeOpen>().WriteCode(hit.collider.name);
			}
		}
	}
		
	void CoffeMachineOpen() {
		if(hit.collider.tag == "coffeMachineButton") {
			if(Input.GetMouseButtonDown(0)) {
				// The button's object name is passed to PushButtons, then the parent's OpenDoor
				// clip plays with the inventory.
				hit.collider.transform.parent.GetComponent<CoffeMachineOpen>().PushButtons(hit.collider.name);
				hit.collider.transform.parent.GetComponent<OpenDoor>().PlayAnimationClip(inventory);
			}
		}
	}
}
