/*
 * Lets the player pick up an object, hold it in front of the camera, turn it with the mouse and
 * drop it back into the world. TakeItem parents it to the camera as a kinematic, gravity-free
 * Rigidbody and shows its text panels; RotateItem turns it from mouse input; DropItem hands it
 * back to physics under the object named DDO. After a drop, Update waits for a short downward ray
 * to find ground, plays the drop sound once and later destroys the Rigidbody, so TakeItem adds one
 * again when needed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

public class ExploreItem : MonoBehaviour
{
    public Vector3 distanceToCamera = new Vector3(0.0f, -0.5f, 0.5f);
    public Vector3 detailRotation = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 adjustSize = new Vector3(1f, 1f, 1f); 
    public float exposure = 0.1f;
    public float tiltAngle = 10f;
    public float RigidbodyMass = 1.0f;
    public bool isHolden = false;
    private AudioSource audioSource;
    public AudioClip takeSound;
    public AudioClip dropSound;
    private float timeBeforeSleep = 2.0f;
    /// <summary>
    /// No drop sound is due while this is true: TakeItem sets it, DropItem clears it, and landing
    /// sets it again once the sound plays.
    /// </summary>
    private bool isDropSoundPlayed;
    private float GroundDistance;
    private Rigidbody itemRigidBody;
    public GameObject ingameGui;
    /// <summary>
    /// Static, so every ExploreItem shares it: true from any TakeItem until the next DropItem.
    /// </summary>
    public static bool itemExploring = false;

    public string ItemText;

    void Start()
    {
        if (GetComponent<AudioSource>() != null)
        {
            audioSource = GetComponent<AudioSource>();
        }

        ingameGui = GameObject.FindGameObjectWithTag("inGameGui");
        GroundDistance = GetComponent<Collider>().bounds.extents.y;
    }
    void Update()
    {
        RemoveRigidbody();
    }

    public void TakeItem(GameObject playerCam)
    {
        
        transform.parent = null;
        itemExploring = true;

        // RemoveRigidbody may have destroyed the Rigidbody after an earlier drop, so it is added
        // back when missing.
        if (gameObject.GetComponent<Rigidbody>() == null)
        {
            gameObject.AddComponent<Rigidbody>();
        }

        GetComponent<Rigidbody>().mass = RigidbodyMass;
        GetComponent<Rigidbody>().drag = 0.1f;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Continuous;
        GetComponent<Rigidbody>().isKinematic = true;
        transform.parent = playerCam.transform;
        Vector3 itemRotation = new Vector3(-90f, 180f, 0f) + detailRotation;
        transform.localEulerAngles = itemRotation;
        // The camera's own localPosition plus distanceToCamera, component by component: a camera
        // at local (0, 1.6, 0) with the default offset gives (0, 1.1, 0.5).
        transform.localPosition = new Vector3(playerCam.transform.localPosition.x + distanceToCamera.x, playerCam.transform.localPosition.y + distanceToCamera.y, playerCam.transform.localPosition.z + distanceToCamera.z);

        transform.localScale = adjustSize;
        playerCam.GetComponent<DepthOfField>().enabled = true;

        ItemTextGuiShow();
        showTitlesSwitcher();
        PlayTakeSound();
        timeBeforeSleep = 2.0f;
        isDropSoundPlayed = true;
        isHolden = true;
    }

    public void DropItem(GameObject playerCam)
    {
        itemExploring = false;

        GetComponent<Rigidbody>().detectCollisions = true;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;
                  
        // x and y are zeroed in camera space while still parented; reparenting then keeps the
        // world position, so the item starts falling straight ahead of the camera at its held
        // distance.
        transform.localPosition = new Vector3(0,0,transform.localPosition.z);
        transform.parent = GameObject.Find("DDO").transform;
        transform.localScale = new Vector3(1, 1, 1);
        
        playerCam.GetComponent<MouseLook>().enabled = true;
        GameObject.FindGameObjectWithTag("Player").GetComponent<MouseLook>().enabled = true;
        playerCam.GetComponent<DepthOfField>().enabled = false;

        hideTitlesSwitcher();
        ItemTextGuiHide();
        isDropSoundPlayed = false;
        isHolden = false;
    }

    /// <summary>
    /// Each mouse axis is scaled by frame time and 100, and each rotation applies only while the
    /// other axis is below 0.3 in size. With Mouse X 0.5 at 0.02 s this gives 1.0, so with Mouse Y
    /// at 0 the item turns 10 degrees about z at the default tiltAngle, and it gets no x rotation
    /// because 1.0 is outside ±0.3.
    /// </summary>
    public void RotateItem(GameObject playerCam)
    {
        float XaxisRotation = Input.GetAxis("Mouse X") * Time.deltaTime * 100f;
        float YaxisRotation = Input.GetAxis("Mouse Y") * Time.deltaTime * 100f;

        if (YaxisRotation < 0.3f && YaxisRotation > -0.3f)
        {
            transform.Rotate(0, 0, XaxisRotation * tiltAngle);
        }

        if (XaxisRotation < 0.3f && XaxisRotation > -0.3f)
        {
            transform.Rotate(YaxisRotation  * tiltAngle, 0, 0);
        }
    }

    public void PlayTakeSound()
    {
        if (takeSound != null && audioSource != null)
        {
            audioSource.volume = SoundControl.volumeSound;
            audioSource.PlayOneShot(takeSound);
        }
    }

    public void PlayDropSound()
    {
        if (dropSound != null && audioSource != null)
        {
            audioSource.volume = SoundControl.volumeSound;
            audioSource.PlayOneShot(dropSound);
        }
    }

    void showTitlesSwitcher()
    {
        if (GetComponent<ItemId>())
        {
            itemInfo itemInfoObject = TextDictionary.getItemInfo(GetComponent<ItemId>().setId);
            string infoText = itemInfoObject.text;

            if (infoText != string.Empty)
            {
                Transform itemTextGui = ingameGui.transform.Find("ItemTextGui");
                Transform itemTitleSwitcher = ingameGui.transform.Find("itemTitleSwitcher");
                itemTextGui.GetComponentInChildren<Text>().text = infoText;
                itemTitleSwitcher.gameObject.SetActive(true);
            }
        }
           
    }

    /// <summary>
    /// ItemTextGuiHide also resets the GuiTextScroll position before hiding, so the next text
    /// starts from zero.
    /// </summary>
    void hideTitlesSwitcher()
    {
        Transform itemTitleSwitcher = ingameGui.transform.Find("itemTitleSwitcher");
        itemTitleSwitcher.gameObject.SetActive(false);
    }

    void ItemTextGuiShow()
    {
        if (GetComponent<ItemId>())
        {
            itemInfo itemInfoObject = TextDictionary.getItemInfo(GetComponent<ItemId>().setId);
            string infoText = itemInfoObject.text;

            if (infoText != string.Empty)
            {
                Transform itemTextGui = ingameGui.transform.Find("ItemTextGui");
                itemTextGui.GetComponentInChildren<Text>().text = infoText;
            }
        }
    }

    void ItemTextGuiHide()
    {
        Transform itemTextGui = ingameGui.transform.Find("ItemTextGui");
        itemTextGui.GetComponentInChildren<GuiTextScroll>().RevertText();
        itemTextGui.gameObject.SetActive(false);
    }

    /// <summary>
    /// This only acts while the item is grounded, not held and still has a Rigidbody. The countdown
    /// runs only on grounded frames, so the item rests for about two grounded seconds before the
    /// Rigidbody is removed.
    /// </summary>
    void RemoveRigidbody()
    {
        if (IsGrounded() && GetComponent<Rigidbody>() != null && !isHolden)
        {
            if (!isDropSoundPlayed)
            {
                PlayDropSound();
                isDropSoundPlayed = true;
            }

            if(timeBeforeSleep < 0.00f)
            {
                Destroy(GetComponent<Rigidbody>());
            }
            else
            {
                timeBeforeSleep -= Time.deltaTime;
            }
            
        }
    }

    /// <summary>
    /// Casts straight down from the transform position, using GroundDistance (half the collider
    /// height at Start) plus 0.3 for the chair tag and 0.1 otherwise; a 1-unit-tall item must find
    /// ground within 0.6.
    /// </summary>
    bool IsGrounded()
    {
         if(this.tag == "chair")
         {
            return Physics.Raycast(transform.position, -Vector3.up, GroundDistance + 0.3f);
         }
         else
         {   
            return Physics.Raycast(transform.position, -Vector3.up, GroundDistance + 0.1f);
         }          
    }
}
