/*
 * Scrolls a text RectTransform with the mouse wheel and, after delay seconds, slowly on its own
 * until the end. RevertText returns it to the start position so it can be reused.
 */
using UnityEngine;

public class GuiTextScroll : MonoBehaviour {

    public int scrollSpeed = 50;
    private Vector3 nextPos = new Vector3(0f,0f,0f);
    public bool autoScroll = true;
    public float delay = 2.0f;
    private bool isEnd;
    private float delayCache;

	void Start ()
    {
        delayCache = delay;
        GetComponent<RectTransform>().localPosition = nextPos;
    }	

    public void RevertText()
    {
        nextPos = new Vector3(0f, 0f, 0f);
        GetComponent<RectTransform>().localPosition = nextPos;
        delay = delayCache;
        isEnd = false;
    }

    /// <summary>
    /// A positive wheel value lowers y by scroll times scrollSpeed. Movement stops once y is
    /// already below 0, and because the check comes before the move, y can end up to one step below
    /// 0.
    /// </summary>
    void ScrollUp(float scroll)
    {
        nextPos = new Vector3(0f, scroll * scrollSpeed, 0f);
       
        if(GetComponent<RectTransform>().localPosition.y < 0)
        {
            Debug.Log("top");
            nextPos = new Vector3(0f, 5f, 0f);
        }
        else
        {
            GetComponent<RectTransform>().localPosition -= nextPos;
        }
    }

    /// <summary>
    /// Scroll is negative here, so subtracting raises y. Once y exceeds sizeDelta.y, movement stops
    /// and isEnd is set, which also ends autoscroll.
    /// </summary>
    void ScrollDown(float scroll)
    {
        nextPos = new Vector3(0f, scroll * scrollSpeed, 0f);
        Debug.Log(GetComponent<RectTransform>().sizeDelta.y);
        if (GetComponent<RectTransform>().localPosition.y > GetComponent<RectTransform>().sizeDelta.y)
        {
            Debug.Log("bottom");
            nextPos = new Vector3(0f, GetComponent<RectTransform>().sizeDelta.y - 5f, 0f);
            isEnd = true;
        }
        else
        {
            GetComponent<RectTransform>().localPosition -= nextPos;
        }
    }
	
	void Update ()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll > 0)
        {
            ScrollUp(scroll);
        }
        else if (scroll < 0)
        {
            ScrollDown(scroll);
        }

        delay -= Time.deltaTime;
        if (delay < 0.0f && autoScroll && !isEnd)
        {
            // Autoscroll raises y by 0.002 times scrollSpeed each frame, which is 0.1 at the
            // default 50.
            scroll = -0.002f;
            Debug.Log("autoscroll");
            ScrollDown(scroll);
        }
    }
}
