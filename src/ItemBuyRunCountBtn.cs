/*
 * A hold-to-step quantity button: pressing reads the current count from countText and starts a
 * timer. While it is held, each FixedUpdate previews one step for the first second and then
 * changes count_ on every fixed tick; releasing stops it. Cost and discount texts are recomputed
 * from the shown count each tick.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemBuyRunCountBtn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool AddCount = true;

    [HideInInspector]
    public int price;
    [HideInInspector]
    public int discountprice;
    public Text countText;
    public Text costText;
    public Text discountText;
    bool needRun_ = false;
    float btndowTime_ = 0.0f;
    int count_ = 0;

    private void FixedUpdate()
    {
        if (needRun_)
        {
            // For the first second count_ is left alone and only count±1 is shown, but the next
            // press reads that shown value back, so a short tap still moves the count by one.
            if (Time.time - btndowTime_ >= 1.0f)
            {
                if (AddCount)
                {
                    count_++;
                }
                else
                {
                    count_--;
                }
                count_ = Mathf.Max(1, count_);
                countText.text = count_.ToString();
            }
            else
            {
                if (AddCount)
                {
                    countText.text = string.Format("{0}", count_ + 1);
                }
                else
                {
                    countText.text = string.Format("{0}", Mathf.Max(1, count_ - 1));
                }
            }
            // Example: a shown count of 3 and a price of 50 give a cost of 150.
            costText.text = string.Format("{0}",int.Parse(countText.text)*price);
            discountText.text = string.Format("{0}",int.Parse(countText.text)*discountprice);
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        HelperUtils.hlpPlyButtonSound();
        count_ = int.Parse(countText.text);
        btndowTime_ = Time.time;
        needRun_ = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        needRun_ = false;
        btndowTime_ = 0.0f;
    }
}
