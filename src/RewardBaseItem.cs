/*
 * Pooled cell that turns a RewardBaseData into an icon and a value label. The switch picks an icon
 * subfolder, an icon name and the text from the reward type, and falls back to the driver,
 * equipment, skin and item tables for other types. The sprite then loads asynchronously while the
 * text is set at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardBaseItem : ObjectCache, IPanelItem
{
    public Image icon;
    public Text value;

    public override void objEnable()
    {
        base.objEnable();
        // Each reuse from the pool resets the scale to one.
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object datas)
    {
        // The object is unboxed, so datas must hold a RewardBaseData.
        RewardBaseData data = (RewardBaseData)datas;
        string valueTx = string.Empty;
        string iconTx = string.Empty;
        // Default folder; only the driver branch uses another one.
        string subfolder = "icon_item";
        Sprite itemicon = null;

        switch (data.type)
        {

            // Fixed types show the letter x followed by the count, so a count of 50 gives "x50".
            case "crystal":
                iconTx = "ui_jewe";
                valueTx = string.Format("x{0}", data.count);
                break;
            case "medal":
                iconTx = "icon_4734";
                valueTx = string.Format("x{0}", data.count);
                break;
            case "chestkey":
                iconTx = "ui_chest_key";
                valueTx = string.Format("x{0}", data.count);
                break;
            case "exp":
                iconTx = "icon_exp";
                valueTx = string.Format("x{0}", data.count);
                break;
            case "power":
                iconTx = "ui_oil";
                valueTx = string.Format("x{0}", data.count);
                break;
            case "dollar":
                iconTx = "ui_coin_more";
                valueTx = string.Format("x{0}", data.count);
                break;
            case "score":
                iconTx = "ui_score";
                valueTx = string.Format("x{0}", data.count);
                break;
            case "vip":
                iconTx = "ui_viptime";
                // 86400 seconds is one day: a lift of 90000 uses the day format, while 3600 uses
                // the hours-and-minutes format.
                if(data.lift >= 86400)
                {
                    valueTx = HelperUtils.hlpGetCountDownTimeStringD(data.lift,false);
                }
                else
                {
                    valueTx = HelperUtils.hlpGetCountDownTimeStringHM(data.lift, false);
                }
                break;
            case "vipexp":
                iconTx = "ui_vippt";
                // VIP points show "+" before the count instead.
                valueTx = string.Format("+{0}", data.count);
                break;
            default:
                // The tables are tried in the order driver, equipment, skin, item, and the first
                // that knows the type wins; these branches put "×" before the count rather than
                // the letter x.
                if (DataAccessor.instance.driverGetData().driverGet(data.type) != null)
                {
                    subfolder = "icon_driver";
                    iconTx =  DataAccessor.instance.driverGetData().driverHeadIconGet(data.type);
                    valueTx = string.Format("×{0}", data.count);
                }
                else if (DataAccessor.instance.eqpGetData().eqpGetEquip(data.type) != null)
                {
                    subfolder = "icon_item";
                    iconTx =  DataAccessor.instance.eqpGetData().eqpGetEquip(data.type).icon;
                    // Timed equipment and skins show their remaining lift as a duration, with the
                    // same one-day threshold as vip; otherwise they show the count.
                    if (data.lift > 0)
                    {
                        if (data.lift >= 86400)
                        {
                            valueTx = HelperUtils.hlpGetCountDownTimeStringD(data.lift, false);
                        }
                        else
                        {
                            valueTx = HelperUtils.hlpGetCountDownTimeStringHM(data.lift, false);
                        }
                    }
                    else
                    {
                        valueTx = string.Format("×{0}", data.count);
                    }
                }
                else if (DataAccessor.instance.skinGetData().skinGet(data.type) != null)
                {
                    subfolder = "icon_skin";
                    iconTx = DataAccessor.instance.skinGetData().skinGet(data.type).iconName;
                    if (data.lift > 0)
                    {
                        if (data.lift >= 86400)
                        {
                            valueTx = HelperUtils.hlpGetCountDownTimeStringD(data.lift, false);
                        }
                        else
                        {
                            valueTx = HelperUtils.hlpGetCountDownTimeStringHM(data.lift, false);
                        }
                    }
                    else
                    {
                        valueTx = string.Format("×{0}", data.count);
                    }
                }
                else if (DataAccessor.instance.itmGetData().datGetItem(data.type) != null)
                {
                    subfolder = "icon_item";
                    iconTx =  DataAccessor.instance.itmGetData().datGetItem(data.type).itemIcon;
                    valueTx = string.Format("×{0}", data.count);
                }

                // A type found in no table leaves the folder at icon_item and the icon name and
                // text at their empty starting values.
                break;
        }
        // The icon stays hidden until the sprite arrives; the callback returns if the icon was
        // destroyed in the meantime.
        icon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>(subfolder, iconTx, delegate(Sprite arg1)
        {
            if (icon == null) { return; }
            icon.sprite = arg1;
            icon.enabled = true;
        }); 
        // Set right away, so the text may appear before the icon does.
        value.text = valueTx;
    }
}
