/*
 * Shows one renewal option in a toggle list. itemRefresh takes a ShopPrice and an int, keeps the
 * valid time in day and the int in Price, and joins the parent's ToggleGroup. It then fills in the
 * duration, the base price, the int as the discounted price and both currency icons. MoneyType
 * keeps the currency name for the option, and OnSelectItem turns this row's toggle on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;



public class EquipRenewInfoItem : ObjectCache, IPanelItem
{
    public Text daysText;
    public Text costText;
    public Text discountText;
    public Image priceImage;
    public Image discountpriceImage;


    [HideInInspector]
    public int day = -1;
    [HideInInspector]
    public int Price = 0;
    [HideInInspector]
    public string MoneyType = "dollar";

    public override void objEnable(){
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot){
        // The toggle is cleared before the row goes back to the pool, so a reused row does not
        // show up already selected.
        GetComponent<Toggle>().isOn = false;
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        KeyValuePair<ShopPrice,int> obj = (KeyValuePair<ShopPrice,int>)value;
        day = obj.Key.validTime;
        Price = obj.Value;
        // The group is read from the current parent on each refresh, because a pooled row can be
        // reused under a different list.
        this.GetComponent<Toggle>().group = this.transform.parent.GetComponent<ToggleGroup>();

        // validTime is in seconds and zero means permanent; 172800 shows as 2 days, while 7200,
        // which is under a day, shows as 2 hours.
        if(obj.Key.validTime == 0 )
        {
            daysText.text = Localization.Get("ui_forever", false);
        }
        else
        {
            int day = obj.Key.validTime;
            if(day/86400 >= 1){
                daysText.text = string.Format(Localization.Get("ui_time_format_d",false),(int)(day/86400));
            }else{
                daysText.text = string.Format(Localization.Get("ui_time_format_h",false),(int)(day/3600));

            }
        }
        costText.text = obj.Key.price.ToString();
        discountText.text = obj.Value.ToString();

        string imageName = "ui_coin";
        // Any other type keeps the coin icon and leaves MoneyType as it was.
        switch(obj.Key.priceType)
        {
            case 1:
                imageName = "ui_coin";
                MoneyType = "dollar";
                break;
            case 2:
                imageName = "ui_jewe";
                MoneyType = "crystal";
                break;
            case 3:
                imageName = "ui_score";
                MoneyType = "score";
                break;  
            default:
                break; 
       }
        this.priceImage.enabled = false;
        this.discountpriceImage.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",imageName,(Sprite arg1)=>{
            if(this.priceImage == null || this.discountpriceImage == null)
            {
                return;
            }
            this.priceImage.sprite = arg1;
            this.priceImage.enabled = true;

            this.discountpriceImage.sprite = arg1;
            this.discountpriceImage.enabled = true;
        }, false);
    }

    public void OnSelectItem()
    {
        GetComponent<Toggle>().isOn = true;
    }

}
