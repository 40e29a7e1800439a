/*
 * Shows one row of a pooled battle-item list in one of two modes, chosen by ItemData.type.
 * "WEAPON" rows show an owned count and a toggle that adds or removes the item from the fight
 * selection. "SUPERWEAPON" rows show timed equipment with a remaining-time label that refreshes
 * every minute. itemRefresh stores the data and sends it to Refreash_common or Refreash_super.
 * Listeners added on enable then re-run count, selection and equip-state updates. Selection
 * changes go through itmHandle.itmSetFightItem and are announced with EVT_ITM_REFREASH_WINDOW.
 * BuyBtn sends the purchase request inside a coin or jewel limit check, and the tutorial helpers
 * move the guide on when isTur is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine.UI;

public class formTeamItem2 : ObjectCache, IPanelItem
{
    /// <summary>
    /// The value itemRefresh expects. type must be "WEAPON" or "SUPERWEAPON" for the row to fill
    /// in, and itemInfo supplies item number, shop number and prices.
    /// </summary>
    public struct ItemData
    {
        public string type;
        public ShopItemInfo itemInfo;
    }

    private ItemData itemdata = new ItemData();
    /// <summary>
    /// Null until itemRefresh runs. stateChange calls Equals on it, so an equip-update event must
    /// not reach this row before its first refresh.
    /// </summary>
    private string itemType = null;

    public Text itemName;
    public Text itemDes;
    public Image itemPriceIcon;

    public Text curCountTx;
    public Image icon;
    public Text price;
    public Image selectIcon;
    /// <summary>
    /// Mirrors whether this shopNo is in the fight selection. SelectBtn uses it to decide between
    /// selecting and deselecting, and updateItemCount auto-selects only while it is false.
    /// </summary>
    public bool isSelected = false;
    public GameObject countObj;
    /// <summary>
    /// Owned quantity for WEAPON rows. SelectBtn refuses to select the item while this is 0.
    /// </summary>
    public int curCount = 0;

    public GameObject usefulObj;
    public Text usefulTimeTx;

    /// <summary>
    /// When true, buying or selecting also drives the tutorial through turCheckBattleBtn.
    /// </summary>
    public bool isTur = false;
    public int turIdx = 0;
    /// <summary>
    /// BuyBtn does nothing while this is false.
    /// </summary>
    public bool canBuy = true;

    public Transform buyBtnTrans;
    public Transform battleBtnTrans;
    public Transform inviteBtnTrans;
    public string itemNo;
    public string shopNo;
    /// <summary>
    /// Remaining seconds last computed by StateChange2. CountDown keeps looping while it is above
    /// 0.
    /// </summary>
    private int secondstmp;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
        Messenger.AddListener<string>(GameEvents.EVT_ITM_AUTO_BUY.ToString(), updateItemCount);
        Messenger.AddListener<string, bool>(GameEvents.EVT_ITM_REFREASH_ITEM.ToString(), ITM_REFREASH);
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), stateChange);
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        // Set to true while the row sits in the pool. Refreash_common recomputes it for WEAPON
        // rows on the next refresh.
        isSelected = true;
        Messenger.RemoveListener<string>(GameEvents.EVT_ITM_AUTO_BUY.ToString(), updateItemCount);
        Messenger.RemoveListener<string, bool>(GameEvents.EVT_ITM_REFREASH_ITEM.ToString(), ITM_REFREASH);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), stateChange);
    }

    public void itemRefresh(object value)
    {
        // Unboxes the struct, so anything other than an ItemData throws InvalidCastException.
        ItemData rd = (ItemData)value;
        itemdata = rd;
        itemType = rd.type;
        itemNo = rd.itemInfo.itemNo;
        shopNo = rd.itemInfo.shopno;

        // Any other type value stores the fields but leaves the display as it was.
        switch (rd.type)
        {
            case "WEAPON":
                Refreash_common();
                break;
            case "SUPERWEAPON":
                Refreash_super();
                break;
        }
    }

    public void Refreash_common()
    {
        // Passing null only refreshes the count and skips the auto-select. ITM_REFREASH(shopNo,
        // false) then clears the selection, and the token check below turns it back on if the item
        // is still chosen.
        updateItemCount(null);
        ITM_REFREASH(shopNo, false);

        if (Player.instance.itmHandle.itmIsTokenFightItem(shopNo))
        {
            selectIcon.enabled = true;
            isSelected = true;
            turCheckBattleBtn();
        }
        else
        {
            selectIcon.enabled = false;
            isSelected = false;
        }
        // For example, a localized name "Shield" with stack 5 becomes "Shield×5".
        itemName.text = string.Format("{0}×{1}", Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(itemdata.itemInfo.itemNo)), itemdata.itemInfo.stack.ToString());

        itemDes.text = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemdata.itemInfo.itemNo));

        // Only the first buff is used. Mode "N" fills the buff's integer value into the {0} slot
        // of the localized description, and any other mode shows the description as is.
        if (DataAccessor.instance.itmGetData().datGetBuffs(itemdata.itemInfo.itemNo) != null && DataAccessor.instance.itmGetData().datGetBuffs(itemdata.itemInfo.itemNo).Length > 0)
        {
            BuffInfo binfo = DataAccessor.instance.bufGetData().buffGet(DataAccessor.instance.itmGetData().datGetBuffs(itemdata.itemInfo.itemNo)[0]);
            if (binfo.mode == "N")
            {
                int valueint = HelperUtils.hlpObjectToInt(binfo.value);
                if (binfo.effectKey == "STEALTH")
                {
                    // For STEALTH, the value is integer-divided by 1000 before display, so 3000
                    // shows as 3 and 2500 shows as 2.
                    valueint = HelperUtils.hlpObjectToInt(binfo.value) / 1000;
                }
                itemDes.text = string.Format(Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemdata.itemInfo.itemNo)), valueint);
            }
            else
            {
                itemDes.text = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemdata.itemInfo.itemNo));
            }
        }
        else
        {
            itemDes.text = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemdata.itemInfo.itemNo));
        }

        string itemIcon = DataAccessor.instance.itmGetData().datGetItemIcon(itemdata.itemInfo.itemNo);
        // The load is skipped when the current sprite already has this icon's name. Otherwise the
        // icon is hidden until the new sprite arrives, so the previous item's picture is not shown
        // meanwhile.
        if (icon.sprite == null || !icon.sprite.name.Equals(itemIcon))
        {
            icon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", itemIcon, delegate (Sprite arg1)
            {
                if (icon == null)
                {
                    return;
                }
                icon.sprite = arg1;
                icon.enabled = true;
            }, false);
        }

        // The shown price is looked up in shop data by the first price entry's validTime. It does
        // not come from shopPrices[0].price.
        price.text = DataAccessor.instance.shopGetData().datGetPrice(itemdata.itemInfo.shopno, true)[itemdata.itemInfo.shopPrices[0].validTime].price.ToString();

        // priceType 1 shows the coin sprite and 2 the jewel sprite. Any other value leaves the
        // price icon unchanged.
        switch (itemdata.itemInfo.shopPrices[0].priceType)
        {
            case 1:
                itemPriceIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate (Sprite arg1)
                {
                    if (itemPriceIcon == null)
                    {
                        return;
                    }
                    itemPriceIcon.sprite = arg1;
                    itemPriceIcon.enabled = true;
                }, false);
                break;

            case 2:
                itemPriceIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate (Sprite arg1)
                {
                    if (itemPriceIcon == null)
                    {
                        return;
                    }
                    itemPriceIcon.sprite = arg1;
                    itemPriceIcon.enabled = true;
                }, false);
                break;
        }
    }

    public void Refreash_super()
    {
        stateChange();
        // validTime is treated as seconds. For example, 259200 formats as 3 days, and 7200 is
        // under a day so it formats as 2 hours.
        int days = DataAccessor.instance.shopGetData().datGetShopInfo(shopNo).shopPrices[0].validTime;
        string time = string.Empty;
        if (days / 86400 >= 1)
        {
            time = string.Format(Localization.Get("ui_time_format_d"), days / 86400);
        }
        else
        {
            time = string.Format(Localization.Get("ui_time_format_h"), days / 3600);
        }
        itemName.text = string.Format("{0} ( {1} )", Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(itemdata.itemInfo.itemNo).name), time);
        itemDes.text = Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(itemdata.itemInfo.itemNo).desp);

        icon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.eqpGetData().eqpGetEquip(itemdata.itemInfo.itemNo).ckicon, delegate (Sprite arg1)
        {
            if (icon == null)
            {
                return;
            }
            icon.sprite = arg1;
            icon.enabled = true;
        }, false);

        // During the tutorial, after trigger index 3, item "2505" shows the free-buy label instead
        // of a price.
        if (TurManger.instance.isTuring && TurManger.instance.lastTriggerTutIdx == 3 && itemNo == "2505")
        {
            price.text = Localization.Get("ui_power_freebuy");
        }
        else
        {
            price.text = DataAccessor.instance.shopGetData().datGetPrice(itemdata.itemInfo.shopno, true)[itemdata.itemInfo.shopPrices[0].validTime].price.ToString();
        }

        switch (itemdata.itemInfo.shopPrices[0].priceType)
        {
            case 1:
                itemPriceIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate (Sprite arg1)
                {
                    if (itemPriceIcon == null)
                    {
                        return;
                    }
                    itemPriceIcon.sprite = arg1;
                    itemPriceIcon.enabled = true;
                }, false);
                break;

            case 2:
                itemPriceIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate (Sprite arg1)
                {
                    if (itemPriceIcon == null)
                    {
                        return;
                    }
                    itemPriceIcon.sprite = arg1;
                    itemPriceIcon.enabled = true;
                }, false);
                break;
        }
    }

    public void stateChange()
    {
        // Only SUPERWEAPON rows react. Each call refreshes the time label and starts another
        // CountDown, then syncs the fight selection with the equip's state.
        if (itemType.Equals("SUPERWEAPON"))
        {
            countObj.SetActive(false);
            usefulObj.SetActive(true);
            StateChange2();
            StartCoroutine(CountDown());
            // Looks up the equip by the item number the shop maps shopNo to, while StateChange2
            // and SelectBtn use itemInfo.itemNo.
            string itemNo2 = DataAccessor.instance.shopGetData().datGetItemno(shopNo);
            Equip thisItem = Player.instance.eqcHandle.eqcGetEquip(itemNo2);

            if (thisItem != null)
            {
                // lefttime is compared with server time divided by 1000. For example, lefttime
                // 1000500 and server time 1000000000 give 1000500 - 1000000 = 500 seconds left.
                int lefttimer = thisItem.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000L);
                // A lefttime of -1 marks permanent equipment, so only its used flag counts. A
                // timed equip is selected only while used == 1 and time remains.
                if (thisItem.lefttime != -1)
                {
                    if (Player.instance.eqcHandle.eqcGetEquip(itemNo2).used == 1 && lefttimer > 0)
                    {
                        Player.instance.itmHandle.itmSetFightItem(shopNo, true);
                        selectIcon.enabled = true;
                        isSelected = true;
                        Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_WINDOW.ToString(), itemdata.itemInfo.shopno, true);
                    }
                    else
                    {
                        Player.instance.itmHandle.itmSetFightItem(shopNo, false);
                        selectIcon.enabled = false;
                        isSelected = false;
                        Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_WINDOW.ToString(), itemdata.itemInfo.shopno, false);
                    }
                }
                else
                {
                    if (thisItem.used == 1)
                    {
                        Player.instance.itmHandle.itmSetFightItem(shopNo, true);
                        selectIcon.enabled = true;
                        isSelected = true;
                        Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_WINDOW.ToString(), itemdata.itemInfo.shopno, true);
                    }
                    else
                    {
                        Player.instance.itmHandle.itmSetFightItem(shopNo, false);
                        selectIcon.enabled = false;
                        isSelected = false;
                        Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_WINDOW.ToString(), itemdata.itemInfo.shopno, false);
                    }
                }
            }
            else
            {
                selectIcon.enabled = false;
                isSelected = false;
            }
        }
    }

    /// <summary>
    /// Runs on refresh with null and on the auto-buy event with that event's item number. A missing
    /// inventory entry shows as 0. When the event names this row's unselected item, SelectBtn runs,
    /// and it selects the item only if the new count is above 0.
    /// </summary>
    public void updateItemCount(string itemNo)
    {
        switch (itemdata.type)
        {
            case "WEAPON":
                countObj.SetActive(true);
                usefulObj.SetActive(false);
                Item item = Player.instance.itmHandle.itmGetItem(itemdata.itemInfo.itemNo);
                if (item != null)
                {
                    curCountTx.text = item.total.ToString();
                    curCount = item.total;
                }
                else
                {
                    curCountTx.text = "0";
                    curCount = 0;
                }
                if (itemNo != null && itemNo.Equals(itemdata.itemInfo.itemNo) && !isSelected)
                {
                    SelectBtn();
                }
                break;

            case "SUPERWEAPON":
                break;
        }
    }

    /// <summary>
    /// A remaining time of at least 86400 seconds uses the day-hour format, and anything shorter
    /// uses hour-minute. An expired or unowned equip hides the label, and -1 shows the permanent
    /// text. In the -1 case secondstmp is not updated.
    /// </summary>
    public void StateChange2()
    {
        Equip thisItem = Player.instance.eqcHandle.eqcGetEquip(itemdata.itemInfo.itemNo);
        if (thisItem != null)
        {
            usefulObj.SetActive(true);
            if (thisItem.lefttime != -1)
            {
                int lefttimer = thisItem.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000L);
                secondstmp = lefttimer;
                if (lefttimer > 0)
                {
                    usefulTimeTx.enabled = true;
                    if (lefttimer / 86400 >= 1)
                    {
                        usefulTimeTx.text = HelperUtils.hlpGetCountDownTimeStringDH(lefttimer);
                    }
                    else
                    {
                        usefulTimeTx.text = HelperUtils.hlpGetCountDownTimeStringHM(lefttimer);
                    }
                }
                else
                {
                    usefulObj.SetActive(false);
                }
            }
            else
            {
                usefulTimeTx.text = Localization.Get("ui_item_right_forever");
            }
        }
        else
        {
            usefulObj.SetActive(false);
        }
    }

    /// <summary>
    /// Re-evaluates the label every 60 seconds until StateChange2 finds no time left. Like any
    /// Unity coroutine, it also stops when the row's GameObject is deactivated.
    /// </summary>
    public IEnumerator CountDown()
    {
        while (secondstmp > 0)
        {
            yield return new WaitForSeconds(60);
            StateChange2();
        }
    }

    public void BuyBtn()
    {
        if (canBuy)
        {
            turCheckBattleBtn();
            // The same price lookup as the display, so the charged price matches the shown price.
            ShopPrice shopPrice = DataAccessor.instance.shopGetData().datGetPrice(itemdata.itemInfo.shopno, true)[itemdata.itemInfo.shopPrices[0].validTime];
            switch (shopPrice.priceType)
            {
                case 1:
                    // The request is sent only from the callback given to hlpBuyCoinLimit. WEAPON
                    // buys a quantity of 1, and SUPERWEAPON buys the first price entry's duration.
                    HelperUtils.hlpBuyCoinLimit(shopPrice.price, delegate ()
                    {
                        switch (itemType)
                        {
                            case "WEAPON":
                                Player.instance.itmHandle.sevBuyItemRequest(itemdata.itemInfo.shopno,  1,  shopPrice.price);
                                break;

                            case "SUPERWEAPON":
                                Player.instance.eqcHandle.eqphBuyEquipRequest(shopNo, itemdata.itemInfo.shopPrices[0].validTime, itemdata.itemInfo.shopPrices[0].price);
                                break;
                        }
                    });
                    break;

                case 2:
                    // Without a super equip, a super weapon's jewel purchase (the first, free) goes
                    // straight to an equip request and skips the jewel limit check.
                    if (itemType != "SUPERWEAPON" || Player.instance.eqcHandle.eqcHasSuperEquip())
                    {
                        HelperUtils.hlpBuyDDLimit(shopPrice.price, delegate ()
                        {
                            switch (itemType)
                            {
                                case "WEAPON":
                                    Player.instance.itmHandle.sevBuyItemRequest(itemdata.itemInfo.shopno, 1, shopPrice.price, true);
                                    break;

                                case "SUPERWEAPON":
                                    Player.instance.eqcHandle.eqphBuyEquipRequest(shopNo, itemdata.itemInfo.shopPrices[0].validTime, itemdata.itemInfo.shopPrices[0].price, true);
                                    break;
                            }
                        });
                    }
                    else
                    {
                        // The price comes from shop data here, while the limit-checked branch
                        // above passes shopPrices[0].price.
                        Player.instance.eqcHandle.eqphBuyEquipRequest(shopNo, itemdata.itemInfo.shopPrices[0].validTime, DataAccessor.instance.shopGetData().datGetPrice(itemdata.itemInfo.shopno, true)[itemdata.itemInfo.shopPrices[0].validTime].price);
                    }
                    break;
            }
        }
    }

    public void OnClick()
    {
        SelectBtn();
        playSound();
    }

    /// <summary>
    /// Applies only to WEAPON rows whose shopNo matches. It sets the visuals and flag without
    /// calling itmSetFightItem, so it mirrors a selection decided elsewhere.
    /// </summary>
    public void ITM_REFREASH(string shopno, bool canSelect)
    {
        switch (itemdata.type)
        {
            case "WEAPON":
                if (shopno != null && shopno.Equals(shopNo))
                {
                    isSelected = canSelect;
                    selectIcon.enabled = canSelect;
                }
                break;

            case "SUPERWEAPON":
                break;
        }
    }

    /// <summary>
    /// While the tutorial is active, shop item "4015" closes the current guide overlays, turns on
    /// simple operation and points at the battle button. Any other item broadcasts tutorial trigger
    /// key 3.
    /// </summary>
    void turCheckBattleBtn()
    {
        if (isTur)
        {
            if (shopNo == "4015")
            {
                TurManger.instance.DestoryNotice();
                TurManger.instance.DestoryALLHand();
                TurManger.instance.DestoryLastCanvas();
                TurManger.instance.disEnableMask();
                SettingUtil.setSimpleOperate(true);
                turShowNextTur();
            }
            else
            {
                Messenger.Broadcast<int>(GameEvents.EVT_TUTORIAL_TRIGGER_KEY.ToString(), 3);
            }
        }
    }

    /// <summary>
    /// Does nothing when battleBtnTrans is not assigned. Otherwise it masks everything but the
    /// battle button and places the notice and the pointing hand at fixed offsets from it.
    /// </summary>
    void turShowNextTur()
    {
        if (battleBtnTrans != null)
        {
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryALLHand();
            TurManger.instance.DestoryLastCanvas();
            TurManger.instance.MaskBackground(battleBtnTrans.gameObject);
            TurManger.instance.CreateTurNotice(battleBtnTrans, new Vector3(-20, 120, 0), null, false, true, 0, 8, 9);
            TurManger.instance.CreateTurNoticeHand(battleBtnTrans, new Vector3(0, 80), null);
        }
    }

    /// <summary>
    /// For WEAPON rows this toggles the fight selection. Selecting is allowed when the item is
    /// already a token fight item or its category is not yet full. isWeapon tells
    /// itmIsFightItemTypeMax whether the shop marks the item as SUPERWEAPON.
    /// </summary>
    public void SelectBtn()
    {
        turCheckBattleBtn();
        switch (itemdata.type)
        {
            case "WEAPON":
                if (curCount > 0)
                {
                    if (isSelected)
                    {
                        selectIcon.enabled = false;
                        Player.instance.itmHandle.itmSetFightItem(shopNo, false);
                        Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_WINDOW.ToString(), itemdata.itemInfo.shopno, false);
                        isSelected = false;
                    }
                    else
                    {
                        bool isWeapon = DataAccessor.instance.shopGetData().datIsShopTypes(itemdata.itemInfo.shopno, "SUPERWEAPON");
                        if (Player.instance.itmHandle.itmIsTokenFightItem(shopNo) || !Player.instance.itmHandle.itmIsFightItemTypeMax(isWeapon))
                        {
                            selectIcon.enabled = true;
                            Player.instance.itmHandle.itmSetFightItem(shopNo, true);
                            Messenger.Broadcast<string, bool>(GameEvents.EVT_ITM_REFREASH_WINDOW.ToString(), itemdata.itemInfo.shopno, true);
                            isSelected = true;
                        }
                        else
                        {
                            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_formfightitem_countmax"));
                        }
                    }
                }
                else
                {
                    // With none owned, the row only shows the zero-count notice and the selection
                    // stays as it was.
                    Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format("{0}", Localization.Get("ui_battleitem_notice_zero")));
                }
                break;

            // SUPERWEAPON rows change no selection here. They send a wear request for an owned,
            // unexpired or permanent equip, and stateChange updates the row when EVT_EQP_UPDATE
            // arrives.
            case "SUPERWEAPON":
                Equip equip = Player.instance.eqcHandle.eqcGetEquip(itemdata.itemInfo.itemNo);
                if (equip != null)
                {
                    int lefttimer = equip.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000L);
                    if (equip.lefttime != -1)
                    {
                        if (lefttimer > 0)
                        {
                            Player.instance.eqcHandle.eqphWareEquipRequest(equip.id, false);
                        }
                        else
                        {
                            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format("{0}", Localization.Get("ui_item_right_unowner")));
                        }
                    }
                    else
                    {
                        Player.instance.eqcHandle.eqphWareEquipRequest(equip.id, false);
                    }
                }
                else
                {
                    Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format("{0}", Localization.Get("ui_item_right_unowner")));
                }
                break;
        }
    }

    public void playSound()
    {
        HelperUtils.playUISound("ui_form_item2");
    }
}
