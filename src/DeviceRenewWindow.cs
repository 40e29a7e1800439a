/*
 * Shows one equipment item either for buying or for extending its time, lists its price options,
 * and sends a purchase for whichever option the player has toggled on. open reads the item id and
 * the ownership flag from the window parameters, sets the title, and then calls uirefresh.
 * uirefresh builds the price rows from two shop price tables keyed by day and sets whether the buy
 * button can be pressed. MakeSure reads the chosen row back from the toggles, closes the window
 * and passes the price to a helper for the row's currency.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class DeviceRenewWindow : Window
{
    string equipno_ = string.Empty;//当前装备的ID
    bool isown_ = false;//当前装备是否为自己所拥有
    /// <summary>
    /// Read only when the item is not owned; for owned items it keeps its default 0 and is never
    /// checked.
    /// </summary>
    int limituserlv_;//如果是购买战车，该战车对应的主角车等级

    public Text titleText;//title显示Text
    public Image equipIcon;//装备图片
    public Text equipName;//装备名字
    public Button buyBtn;//购买按钮

    public ItemPanel itemparent;//装备换购信息列表Panel 购买项

    public Transform targetObj;

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // equipown and equipno must both be present; the ownership flag picks the title and
        // decides whether limitUserLv is read as well.
        isown_ = (bool)windowParams["equipown"];
        equipno_ = windowParams["equipno"].ToString();
      

        if (isown_)
        {
            titleText.text = Localization.Get("ui_button_getmoretime");
        }
        else
        {
            titleText.text = Localization.Get("ui_title_device_buy");
            limituserlv_ = (int)windowParams["limitUserLv"];
        }
        uirefresh();
    }

    void uirefresh()
    {
        // The icon stays hidden until the sprite has loaded; the callback returns early if the
        // Image has been destroyed by then.
        equipIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.eqpGetData().eqpGetEquip(equipno_).icon, (arg1) =>
        {
            if (equipIcon == null) return;
            equipIcon.sprite = arg1;
            equipIcon.enabled = true;
        });
        equipName.text = Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno_).name);

        // Two price tables for the same item, fetched with false and with true, both keyed by day
        // count.
        Dictionary<int, ShopPrice> mshopprice = DataAccessor.instance.shopGetData().datGetPrice(equipno_, false);
        Dictionary<int, ShopPrice> tshopprice = DataAccessor.instance.shopGetData().datGetPrice(equipno_, true);
        List<KeyValuePair<ShopPrice, int>> mtprice = new List<KeyValuePair<ShopPrice, int>>();
        foreach (KeyValuePair<int, ShopPrice> key in mshopprice)
        {
            // Each entry of the first table is paired with the price under the same day key in the
            // second, so every key of the first must exist in the second; for example, key 7 pairs
            // the first table's ShopPrice for 7 with the second table's price for 7.
            var tkey = new KeyValuePair<ShopPrice, int>(key.Value, tshopprice[key.Key].price);
            mtprice.Add(tkey);
        }

        // Each row comes from the DeviceRenewItem prefab; MakeSure later finds the chosen row
        // through the rows' Toggle components.
        itemparent.itpRefreshItem(mtprice, "Prefab/UI/Panel/DeviceRenewItem", null, 0, false, false);
        if (!isown_)
        {
            // The buy button is disabled when the player's level is below the required level, and
            // enabled otherwise.
            if (Player.instance.user.lv < limituserlv_)
            {
                buyBtn.interactable = false;
            }
            else
            {
                buyBtn.interactable = true;
            }
        }
        else
        {
            // Owned items are renewed without any level check.
            buyBtn.interactable = true;
        }
    }

    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    /// <summary>
    /// 确定按钮点击时的操作
    /// </summary>

    public void MakeSure()
    {
        // Scans the toggles under the price list in order and takes the first one that is on; its
        // EquipRenewInfoItem gives the day key, the currency and the price. If none is on, the
        // window stays open and nothing is sent.
        Toggle[] ts = itemparent.GetComponentsInChildren<Toggle>();

        var key = -1;
        string moneytype = "dollar";
        int price = 0;
        bool Hadseleted = false;

        for (int index = 0; index < ts.Length; index++)
        {
            if (ts[index].isOn == true)
            {
                key = ts[index].GetComponent<EquipRenewInfoItem>().day; //day对应Key
                moneytype = ts[index].GetComponent<EquipRenewInfoItem>().MoneyType;
                price = ts[index].GetComponent<EquipRenewInfoItem>().Price;
                Hadseleted = true;
                break;
            }
        }

        if (Hadseleted)
        {
            // The window is closed before the currency helper runs, so the purchase goes on after
            // this UI is gone; the request uses the key and price read above.
            CloseWindow();
            switch (moneytype)
            {
                // dollar and crystal send the same buy request and differ only in the last flag,
                // false or true; score and any other currency close the window without sending
                // anything.
                case "dollar":
                    HelperUtils.hlpBuyCoinLimit(price, delegate
                    {
                        Player.instance.eqcHandle.eqphBuyEquipRequest(equipno_, key, price, false);

                    }, isTur, null, null);
                    break;
                case "crystal":
                    HelperUtils.hlpBuyDDLimit(price, delegate
                    {
                        Player.instance.eqcHandle.eqphBuyEquipRequest(equipno_, key, price, true);

                    }, isTur, null);
                    break;
                case "score":
                    break;
                default:
                    break;
            }
        }



    }

    /// <summary>
    /// 取消按钮点击之后
    /// 关闭当前界面
    /// </summary>
    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        // Closes the window by its own windowName.
        UIManager.UIMCloseWindow(windowName, true, false);
    }

}
