/*
 * Shows one shop entry whose equipment is about to expire and drives its countdown and rebuy
 * button. itemRefresh receives a shop number paired with an expiry point in server milliseconds.
 * It fills the name, description, validity period, discount and icon, then restarts the
 * LeftTimeRefresh coroutine. The coroutine redraws the countdown every half second. Once server
 * time reaches the expiry point, it shows the expired text and calls MoneyUpdate, which sets up
 * the buy button; MoneyUpdate also runs on the coin and DD update events, which are subscribed in
 * objEnable and removed in objDisable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class EquipOverTimeItem : ObjectCache, IPanelItem
{
    public Text name;
    public Text count;
    public Text des;
    public Image Icon;
    public Text timedes;

    public GameObject EquipDownBtn;
    /// <summary>
    /// 装备购买按键
    /// </summary>
    public Button buyButton;
    public Text buyButtonText;
    public Shadow buyButtonShadow;

    public GameObject GetBtn;
    public Image GetMoneyIcon;
    public Text GetMoneyCount;
    public Text discount;
    public GameObject discountobj;

    /// <summary>
    /// Owned equipment ids for the COATING branch of EquipDownMethod; filled only while empty, so
    /// later calls reuse the first list.
    /// </summary>
    private List<string> equipIdList = new List<string>();
    /// <summary>
    /// Expiry point in milliseconds, compared directly with Player.instance.plyGetCurSeverTime().
    /// </summary>
    private long OverTimePoint;
    private string ShopNo;
    private string EquipNo;
    /// <summary>
    /// True while LeftTimeRefresh is counting down; itemRefresh reads it to stop a running
    /// countdown before starting a new one.
    /// </summary>
    private bool isreducetime = false;
    private ShopItemInfo _shopInfo;
    /// <summary>
    /// Final argument of the buy request; MoneyUpdate sets it from the price type, and it stays
    /// false until MoneyUpdate has run.
    /// </summary>
    private bool isdd = false;
    public override void objEnable()
    {
        Messenger.AddListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), MoneyUpdate);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), MoneyUpdate);
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), MoneyUpdate);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), MoneyUpdate);
        base.objDisable(poolroot);
    }
    /// <summary>
    /// 所有ui数据刷新均在此方法中进行
    /// </summary>
    /// <param name="value"></param>
    public void itemRefresh(object value)
    {
        // value must be a KeyValuePair<string, long> of shop number and expiry point, as
        // EquipOverTimeWindow.UIRefresh builds; any other boxed type throws InvalidCastException
        // here.
        KeyValuePair<string, long> obj = (KeyValuePair<string, long>)value;
        OverTimePoint = obj.Value;
        ShopNo = obj.Key;
        // The equipment number comes from the shop number, and the static data and shop entry are
        // fetched from it. If equipInfo is null, the texts, discount and icon keep their earlier
        // values, but the countdown still restarts.
        EquipNo = DataAccessor.instance.shopGetData().datGetItemno(ShopNo);
        EquipInfo equipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(EquipNo);
        _shopInfo = DataAccessor.instance.shopGetData().datGetShopInfo(ShopNo);
        //剩余时间文字类
        count.text = null;
        if (equipInfo != null)
        {
            //文字类
            name.text = Localization.Get(equipInfo.name);
            des.text = Localization.Get(equipInfo.namesuffix); 
            // Validity period of the first price entry in seconds. For example, 172800 shows 2 in
            // the day format and 7200 shows 2 in the hour format; integer division drops the
            // remainder, so 90000 shows 1 day.
            int serverTimes =_shopInfo.shopPrices[0].validTime;
            if(serverTimes / 86400 >= 1)
                count.text = string.Format(Localization.Get("ui_time_format_d"), serverTimes / 86400);
            else
                count.text = string.Format(Localization.Get("ui_time_format_h"), serverTimes / 3600);

            // 100 means no discount. Each activity table is searched for ShopNo and the last match
            // in key order wins; a value of 80 displays as 20% OFF.
            int discountNum = 100;
            Dictionary<string, Dictionary<string, int>> actDiscount = ActiveCaster.ActiveLuaWrapper.actGetDisCountDic();
            string[] actKey = new string[actDiscount.Count];
            actDiscount.Keys.CopyTo(actKey, 0);
            for (int idx = 0; idx < actKey.Length; idx++)
            {
                if (actDiscount[actKey[idx]].ContainsKey(ShopNo))
                {
                    discountNum = actDiscount[actKey[idx]][ShopNo];
                }
            }
            if (discountNum != 100)
            {
                discountobj.SetActive(true);
                discount.text = (100 - discountNum) + "% OFF";
            }
            else
            {
                discountobj.SetActive(false);
                discount.text = null;
            }
            // The icon stays hidden until the sprite arrives; the callback returns early if the
            // Image has been destroyed by then.
            Icon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", equipInfo.icon, (arg1) =>
            {
                if (Icon == null) return;
                Icon.sprite = arg1;
                Icon.enabled = true;
            });

        }

        //如果动画进行中，kill掉前一次的
        if (isreducetime)
        {
            // StopCoroutine with a string only stops coroutines started with the same string,
            // which is why both calls use the name form.
            StopCoroutine("LeftTimeRefresh");
        }
        // Unity cannot start a coroutine on an inactive object, so the countdown only starts while
        // the item is active in the hierarchy.
        if (this.gameObject.activeInHierarchy)
        {
            StartCoroutine("LeftTimeRefresh");
        }
    }

    IEnumerator LeftTimeRefresh()
    {
        // Loops while the expiry point is still ahead of server time; both values are
        // milliseconds, and leftTime is divided by 1000 before formatting.
        while((OverTimePoint- Player.instance.plyGetCurSeverTime())>0)
        {
            long leftTime = OverTimePoint - Player.instance.plyGetCurSeverTime();
            isreducetime = true;
            //倒计时动态显示...
            if (leftTime / 1000 <= 86400)
            {
                timedes.text = HelperUtils.hlpGetCountDownTimeStringHMS((int)leftTime / 1000);
            }else
            {
                timedes.text =HelperUtils.hlpGetCountDownTimeStringDHM((int)leftTime / 1000);
            }

            // Half-second steps keep the seconds digit current without updating every frame.
            yield return new WaitForSeconds(0.5f);
        }
        // Reached once the entry has expired, or at once if it already had. It shows the expired
        // text, clears the flag and builds the buy button.
        timedes.text = Localization.Get("ui_item_right_due");
        isreducetime = false;
        MoneyUpdate(0);
    }

    /// <summary>
    /// Rereads the shop entry and derives everything from current activity and limit data, so the
    /// event calls and the direct call after expiry end in the same state.
    /// </summary>
    void MoneyUpdate(long changeOverCount)
    {
        _shopInfo = DataAccessor.instance.shopGetData().datGetShopInfo(ShopNo);

        // Interactable only if the festival check passes and, after that, isshopbuylimit reports
        // no limit.
        buyButton.interactable = ActiveCaster.ActiveLuaWrapper.actCanBuyFestivalbuyTime(ShopNo);
        string times = null;
        object price = null;
        if (buyButton.interactable)
            buyButton.interactable = !HelperUtils.isshopbuylimit(ShopNo, out times, out price);

        if (buyButton.interactable)
        {
            // Enabled text is dark grey (0x2C on each channel, full alpha) with a shadow; disabled
            // text is white without a shadow.
            buyButtonText.color = new Color(0x2C / 255f, 0x2C / 255f, 0x2C / 255f, 1f);
            buyButtonShadow.enabled = true;
        }
        else
        {
            buyButtonText.color = Color.white;
            buyButtonShadow.enabled = false;
        }

        // Price type 1 and unlisted types show the ui_coin icon with isdd false. Type 2 shows
        // ui_jewe with isdd true. Type 3 only clears isdd and leaves the buttons and price
        // untouched. The price is the datGetPrice entry keyed by the first price's validTime.
        switch (_shopInfo.shopPrices[0].priceType)
        {
            case 1:
                isdd = false;
                EquipDownBtn.SetActive(false);
                GetBtn.SetActive(true);
                GetMoneyCount.text = DataAccessor.instance.shopGetData().datGetPrice(_shopInfo.shopno, true)[_shopInfo.shopPrices[0].validTime].price.ToString();
                GetMoneyIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate(Sprite arg1)
                {
                    if (GetMoneyIcon == null) return;
                    GetMoneyIcon.sprite = arg1;
                    GetMoneyIcon.enabled = true;
                });
                break;
            case 2:
                isdd = true;
                EquipDownBtn.SetActive(false);
                GetBtn.SetActive(true);
                GetMoneyCount.text = DataAccessor.instance.shopGetData().datGetPrice(_shopInfo.shopno, true)[_shopInfo.shopPrices[0].validTime].price.ToString();
                GetMoneyIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate(Sprite arg1)
                {
                    if (GetMoneyIcon == null) return;
                    GetMoneyIcon.sprite = arg1;
                    GetMoneyIcon.enabled = true;
                });
                break;
            case 3:
                isdd = false;
                break;
            default:
                isdd = false;
                EquipDownBtn.SetActive(false);
                GetBtn.SetActive(true);
                GetMoneyCount.text = DataAccessor.instance.shopGetData().datGetPrice(_shopInfo.shopno, true)[_shopInfo.shopPrices[0].validTime].price.ToString();
                GetMoneyIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate(Sprite arg1)
                {
                    if (GetMoneyIcon == null) return;
                    GetMoneyIcon.sprite = arg1;
                    GetMoneyIcon.enabled = true;
                });
                break;
        }
    }

    /// <summary>
    /// Broadcasts EVT_EQUIP_REBUY_SEND first, which makes EquipOverTimeWindow show its loading
    /// overlay. It then passes the price to hlpBuyDDLimit, whose callback sends ShopNo, period,
    /// price and isdd.
    /// </summary>
    public void BuyBtnMethod()
    {
        Messenger.Broadcast(GameEvents.EVT_EQUIP_REBUY_SEND.ToString());
        HelperUtils.hlpPlyButtonSound();
        HelperUtils.hlpBuyDDLimit(DataAccessor.instance.shopGetData().datGetPrice(_shopInfo.shopno, true)[_shopInfo.shopPrices[0].validTime].price, delegate ()
        {
            Player.instance.eqcHandle.eqphBuyEquipRequest(ShopNo, _shopInfo.shopPrices[0].validTime, DataAccessor.instance.shopGetData().datGetPrice(_shopInfo.shopno, true)[_shopInfo.shopPrices[0].validTime].price, isdd);
        });
    }

    /// <summary>
    /// For SUPERWEAPON entries, sends the owned equipment's id with false. For COATING entries, it
    /// picks a random owned coating or applique whose lefttime is -1. Other shop types send
    /// nothing.
    /// </summary>
    public void EquipDownMethod()
    {
        HelperUtils.hlpPlyButtonSound();
        if (DataAccessor.instance.shopGetData().datIsShopTypes(ShopNo, "SUPERWEAPON"))
        {
            string equipno = DataAccessor.instance.shopGetData().datGetItemno(ShopNo);
            Equip equip = Player.instance.eqcHandle.eqcGetEquip(equipno);
            if (equip != null)
            {
                Player.instance.eqcHandle.eqphWareEquipRequest(equip.id, false);
            }
        }
        else if (DataAccessor.instance.shopGetData().datIsShopTypes(ShopNo, "COATING"))
        {
            // The candidate list is built only when empty, so it reflects the inventory at the
            // first call.
            if (equipIdList.Count <= 0)
            {
                Equip[] equiplist = Player.instance.eqcHandle.eqcGetEquips();
                for (int idx = 0; idx < equiplist.Length; idx++)
                {
                    if ((HelperUtils.hlpGetItemType(equiplist[idx].equipno).Equals("itm_type_coating")
                         || HelperUtils.hlpGetItemType(equiplist[idx].equipno).Equals("itm_type_applique"))
                        && equiplist[idx].lefttime == -1)
                    {
                        equipIdList.Add(equiplist[idx].id);
                    }
                }
            }
            // Random.Range with ints excludes the upper bound, so for a non-empty list the index is
            // always below Count.
            int randomIdx = UnityEngine.Random.Range(0, equipIdList.Count);
            // An empty candidate list sends no request.
            if (equipIdList.Count > 0)
                Player.instance.eqcHandle.eqphWareEquipRequest(equipIdList[randomIdx], false);
        }
    }
}
