/*
 * Scrolls a vertical list when moveId changes, for example in the inspector: Update passes the
 * anchored y of content child moveId − 1 to ScrollSelectControlV, so moveId 3 selects the third
 * child. Start takes both components from the same object, and lastmoveId starting at 1 means the
 * default value triggers nothing.
 */
using UnityEngine;

[AddComponentMenu("UnitTest/ScrollSelectV Test")]
public class ScrollSelectVTest : MonoBehaviour
{
    public ScrollSelectControlV scrollSelectControl;
    public UnityEngine.UI.ScrollRect scrollRect;
    public int moveId = 1;
    private int lastmoveId = 1;

    // Use this for initialization
    void Start ()
    {
        scrollSelectControl = GetComponent<ScrollSelectControlV>();
        scrollRect = GetComponent<UnityEngine.UI.ScrollRect>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (lastmoveId != moveId)
        {
            lastmoveId = moveId;
            scrollSelectControl.UpdateScrollRectPositionV(((RectTransform)scrollRect.content.transform.GetChild(lastmoveId - 1)).anchoredPosition.y);
        }
    }
}
