/*
 * Pooled UI slot that shows one buff's icon and a radial cooldown through CDComponent. BuffGroup
 * calls bufRefresh once for a new slot, which stores the finish callback and loads the icon, and
 * calls bufCDUpdate for later updates of the same buff. When the cooldown completes, it reports
 * the buff id through that callback. Returning to the pool stops the cooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffSlot : ObjectCache
{
    public string buffId = string.Empty;
    public Image icon = null;
    public CDComponent cdObj = null;
    
    private long buffUserId = 0;
    private Callback<string> finsihedCallback_ = null;


    public override void objInit(string key)
    {
        //顺序需注意
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_buff", "ui_buff_cd",
          (buffBg) =>
          {
              if (cdObj != null)
              {
                  cdObj.ResetSprite(buffBg);
              }
          }
          , false);
        base.objInit(key);
    }

    //cache init
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        if (cdObj != null)
        {
            cdObj.cdStop();
        }
        base.objDisable(poolroot);
    }

    public void bufRefresh(BuffData buff, Callback<string> finsihedCallback)
    {
        finsihedCallback_ = finsihedCallback;
        buffId = buff.buffid;
        bufCDUpdate(buff);
        //speed up render, no need to update image's atlas
        string iconStr = DataAccessor.instance.bufGetData().buffGetIcon(buff.buffid);
        // The icon stays hidden until the sprite load calls back. The null check covers an image
        // that is gone by then.
        icon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_buff", iconStr,
            (Sprite buffIcon) =>
            {
                if (icon != null)
                {
                    icon.sprite = buffIcon;
                    icon.enabled = true;
                }
            },false);
    }

    public void bufCDUpdate(BuffData buff)
    {
        buffUserId = buff.tankid;
        // Remaining time is endtime minus the current room time, clamped at 0. passTime reads the
        // same difference, so offset comes out as 0 unless the clock changes between the two
        // reads.
        int totleTime = (int)Mathf.Max(0, buff.endtime - Player.instance.roomHandle.rmGetCurSevRmTime());
        int passTime = Mathf.Min(totleTime, (int)Mathf.Max(0, buff.endtime - Player.instance.roomHandle.rmGetCurSevRmTime()));
        int offset = totleTime - passTime;
        // Both values use integer division by 1000, so 5999 gives 5 and anything below 1000 gives
        // 0, which makes cdPlay call the finish callback at once. isFocus is false, so while a
        // cooldown is still running this update is ignored.
        cdObj.cdPlay(totleTime / 1000, offset / 1000, true, () =>
        {
            finsihedCallback_(buff.buffid);
        }, 360, false);
    }
}
