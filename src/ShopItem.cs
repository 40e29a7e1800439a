/*
 * Drives one pooled entry in a shop list. itemRefresh receives a ShopItemData and fills the
 * labels, icons and prices either from the limited-offer tables, when limitId is set, or from a
 * regular shop entry. Enabling the pooled object subscribes it to the buy-success and limit-update
 * messages. Disabling it unsubscribes and blanks the price texts, so a reused entry shows no stale
 * values. curId, set in itemRefresh, decides whether buyButton, DestoryThis and ShowContent take
 * the limited or the regular path, so itemRefresh must run before any of them.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;
using System.Collections.Generic;
using System;

public class ShopItem:ObjectCache,IPanelItem
{
    public Text itemName;
    public Text rechargeValueObj;
    public Image itemPriceIcon;
    public Text curCount;
    public Text CurDes;
    public Image icon;
    public Text buybutton;

    /// <summary>
    /// The last ShopItemData given to itemRefresh. Its hasCount is the purchased count checked
    /// against the offer limit, and DestoryThis overwrites it in place.
    /// </summary>
    private ShopItemData itemdataT;
    /// <summary>
    /// The regular shop entry taken from siiData. It is only assigned on the non-limited path and
    /// is not cleared by objDisable, so after a limited refresh it still holds whatever an earlier
    /// regular refresh set.
    /// </summary>
    private ShopItemInfo itemdata;
    /// <summary>
    /// Played by successBuyInformation when a matching purchase succeeds.
    /// </summary>
    public Animator shopNotice;

    public Callback<string> buyItemAction;

    /// <summary>
    /// The limitId of the shown offer, or null for a regular entry. Null versus non-null picks the
    /// branch in itemRefresh, buyButton and DestoryThis.
    /// </summary>
    string curId;
    public Text limitTx;
    /// <summary>
    /// The item number behind the current limited offer. It comes from the iap table when the
    /// offer's price type is "iap", otherwise from the limited-item table.
    /// </summary>
    string itemNo;

    public GameObject limitPart;
    public GameObject ShowContentObj;

    public GameObject HotPart;//热卖
    public GameObject DisCountPart;//折扣
    public Text DisCountTx;
    public Image oldicon;//原价icon
    public Text oldprice;//原价

    /// <summary>
    /// The display values gathered in itemRefresh. They are reset to null on each refresh and stay
    /// null when neither the item lookup nor the temp-equip lookup matches.
    /// </summary>
    private string _name;
    private string _des;
    private string _icon;
    /// <summary>
    /// The discounted price written to the buy button and passed to the content window in
    /// ShowContent.
    /// </summary>
    private int newprice;
    
    /// <summary>
    /// Calls objEnable straight away, so a freshly created entry gets the same listeners and scale
    /// reset as one taken back out of the pool.
    /// </summary>
    override public void objInit(string key)
    {
        base.objInit(key);
        this.objEnable();
    }
    
    override public void objEnable()
    {
        base.objEnable();
        // Listeners are added on every enable; objDisable must remove exactly these, or a pooled
        // entry would keep reacting to broadcasts while inactive.
        Messenger.AddListener<string, int>(GameEvents.EVT_ITM_SHOP_BUY.ToString(), this.successBuyInformation);
        Messenger.AddListener<string>(GameEvents.EVT_ACTIVE_UPDATE_BUY.ToString(), DestoryThis);
        // Resets the scale to one on each enable, so a reused entry starts from a known scale.
        this.mTrans.localScale = Vector3.one;
    }
    
    override public void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        Messenger.RemoveListener<string, int>(GameEvents.EVT_ITM_SHOP_BUY.ToString(), this.successBuyInformation);
        Messenger.RemoveListener<string>(GameEvents.EVT_ACTIVE_UPDATE_BUY.ToString(), DestoryThis);
        // Clearing curId makes the entry count as a regular item until the next itemRefresh, so
        // DestoryThis ignores limit broadcasts meanwhile.
        curId = null;
        // Each text is null-checked here, unlike in itemRefresh, so disabling tolerates prefabs
        // that lack these optional labels.
        if (this.rechargeValueObj != null)
        {
            this.rechargeValueObj.text = string.Empty;
        }
        if (this.oldprice != null)
        {
            this.oldprice.text = string.Empty;
        }
        if (this.buybutton != null)
        {
            this.buybutton.text = string.Empty;
        }
    }
    
    public void itemRefresh(object value)
    {
        ShopItemData tempvalue = (ShopItemData)value;
        // The badge shows the amount taken off. For example, DisCount 80 shows the badge with
        // "20%", and DisCount 100 hides it.
        if(DisCountPart!=null&&DisCountTx!=null)
        {
            DisCountPart.SetActive(tempvalue.DisCount!=100);
            DisCountTx.text=string.Format("{0}%",100-tempvalue.DisCount );
        }
        if(HotPart!=null)
        {
            HotPart.SetActive(tempvalue.Hot);
        }

        itemdataT = tempvalue;
        curId = tempvalue.limitId;
        _name = null;
        _des = null;
        _icon = null;
        // The limited-offer branch. Stock, price and currency all come from the limited-item table
        // keyed by curId.
        if (curId != null)
        {
            limitPart.SetActive(true);
            int itemnum = DataAccessor.instance.limititemGetData().datGetItemNum(curId);
            string itempricetype = DataAccessor.instance.limititemGetData().datGetItemType(curId);

            // The purchased count over the allowed count, e.g. hasCount 2 and a limit of 5 show
            // "2/5".
            limitTx.text = string.Format("{0}/{1}", this.itemdataT.hasCount, itemnum);
            switch (itempricetype)
            {
                case "iap":
                    itemNo = DataAccessor.instance.iapGetData().getIapItemno(curId);
                    break;
                default:
                    itemNo = DataAccessor.instance.limititemGetData().datGetItemNo(curId);
                    break;
            }
            // The number is looked up first as an item. If that fails and it counts as a temp
            // equip, the equip table supplies the name, description and icon instead.
            ItemInfo iii = DataAccessor.instance.itmGetData().datGetItem(itemNo);
            if(iii!=null)
            {
                _name =  string.Format("{0}", Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(itemNo)));
                // Only the first buff matters. In mode "N" its value fills the description's
                // format placeholder; for STEALTH the value is first divided by 1000 with integer
                // division, so 5000 becomes 5 and 1500 becomes 1.
                if (DataAccessor.instance.itmGetData().datGetBuffs(itemNo) != null && DataAccessor.instance.itmGetData().datGetBuffs(itemNo).Length > 0)
                {
                    BuffInfo iiii = DataAccessor.instance.bufGetData().buffGet(DataAccessor.instance.itmGetData().datGetBuffs(itemNo)[0]);
                    if (iiii.mode == "N")
                    {
                        int tempNumasf = HelperUtils.hlpObjectToInt(iiii.value);
                        if (iiii.effectKey == "STEALTH")
                        {
                            tempNumasf = HelperUtils.hlpObjectToInt(iiii.value) / 1000;
                        }
                        _des = string.Format(Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemNo)), tempNumasf);
                    }
                    else
                    {
                        _des = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemNo));
                    }
                }
                else
                {
                    _des = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemNo));
                }
                _icon =  DataAccessor.instance.itmGetData().datGetItemIcon(itemNo);
            }
            else if (HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(itemNo)))
            {
                _name =  string.Format("{0}", Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(itemNo).name));
                _des =  Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(itemNo).desp);
                _icon =  DataAccessor.instance.eqpGetData().eqpGetEquip(itemNo).ckicon;
            }
            itemName.text = _name;
            CurDes.text = _des;
            curCount.text = null;
            // The icon stays hidden until the sprite arrives. The callback checks for null because
            // the entry may be destroyed before the load finishes, and Unity's null check is true
            // for destroyed objects.
            this.icon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", _icon, delegate(Sprite arg1)
            {
                if (this.icon == null)
                {
                    return;
                }
                this.icon.sprite = arg1;
                this.icon.enabled = true;
            });

            LimitItemInfo iti = DataAccessor.instance.limititemGetData().datGetLimitInfo(curId);
			// The discounted price is rounded up. For example, sale 75 and cost 99 give 0.75 × 99
			// = 74.25, which becomes 75; sale 100 leaves the cost unchanged.
			newprice = (int)(Math.Ceiling(Convert.ToDecimal((iti.sale/100f)*iti.cost)));

            // Each currency case loads the same sprite into both the current and the original
            // price icons. The original price shows the table cost, and the buy button shows
            // newprice.
            switch (itempricetype)
            {
                case "dollar":
                    this.itemPriceIcon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate(Sprite arg1)
                    {
                        if (this.itemPriceIcon == null)
                        {
                            return;
                        }
                        this.itemPriceIcon.sprite = arg1;
                        this.itemPriceIcon.enabled = true;
                    });

                    this.oldicon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate(Sprite arg1)
                    {
                        if (this.oldicon == null)
                        {
                            return;
                        }
                        this.oldicon.sprite = arg1;
                        this.oldicon.enabled = true;
                    });
                    this.oldprice.text = DataAccessor.instance.limititemGetData().datGetItemCost(curId).ToString();
                    this.buybutton.text = newprice.ToString();
                    this.rechargeValueObj.text = string.Empty;
                    break;
                case "crystal":
                    this.itemPriceIcon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate(Sprite arg1)
                    {
                        if (this.itemPriceIcon == null)
                        {
                            return;
                        }
                        this.itemPriceIcon.sprite = arg1;
                        this.itemPriceIcon.enabled = true;
                    });
                    this.oldicon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate(Sprite arg1)
                    {
                        if (this.oldicon == null)
                        {
                            return;
                        }
                        this.oldicon.sprite = arg1;
                        this.oldicon.enabled = true;
                    });
                    this.oldprice.text = DataAccessor.instance.limititemGetData().datGetItemCost(curId).ToString();
                    this.buybutton.text = newprice.ToString();
                    this.rechargeValueObj.text = string.Empty;
                    break;
                case "medal":
                    this.itemPriceIcon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "icon_4734", delegate(Sprite arg1)
                    {
                        if (this.itemPriceIcon == null)
                        {
                            return;
                        }
                        this.itemPriceIcon.sprite = arg1;
                        this.itemPriceIcon.enabled = true;
                    });
                    this.oldicon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "icon_4734", delegate(Sprite arg1)
                    {
                        if (this.oldicon == null)
                        {
                            return;
                        }
                        this.oldicon.sprite = arg1;
                        this.oldicon.enabled = true;
                    });
                    this.oldprice.text = DataAccessor.instance.limititemGetData().datGetItemCost(curId).ToString();
                    this.buybutton.text = newprice.ToString();
                    this.rechargeValueObj.text = string.Empty;
                    break;
                case "chestkey":
                    this.itemPriceIcon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_chest_key", delegate(Sprite arg1)
                    {
                        if (this.itemPriceIcon == null)
                        {
                            return;
                        }
                        this.itemPriceIcon.sprite = arg1;
                        this.itemPriceIcon.enabled = true;
                    });
                    this.oldicon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_chest_key", delegate(Sprite arg1)
                    {
                        if (this.oldicon == null)
                        {
                            return;
                        }
                        this.oldicon.sprite = arg1;
                        this.oldicon.enabled = true;
                    });
                    this.oldprice.text = DataAccessor.instance.limititemGetData().datGetItemCost(curId).ToString();
                    this.buybutton.text = newprice.ToString();
                    this.rechargeValueObj.text = string.Empty;
                    break;
                // IAP offers show no currency icons or numeric prices; the price description from
                // the iap table goes into rechargeValueObj instead.
                case "iap":
                    this.oldprice.text = string.Empty;
                    this.buybutton.text = string.Empty;
                    this.itemPriceIcon.enabled = false;
                    this.oldicon.enabled = false;
                    IapInfo tt = DataAccessor.instance.iapGetData().IapGetInfo(curId);
                    this.rechargeValueObj.text = tt.iapPriceDesc;
                    break;
            }

            // The content button appears only for an item with a non-empty reward list. When iii
            // is null, as for equipment, it stays hidden.
            if (iii != null && DataAccessor.instance.rwdGetData().drbGetReward(iii.rewardKey).Count > 0)
            {
                ShowContentObj.SetActive(true);
            }
            else
            {
                ShowContentObj.SetActive(false);
            }
        }
        else
        {
            // The regular shop branch. The limit counter and content button are hidden, and all
            // data comes from siiData.
            this.rechargeValueObj.text = string.Empty;

            limitPart.SetActive(false);
            ShowContentObj.SetActive(false);
            itemdata = tempvalue.siiData;
            if (DataAccessor.instance.itmGetData().datGetItem(itemdata.itemNo) != null)
            {
                _name =  string.Format("{0}", Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(itemdata.itemNo)));
                if (DataAccessor.instance.itmGetData().datGetBuffs(itemdata.itemNo) != null && DataAccessor.instance.itmGetData().datGetBuffs(itemdata.itemNo).Length > 0)
                {
                    BuffInfo iiii = DataAccessor.instance.bufGetData().buffGet(DataAccessor.instance.itmGetData().datGetBuffs(itemdata.itemNo)[0]);
                    if (iiii.mode == "N")
                    {
                        int tempNumasf = HelperUtils.hlpObjectToInt(iiii.value);
                        if (iiii.effectKey == "STEALTH")
                        {
                            tempNumasf = HelperUtils.hlpObjectToInt(iiii.value) / 1000;
                        }
						_des = string.Format(Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemdata.itemNo)),tempNumasf);
                    }
                    else
                    {
                        _des = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemdata.itemNo));
                    }
                }
                else
                {
                    _des = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemdata.itemNo));
                }
                _icon =  DataAccessor.instance.itmGetData().datGetItemIcon(itemdata.itemNo);
            }
            else if (HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(itemdata.itemNo)))
            {
                _name =  string.Format("{0}", Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(itemdata.itemNo).name));
                _des =  Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(itemdata.itemNo).desp);
                _icon =  DataAccessor.instance.eqpGetData().eqpGetEquip(itemdata.itemNo).ckicon;
            }

            this.itemName.text = _name;
            this.CurDes.text = _des;
            // Only the first price entry is read. A positive validTime shows a duration: 172800
            // gives 2 days, and 7200 gives 2 hours. Anything under a day uses whole hours, so 5400
            // gives 1. Zero or less shows the stack size instead.
            int validTime = tempvalue.siiData.shopPrices[0].validTime;
            if (validTime > 0)
            {
                if (validTime / 86400 >= 1)
                {
                    this.curCount.text = string.Format(Localization.Get("ui_time_format_d"), validTime / 86400);
                }
                else
                {
                    this.curCount.text = string.Format(Localization.Get("ui_time_format_h"),validTime / 3600);
                }
            }
            else
            {
                this.curCount.text = itemdata.stack.ToString();
            }

            this.icon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", _icon, delegate(Sprite arg1)
            {
                if (this.icon == null)
                {
                    return;
                }
                this.icon.sprite = arg1;
                this.icon.enabled = true;
            });
            // The current price is looked up in the shop table, keyed by the first entry's
            // validTime. The struck-through original price comes from the entry's own first price.
            newprice = DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno, true)[itemdata.shopPrices[0].validTime].price;
            this.buybutton.text = newprice.ToString();
            this.oldprice.text = itemdata.shopPrices[0].price.ToString();
            // Price type 1 and type 2 each load their own sprite into both icons. Any other value
            // leaves both price icons as they were.
            int pricetype = itemdata.shopPrices[0].priceType;
            switch (pricetype)
            {
                case 1:
                    this.itemPriceIcon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate(Sprite arg1)
                    {
                        if (this.itemPriceIcon == null)
                        {
                            return;
                        }
                        this.itemPriceIcon.sprite = arg1;
                        this.itemPriceIcon.enabled = true;
                    });
                    this.oldicon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin", delegate(Sprite arg1)
                    {
                        if (this.oldicon == null)
                        {
                            return;
                        }
                        this.oldicon.sprite = arg1;
                        this.oldicon.enabled = true;
                    });
                    break;
                case 2:
                    this.itemPriceIcon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate(Sprite arg1)
                    {
                        if (this.itemPriceIcon == null)
                        {
                            return;
                        }
                        this.itemPriceIcon.sprite = arg1;
                        this.itemPriceIcon.enabled = true;
                    });
                    this.oldicon.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", delegate(Sprite arg1)
                    {
                        if (this.oldicon == null)
                        {
                            return;
                        }
                        this.oldicon.sprite = arg1;
                        this.oldicon.enabled = true;
                    });
                    break;
            }
    }
    }
    
    /// <summary>
    /// A limited offer that has reached its limit only shows an information window. Otherwise the
    /// table cost is passed to the currency check, whose callback sends the limited-buy request.
    /// </summary>
    public void buyButton()
    {
        if (curId != null)
        {
            // The limit is re-read from the table rather than from the value cached in
            // itemRefresh, so a hasCount updated by DestoryThis is compared against the current
            // limit.
            if (this.itemdataT.hasCount >= DataAccessor.instance.limititemGetData().datGetItemNum(this.itemdataT.limitId))
            {
                UIManager.UIMShowInformWindow(Localization.Get("function_108_2"), Localization.Get("ui_makesure"));
            }
            else
            {
				int tempCost = DataAccessor.instance.limititemGetData().datGetItemCost(curId);
				string tempType = DataAccessor.instance.limititemGetData().datGetItemType(curId);
				// Only "dollar", "crystal" and "iap" do anything here; IAP offers go straight to
				// ChannelManager without a currency check.
				switch (tempType)
				{
				case "dollar":
					HelperUtils.hlpBuyCoinLimit(tempCost * 1, delegate()
					{
						Player.instance.itmHandle.sevBuyLimitRequest(itemdataT.limitId);
					}, false, null, null);
					break;
				case "crystal":
					HelperUtils.hlpBuyDDLimit(tempCost *1, delegate()
					{
						Player.instance.itmHandle.sevBuyLimitRequest(itemdataT.limitId);
					}, false, null);
					break;
				case "iap":
                    ChannelManager.requestBuyItem(curId);
					break;
				}
            }
		}
		else
		{
			// For a regular item, the price used is the first entry in the price dictionary's
			// enumeration order. Its key is what the equipment request receives as AAA[0].
			Dictionary<int, ShopPrice> tempPriceGroup = DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno, true);
			int[] AAA=new int[tempPriceGroup.Keys.Count];
			tempPriceGroup.Keys.CopyTo(AAA,0);
			ShopPrice ssss = tempPriceGroup [AAA [0]];
			// The first price entry's type picks the currency check. The request's trailing flag
			// is false for type 1 and true for type 2, for both the item and the equipment
			// requests.
			if (itemdata.shopPrices [0].priceType == 1) {
				HelperUtils.hlpBuyCoinLimit (ssss.price, delegate() {
					// Inside the callback, the number is resolved again as an item or a temp
					// equip, which picks between the item-buy and equip-buy handlers.
					if (DataAccessor.instance.itmGetData ().datGetItem (itemdata.itemNo) != null) {
						Player.instance.itmHandle.sevBuyItemRequest (itemdata.shopno, 1, ssss.price, false);
					} else if (HelperUtils.hlpIsTempEquip (HelperUtils.hlpObjectToInt (itemdata.itemNo))) {
						Player.instance.eqcHandle.eqphBuyEquipRequest (itemdata.shopno, AAA [0], ssss.price, false);
					}
				}, false, null, null);
			} else if (itemdata.shopPrices [0].priceType == 2) {
				HelperUtils.hlpBuyDDLimit (ssss.price, delegate() {
					if (DataAccessor.instance.itmGetData ().datGetItem (itemdata.itemNo) != null) {
						Player.instance.itmHandle.sevBuyItemRequest (itemdata.shopno, 1, ssss.price, true);
					} else if (HelperUtils.hlpIsTempEquip (HelperUtils.hlpObjectToInt (itemdata.itemNo))) {
						Player.instance.eqcHandle.eqphBuyEquipRequest (itemdata.shopno, AAA [0], ssss.price, true);
					}
				}, false, null);
			}
		}
    }
    
    /// <summary>
    /// Every enabled entry hears this broadcast. Only the entry whose regular itemNo matches plays
    /// both notice states.
    /// </summary>
    public void successBuyInformation(string itemno,int num)
    {
        // The comparison uses itemdata, which only the regular path assigns, so limited offers
        // match only through an itemdata left over from an earlier regular refresh.
        if (itemdata != null && itemno.Equals(itemdata.itemNo))
        {
            shopNotice.Play("shopNotice");
            shopNotice.Play("shopNotice 0");
        }
    }

    /// <summary>
    /// Reacts to a limit update broadcast and refreshes the counter only on the entry showing that
    /// limitId.
    /// </summary>
    public void DestoryThis(string limitId)
    {
        if (curId != null && curId.Equals(limitId))
        {
            Dictionary<string, int> limitItemFromLua = ActiveCaster.ActiveLuaWrapper.actGetLimitItemDic();
            int totalNum = DataAccessor.instance.limititemGetData().datGetItemNum(limitId);
            // The count from the Lua-side dictionary is written straight into itemdataT.hasCount.
            // If the id is missing, the count is set to the full limit, which makes buyButton
            // treat the offer as sold out.
            if (!limitItemFromLua.TryGetValue(limitId, out itemdataT.hasCount))
            {
                itemdataT.hasCount = totalNum;
            }

            // The label changes only while the count is within the limit; for example, 6 against a
            // limit of 5 leaves the old text in place.
            if (itemdataT.hasCount <= totalNum)
            {
                limitTx.text = string.Format("{0}/{1}", this.itemdataT.hasCount, totalNum);
            }
        }
    }

    /// <summary>
    /// Opens the reward preview for the current limited offer, so it relies on curId being set by
    /// itemRefresh.
    /// </summary>
    public void ShowContent()
    {
        HelperUtils.hlpPlyButtonSound();

        // This local itemNo always comes from the limited-item table, even for IAP offers, where
        // itemRefresh used the iap table instead.
        string itemNo = DataAccessor.instance.limititemGetData().datGetItemNo(curId);
        List<RewardBaseData> tbase = DataAccessor.instance.rwdGetData().drbGetReward(DataAccessor.instance.itmGetData().datGetItem(itemNo).rewardKey);

        string itempricetype = DataAccessor.instance.limititemGetData().datGetItemType(curId);
        // When the offer is sold out, the window gets only the confirm text and no buy callback.
        if (this.itemdataT.hasCount >= DataAccessor.instance.limititemGetData().datGetItemNum(this.itemdataT.limitId))
        {
            UIManager.UIMShowShowContentWindow(Localization.Get(DataAccessor.instance.itmGetData().datGetItem(itemNo).itemNameKey), tbase, Localization.Get("ui_makesure"));
        }
        else
        {
            // IAP offers pass their price description as the button text; other types pass
            // newprice and the currently loaded price icon sprite. Both pass buyButton as the
            // callback, so buying from the window repeats the limit and currency checks.
            switch (itempricetype)
            {
                case "iap":
                    IapInfo tt = DataAccessor.instance.iapGetData().IapGetInfo(curId);
                    UIManager.UIMShowShowContentWindow(Localization.Get(DataAccessor.instance.itmGetData().datGetItem(itemNo).itemNameKey), tbase, tt.iapPriceDesc, string.Empty, itemPriceIcon.sprite, delegate()
                    {
                        buyButton();
                    }, true);
                    break;
                default:
					UIManager.UIMShowShowContentWindow(Localization.Get(DataAccessor.instance.itmGetData().datGetItem(itemNo).itemNameKey), tbase, Localization.Get("ui_makesure"), this.newprice.ToString(), itemPriceIcon.sprite, delegate()
                    {
                        buyButton();
                    }, true);
                    break;
            }
        }
    }
}
