/*
 * Shows one reward tier in a pooled list. itemRefresh takes a pair of an int, which is formatted
 * into the description text, and reward data. HelperUtils turns the reward's type, count and lift
 * into a resource folder, an icon name and the count text, and the icon is loaded only when both
 * names come back non-null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class FaceBookFriendRewardItem : ObjectCache, IPanelItem
{
    public Image RewardIcon;
    public Text RewardCount;
    public Text Des;

    public override void objEnable(){
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot){
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        KeyValuePair<int,RewardBaseData> obj = (KeyValuePair<int,RewardBaseData>)value;
        Des.text = string.Format(Localization.Get("ui_friendfacebook_rewarditem_des",false),obj.Key);
        RewardBaseData itemData = obj.Value;
        string imageName = "ui_coin";
        string sourseName = "icon_item";
        string descText = null;

        HelperUtils.GetUnKnowIdResourceAndDes(itemData.type,itemData.count,itemData.lift,out sourseName,out imageName,out descText);
        RewardCount.text = descText;
        if(imageName != null && sourseName != null){
            this.RewardIcon.enabled = false;
            // The Image stays hidden until the load returns, and the callback skips it if the
            // Image has been destroyed.
            TankUtils.tkuGetObjectHolderRes<Sprite>(sourseName,imageName,(Sprite arg1)=>{
                if(this.RewardIcon != null)
                {
                    this.RewardIcon.sprite = arg1;
                    this.RewardIcon.enabled = true;
                }
            }, false);
        }
    }
}
