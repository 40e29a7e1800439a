/*
 * Pooled item for one active buff: itemRefresh takes an item id and its end time in server
 * seconds, loads the icon, and hands both values to its press button. It also starts a one-second
 * Timer that redraws the countdown. Disabling returns the item to the pool and pops the timer.
 */
using UnityEngine.UI;

public class UserBuffItem : ObjectCache, IPanelItem
{
    public Image Icon;
    public Text EndTimeText;
    public UserBuffButtonMethod UserbuffButton;
    private int leavetime;
    private int endtime;
    private uint TimerId_;
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = UnityEngine.Vector3.one;
    }

    public override void objDisable(UnityEngine.Transform poolroot)
    {
        base.objDisable(poolroot);
        if (TimerId_ != 0)
        {
            TimerManager.tmmPopTimer(TimerId_);
            TimerId_ = 0;
        }
    }

    public void itemRefresh(object value)
    {
        var itemdata= (System.Collections.Generic.KeyValuePair<string, int>)value;
        Icon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Sprite>("icon_item", DataAccessor.instance.itmGetData().datGetItemIcon(itemdata.Key),
            delegate(UnityEngine.Sprite arg1)
            {
                if (Icon == null)
                {
                    return;
                }
                Icon.sprite = arg1;
                Icon.enabled = true;
            }
        );
        UserbuffButton.ItemNo = itemdata.Key;
        UserbuffButton.EndTime = itemdata.Value;
        endtime = itemdata.Value;
        leavetime = endtime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
        // Hours appear only from 3600 seconds left: 3700 uses the HMS format, 3599 the MS one.
        if (leavetime >= 3600)
        {
            EndTimeText.text = HelperUtils.hlpGetCountDownTimeStringHMS(leavetime, true);
        }
        else
        {
            EndTimeText.text = HelperUtils.hlpGetCountDownTimeStringMS(leavetime, true);
        }
        // Created once per enable; a refresh while the timer runs only changes endtime, which the
        // next tick reads.
        if (TimerId_ == 0)
        {
            TimerId_ = new Timer(1000, new CallbackRetBool(endtimeRun)).timerId;
        }
    }

    private bool endtimeRun()
    {
        leavetime = endtime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
        if (leavetime >= 3600)
        {
            EndTimeText.text = HelperUtils.hlpGetCountDownTimeStringHMS(leavetime, true);
        }
        else
        {
            EndTimeText.text = HelperUtils.hlpGetCountDownTimeStringMS(leavetime, true);
        }
        // Returns false while time is left. At zero or below, it draws a zero countdown and
        // returns true.
        if (leavetime > 0)
        {
            return false;
        }
        EndTimeText.text = HelperUtils.hlpGetCountDownTimeStringMS(0, false);
        return true;
    }
}
