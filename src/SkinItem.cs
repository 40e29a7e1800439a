/*
 * Drives one pooled skin entry in a list panel. itemRefresh receives a SkinItemData, looks up the
 * skin's shop listing, starts loading its icon and calls StateChange. StateChange reads the
 * player's owned Skin and picks an eventString: Buy, Equip, Disboard, or a purchase restriction
 * found by CheckCondition. ConditionOper turns that string into the button's look, its label and
 * the beCb click action, and draws the label through showPriceIconTx. For owned skins with limited
 * time, a coroutine refreshes the remaining-time label once a minute through UsefulTimeChange,
 * sharing secondstmp with StateChange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 皮肤物品模板类
/// </summary>
public class SkinItem : ObjectCache,IPanelItem
{
    //物品信息包装器
    public struct SkinItemData
    {
        //皮肤信息
        public SkinInfo skinData;
        //皮肤剩余时间
        public int usefulTime;

        /// <summary>
        /// Stores the skin record and remaining time as given; the window builds every entry with
        /// -1, and this class never reads usefulTime but computes time from the owned Skin instead.
        /// </summary>
        public SkinItemData(SkinInfo shopData, int usefulTime)
        {
            this.skinData = shopData;
            this.usefulTime = usefulTime;
        }
    }

    [HideInInspector]
    public bool isTur=false;

    //物品名称
    public Text itemNameTx;
    //物品图标
    public Image itemIconImg;
    //物品使用到期物体(当使用时间到1天时，显示左下角缩略时间)
    public GameObject usefulObj;
    //物品使用到期时间
    public Text usefulTimeTx;
    //物品是否装备图标
    public Image equipImg;
    //皮肤试用标识图
    public Image tryImg;

    //条件1对象
    public GameObject conditionObj1;
    //条件1图标
    public Image conditionObj1Img;
    //条件1文字
    public Text conditionObj1Txt;

    //购买按钮图
    public Image buyBtnImg;
    //购买按钮文字
    public Text buyBtnTx;

    //条件1提示文字
    string showTxStr;

    /// <summary>
    /// Sprite name for the condition icon, rewritten by ConditionOper for each state; null tells
    /// showPriceIconTx to hide the icon entirely.
    /// </summary>
    string priceIconNameStr = "ui_jewe";

    //按钮事件回调参数
    Callback beCb;

    //使用倒计时暂存的秒数
    private int secondstmp;

    //正在运行的倒计时
    private Coroutine countDownCo;

    //单个商品数据
    SkinItemData itemdata;
    //皮肤信息
    SkinInfo skinInfoData;
    //皮肤的出售信息
    ShopItemInfo shopInfoData;
    //根据特定玩家获取的皮肤信息
    Skin sk;

    //按钮服务器条件
    string eventString="Buy";

    string shopNo;

    //皮肤id
    [HideInInspector]
    public string skinID;
    //皮肤轮播图名称
    private string iconName;

    string defalutSkin = "8001";

    /// <summary>
    /// Dark text colour for the button label in the Buy, Equip and Disboard states, where the
    /// button background is shown; every other state uses white text.
    /// </summary>
    private Color defalutBuyTxColor = new Color(0.17254902f, 0.17254902f, 0.17254902f);

    /// <summary>
    /// Pooled objects are enabled again on each reuse, so listeners are added here and removed in
    /// objDisable to keep one subscription per active item, and scale is reset to one each time the
    /// object leaves the pool.
    /// </summary>
    public override void objEnable(){

        base.objEnable();
        mTrans.localScale = Vector3.one;
        Messenger.AddListener(GameEvents.EVT_SKIN_UPDATE.ToString(), StateChange);
        Messenger.AddListener<string>(GameEvents.EVT_TRY_SKIN.ToString(), tryStateChange);
    }

    public override void objDisable(Transform poolroot){

        base.objDisable(poolroot);
        Messenger.RemoveListener(GameEvents.EVT_SKIN_UPDATE.ToString(), StateChange);
        Messenger.RemoveListener<string>(GameEvents.EVT_TRY_SKIN.ToString(), tryStateChange);
    }

    /// <summary>
    /// value must be a boxed SkinItemData, otherwise the cast throws; the shop listing looked up by
    /// skin id goes into shopInfoData, which CheckCondition allows to be null.
    /// </summary>
    public void itemRefresh(object value)
    {
        SkinItemData showItemData = (SkinItemData)value;
        itemdata = showItemData;
        skinInfoData = showItemData.skinData;
        skinID=skinInfoData.skinID;
        shopInfoData =DataAccessor.instance.shopGetData().getSkinItemInfo(skinID);
        //显示物品名称
        itemNameTx.text = string.Format("{0}", Localization.Get(skinInfoData.skinName));
        //设置轮播图
        iconName = skinInfoData.iconName;
        // The icon stays hidden until the asynchronous sprite load finishes, so a recycled item
        // does not briefly show the previous skin's picture.
        itemIconImg.enabled=false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_skin", iconName, (arg1) =>
        {
            // The load callback can arrive after the object is destroyed; Unity's overloaded null
            // check on the destroyed Image stops the assignment.
            if (itemIconImg == null)
            {
                return;
            }

            itemIconImg.sprite = arg1;
            itemIconImg.enabled=true;
        });
        // Button and timer state are derived from the player's current skin data right after the
        // display fields are set.
        StateChange();
    }
    
       
    //皮肤信息发生变化时
    public void StateChange() 
    {
        // Three outcomes: owned with an expiry, owned permanently (lefttime -1), or not owned.
        // nexttime is the remaining time in seconds, because lefttime is in seconds and the server
        // time in milliseconds is divided by 1000; lefttime 1,000,100 at 1,000,000,000 ms gives
        // 100.
        sk = Player.instance.skinHandle.getSkin(skinID);
        if (sk != null)
        {
            int nexttime = sk.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000L);
            secondstmp = nexttime;
            if (sk.lefttime != -1)
            {
                // Being equipped takes priority over remaining time; an unequipped skin shows
                // Equip while time remains and Buy once it has expired, without running
                // CheckCondition.
                if (sk.used == 1)
                {
                    equipImg.enabled = true;
                    eventString = "Disboard";
                    ConditionOper();
                }
                else
                {
                    equipImg.enabled = false;
                    if (nexttime > 0)
                    {
                        eventString = "Equip";
                        ConditionOper();
                    }
                    else
                    {
                        eventString = "Buy";
                        ConditionOper();
                    }
                }
                // A previous countdown is stopped before starting a new one, because StateChange
                // runs on every skin update and two loops would both refresh the label.
                if (countDownCo != null)
                {
                    StopCoroutine(countDownCo);
                }
                countDownCo = StartCoroutine(CountDown());
            }
            else
            {
                if (sk.used == 1)
                {
                    equipImg.enabled = true;
                    eventString = "Disboard";
                    ConditionOper();
                }
                else
                {
                    equipImg.enabled = false;
                    eventString = "Equip";
                    ConditionOper();
                }
                // Permanent skins get a single label update and no coroutine, since their time
                // never changes.
                UsefulTimeChange();
            }
        }
        else
        {
            // Not owned: start from Buy and let CheckCondition replace it with a purchase
            // restriction the player does not meet.
            equipImg.enabled = false;
            usefulObj.SetActive(false);
            eventString = "Buy";

            CheckCondition();
            ConditionOper();
        }
    }

    //检查皮肤购买条件
    public void CheckCondition()
    {
        // Only one restriction is examined: the first branch of the else-if chain that applies.
        // The level limit is checked whenever userLvlimit is not 1, and later limits are reached
        // only when it is 1. If the examined limit is met, eventString keeps its value, which is
        // Buy when called from StateChange; the final else sets Buy when no limit is configured.
        if(shopInfoData != null)
        {
            if (shopInfoData.userLvlimit != 1)
            {
                if (Player.instance.user.lv < shopInfoData.userLvlimit)
                {
                    eventString = "Lv";
                }
            }
            else if (shopInfoData.viplimit != 0)
            {
                if (Player.instance.user.vip < shopInfoData.viplimit)
                {
                    eventString = "Vip";
                }
            }
            else if (shopInfoData.usertermlv != 0)
            {
                if (Player.instance.user.termlv < shopInfoData.usertermlv)
                {
                    eventString = "Termscore";
                }
            }
            else if (int.Parse(shopInfoData.militaryid) != 0)
            {
                // Both the player's rank id and the required id go through int.Parse, so each must
                // be a numeric string or a FormatException is thrown.
                string nowMilitaryid = DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank);
                if (int.Parse(nowMilitaryid) < int.Parse(shopInfoData.militaryid))
                {
                    eventString = "Militay";
                }
            }
            else if (shopInfoData.goldcuplimit != 0)
            {
                // The gold cup limit also counts as unmet whenever the gold cup feature is off,
                // whatever the player's count.
                if(!HelperUtils.GoldCupIsOn() || Player.instance.user.goldcup < shopInfoData.goldcuplimit)
                {
                    eventString = "Goldcup";
                }
                
            }
            else if (shopInfoData.legionlimit != 0)
            {
                Legion myleg = Player.instance.legionHandle.GetCurLegin();
                // Having no legion at all counts as not meeting the legion level.
                if (myleg == null || (myleg != null && myleg.lv < shopInfoData.legionlimit))
                {
                    eventString = "Legion";
                }
            }
            else if (!string.IsNullOrEmpty(shopInfoData.achievement))
            {
                if (!Player.instance.questHandle.IsFinishQuest(shopInfoData.achievement))
                {
                    eventString = "Achievement";
                }
            }
            else
            {
                eventString = "Buy";
            }
        }
    }
    
    //根据内部事件显示按钮内容
    public void ConditionOper()
    {
        //按钮事件回调
        beCb = null;
        
        //按钮颜色
        buyBtnImg.enabled = false;
        // Defaults for the restriction states: beCb is cleared so a click does nothing, and the
        // background and shadow are off with white text; the Buy, Equip and Disboard cases turn
        // these back on.
        buyBtnTx.color = Color.white;
        //按钮阴影
        var buyBtnshadow = buyBtnTx.gameObject.GetComponent<Shadow>();
        if (buyBtnshadow != null)
        {
            buyBtnshadow.enabled = false;
        }

        switch (eventString)
        {
            case "Buy":
                buyBtnImg.enabled = true;
                if (buyBtnshadow != null)
                {
                    buyBtnshadow.enabled = true;
                }

                buyBtnTx.color = defalutBuyTxColor;
                // The price comes from the first shopPrices entry; its validTime is the key into
                // the datGetPrice table, both for the amount shown and for the purchase request.
                // priceType 1 pays in coins and 2 in the other currency; any other type leaves
                // beCb null and keeps the previous icon name.
                switch (shopInfoData.shopPrices[0].priceType)
				{
				    case 1:
				        priceIconNameStr = "ui_coin";
                        //价格是金币时, 判断是否够购买
                        beCb = () => {
                            // The lambda reads shopInfoData at click time; the limit helper
                            // receives the price and sends the purchase request only through its
                            // callback.
                            HelperUtils.hlpBuyCoinLimit(DataAccessor.instance.shopGetData().datGetPrice(shopInfoData.shopno)[shopInfoData.shopPrices[0].validTime].price, () => {
                                Player.instance.skinHandle.sevBuySkinRequest(shopInfoData.shopno, shopInfoData.shopPrices[0].validTime);
                            });
                        };

                        break;
				    case 2:
				        priceIconNameStr = "ui_jewe";
				        //判断是否够购买
				    
                        beCb = () =>
                        {
                            HelperUtils.hlpBuyDDLimit(DataAccessor.instance.shopGetData().datGetPrice(shopInfoData.shopno)[shopInfoData.shopPrices[0].validTime].price, () =>
                            {
                                Player.instance.skinHandle.sevBuySkinRequest(shopInfoData.shopno, shopInfoData.shopPrices[0].validTime);
                            });
                        };
				        break;
                }
                showTxStr = DataAccessor.instance.shopGetData().datGetPrice(shopInfoData.shopno)[shopInfoData.shopPrices[0].validTime].price.ToString();
                showPriceIconTx("icon_item");

                break;
            case "Lv":
                priceIconNameStr = null;
                showTxStr = string.Format("LV {0}", shopInfoData.userLvlimit);
                showPriceIconTx();
                break;
            case "Vip":
                // Vip shows an icon only: priceIconNameStr is just the required level as text, and
                // the sprite is then assigned directly from GetVipIconSprite.
                priceIconNameStr = shopInfoData.viplimit.ToString();
                showTxStr = null;
                showPriceIconTx();
                conditionObj1Img.sprite = HelperUtils.GetVipIconSprite(shopInfoData.viplimit);
                break;


            case "Termscore":
                // The required term level is mapped to a score id, and that score record supplies
                // the icon name.
                string scoreid = HelperUtils.scoreIdGet(shopInfoData.usertermlv);
                ScoreInfo scoeInfodate = DataAccessor.instance.scoGetData().ScoreGet(scoreid);
                priceIconNameStr = scoeInfodate.scoreIcon;
                showTxStr = null;
                showPriceIconTx("icon_score");
                break;
            case "Militay":
                MilitaryInfo m = DataAccessor.instance.mltGetData().MilitaryGet(shopInfoData.militaryid);
                priceIconNameStr = m.militaryIcon;
                showTxStr = Localization.Get(m.militaryName);
                // Gives the icon's layout element a preferred width of zero; the localized rank
                // name is shown as text next to it, left-aligned by showPriceIconTx.
                conditionObj1Img.GetComponent<LayoutElement>().preferredWidth = 0;
                showPriceIconTx("icon_military");
                break;


            case "Goldcup":
                priceIconNameStr = "ui_goldcup";
                showTxStr = shopInfoData.goldcuplimit.ToString();
                showPriceIconTx();
                conditionObj1Img.enabled = true;

                break;
            case "Legion":
                priceIconNameStr = null;
                showTxStr = string.Format(Localization.Get("ui_skin_item_add_legion"), shopInfoData.legionlimit);
                showPriceIconTx();
                break;
            case "Achievement":
                priceIconNameStr = null;
                showTxStr = string.Format(Localization.Get("ui_skin_item_finsh_quest"), Localization.Get(DataAccessor.instance.questGetData().getQuestName(shopInfoData.achievement)));
                showPriceIconTx();
                break;
            case "Disboard":
                buyBtnImg.enabled = true;
                buyBtnTx.color = defalutBuyTxColor;
                if (buyBtnshadow != null)
                {
                    buyBtnshadow.enabled = true;
                }

                priceIconNameStr = null;
                showTxStr = Localization.Get("ui_accessory_equiped");
                // Disboard and Equip make the same sevUseSkinRequest call with the owned skin's
                // id; the two states differ only in their label.
                beCb = () => { Player.instance.skinHandle.sevUseSkinRequest(sk.id); };
                showPriceIconTx();
                break;
            case "Equip":
                buyBtnImg.enabled = true;
                buyBtnTx.color = defalutBuyTxColor;
                if (buyBtnshadow != null)
                {
                    buyBtnshadow.enabled = true;
                }

                priceIconNameStr = null;
                showTxStr = Localization.Get("ui_equip_puton_button");
                beCb = () => Player.instance.skinHandle.sevUseSkinRequest(sk.id);
                showPriceIconTx();
                break;
        }
    }

    /// <summary>
    /// 显示条件图标或文字
    /// </summary>
    /// <param name="iconPath">购买条件图片路径</param>
    public void showPriceIconTx(string iconPath = null)
    {
        // Icon and text are shown or hidden independently, according to their null checks; the
        // icon is loaded by name from the iconPath holder and kept disabled until the sprite
        // arrives. Text is left-aligned when it sits beside an icon and centred when alone, so the
        // text-only Lv state is centred.
        if (priceIconNameStr != null)
        {
            conditionObj1Img.gameObject.SetActive(true);
            conditionObj1Img.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>(iconPath, priceIconNameStr, (arg1) =>
            {
                if (conditionObj1Img == null)
                {
                    return;
                }

                conditionObj1Img.sprite = arg1;
                conditionObj1Img.enabled = true;
            });
        }
        else
        {
            conditionObj1Img.gameObject.SetActive(false);
        }

        if (showTxStr != null)
        {
            conditionObj1Txt.gameObject.SetActive(true);
            conditionObj1Txt.text = showTxStr;
        }
        else
        {
            conditionObj1Txt.gameObject.SetActive(false);
        }

        if (priceIconNameStr != null && showTxStr != null)
        {
            conditionObj1Txt.alignment = TextAnchor.MiddleLeft;
        }
        else
        {
            conditionObj1Txt.alignment = TextAnchor.MiddleCenter;
        }
    }

    //显示皮肤试用状态
    public void tryStateChange(string skinid)
    {
        // Every SkinItem receives each try broadcast, so the item whose id matches shows its try
        // marker with a sound and the others clear theirs; an empty id clears all of them.
        if (!string.IsNullOrEmpty(skinid) && skinID.Equals(skinid))
        {
            HelperUtils.playUISound("ui_select_tank");

            tryImg.enabled = true;
        }
        else
        {
            tryImg.enabled = false;
        }
    }

    //修改倒计时显示及状态
    public void UsefulTimeChange() {
        //如果拥有此皮肤
        if (sk != null)
        {
            // Also refreshes secondstmp, which is what ends the CountDown loop. With 90,000
            // seconds left, 90000/86400 = 1 selects the day-hour format; with 3,600 left it gives
            // 0 and selects the hour-minute format.
            usefulObj.SetActive(true);
            if (sk.lefttime != -1)
            {
                int usefultimetmp = sk.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000L);
                secondstmp = usefultimetmp;
                if (usefultimetmp > 0)
                {
                    //显示时间
                    usefulTimeTx.enabled = true;

                    if (usefultimetmp / 86400 >= 1)
                    {
                        usefulTimeTx.text = HelperUtils.hlpGetCountDownTimeStringDH(usefultimetmp, false);
                    }
                    else
                    {
                        usefulTimeTx.text =  HelperUtils.hlpGetCountDownTimeStringHM(usefultimetmp, false);
                    }

                }
                else
                {
                    // Once time runs out, the timer badge hides and the button switches to Buy,
                    // and secondstmp at or below zero stops CountDown.
                    usefulObj.SetActive(false);
                    eventString = "Buy";
                    ConditionOper();
                }
            }
            else
            {

                //显示时间
                usefulTimeTx.text = Localization.Get("ui_item_right_forever");
            }

        }//如果没有没有此皮肤
        else
        {
            usefulObj.SetActive(false);

        }
    }
    
    //倒计时
    public IEnumerator CountDown() {

        // Updates once a minute, so the label can lag by up to 60 seconds; the loop exits when
        // UsefulTimeChange has set secondstmp to zero or less.
        while (secondstmp > 0) {
            UsefulTimeChange();
            yield return new WaitForSeconds(60);
        }
    }
    //点击时播放音效并执行回调
    public void ButtonEvent()
    {
        // The click sound plays even when beCb is null, as it is in the restriction states.
        HelperUtils.playUISound("ui_form_item2");

        if (beCb != null)
        {
            beCb();
        }
    }

    //点击自身后通知皮肤试用函数
    public void ButtonEvent2()
    {
        // Broadcasts instead of setting tryImg directly, so every item and the skin window react
        // to the same try event.
        Messenger.Broadcast<string>(GameEvents.EVT_TRY_SKIN.ToString(), skinID);
    }

    public void defautItem()
    {
        // Shows the try marker without the sound that tryStateChange plays; the window calls this
        // once after building the list.
        tryImg.enabled=true;
    }
}
