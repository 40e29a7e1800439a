/*
 * Keeps a tracked item in view in a vertical ScrollRect by adjusting verticalNormalizedPosition as
 * the item moves. UpdateScrollRectPositionV receives the item's position, negates it, and compares
 * it with the last value it saw. hideLength holds how much content is scrolled out above the view,
 * and toPos holds the normalized target. anchorType picks whether the item is kept at the top,
 * middle or bottom edge, with cellhalfHigh as half its height. onClean resets this state for a
 * fresh pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollSelectControlV : MonoBehaviour
{
    public ScrollRect scrollRect;

    public enum AnchorType
    {
        TOP,
        MID,
        BOTTOM,
    }

    public AnchorType anchorType = AnchorType.MID;
    public float cellhalfHigh = 50;

    float hideLength = 0;
    public float toPos = 1;

    public int curIdx;
    public float allCount;
    int lastIdx;

    public void onClean(float anchorY = 1)
    {
        // -1 is only a starting marker, so the first call after a reset is compared against it.
        _lasthPos = -1;
        toPos = anchorY;
        hideLength = 0;
    }


    float _lasthPos;

    public void UpdateScrollRectPositionV(float vPos)
    {
        vPos *= -1;
        float moveLength=0;

        Rect scrollRectSize = scrollRect.GetComponent<RectTransform>().rect;           //外面的矩形框
        Rect contentSize = scrollRect.content.rect;                                   //里面的实际大小

        float moveSize = contentSize.height - scrollRectSize.height;                       //可以移动区域的大小
        // Does nothing when the content fits inside the view, or when the position changed by 0.01
        // or less.
        if (moveSize <= 0 || Mathf.Abs(_lasthPos - vPos) <= 0.01f)
        {
            return;
        }

        // Example for MID: view height 400, cellhalfHigh 50, hideLength 100, vPos 60 and moveSize
        // 1000 give moveLength 190. toPos then rises by 0.19, capped at 1, and hideLength becomes
        // -90, which clamps to 0.
        if (vPos < _lasthPos)   //滑动方向向上
        {
            switch (anchorType)
            {
                case AnchorType.TOP: moveLength = (hideLength - vPos) ; break;
                case AnchorType.MID: moveLength = (hideLength - vPos + scrollRectSize.height / 2.0f - cellhalfHigh); break;
                case AnchorType.BOTTOM: moveLength = (hideLength - vPos + scrollRectSize.height - cellhalfHigh*2);
                    break;
            }

            toPos += moveLength / moveSize;
            toPos = Mathf.Min(1, toPos);

            hideLength -= moveLength;
            hideLength = Mathf.Clamp(hideLength, 0, moveSize);
        }
        else if (hideLength >= 0)   //滑动方向向下
        {
            switch (anchorType)
            {
                case AnchorType.TOP: moveLength = vPos - hideLength; break;
                case AnchorType.MID: moveLength = (scrollRectSize.height / 2.0f) + (vPos - (scrollRectSize.height + hideLength))+cellhalfHigh; break;
                case AnchorType.BOTTOM: moveLength = vPos - hideLength - scrollRectSize.height + cellhalfHigh*2;
                    break;
            }

            // Clamped to be non-negative, so this branch can only scroll down and never pulls the
            // view back up.
            moveLength = Mathf.Clamp(moveLength, 0, moveSize);

            if (moveLength > 0)
            {
                hideLength += moveLength;

                toPos -= moveLength / moveSize;
                toPos = Mathf.Max(0, toPos);

                hideLength = Mathf.Clamp(hideLength, 0, moveSize);
            }
        }

        _lasthPos = vPos;

        // Applied on every call that passes the early return, even when neither branch changed
        // toPos.
        scrollRect.verticalNormalizedPosition = toPos;
    }
}
