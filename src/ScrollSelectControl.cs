using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls a horizontal list so that the item at a given x of the content sits in the middle of
/// the view, as far as the content reaches.
/// </summary>
public class ScrollSelectControl : MonoBehaviour
{
    public ScrollRect scrollRect;

    /// <summary>
    /// hPos is the item's anchoredPosition.x, measured from the left edge of the content.
    /// </summary>
    public void UpdateScrollRectPosition(float hPos)
    {
        Rect viewSize = scrollRect.GetComponent<RectTransform>().rect;
        Rect contentSize = scrollRect.content.rect;

        float moveSize = contentSize.width - viewSize.width;
        if (moveSize <= 0)
        {
            return;
        }

        float hideLength = Mathf.Clamp(hPos - viewSize.width / 2.0f, 0, moveSize);
        scrollRect.horizontalNormalizedPosition = hideLength / moveSize;
    }
}
