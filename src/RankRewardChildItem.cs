/*
 * Renders one reward as a pooled list cell. From the reward type it picks an icon atlas, an icon
 * name and a caption, sizes the cell through its LayoutElement, and loads the sprite
 * asynchronously. itemRefresh stores the reward in rewardBD, which ChildItemRefresh then reads, so
 * itemRefresh has to come first. Skin rewards use a wider cell and the frameless second image;
 * other rewards use the first image with its background frame.
 */
using System;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class RankRewardChildItem : ObjectCache, IPanelItem
{
    public Image iconImg;
    public Image iconImg2;
    public Image iconBg;

    public Text itemNameTx;
    RankRewardChildItemData itemdata;
    RewardBaseData rewardBD;
    public struct RankRewardChildItemData
    {
        public RewardBaseData rewardBD;
        public RankRewardChildItemData(RewardBaseData rewardBD)
        {
            this.rewardBD = rewardBD;
        }
    }
    public override void objEnable()
    {
        base.objEnable();
        // Scale is reset each time the cell is taken from the pool.
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }
    public void itemRefresh(object value)
    {
        RewardBaseData reward = (RewardBaseData)value;
        rewardBD = reward;
        ChildItemRefresh();
    }

    public void ChildItemRefresh()
    {
        string countName = string.Empty;
        string iconName = string.Empty;
        string iconTileName = "icon_item";
        bool isSkin = false;
        Image iconImgTmp = iconImg;

        LayoutElement layoutElement = gameObject.GetComponent<LayoutElement>();
        // The default 150x114 size is set on every refresh, so a pooled cell that last showed a
        // 197-wide skin goes back to normal width.
        layoutElement.preferredHeight = 114;
        layoutElement.preferredWidth = 150;

        // Named currencies map to a fixed icon in the "icon_item" atlas and an "x{count}" caption.
        switch (rewardBD.type)
        {
            case "rankBag":
                iconName = "ui_chest";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "crystal":
                iconName = "ui_jewe";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "medal":
                iconName = "icon_4734";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "chestkey":
                iconName = "ui_chest_key";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "exp":
                iconName = "icon_exp";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "power":
                iconName = "ui_oil";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "dollar":
                iconName = "ui_coin_more";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "score":
                iconName = "ui_score";
                countName = string.Format("x{0}", rewardBD.count);
                break;
            case "vip":
                iconName = "ui_viptime";
                // lift is in seconds, and 86400 is one day. For example, lift 90000 uses the day
                // format, while lift 3600 uses the hour and minute format.
                if (rewardBD.lift >= 86400)
                {
                    countName = HelperUtils.hlpGetCountDownTimeStringD(rewardBD.lift);
                }
                else
                {
                    countName = HelperUtils.hlpGetCountDownTimeStringHM(rewardBD.lift);
                }
                break;
            case "vipexp":
                iconName = "ui_vippt";
                countName = string.Format("+{0}", rewardBD.count);
                break;
            default:
                // For other types, the item category decides the path; the three consumable
                // categories take their icon from the item table and show the count.
                if (HelperUtils.hlpGetItemType(rewardBD.type).Equals("itm_type_in_consume")
                    || HelperUtils.hlpGetItemType(rewardBD.type).Equals("itm_type_user_consume")
                    || HelperUtils.hlpGetItemType(rewardBD.type).Equals("itm_type_out_consume"))
                {
                    iconName = DataAccessor.instance.itmGetData().datGetItemIcon(rewardBD.type);
                    countName = string.Format("x{0}", rewardBD.count);
                }
                else if (HelperUtils.hlpGetItemType(rewardBD.type).Equals("itm_type_uiskin"))
                {
                    layoutElement.preferredHeight = 114 * 1;
                    layoutElement.preferredWidth = 197;
                    // If the skin id is not found, iconName and countName stay empty and isSkin
                    // stays false, but the 197 width set above is kept.
                    if (DataAccessor.instance.skinGetData().skinGet(rewardBD.type) != null)
                    {
                        iconName = DataAccessor.instance.skinGetData().skinGet(rewardBD.type).iconName;
                        countName = string.Format(Localization.Get("ui_skin_honor_cards"), HelperUtils.hlpGetCountDownTimeStringD(rewardBD.lift));
                        iconTileName = "icon_skin";
                        isSkin = true;
                    }
                }
                else
                {
                    // Equipment shows its remaining time as a countdown. Anything else is treated
                    // as a driver head icon, and its caption shows lift, not count.
                    if (DataAccessor.instance.eqpGetData().eqpGetEquip(rewardBD.type) != null)
                    {
                        iconName = DataAccessor.instance.eqpGetData().eqpGetEquip(rewardBD.type).icon;
                        countName = HelperUtils.hlpGetCountDownTimeStringDHMS(rewardBD.lift);
                    }
                    else
                    {
                        iconName = DataAccessor.instance.driverGetData().driverHeadIconGet(rewardBD.type);
                        countName = string.Format("x{0}", rewardBD.lift);
                    }
                }
                break;
        }
        // This runs after the switch, so a lift of -1 replaces the caption with the permanent text
        // for every type.
        if (rewardBD.lift == -1)
        {
            countName = Localization.Get("ui_item_right_forever");
        }
        // Both images are hidden so that a sprite left over from the cell's previous use never
        // shows; only the chosen image is enabled again, and only once its sprite loads.
        iconImg.enabled = false;
        iconImg2.enabled = false;
        if (isSkin)
        {
            iconBg.enabled = false;
            iconImgTmp = iconImg2;
        }
        else
        {
            iconBg.enabled = true;
            iconImgTmp = iconImg;
        }
        iconImgTmp.enabled = false;

        TankUtils.tkuGetObjectHolderRes<Sprite>(iconTileName, iconName, (arg1) =>
        {
            // The closure captures the chosen Image, and this check skips the assignment if that
            // Image was destroyed before loading finished.
            if (iconImgTmp == null)
                return;

            iconImgTmp.sprite = arg1;
            iconImgTmp.enabled = true;
        });


        itemNameTx.text = countName;
    }
}
