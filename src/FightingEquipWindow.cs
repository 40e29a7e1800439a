/*
 * Lists the player's owned equipment of one shop item type in a scrolling panel. Opening stores
 * the lock root object and shows the chassis type. OnClickFilter switches the type, filters the
 * shop items and passes them to uirefreshList, which sizes the scroll content and rebuilds the
 * rows. CloseWindow reactivates the lock root.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using QEventRecord;
using com.yd.server.app.crazytank.protocol;

public class FightingEquipWindow : Window {
    public ItemPanel ItempanelObj;
    private GameObject lockRootObj;
    private string curShopType = string.Empty;
    public ScrollRect scrollContent;

    public FightingEquipWindow()
    {

    }

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);

        // windowParams must hold a GameObject under "lockRoot"; CloseWindow reactivates it.
        lockRootObj = (GameObject)windowParams["lockRoot"];
        OnClickFilter("itm_type_pd_chassis");
            
    }

    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
    }

    public override void justShow()
    {
    }
    public void CloseWindow()
    {
        lockRootObj.SetActive(true);
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(false,false,false);

    }

    private void uirefreshList(object datas, string bath)
    {
        IList values = (IList)datas;
       
            if(ItempanelObj == null)
            {
                // The panel is looked up on the scroll content the first time it is needed.
                ItempanelObj = scrollContent.content.GetComponent<ItemPanel>();
            }
             // Content height is row count times cell height, so 4 items at a cell height of 100
             // give 400.
             scrollContent.content.sizeDelta = new Vector2(scrollContent.content.sizeDelta.x, values.Count * ItempanelObj.cellHeight);
        
        if (ItempanelObj != null)
        {
            ItempanelObj.itpRefreshItem(values, bath, delegate(){ }, -1, false, false);
        }
    }

    public void OnClickFilter(string shopType)
    {
        if (state == WindowState.CLOSE)
        {
            return;
        }
        // Choosing the current type again does nothing. The click sound plays only when switching
        // from a type already chosen, so the first fill on open is silent.
        if (shopType.Equals(curShopType))
        {
            return;
        }
        if (!string.IsNullOrEmpty(curShopType))
        {
            HelperUtils.hlpPlyButtonSound();
        }
        curShopType = shopType;
        ShopItemInfo[] shopItems = DataAccessor.instance.shopGetData().datGetShopItemsByItemType(shopType);
        List<ShopItemInfo> itemList = new List<ShopItemInfo>();
        for (int i = 0; i < shopItems.Length; i++)
        {
            // Temporary equipment and items the player does not own are dropped. The rest are kept
            // when their left time is positive or exactly -1.
            if (HelperUtils.hlpIsTempEquip(Int32.Parse(shopItems[i].itemNo)))
            {
                continue;
            }
            if (Player.instance.eqcHandle.eqcGetEquip(shopItems[i].itemNo) == null)
            {
                continue;
            }
            if (Player.instance.eqcHandle.eqcGetLeftTime(shopItems[i].itemNo) > 0 || Player.instance.eqcHandle.eqcGetLeftTime(shopItems[i].itemNo) == -1)
            {
                itemList.Add(shopItems[i]);
            }
        }
        uirefreshList(itemList, "Prefab/UI/Panel/FightingEquipItem");
    }


}
