/*
 * Pooled list entry that shows an icon and a caption for one notice reward. itemRefresh receives a
 * sysnoticeiconitemcntentinfo, maps fixed ids such as dollar, crystal or vip to named sprites and
 * otherwise looks the id up in the item data and then the equipment data, requesting the sprite
 * from the icon_item holder. The caption shows a countdown when time is set, otherwise a ×count,
 * otherwise nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class sysNoticeIconContentItem : ObjectCache,IPanelItem
{
    public Image icon;
    public Text iconDes;

    public override void objEnable()
    {
        base.objEnable();
        // A reused instance is put back to unit scale each time it is taken from the pool,
        // whatever scale it was left with.
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object content)
    {
        // content must be a sysnoticeiconitemcntentinfo; any other type makes the cast throw
        // InvalidCastException.
        ShowSysNoticeContent.sysnoticeiconitemcntentinfo info = (ShowSysNoticeContent.sysnoticeiconitemcntentinfo)content;
        switch (info.itemid)
        {
            case "dollar":
                // The old sprite stays hidden until the loader's callback supplies the new one;
                // each callback checks icon for null because the Image may have been destroyed by
                // the time the callback runs.
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin_more", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            case "crystal":
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            case "medal":
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "icon_4734", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            case "chestkey":
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_chest_key", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            case "power":
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_oil", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            case "score":
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_score", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            case "vip":
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_viptime", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            case "vipexp":
                icon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_vippt", delegate (Sprite arg1)
                {
                    if (icon == null)
                    {
                        return;
                    }
                    icon.sprite = arg1;
                    icon.enabled = true;
                    return;
                }, false);
                break;
            default:
                {
                    // Ids outside the fixed list are tried as items first and then as equipment;
                    // an id found in neither leaves icon untouched, so a reused entry keeps its
                    // previous sprite and enabled state.
                    if (DataAccessor.instance.itmGetData().datGetItem(info.itemid)!=null)
                    {
                        icon.enabled = false;
                        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.itmGetData().datGetItemIcon(info.itemid), delegate (Sprite arg1)
                        {
                            if (icon == null)
                            {
                                return;
                            }
                            icon.sprite = arg1;
                            icon.enabled = true;
                            return;
                        }, false);
                    }
                    else if (DataAccessor.instance.eqpGetData().eqpGetEquip(info.itemid) != null)
                    {
                        icon.enabled = false;
                        // Equipment records carry the sprite name in their icon field, while items
                        // go through datGetItemIcon.
                        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.eqpGetData().eqpGetEquip(info.itemid).icon, delegate (Sprite arg1)
                        {
                            if (icon == null)
                            {
                                return;
                            }
                            icon.sprite = arg1;
                            icon.enabled = true;
                            return;
                        }, false);
                    }
                    break;
                }

        }
        if (info.time > 0)
        {
            // Times of 86400 and above use hlpGetCountDownTimeStringD and shorter ones
            // hlpGetCountDownTimeStringHM; e.g. 90000 takes the first, 3600 the second.
            if (info.time >= 86400)
            {
                iconDes.text = HelperUtils.hlpGetCountDownTimeStringD(info.time, true);
            }
            else
            {
                iconDes.text = HelperUtils.hlpGetCountDownTimeStringHM(info.time, true);
            }
        }
        else if (info.count > 0)
        {
            // time takes precedence over count; with count 5 and no time the caption reads ×5.
            iconDes.text = string.Format("×{0}", info.count);
        }
        else
        {
            // With neither set the caption is cleared, so a reused entry shows no stale text.
            iconDes.text = null;
        }
    }
}
