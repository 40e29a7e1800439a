/*
 * Pooled reward cell that shows an icon, plus a count for plain rewards. ResultRwData either names
 * an entry by string, with idx choosing the lookup, or carries a RewardBaseData when the string is
 * null. Icons load asynchronously through TankUtils.tkuGetObjectHolderRes.
 */
using UnityEngine;
using UnityEngine.UI;

public struct ResultRwData
{
    public string str;
    public RewardBaseData rbd;
    public int idx;
    public ResultRwData(string str, RewardBaseData rbd,int idx) 
    {
        this.str = str;
        this.rbd = rbd;
        this.idx = idx;
    }
}

public class ResultRwItem : ObjectCache, IPanelItem
{
  
  
    public Image rewardIconImg;
    public Text rewardCount;
    /// <summary>
    /// This is a field, so a path that sets no new name keeps the name from the previous refresh.
    /// </summary>
    private string iconString;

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
        ResultRwData setting = (ResultRwData)value;
        // String entries never show a count. With idx 1 the string is a shop id resolved to its
        // equipment icon, with idx 2 a scene-data thumbnail, and any other idx changes no icon.
        if (setting.str != null)
        {
            rewardCount.enabled = false;
            if (setting.idx == 1)
            {
                string itemno = DataAccessor.instance.shopGetData().datGetShopInfo(setting.str).itemNo;
                iconString =  DataAccessor.instance.eqpGetData().eqpGetEquip(itemno).icon;
                // The image stays hidden until the sprite arrives; the callback returns if the
                // image was destroyed in the meantime.
                rewardIconImg.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", iconString , delegate(Sprite arg1)
                 {
                     if (rewardIconImg == null) {return;}
                     rewardIconImg.sprite = arg1;
                     rewardIconImg.enabled = true;
                 }); 
            }
            else if (setting.idx == 2)
            {
                iconString = DataAccessor.instance.sceGetData().dtsGetThumb(setting.str);
                // The thumbnail name serves as both folder and name. The sprite is replaced only
                // when one is returned, and the image is not hidden first.
                TankUtils.tkuGetObjectHolderRes<Sprite>(iconString, iconString, delegate(Sprite arg1)
                {
                    if (arg1 != null)
                    {
                        rewardIconImg.sprite = arg1;
                    }
                });
            }
        }
        else
        {
            rewardCount.enabled = true;
            // Currency-like types get fixed icon names; any other type is tried as equipment, then
            // as a shop entry.
            if (setting.rbd.type.Equals("dollar"))
            {
                iconString = "ui_coin_more";
            }
            else if (setting.rbd.type.Equals("crystal"))
            {
                iconString = "ui_jewe";
            }
            else if (setting.rbd.type.Equals("medal"))
            {
                iconString = "icon_4734";
            }
            else if (setting.rbd.type.Equals("chestkey"))
            {
                iconString = "ui_chest_key";
            }
            else if (setting.rbd.type.Equals("power"))
            {
                iconString = "ui_oil";
            }
            else
            {
                var tmp = DataAccessor.instance.eqpGetData().eqpGetEquip(setting.rbd.type);
                if (tmp != null)
                {
                    iconString = tmp.icon;
                }
                else
                {
                    string[] shoptypes = DataAccessor.instance.shopGetData().datGetShopInfo(setting.rbd.type).getShopTypes();
                    // Only the first shop type is checked: COATING uses the equipment icon of the
                    // shop item, CONSUME uses the item-table icon, and any other type keeps the
                    // previous iconString.
                    if (shoptypes[0].Equals("COATING"))
                        iconString = DataAccessor.instance.eqpGetData().eqpGetEquip(DataAccessor.instance.shopGetData().datGetShopInfo(setting.rbd.type).itemNo).icon;
                    else if (shoptypes[0].Equals("CONSUME"))
                        iconString = DataAccessor.instance.itmGetData().datGetItemIcon(DataAccessor.instance.shopGetData().datGetShopInfo(setting.rbd.type).itemNo);
                }
            }
            rewardIconImg.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", iconString, delegate(Sprite arg1)
            {
                if (rewardIconImg == null) { return; }
                rewardIconImg.sprite = arg1;
                rewardIconImg.enabled = true;
            }); 

            // A count of zero hides the count text instead of showing 0.
            if (setting.rbd.count != 0)
            {
                rewardCount.text = setting.rbd.count.ToString();
            }
            else
            {
                rewardCount.enabled = false;
            }
        }
    }
}
