/*
 * Shows one quest reward as an icon and count text, taking the icon package, sprite name and text
 * from the reward's type, count and lift.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestRewardItem : ObjectCache, IPanelItem
{
    public Image RewardIcon;
    public Text RewardCount;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(System.Object value)
    {
        RewardBaseData rbdata = (RewardBaseData)value;
        string resname = "ui_coin";
        string pkgname = "icon_item";
        string typeCountText = null;
        // Out parameters must be assigned by the callee, so the "ui_coin" and "icon_item" defaults
        // are always replaced.
        HelperUtils.GetUnKnowIdResourceAndDes(rbdata.type, rbdata.count, rbdata.lift,out pkgname,out resname, out typeCountText);
        RewardCount.text = typeCountText;
        if (resname != null && pkgname!=null)
        {
            // The icon is hidden until the async sprite loads; the callback skips an image that
            // was destroyed.
            this.RewardIcon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>(pkgname, resname, delegate(Sprite arg1) {
                if (RewardIcon != null)
                {
                    RewardIcon.sprite = arg1;
                    RewardIcon.enabled = true;
                }
            });
        }

    }
}
