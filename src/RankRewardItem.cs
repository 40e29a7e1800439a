/*
 * Fills a pooled row for one rank range: the range label, an icon chosen by reward type, and an
 * amount. Gold cup types show only the cup image and no count; other types show the currency image
 * with a formatted count. Both icons load asynchronously.
 */
using System;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class RankRewardItem : ObjectCache,IPanelItem
{
    public Text startendTx;
    public Image moneyImg;
    public Image goldcupImg;
    public Text countTx;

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
        RankRewardItemData jsondata = (RankRewardItemData)value;
        // The range prints as "3-10" when start is below end; otherwise only end is printed, so
        // start 1 and end 1 gives "1".
        if(jsondata.start< jsondata.end)
        {
            startendTx.text = string.Format("{0}-{1}", jsondata.start, jsondata.end);
        }
        else
        {
            startendTx.text = string.Format("{0}", jsondata.end);
        }

        string icon=null;
        // "dd" and "crystal" share the same icon.
        switch (jsondata.type)
        {
            case "dollar":
                icon = "ui_coin_more";
                break;
            case "dd":
                icon = "ui_jewe";
                break;
            case "crystal":
                icon = "ui_jewe";
                break;
            case "medal":
                icon = "icon_4734";
                break;
            case "chestkey":
                icon = "ui_chest_key";
                break;
            case "goldcup":
                icon = "ui_goldcup";
                break;
            case "lgoldcup":
                icon = "ui_team_goldcup";
                break;
        }
        // Both images are hidden first so a stale icon from pool reuse cannot show; only the
        // branch's image is enabled when its sprite arrives.
        moneyImg.enabled = false;
        goldcupImg.enabled = false;
        if (jsondata.type.Equals("goldcup") || jsondata.type.Equals("lgoldcup"))
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", icon, (arg1) =>
            {
                if (goldcupImg == null)
                    return;

                goldcupImg.sprite = arg1;
                goldcupImg.enabled = true;
            });
            countTx.text = null;
        }
        else
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", icon, (arg1) =>
            {
                if (moneyImg == null)
                    return;

                moneyImg.sprite = arg1;
                moneyImg.enabled = true;
            });
            // count is an object, so it is converted to long before money formatting.
            countTx.text =HelperUtils.hlpGetMoneyStr(HelperUtils.hlpObjectToLong(jsondata.count));
        }
    }
   
}
