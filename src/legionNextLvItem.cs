/*
 * Shows the bonuses of one legion level in a pooled row: itemRefresh takes a LegionInfo and writes
 * the level label, the equipment, experience and dollar percentages and the member cap, then loads
 * the level icon by name.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class LegionNextLvItem : ObjectCache, IPanelItem
{
    public Text itemNameTx;
    public Text nextlvEquipTx;
    public Text nextlvExpTx;
    public Text nextlvDollarTx;
    public Text nextlvScoreTx;
    public Text nextlvMaxMemberTx;
    public Image nextlvlegionlvIcon;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        LegionInfo li = (LegionInfo)value;
        itemNameTx.text = string.Format(Localization.Get("ui_legion_detail_item_lvlabel"), li.legionlv);
        nextlvEquipTx.text = li.equipadd.ToString() + "%";
        nextlvExpTx.text = li.expadd.ToString() + "%";
        nextlvDollarTx.text = li.dollaradd.ToString() + "%";
        nextlvMaxMemberTx.text = li.maxmember.ToString();

        // The icon stays hidden until the load callback supplies a sprite, and the callback skips
        // an Image that has been destroyed.
        nextlvlegionlvIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legionlv", li.legionlvicon, (arg1) =>
        {
            if (nextlvlegionlvIcon != null)
            {
                nextlvlegionlvIcon.sprite = arg1;
                nextlvlegionlvIcon.enabled = true;
            }
        });
    }
}
