/*
 * A cell in a legion icon picker. itemRefresh stores the icon name and a callback from its data
 * and loads the sprite from the "icon_legion" holder. SelectIconBtn hands the stored icon name to
 * that callback.
 */
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public struct LegionIconItemData
{
    public int idx;

    public string iconName;

    public Callback<string> setMethod;

    public LegionIconItemData(int idx, string iconName,  Callback<string> setMethod)
    {
        this.idx = idx;
        this.iconName = iconName;
        this.setMethod = setMethod;
    }
}

public class LegionIconItem : ObjectCache, IPanelItem
{
    public Image iconImg;
    Callback<string> setMethod;
    string iconIndex;
    #region 生命周期
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }
    #endregion 
    #region IpanelItem 接口实现
    public void itemRefresh(object value)
    {
        LegionIconItemData dLmid = (LegionIconItemData)value;
        iconIndex = dLmid.iconName;
        setMethod = dLmid.setMethod;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", dLmid.iconName, (Sprite arg1) =>
        {

            // The load reports back through a callback, so the Image is checked before use.
            if (iconImg != null)
            {
                iconImg.sprite = arg1;
                iconImg.enabled = true;
            }
        }, false);
    }
    #endregion
    public void SelectIconBtn()
    {
        // setMethod is null until itemRefresh has run.
        setMethod(iconIndex);
    }
}
