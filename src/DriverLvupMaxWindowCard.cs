/*
 * Shows one chosen exp card in a level-up slot. RefreshCard draws the item icon, a count shown
 * only when it is above one, and a delete control; given no card or a non-positive count, it
 * blanks the slot. DelCardCount lowers the count by one, redraws the slot and broadcasts the card
 * number with the new count on EVT_DRIVER_EXP_CARD_DEL, so the owning window can update its
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 升级界面的经验卡显示
/// </summary>
public class DriverLvupMaxWindowCard : MonoBehaviour
{

    //驾驶员经验卡UI显示
    public Image ExpCardIcon;
    public Image ExpCardIconBg;
    public Text ExpCardCount;
    public GameObject ExpCardDel;

    int CurCount;
    string CurCardNo;

    public void RefreshCard(string CardNo = null, int Count = 0)
    {
        CurCount = Count;
        CurCardNo = CardNo;
        // Hides every part first, so a slot reused for another card never keeps old visuals.
        ExpCardIcon.enabled = false;
        ExpCardIconBg.enabled = false;
        ExpCardDel.SetActive(false);
        ExpCardCount.enabled = false;

        if (CardNo != null && Count > 0)
        {
            ExpCardDel.SetActive(true);
            if (Count > 1)
            {
                ExpCardCount.enabled = true;
                ExpCardCount.text = Count.ToString();
            }
            else
            {
                ExpCardCount.enabled = false;
            }

            string CurcardIcon = DataAccessor.instance.itmGetData().datGetItemIcon(CardNo);

            ExpCardIcon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",CurcardIcon, delegate(Sprite arg1)
            {
                if (ExpCardIcon == null)
                {
                    return;
                }
                ExpCardIcon.sprite = arg1;
                ExpCardIcon.enabled = true;
            });

            ExpCardIcon.enabled = true;
            ExpCardIconBg.enabled = true;

        }
        else
        {
            ExpCardIcon.enabled = false;
            ExpCardIconBg.enabled = false;
        }
    }

    public void DelCardCount()
    {
        HelperUtils.hlpPlyButtonSound();
        // Does nothing on an empty slot; at count 1 a press leaves 0, which blanks the slot and
        // has the listener drop the card.
        if (CurCardNo != null && CurCount > 0)
        {
            CurCount--;
            RefreshCard(CurCardNo, CurCount);
            Messenger.Broadcast<string,int> (GameEvents.EVT_DRIVER_EXP_CARD_DEL.ToString(), CurCardNo, CurCount);
        }
    }
}
