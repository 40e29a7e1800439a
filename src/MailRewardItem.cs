/*
 * One reward cell in a mail row. It turns the reward id, count and second-time value into a holder
 * name, icon path and description, shows the description, and loads the icon sprite
 * asynchronously.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class MailRewardItem : ObjectCache, IPanelItem
{
    public Image icon;
    public Text value;
    
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object datas)
    {
        KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo> temdata = (KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>)datas;

        string desStr = string.Empty, iconpath = string.Empty,holderNameTemplate = "icon_item";
        Sprite temsprite = null;
        HelperUtils.GetUnKnowIdResourceAndDes(temdata.Key, temdata.Value.Count,temdata.Value.SecondTime,out holderNameTemplate, out iconpath, out desStr);
        
        // The icon is hidden until the load callback delivers the new sprite, so a reused cell
        // does not show its previous icon.
        if (!ReferenceEquals(iconpath, null) && !ReferenceEquals(holderNameTemplate, null))
        {
            icon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>(holderNameTemplate, iconpath, (arg1) =>
            {
                // The callback may run after the component is destroyed, and Unity's null check
                // catches that case.
                if (icon != null)
                {
                    icon.sprite = arg1;
                    icon.enabled = true;
                }
            });
        }

        value.text = desStr;
    }

}
