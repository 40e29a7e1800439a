/*
 * Item purchase window. open reads the item number from the window parameters, shows the item's
 * localized name and loads its icon asynchronously. The window closes itself whenever an item
 * update event arrives, and close removes the listener that open added.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DeviceBuyWindow : Window
{
   
    public Image itmeIcon;
    public Text itmeName;
    public Text countText;
    public Text costText;
    
    public Text discountText;

    public ItemBuyRunCountBtn addBtn;
    public ItemBuyRunCountBtn reduceBtn;

    public Button buyBtn;

    private string equipitemNo_;
    private int buycount_; 

    public override void open(System.Collections.IDictionary windowParams)
    {
        Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(),CloseWindow);

        base.open(windowParams);

        equipitemNo_ = windowParams["equipno"].ToString();
        itmeIcon.enabled = false;
        // The icon stays hidden until the sprite loads; the null check skips the assignment if the
        // image is destroyed first.
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.itmGetData().datGetItemIcon(equipitemNo_),(Sprite arg1)=> {
            if (itmeIcon == null) return;
            itmeIcon.sprite = arg1;
            itmeIcon.enabled = true;
        });
      
        itmeName.text = Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(equipitemNo_));
        BuyWindworefresh();
    }

    private void BuyWindworefresh()
    {
   
    }

    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), CloseWindow);
        base.close(playTween);
    }

    public void BuyItem()
    {
        
    }

    /// <summary>
    /// Also serves as the EVT_ITM_UPDATE handler, so an item update plays the button sound and
    /// closes the window.
    /// </summary>
    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(windowName, true, false);
    }
}
