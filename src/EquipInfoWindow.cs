/*
 * Drives a garage window that shows one equipment item, chosen by the equipment and shop numbers
 * passed on open or update, and lets the player preview, buy, put on or renew it. Opening
 * registers message listeners that close removes, caches the installed tank slots, the owned
 * record and its remaining time, then calls eiwUpdateInfo and refreshEquipProperty in that order.
 * eiwUpdateInfo picks a layout by item type; refreshWindowButConsume fills stars, names and a
 * try-on preview, then routes to showLvUpLimitObject, which shows either the put-on button or a
 * price, purchase-limit or event section. refreshEquipProperty builds one property line per stat
 * from GetPropertyCounts and getUseEquipProperty, applies fire-rate, DPS, speed and paint
 * adjustments, and animates the fight power total. A coroutine keeps the countdown of timed items
 * current and redraws once the time is used up.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using LuaFramework;

/// <summary>
/// Window subclass whose whole display is keyed by equipno_ and shopno_; every redraw reads them
/// again, so changing either value and calling eiwUpdateInfo and refreshEquipProperty is enough to
/// retarget the window.
/// </summary>
public class EquipInfoWindow : Window
{
    /// <summary>
    /// Set from the equipno parameter on every open and update; the item type switch, catalogue
    /// lookups, the try-on preview, the paired-part rule in GetPropertyCounts and the reward-event
    /// lookup all derive from it.
    /// </summary>
    string equipno_ = string.Empty;		//物件編號
    /// <summary>
    /// Selects the price table, military limit, frag cost, buy limit and the target passed to the
    /// renew window.
    /// </summary>
    string shopno_ = string.Empty;		//商店編號
    /// <summary>
    /// Cleared when another window opens above this one and set again when this window is brought
    /// back to the top.
    /// </summary>
    bool canDestroy = true;
    /// <summary>
    /// Property keys to display, in display order; refreshEquipProperty replaces it per item type,
    /// and a type its switch does not list keeps the list from the previous item.
    /// </summary>
    List<string> propertyMaps = new List<string>();
    public Text equipName;			        //物件名稱
    public Text equipDesc;                  //物件描述
    public Text equipsuffix;                 //物件特性
    public GameObject UseButtonPart;        //物件使用或卸下的按鈕
    public Button UseButton;                //物件使用或卸下的按鈕
    public Image UseButtonImg;              //物件使用或卸下的按鈕
    public Text UseButtonText;              //物件使用或卸下的按鈕
    public GameObject BuyPart;              //購買部分的物件

    #region 等級限制購買相关
    public Text BuyLvLimitText;
    public Image BuyLvLimitIcon;
    public Image BuyLvLimitOnlyIcon;
    public Button BuyLvLimitBtn;
    public Image BuyMoneyTypeImg;	        //购买所需货币类型的图片
    public Text BuyMoneyCount;
    public GameObject BuyLvLimitTextobj;
    public GameObject BuyLvLimitOnlyImageobj;
    public GameObject BuyLvLimitBtnobj;
    #endregion

    #region 主动物品
    public GameObject BuyActiveLimitTextobj;
    public GameObject BuyActiveLimitTeamLv;
    public Image BuyActiveLimitTeamLvIcon;
    public Text BuyActiveLimitDes;
    public GameObject BuyActiveLimitBtnobj;
    #endregion

    #region 时限到期相关
    public GameObject OverTimePart;         //时限到期的物件
    public GameObject ownLifttimeIcon;      //拥有时间
    public Text ownLifttimeLabel;           //剩余时间
    #endregion
    public GameObject usetimePart;               //次道具剩余时间板块
    public GameObject starPart;
    /// <summary>
    /// Paired with OnStars by index: slot i shows the dark star when i is at or above the star
    /// count and the lit star below it.
    /// </summary>
    public GameObject[] offStars;               //暗星星
    public GameObject[] OnStars;               //亮星星
    public ItemPanel equipPartItp;          //部件面板
    public Transform bbut;
    public Transform lbut;
    public Sprite ButtonOnSprite;
    public Sprite ButtonOffSprite;
    bool isrunoverbystep = true;                        // 时间为负数，是停止计时
    /// <summary>
    /// Owned record for equipno_, or null when the player does not own it; null routes
    /// refreshWindowButConsume to the buy layout and GetPropertyCounts to catalogue level 1 values.
    /// </summary>
    com.yd.server.app.crazytank.protocol.Equip curEquip_;
    /// <summary>
    /// canbuy and unlockinfos hold the raw Lua values from openLua and updateLua; they are only
    /// forwarded, unchanged, to luacommon when the window has no BuyPart.
    /// </summary>
    object canbuy;
    object unlockinfos;
    /// <summary>
    /// Military limit of shopno_, cached while the buy section is drawn and passed to
    /// MilitaryIdSelect for the military limit label.
    /// </summary>
    long buyequipmilitary_ = 0;
    int LpNeedjewel_ = 0;
    /// <summary>
    /// Remaining time from eqcGetLeftTime; updatalimittime treats above 0 as a live countdown,
    /// exactly 0 as showing the shop duration, and below 0 as the forever label. limitTimeTick
    /// re-reads it every half second.
    /// </summary>
    int curlimittime_;
    /// <summary>
    /// Refreshed only in equipUpdate; limitTimeTick reads it on each pass.
    /// </summary>
    int curlvuptime_;
    /// <summary>
    /// Installed tank slots indexed by GEE_GarageCurEquipIndex (CHASS, TURRE, PAINT); refreshed on
    /// open, openLua and equipUpdate but not on update, so property math uses the loadout cached by
    /// the last of those.
    /// </summary>
    com.yd.server.app.crazytank.protocol.Equip[] CurEquips_;
    public Image canlvupNotice;

    /// <summary>
    /// Shown for chassis and turret layouts; coatings and appliques hide every entry and show
    /// usetimePart instead.
    /// </summary>
    public GameObject[] newNeedHidObjs;
    public GameObject EquipPart;                          //只有装备才这样显示
    public GameObject AccessoryPart;                      //只是显示配件 就是怪物的属性显示

    /// <summary>
    /// Displays the value of refreshfightcount, either set directly or animated from
    /// lastfightcount.
    /// </summary>
    public TextSP Fightcount;
    public GameObject FightCountPart;

    /// <summary>
    /// When assigned, Awake loads the Lua controller module, and the buy layout hands its data to
    /// this object whenever BuyPart is not present.
    /// </summary>
    public LuaUICacheObject luacommon;

    public Transform returnBtnTrans;
    /// <summary>
    /// Equipment number last sent to the try-on preview; the preview runs only when equipno_
    /// differs from it, so repeated redraws of the same item do not trigger it again.
    /// </summary>
    string curequipNo;

    /// <summary>
    /// Item type of the last refreshWindowButConsume call; showLvUpLimitObject reads it to keep
    /// coatings and appliques out of the event-reward section.
    /// </summary>
    string curItemType;

    /// <summary>
    /// True while limitTimeTick runs, so updatalimittime stops the running routine before it starts
    /// another one and only one countdown ticks at a time.
    /// </summary>
    bool istimerrunning = false;

    /// <summary>
    /// Event found for equipno_ while drawing the event-reward section; GotoActiveBtn opens its
    /// window. When no event matches, it keeps whatever value it had before.
    /// </summary>
    ActiveInfo CurActiveInfo;

    public ItemPanel itempanel;
    int LastCount = 0;
    /// <summary>
    /// Fight power shown last; a value of 0 makes the next refresh set the text directly instead of
    /// animating from the old value.
    /// </summary>
    long lastfightcount = 0;

    /// <summary>
    /// Below window level 25 the cancel trigger is refused with false and never reaches the base
    /// handler; from level 25 up the base class decides.
    /// </summary>
    public override bool onCancelTriggerFunc()
    {
        if (WindowLevel < 25)
            return false;

        return base.onCancelTriggerFunc();
    }

    /// <summary>
    /// Runs once before the window is used; the Lua controller module is required only when
    /// luacommon is assigned and a LuaManager is returned by the facade.
    /// </summary>
    void Awake()
    {
        if (luacommon != null)
        {
            LuaManager lm = AppFacade.Instance.GetManager<LuaManager>(ManagerName.Lua);
            if (lm != null)
            {
                lm.Require("Controller.DeviceBodyMaxWindowPart");
            }
        }
    }

    /// <summary>
    /// 開啟時初始化
    /// </summary>
    /// <param name="windowParams">視窗初始化參數</param>
    public override void open(IDictionary windowParams)
    {
        // Each of the seven listeners added here is removed in close with the same handler, so
        // open and close must stay paired. The gold cup events call eiwUpdateInfo directly, so the
        // buy section redraws when those counts change or expire.
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), equipUpdate);
        Messenger.AddListener(GameEvents.EVT_TUR_RETURN.ToString(), msgTutorialReturn);
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), _closeOtherWindow);
		Messenger.AddListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), eiwUpdateInfo);
		Messenger.AddListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), eiwUpdateInfo);
		Messenger.AddListener(GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString(), eiwUpdateInfo);
		Messenger.AddListener(GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString(), eiwUpdateInfo);

        // base.open runs before the parameters are read. Both the equipno and shopno entries must
        // be present: an absent entry reads as null and ToString on it throws.
        base.open(windowParams);
        equipno_ = windowParams["equipno"].ToString();
        shopno_ = windowParams["shopno"].ToString();
        // The slot snapshot, owned record and remaining time are cached before any drawing,
        // because every refresh method below reads these fields instead of querying again.
        CurEquips_ = Player.instance.eqcHandle.eqcGetCurTankEquips(true);
        curEquip_ = Player.instance.eqcHandle.eqcGetEquip(equipno_);
        curlimittime_ = Player.instance.eqcHandle.eqcGetLeftTime(equipno_);

        FightCountPart.SetActive(true);
        // Seeding lastfightcount first means the refreshEquipProperty call below animates from the
        // current value rather than setting the text from zero.
        lastfightcount = refreshfightcount();
        Fightcount.text = refreshfightcount().ToString();

        // Layout first, then property lines; refreshEquipProperty also redraws the fight power, so
        // the order leaves both sections consistent with the cached fields.
        eiwUpdateInfo();
        refreshEquipProperty();
    }



    /// <summary>
    /// Lua entry point with the same sequence as open, except that the base open receives null and
    /// the canBuy and lockInfo values are stored for the Lua-driven buy section.
    /// </summary>
    public override void openLua(LuaTable luaWindowParams)
    {
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), equipUpdate);
        Messenger.AddListener(GameEvents.EVT_TUR_RETURN.ToString(), msgTutorialReturn);
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), _closeOtherWindow);
		Messenger.AddListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), eiwUpdateInfo);
		Messenger.AddListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), eiwUpdateInfo);
		Messenger.AddListener(GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString(), eiwUpdateInfo);
		Messenger.AddListener(GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString(), eiwUpdateInfo);

        base.open(null);
        equipno_ = luaWindowParams["equipno"].ToString();
        shopno_ = luaWindowParams["shopno"].ToString();
        canbuy = luaWindowParams["canBuy"];
        unlockinfos = luaWindowParams["lockInfo"];
        CurEquips_ = Player.instance.eqcHandle.eqcGetCurTankEquips(true);
        curEquip_ = Player.instance.eqcHandle.eqcGetEquip(equipno_);
        curlimittime_ = Player.instance.eqcHandle.eqcGetLeftTime(equipno_);

        FightCountPart.SetActive(true);
        lastfightcount = refreshfightcount();
        Fightcount.text = refreshfightcount().ToString();

        eiwUpdateInfo();
        refreshEquipProperty();
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
    }

    /// <summary>
    /// 更新視窗初始化參數
    /// </summary>
    /// <param name="windowParams">視窗初始化參數</param>
    public override void update(IDictionary windowParams)
    {
        // Retargets the already open window at another item without adding listeners; CurEquips_
        // and curlvuptime_ keep the values from the last open or equipUpdate.
        base.update(windowParams);
        equipno_ = windowParams["equipno"].ToString();
        shopno_ = windowParams["shopno"].ToString();
        curEquip_ = Player.instance.eqcHandle.eqcGetEquip(equipno_);
        curlimittime_ = Player.instance.eqcHandle.eqcGetLeftTime(equipno_);

        eiwUpdateInfo();
        refreshEquipProperty();
    }


    /// <summary>
    /// Lua counterpart of update; it also refreshes canbuy and unlockinfos so a Lua-driven buy
    /// section sees the new item's values.
    /// </summary>
    public override void updateLua(LuaTable luaWindowParams)
    {
        base.updateLua(null);
        equipno_ = luaWindowParams["equipno"].ToString();
        shopno_ = luaWindowParams["shopno"].ToString();
        canbuy = luaWindowParams["canBuy"];
        unlockinfos = luaWindowParams["lockInfo"];
        curEquip_ = Player.instance.eqcHandle.eqcGetEquip(equipno_);
        curlimittime_ = Player.instance.eqcHandle.eqcGetLeftTime(equipno_);

        eiwUpdateInfo();
        refreshEquipProperty();
    }

    /// <summary>
    /// 視窗關閉時特殊處理
    /// </summary>
    /// <param name="playTween">是否播放關閉視窗特效</param>
    public override void close(bool playTween)
    {
        // Every listener added by open and openLua is removed here with the same handler so that
        // no callback reaches this window after it closes.
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), equipUpdate);
        Messenger.RemoveListener(GameEvents.EVT_TUR_RETURN.ToString(), msgTutorialReturn);
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), _closeOtherWindow);
		Messenger.RemoveListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), eiwUpdateInfo);
		Messenger.RemoveListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), eiwUpdateInfo);
		Messenger.RemoveListener(GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString(), eiwUpdateInfo);
		Messenger.RemoveListener(GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString(), eiwUpdateInfo);

        // The zoom tween is assigned before the base close so the closing animation uses it; the
        // base always receives true here.
        WindowTween = TweenType.ZOOM;
        base.close(true);
    }
    void msgTutorialReturn()
    {
    }

    /// <summary>
    /// Another window is opening above this one: the flag is cleared and the HidWindow state hides
    /// this window through its animator.
    /// </summary>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        winAnimator.Play("HidWindow");
    }

    /// <summary>
    /// This window is back on top: the flag is set again and the DeviceIn state plays to show it.
    /// </summary>
    public override void ChangeShowHigh()
    {
        canDestroy = true;
        winAnimator.Play("DeviceIn");
    }

    /// <summary>
    /// During a tutorial that is in its return step, showing this window broadcasts EVT_TUR_RETURN
    /// with false.
    /// </summary>
    public override void justShow()
    {
        if (isTur && TurManger.instance.turReturn)
        {
            Messenger.Broadcast(GameEvents.EVT_TUR_RETURN.ToString(), false);
        }
    }
    public override void justHidden(GameObject WillOpenObj = null)
    {
    }
    /// <summary>
    /// Dispatches on the item type derived from equipno_: chassis, turret, coating and applique all
    /// go to refreshWindowButConsume with their type passed along, accessories only swap panels,
    /// and any other type leaves the window as it was drawn. This method is also the handler for
    /// the gold cup events and the last step of limitTimeTick.
    /// </summary>
    void eiwUpdateInfo()
    {
        switch (HelperUtils.hlpGetItemType(equipno_))
        {
            case TankConstService.ITM_TYPE_PD_CHASSIS:
                refreshWindowButConsume(TankConstService.ITM_TYPE_PD_CHASSIS);
                break;
            case TankConstService.ITM_TYPE_PD_TURRET:
                refreshWindowButConsume(TankConstService.ITM_TYPE_PD_TURRET);
                break;
            case TankConstService.ITM_TYPE_COATING:
                refreshWindowButConsume(TankConstService.ITM_TYPE_COATING);
                break;
            case TankConstService.ITM_TYPE_APPLIQUE:
                refreshWindowButConsume(TankConstService.ITM_TYPE_APPLIQUE);
                break;
            case TankConstService.ITM_TYPE_PD_ACCESSORY:
                refreshAccessory();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Handler for EVT_EQP_UPDATE: re-reads the installed slots, the owned record, the remaining
    /// time and curlvuptime_, then redraws layout and properties in the same order as open.
    /// </summary>
    void equipUpdate()
    {
        CurEquips_ = Player.instance.eqcHandle.eqcGetCurTankEquips(true);
        curEquip_ = Player.instance.eqcHandle.eqcGetEquip(equipno_);
        curlimittime_ = Player.instance.eqcHandle.eqcGetLeftTime(equipno_);
        curlvuptime_ = Player.instance.eqcHandle.eqcGetLvUpTime(equipno_);
        eiwUpdateInfo();
        refreshEquipProperty();
    }

    //购买和升级 图纸
    void refreshWindowButConsume(string itemType)
    {
        // Equipment layout: shows the equipment panel and every newNeedHidObjs entry; the coating
        // and applique branches further down hide them again and show the duration block instead.
        EquipPart.SetActive(true);
        AccessoryPart.SetActive(false);
        for (int i = 0; i < newNeedHidObjs.Length; i++)
        {
            newNeedHidObjs[i].SetActive(true);
        }
        usetimePart.SetActive(false);
        starPart.SetActive(false);
        // cs is the catalogue star count. With cs = 3 and five slots in each array, slots 0 to 2
        // show the lit star and slots 3 and 4 the dark one; the two loops run over their own
        // arrays, each bounded by its own length.
        int cs = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno_).star;
        for (int i = 0; i < offStars.Length; i++)
        {
            if (i < cs)
            {
                offStars[i].SetActive(false);
            }
            else
            {
                offStars[i].SetActive(true);
            }
        }
        for (int i = 0; i < OnStars.Length; i++)
        {
            if (i < cs)
            {
                OnStars[i].SetActive(true);
            }
            else
            {
                OnStars[i].SetActive(false);
            }
        }

        // Stored before showLvUpLimitObject runs, because that method reads it rather than taking
        // the type as a parameter.
        curItemType = itemType;

        EquipInfo curEquipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno_);
        equipName.text = Localization.Get(curEquipInfo.name);
        int curno = 0;
        curno = HelperUtils.hlpObjectToInt(equipno_);
        string updownParrt = null;
        string chassisupOrdown = null;
        // Paint to preview with: the avatar's trial paint number when it is set, otherwise the
        // equipment number of installed slot index 2.
        string tryEquipno = string.IsNullOrEmpty(((GarageAvatar)(Player.instance.avatar)).tryPaintEquipno) ? Player.instance.eqcHandle.eqcGetCurTankEquips(true)[2].equipno : ((GarageAvatar)(Player.instance.avatar)).tryPaintEquipno;
        // Only a change of item triggers a preview. Numbers below 2500 have their upper and lower
        // part resolved by hlpGetTankUpDownPart and are tried on the avatar together with
        // tryEquipno; other numbers are announced through EVT_EQP_TRY with the equipment number.
        if (curequipNo != equipno_)
        {
            if (curEquip_ == null)
            {
                if (curno < 2500)
                {
                    HelperUtils.hlpGetTankUpDownPart(equipno_, out updownParrt, out chassisupOrdown);
                    ((GarageAvatar)(Player.instance.avatar)).TryAllEquip(chassisupOrdown, updownParrt, tryEquipno);
                }
                else
                {
                    Messenger.Broadcast<string>(GameEvents.EVT_EQP_TRY.ToString(), equipno_);
                }
            }
            else
            {
                if (curno < 2500)
                {
                    HelperUtils.hlpGetTankUpDownPart(equipno_, out updownParrt, out chassisupOrdown);
                    ((GarageAvatar)(Player.instance.avatar)).TryAllEquip(chassisupOrdown, updownParrt, tryEquipno);
                }
                else
                {
                    Messenger.Broadcast<string>(GameEvents.EVT_EQP_TRY.ToString(), equipno_);
                }
            }
            curequipNo = equipno_;
        }
        // Not owned: coatings and appliques show the duration they would be bought for; every
        // not-owned item then gets the buy layout.
        if (curEquip_ == null)	//还没拥有
        {
            if (itemType == TankConstService.ITM_TYPE_COATING || itemType == TankConstService.ITM_TYPE_APPLIQUE)	//还没拥有的喷漆和贴花
            {
                ownLifttimeIcon.SetActive(true);
                equipDesc.text = Localization.Get(curEquipInfo.name);
                equipsuffix.text = Localization.Get(curEquipInfo.namesuffix);
                for (int i = 0; i < newNeedHidObjs.Length; i++)
                {
                    newNeedHidObjs[i].SetActive(false);
                }
                usetimePart.SetActive(true);
                starPart.SetActive(false);

                // The first key of the price table, in enumeration order, is taken as the duration
                // in seconds; an empty table leaves 0. Durations up to TIME_SECOND_IN_DAY use the
                // HMS formatter, longer ones the DHM formatter.
                int cursecond = 0;
                int[] cursecondArray = new int[DataAccessor.instance.shopGetData().datGetPrice(shopno_, true).Count];
                DataAccessor.instance.shopGetData().datGetPrice(shopno_, true).Keys.CopyTo(cursecondArray, 0);
                if (cursecondArray.Length > 0) { cursecond = cursecondArray[0]; }
                if (cursecond <= ConstantData.TIME_SECOND_IN_DAY)
                {
                    ownLifttimeLabel.text = HelperUtils.hlpGetCountDownTimeStringHMS(cursecond);
                }
                else
                {
                    ownLifttimeLabel.text = HelperUtils.hlpGetCountDownTimeStringDHM(cursecond);
                }
            }
            else
            {
                equipDesc.text = Localization.Get(curEquipInfo.name);
                equipsuffix.text = Localization.Get(curEquipInfo.namesuffix);
            }
            showLvUpLimitObject("Buylimitpart");
        }
        else
        {
            // Owned: with curlimittime_ at 0, the shop's military limit is compared with the
            // user's rank, so limit 5 and rank 5 shows OverTimepart while rank 4 shows
            // Buylimitpart. Any non-zero remaining time, positive or negative, shows LvUppart with
            // the put-on button.
            string updateState = null;
            if (curlimittime_ == 0)	//永久，要升级
            {
                long buyequipmil = DataAccessor.instance.shopGetData().datGetMilitaryLimit(shopno_);
                if (buyequipmil <= Player.instance.user.militaryrank)
                {
                    showLvUpLimitObject("OverTimepart");
                }
                else
                {
                    showLvUpLimitObject("Buylimitpart");
                }
            }
            else     //可以升级
            {
                showLvUpLimitObject("LvUppart");
            }
            // For owned coatings and appliques the duration block replaces the stats, and
            // updatalimittime chooses between a live countdown, the shop duration and the forever
            // label.
            if (itemType == TankConstService.ITM_TYPE_COATING || itemType == TankConstService.ITM_TYPE_APPLIQUE)
            {
                for (int i = 0; i < newNeedHidObjs.Length; i++)
                {
                    newNeedHidObjs[i].SetActive(false);
                }
                usetimePart.SetActive(true);
                starPart.SetActive(false);
                updatalimittime();
            }
            equipDesc.text = Localization.Get(curEquipInfo.name);
            equipsuffix.text = Localization.Get(curEquipInfo.namesuffix);
        }
    }

    /// <summary>
    /// 显示配件面板
    /// </summary>
    void refreshAccessory()
    {
        // Accessories only swap panels: the equipment panel is hidden and the accessory panel
        // shown, with no stars, names or buy section drawn here.
        EquipPart.SetActive(false);
        AccessoryPart.SetActive(true);
    }

    /// <summary>
    /// 协程 - 时限到期
    /// </summary>
    IEnumerator limitTimeTick()
    {
        // Flags are set before the loop; istimerrunning lets updatalimittime stop this routine
        // before starting another.
        isrunoverbystep = false;
        istimerrunning = true;
        while (curlimittime_ > 0)
        {
            // Each pass shows the value fetched on the previous pass and only then re-reads the
            // remaining time, so the loop ends on the first read at or below 0.
            if (curlimittime_ <= ConstantData.TIME_SECOND_IN_DAY)
            {
                ownLifttimeLabel.text = HelperUtils.hlpGetCountDownTimeStringHMS(curlimittime_);
            }
            else
            {
                ownLifttimeLabel.text = HelperUtils.hlpGetCountDownTimeStringDHM(curlimittime_);
            }
            curlimittime_ = Player.instance.eqcHandle.eqcGetLeftTime(equipno_);
            if (curlvuptime_ < 1)
            {
                isrunoverbystep = true;
            }
            // Half-second pacing; with a countdown in whole seconds the same value may be shown on
            // two passes.
            yield return new WaitForSeconds(0.5f);
        }
        // Once time runs out the flag is cleared and eiwUpdateInfo redraws from the new remaining
        // time, which now takes one of the non-countdown paths.
        istimerrunning = false;
        eiwUpdateInfo();
    }

    /// <summary>
    /// Chooses the duration display for owned coatings and appliques from curlimittime_.
    /// </summary>
    void updatalimittime()
    {
        if (curlimittime_ > 0)          // 大于0 倒计时
        {
            if (istimerrunning)
            {
                // StopCoroutine by name only stops routines that were started by name, which is
                // why StartCoroutine below also passes the string.
                StopCoroutine("limitTimeTick");
            }
            // Unity cannot start a coroutine on an inactive object, so the countdown starts only
            // while the window is active in the hierarchy; otherwise the label keeps its previous
            // text.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine("limitTimeTick");
            }
        }
        else if (curlimittime_ == 0)    // 等于0 购买过 不显示时间
        {
            if (istimerrunning)
            {
                StopCoroutine("limitTimeTick");
            }
            // At exactly 0 any countdown is stopped and the shop's first price duration is shown,
            // using the same first-key rule and formatter threshold as the not-owned branch.
            int cursecond = 0;
            int[] cursecondArray = new int[DataAccessor.instance.shopGetData().datGetPrice(shopno_, true).Count];
            DataAccessor.instance.shopGetData().datGetPrice(shopno_, true).Keys.CopyTo(cursecondArray, 0);
            if (cursecondArray.Length > 0) { cursecond = cursecondArray[0]; }
            if (cursecond <= ConstantData.TIME_SECOND_IN_DAY)
            {
                ownLifttimeLabel.text = HelperUtils.hlpGetCountDownTimeStringHMS(cursecond);
            }
            else
            {
                ownLifttimeLabel.text = HelperUtils.hlpGetCountDownTimeStringDHM(cursecond);
            }
        }
        else    // 小于0 永久
        {
            // Below 0 the duration icon is hidden and the localized forever text is shown.
            ownLifttimeIcon.SetActive(false);
            ownLifttimeLabel.text = Localization.Get("ui_item_right_forever");
        }
    }

    /// <summary>
    /// Draws the lower action area for one of three modes named by showname; an unknown name only
    /// hides the two sections. The recharge-event lists and shop info are fetched up front because
    /// both buy modes read them.
    /// </summary>
    void showLvUpLimitObject(string showname)
    {
        // Both sections are hidden first so each mode starts from a blank state.
        if (BuyPart != null)
            BuyPart.SetActive(false);		//不管哪种，都要把其他两处的隐藏
        OverTimePart.SetActive(false);
        ShopItemInfo curshopInfo = DataAccessor.instance.shopGetData().datGetShopInfo(shopno_);
        List<string> lstrechargeequip = ActiveCaster.ActiveLuaWrapper.actGetActRechargeRewardEquipNos();
        Dictionary<string, ActiveCaster.ActiveRechargeInfo> dicrechargeInfo = ActiveCaster.ActiveLuaWrapper.actGetRechargeRewardInfos();
        switch (showname)
        {
            // With BuyPart absent nothing is drawn. Otherwise used == 1 shows a non-interactable
            // button with the off sprite, white text, no shadow and the put-off label; any other
            // value shows an interactable button with the on sprite, the put-on label and dark
            // grey text at 44/255 per channel.
            case "LvUppart"://升级
                if (BuyPart == null)
                {
                }
                else
                {
                    if (curEquip_.used != 1)
                    {
                        UseButtonPart.SetActive(true);
                        UseButtonImg.sprite = ButtonOnSprite;
                        UseButtonImg.enabled = true;
                        UseButtonText.text = Localization.Get("ui_equip_puton_button");
                        UseButton.interactable = true;
                        UseButtonText.color = new Color(44.0f / 255, 44.0f / 255, 44.0f / 255, 1.0f);
                        UseButtonText.GetComponent<Shadow>().enabled = true;
                    }
                    else
                    {
                        UseButtonPart.SetActive(true);
                        UseButtonImg.sprite = ButtonOffSprite;
                        UseButtonImg.enabled = false;
                        UseButtonText.text = Localization.Get("ui_equip_putoff_button");
                        UseButton.interactable = false;
                        UseButtonText.color = Color.white;
                        UseButtonText.GetComponent<Shadow>().enabled = false;
                    }
                }
                break;
            case "Buylimitpart"://购买并升级
                // Without BuyPart the buy data is passed to the Lua object as canbuy, shopno and
                // unlockinfos; nothing is drawn when luacommon is also unassigned.
                if (BuyPart == null)
                {
                    if (luacommon != null)
                    {
                        Dictionary<string, object> buyLimitPartParams = new Dictionary<string, object>() { { "canbuy", canbuy }, 
                            { "shopno", shopno_ }, { "unlockinfos", unlockinfos } };
                        luacommon.itemRefresh(buyLimitPartParams);
                    }
                }
                else
                {
                    BuyPart.SetActive(true);
                    // Items listed as recharge-event rewards, other than coatings and appliques,
                    // show the event hint and a go button in place of a price.
                    if (lstrechargeequip.Contains(equipno_) && curItemType != TankConstService.ITM_TYPE_COATING && curItemType != TankConstService.ITM_TYPE_APPLIQUE)
                    {
                        BuyActiveLimitTextobj.SetActive(true);
                        // Keys are copied into an array so entries can be visited by position; the
                        // first event whose rewardmap contains equipno_ wins and the loop stops.
                        // With no match the description stays empty.
                        string[] keys = new string[dicrechargeInfo.Count];
                        dicrechargeInfo.Keys.CopyTo(keys, 0);
                        BuyActiveLimitDes.text = null;
                        for (int i = 0; i < keys.Length; i++)
                        {
                            if (dicrechargeInfo[keys[i]].rewardmap.ContainsKey(equipno_))
                            {
                                CurActiveInfo = DataAccessor.instance.activeGetData().actGetActiveInfo(dicrechargeInfo[keys[i]].ActiveId);
                                if (CurActiveInfo != null)
                                {
                                    BuyActiveLimitDes.text = string.Format(Localization.Get("ui_equip_active_get"), Localization.Get(CurActiveInfo.name));
                                }
                                break;
                            }
                        }
                        // Only the event go button stays visible; the level-limit text, icon-only
                        // image and price button are hidden.
                        BuyActiveLimitBtnobj.gameObject.SetActive(true);
                        BuyLvLimitTextobj.SetActive(false);
                        BuyLvLimitOnlyImageobj.SetActive(false);
                        BuyLvLimitBtnobj.gameObject.SetActive(false);
                        BuyActiveLimitTeamLv.gameObject.SetActive(false);
                    }
                    else
                    {
                        #region 普通购买
                        BuyActiveLimitTextobj.SetActive(false);
                        BuyActiveLimitBtnobj.gameObject.SetActive(false);
                        // Ordinary purchase: the price comes from the price table, then a frag
                        // cost may override it, then a buy limit may replace the price button
                        // altogether.
                        buyequipmilitary_ = DataAccessor.instance.shopGetData().datGetMilitaryLimit(shopno_);
                        string buymoneyicon = "ui_coin";
                        int moneyCount = 0;
                        // Only the first price entry is read, since the loop breaks after one
                        // pass. Price types 1, 2 and 3 pick their own icon names and any other
                        // type falls back to the coin icon.
                        foreach (KeyValuePair<int, ShopPrice> kv in DataAccessor.instance.shopGetData().datGetPrice(shopno_, true))
                        {
                            switch (kv.Value.priceType)
                            {
                                case 1:
                                    buymoneyicon = "ui_coin";
                                    break;
                                case 2:
                                    buymoneyicon = "ui_jewe";
                                    break;
                                case 3:
                                    buymoneyicon = "ui_score";
                                    break;
                                default:
                                    buymoneyicon = "ui_coin";
                                    break;
                            }
                            moneyCount = kv.Value.price;
                            break;
                        }
                        // A non-empty frag object replaces the price. Its first key is an item id
                        // whose icon is used when the item exists, else the id itself is the icon
                        // name; the count is scaled by the shop discount as a percentage and
                        // rounded up, so discount 85 and a count of 25 give 0.85 × 25 = 21.25,
                        // shown as 22.
                        SimpleJson.JsonObject fragobj = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(curshopInfo.frag);
                        if (fragobj.Count > 0)
                        {
                            string[] keys = new string[fragobj.Count];
                            fragobj.Keys.CopyTo(keys, 0);
                            buymoneyicon = keys[0];
                            ItemInfo tempitminfo = DataAccessor.instance.itmGetData().datGetItem(buymoneyicon);
                            if (tempitminfo != null)
                                buymoneyicon = tempitminfo.itemIcon;
                            moneyCount = (int)Math.Ceiling(Convert.ToDecimal(HelperUtils.hlpGetDisCount(shopno_) / 100f * HelperUtils.hlpObjectToInt(fragobj[keys[0]])));
                        }
                        string limitkey = null;
                        object limitvalue = null;
                        // isshopbuylimit yields one limit key and its value; when it holds, the
                        // price button is hidden and the requirement for that key is drawn. The
                        // keys are tested with separate ifs, so a key that no branch matches
                        // leaves only BuyLvLimitIcon's object enabled and the other elements as
                        // they were.
                        if (HelperUtils.isshopbuylimit(shopno_, out limitkey, out limitvalue))
                        {
                            BuyLvLimitIcon.gameObject.SetActive(true);
                            // The level value is shown as text, so limitvalue 20 reads "LV.20",
                            // and the icon is hidden.
                            if (limitkey == "lv")
                            {
                                BuyActiveLimitTeamLv.gameObject.SetActive(false);
                                BuyLvLimitTextobj.SetActive(true);
                                BuyLvLimitOnlyImageobj.SetActive(false);
                                BuyLvLimitBtnobj.gameObject.SetActive(false);
                                BuyLvLimitBtn.gameObject.SetActive(false);
                                string curLvUpmilitaryid = DataAccessor.instance.mltGetData().MilitaryIdSelect(buyequipmilitary_);
                                MilitaryInfo curminfo = DataAccessor.instance.mltGetData().MilitaryGet(curLvUpmilitaryid);
                                BuyLvLimitText.text = string.Format("LV.{0}", limitvalue);
                                BuyLvLimitIcon.gameObject.SetActive(false);
                            }
                            if (limitkey == "termlv")
                            {
                                BuyLvLimitTextobj.SetActive(false);
                                BuyLvLimitOnlyImageobj.SetActive(false);
                                BuyLvLimitBtnobj.gameObject.SetActive(false);
                                BuyLvLimitBtn.gameObject.SetActive(false);
                                BuyActiveLimitTeamLv.gameObject.SetActive(true);
                                // The value is converted to an int, mapped to a score id and
                                // looked up; the team icon stays disabled unless that score exists
                                // and its sprite arrives.
                                ScoreInfo curscoreInfo = DataAccessor.instance.scoGetData().ScoreGet(HelperUtils.scoreIdGet(HelperUtils.hlpObjectToInt(limitvalue)));
                                BuyLvLimitIcon.gameObject.SetActive(false);
                                BuyActiveLimitTeamLvIcon.enabled = false;
                                if (curscoreInfo != null)
                                {
                                    // The sprite loads asynchronously; the callback checks the
                                    // Image because Unity reports a destroyed object as null,
                                    // which is the case when the window closes before the load
                                    // completes.
                                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", curscoreInfo.scoreIcon, (Sprite arg1) => { if (BuyActiveLimitTeamLvIcon != null) { BuyActiveLimitTeamLvIcon.sprite = arg1; BuyActiveLimitTeamLvIcon.enabled = true; } }, false);
                                }
                            }
							// Shows the name of the military rank selected for buyequipmilitary_
							// with its icon, which stays disabled until the asynchronous load
							// finishes. The rank entry must exist, since its name is read without
							// a check.
							if (limitkey == "military")
							{
								BuyLvLimitTextobj.SetActive(true);
								BuyActiveLimitTeamLv.gameObject.SetActive(false);
								BuyLvLimitOnlyImageobj.SetActive(false);
								BuyLvLimitBtnobj.gameObject.SetActive(false);
								BuyLvLimitBtn.gameObject.SetActive(false);
								string curLvUpmilitaryid = DataAccessor.instance.mltGetData().MilitaryIdSelect(buyequipmilitary_);
								MilitaryInfo curminfo = DataAccessor.instance.mltGetData().MilitaryGet(curLvUpmilitaryid);
								BuyLvLimitText.text = Localization.Get(curminfo.militaryName);
								BuyLvLimitIcon.enabled = false;
								TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", curminfo.militaryIcon, (Sprite arg1) => { if (BuyLvLimitIcon != null) { BuyLvLimitIcon.sprite = arg1; BuyLvLimitIcon.enabled = true; } }, false);
							}
							// Icon-only layout showing the cup sprite; the limit value itself is
							// not displayed.
							if (limitkey == "goldcup")
							{
								BuyLvLimitTextobj.SetActive(false);
								BuyActiveLimitTeamLv.gameObject.SetActive(false);
								BuyLvLimitOnlyImageobj.SetActive(true);
								BuyLvLimitBtnobj.gameObject.SetActive(false);
								BuyLvLimitBtn.gameObject.SetActive(false);
								BuyLvLimitOnlyIcon.enabled = false;
								TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_goldcup", (Sprite arg1) => { if (BuyLvLimitOnlyIcon != null) { BuyLvLimitOnlyIcon.sprite = arg1; BuyLvLimitOnlyIcon.enabled = true; } }, false);
							}
							if (limitkey == "lgoldcup")
							{
								BuyLvLimitTextobj.SetActive(false);
								BuyActiveLimitTeamLv.gameObject.SetActive(false);
								BuyLvLimitOnlyImageobj.SetActive(true);
								BuyLvLimitBtnobj.gameObject.SetActive(false);
								BuyLvLimitBtn.gameObject.SetActive(false);
								BuyLvLimitOnlyIcon.enabled = false;
								TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_team_goldcup", (Sprite arg1) => { if (BuyLvLimitOnlyIcon != null) { BuyLvLimitOnlyIcon.sprite = arg1; BuyLvLimitOnlyIcon.enabled = true; } }, false);
							}
                            if (limitkey == "vip")
                            {
                                BuyLvLimitTextobj.SetActive(false);
                                BuyActiveLimitTeamLv.gameObject.SetActive(false);
                                BuyLvLimitOnlyImageobj.SetActive(true);
                                BuyLvLimitBtnobj.gameObject.SetActive(false);
                                BuyLvLimitBtn.gameObject.SetActive(false);
                                BuyLvLimitOnlyIcon.enabled = false;
                                // Loaded synchronously from a local path whose name joins the
                                // limit key and value with an underscore, so limitvalue 3 names
                                // "vip_3"; the image is enabled right after.
                                BuyLvLimitOnlyIcon.sprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_vip/", string.Format("{0}_{1}", limitkey, limitvalue));
                                BuyLvLimitOnlyIcon.enabled = true;
                            }
                            if (limitkey == "military")
                            {
                                BuyLvLimitTextobj.SetActive(true);
                                BuyActiveLimitTeamLv.gameObject.SetActive(false);
                                BuyLvLimitOnlyImageobj.SetActive(false);
                                BuyLvLimitBtnobj.gameObject.SetActive(false);
                                BuyLvLimitBtn.gameObject.SetActive(false);
                                string curLvUpmilitaryid = DataAccessor.instance.mltGetData().MilitaryIdSelect(buyequipmilitary_);
                                MilitaryInfo curminfo = DataAccessor.instance.mltGetData().MilitaryGet(curLvUpmilitaryid);
                                BuyLvLimitText.text = Localization.Get(curminfo.militaryName);
                                BuyLvLimitIcon.enabled = false;
                                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", curminfo.militaryIcon, (Sprite arg1) => { if (BuyLvLimitIcon != null) { BuyLvLimitIcon.sprite = arg1; BuyLvLimitIcon.enabled = true; } }, false);
                            }
							// The value is inserted into the localized legion level label, and the
							// icon is hidden.
							if (limitkey == "legionlv")
							{
								BuyLvLimitTextobj.SetActive(true);
								BuyActiveLimitTeamLv.gameObject.SetActive(false);
								BuyLvLimitOnlyImageobj.SetActive(false);
								BuyLvLimitBtnobj.gameObject.SetActive(false);
								BuyLvLimitBtn.gameObject.SetActive(false);
								BuyLvLimitText.text = string.Format(Localization.Get("ui_legion_detail_item_lvlabel"), limitvalue);
								BuyLvLimitIcon.gameObject.SetActive(false);
							}
                        }
                        else
                        {
                            // No limit: the price button shows. The currency image is disabled
                            // until its sprite loads so an old icon is never shown next to the new
                            // count.
                            BuyLvLimitTextobj.SetActive(false);
                            BuyActiveLimitTeamLv.gameObject.SetActive(false);
                            BuyLvLimitOnlyImageobj.SetActive(false);
                            BuyLvLimitBtnobj.gameObject.SetActive(true);
                            BuyLvLimitBtn.gameObject.SetActive(true);
                            BuyMoneyTypeImg.enabled = false;
							TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", buymoneyicon, (Sprite arg1) => {
								if (BuyMoneyTypeImg == null)
									return;
								BuyMoneyTypeImg.sprite = arg1;
								BuyMoneyTypeImg.enabled = true; }, false);
                            BuyMoneyCount.text = moneyCount.ToString();
                        }
                        #endregion
                    }
                    // The put-on button is hidden in every buy layout that has a BuyPart.
                    UseButtonPart.SetActive(false);
                }
                break;
            // Same drawing as the buy layout, except that it runs with or without BuyPart and the
            // frag count is shown as stored, with no discount applied.
            case "OverTimepart":
                UseButtonPart.SetActive(false);
                if (BuyPart != null)
                {
                    BuyPart.SetActive(true);
                }
                // Event-reward items other than coatings and appliques again show the event hint;
                // the first event whose rewardmap holds equipno_ supplies CurActiveInfo.
                if (lstrechargeequip.Contains(equipno_) && curItemType != TankConstService.ITM_TYPE_COATING && curItemType != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    BuyActiveLimitTextobj.SetActive(true);
                    string[] keys = new string[dicrechargeInfo.Count];
                    dicrechargeInfo.Keys.CopyTo(keys, 0);
                    BuyActiveLimitDes.text = null;
                    for (int i = 0; i < keys.Length; i++)
                    {
                        if (dicrechargeInfo[keys[i]].rewardmap.ContainsKey(equipno_))
                        {
                            CurActiveInfo = DataAccessor.instance.activeGetData().actGetActiveInfo(dicrechargeInfo[keys[i]].ActiveId);
                            if (CurActiveInfo != null)
                            {
                                BuyActiveLimitDes.text = string.Format(Localization.Get("ui_equip_active_get"), Localization.Get(CurActiveInfo.name));
                            }
                            break;
                        }
                    }
                    BuyActiveLimitBtnobj.gameObject.SetActive(true);
                    BuyLvLimitTextobj.SetActive(false);
                    BuyLvLimitOnlyImageobj.SetActive(false);
                    BuyLvLimitBtnobj.gameObject.SetActive(false);
                    BuyActiveLimitTeamLv.gameObject.SetActive(false);
                }
                else
                {
                    #region 普通购买
                    BuyActiveLimitTextobj.SetActive(false);
                    BuyActiveLimitBtnobj.gameObject.SetActive(false);
                    buyequipmilitary_ = DataAccessor.instance.shopGetData().datGetMilitaryLimit(shopno_);
                    string buymoneyicon = "ui_coin";
                    int moneyCount = 0;
                    // As in the buy layout, the first price entry alone sets the icon and count.
                    foreach (KeyValuePair<int, ShopPrice> kv in DataAccessor.instance.shopGetData().datGetPrice(shopno_, true))
                    {
                        switch (kv.Value.priceType)
                        {
                            case 1:
                                buymoneyicon = "ui_coin";
                                break;
                            case 2:
                                buymoneyicon = "ui_jewe";
                                break;
                            case 3:
                                buymoneyicon = "ui_score";
                                break;
                            default:
                                buymoneyicon = "ui_coin";
                                break;
                        }
                        moneyCount = kv.Value.price;
                        break;
                    }
                    SimpleJson.JsonObject fragobj = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(curshopInfo.frag);
                    if (fragobj.Count > 0)
                    {
                        string[] keys = new string[fragobj.Count];
                        fragobj.Keys.CopyTo(keys, 0);
                        buymoneyicon = keys[0];
                        ItemInfo tempitminfo = DataAccessor.instance.itmGetData().datGetItem(buymoneyicon);
                        if (tempitminfo != null)
                            buymoneyicon = tempitminfo.itemIcon;
                        // The raw frag count replaces the price, with no discount applied.
                        moneyCount = HelperUtils.hlpObjectToInt(fragobj[keys[0]]);
                    }
                    string limitkey = null;
                    object limitvalue = null;
                    // The limit drawing repeats the buy layout key by key, so a change to one copy
                    // needs the same change in the other.
                    if (HelperUtils.isshopbuylimit(shopno_, out limitkey, out limitvalue))
                    {
                        BuyLvLimitIcon.gameObject.SetActive(true);
                        if (limitkey == "lv")
                        {
                            BuyActiveLimitTeamLv.gameObject.SetActive(false);
                            BuyLvLimitTextobj.SetActive(true);
                            BuyLvLimitOnlyImageobj.SetActive(false);
                            BuyLvLimitBtnobj.gameObject.SetActive(false);
                            BuyLvLimitBtn.gameObject.SetActive(false);
                            string curLvUpmilitaryid = DataAccessor.instance.mltGetData().MilitaryIdSelect(buyequipmilitary_);
                            MilitaryInfo curminfo = DataAccessor.instance.mltGetData().MilitaryGet(curLvUpmilitaryid);
                            BuyLvLimitText.text = string.Format("LV.{0}", limitvalue);
                            BuyLvLimitIcon.gameObject.SetActive(false);
                        }
                        if (limitkey == "termlv")
                        {
                            BuyLvLimitTextobj.SetActive(false);
                            BuyLvLimitOnlyImageobj.SetActive(false);
                            BuyLvLimitBtnobj.gameObject.SetActive(false);
                            BuyLvLimitBtn.gameObject.SetActive(false);
                            BuyActiveLimitTeamLv.gameObject.SetActive(true);
                            ScoreInfo curscoreInfo = DataAccessor.instance.scoGetData().ScoreGet(HelperUtils.scoreIdGet(HelperUtils.hlpObjectToInt(limitvalue)));
                            BuyLvLimitIcon.gameObject.SetActive(false);
                            BuyActiveLimitTeamLvIcon.enabled = false;
                            if (curscoreInfo != null)
                            {
                                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", curscoreInfo.scoreIcon, (Sprite arg1) => { if (BuyActiveLimitTeamLvIcon != null) { BuyActiveLimitTeamLvIcon.sprite = arg1; BuyActiveLimitTeamLvIcon.enabled = true; } }, false);
                            }
                        }
						if (limitkey == "military")
						{
							BuyLvLimitTextobj.SetActive(true);
							BuyActiveLimitTeamLv.gameObject.SetActive(false);
							BuyLvLimitOnlyImageobj.SetActive(false);
							BuyLvLimitBtnobj.gameObject.SetActive(false);
							BuyLvLimitBtn.gameObject.SetActive(false);
							string curLvUpmilitaryid = DataAccessor.instance.mltGetData().MilitaryIdSelect(buyequipmilitary_);
							MilitaryInfo curminfo = DataAccessor.instance.mltGetData().MilitaryGet(curLvUpmilitaryid);
							BuyLvLimitText.text = Localization.Get(curminfo.militaryName);
							BuyLvLimitIcon.enabled = false;
							TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", curminfo.militaryIcon, (Sprite arg1) => { if (BuyLvLimitIcon != null) { BuyLvLimitIcon.sprite = arg1; BuyLvLimitIcon.enabled = true; } }, false);
						}
						if (limitkey == "goldcup")
						{
							BuyLvLimitTextobj.SetActive(false);
							BuyActiveLimitTeamLv.gameObject.SetActive(false);
							BuyLvLimitOnlyImageobj.SetActive(true);
							BuyLvLimitBtnobj.gameObject.SetActive(false);
							BuyLvLimitBtn.gameObject.SetActive(false);
							BuyLvLimitOnlyIcon.enabled = false;
							TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_goldcup", (Sprite arg1) => { if (BuyLvLimitOnlyIcon != null) { BuyLvLimitOnlyIcon.sprite = arg1; BuyLvLimitOnlyIcon.enabled = true; } }, false);
						}
						if (limitkey == "lgoldcup")
						{
							BuyLvLimitTextobj.SetActive(false);
							BuyActiveLimitTeamLv.gameObject.SetActive(false);
							BuyLvLimitOnlyImageobj.SetActive(true);
							BuyLvLimitBtnobj.gameObject.SetActive(false);
							BuyLvLimitBtn.gameObject.SetActive(false);
							BuyLvLimitOnlyIcon.enabled = false;
							TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_team_goldcup", (Sprite arg1) => { if (BuyLvLimitOnlyIcon != null) { BuyLvLimitOnlyIcon.sprite = arg1; BuyLvLimitOnlyIcon.enabled = true; } }, false);
						}
                        if (limitkey == "vip")
                        {
                            BuyLvLimitTextobj.SetActive(false);
                            BuyActiveLimitTeamLv.gameObject.SetActive(false);
                            BuyLvLimitOnlyImageobj.SetActive(true);
                            BuyLvLimitBtnobj.gameObject.SetActive(false);
                            BuyLvLimitBtn.gameObject.SetActive(false);
                            BuyLvLimitOnlyIcon.enabled = false;
                            BuyLvLimitOnlyIcon.sprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_vip/", string.Format("{0}_{1}", limitkey, limitvalue));
                            BuyLvLimitOnlyIcon.enabled = true;
                        }
                        if (limitkey == "military")
                        {
                            BuyLvLimitTextobj.SetActive(true);
                            BuyActiveLimitTeamLv.gameObject.SetActive(false);
                            BuyLvLimitOnlyImageobj.SetActive(false);
                            BuyLvLimitBtnobj.gameObject.SetActive(false);
                            BuyLvLimitBtn.gameObject.SetActive(false);
                            string curLvUpmilitaryid = DataAccessor.instance.mltGetData().MilitaryIdSelect(buyequipmilitary_);
                            MilitaryInfo curminfo = DataAccessor.instance.mltGetData().MilitaryGet(curLvUpmilitaryid);
                            BuyLvLimitText.text = Localization.Get(curminfo.militaryName);
                            BuyLvLimitIcon.enabled = false;
                            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", curminfo.militaryIcon, (Sprite arg1) => { if (BuyLvLimitIcon != null) { BuyLvLimitIcon.sprite = arg1; BuyLvLimitIcon.enabled = true; } }, false);
                        }
						if (limitkey == "legionlv")
						{
							BuyLvLimitTextobj.SetActive(true);
							BuyActiveLimitTeamLv.gameObject.SetActive(false);
							BuyLvLimitOnlyImageobj.SetActive(false);
							BuyLvLimitBtnobj.gameObject.SetActive(false);
							BuyLvLimitBtn.gameObject.SetActive(false);
                            BuyLvLimitText.text = string.Format(Localization.Get("ui_legion_detail_item_lvlabel"), limitvalue);
							BuyLvLimitIcon.gameObject.SetActive(false);
						}
                    }
                    else
                    {
                        // No limit: the price button and currency icon are shown, the icon enabled
                        // once its sprite loads.
                        BuyActiveLimitTeamLv.gameObject.SetActive(false);
                        BuyLvLimitTextobj.SetActive(false);
                        BuyLvLimitOnlyImageobj.SetActive(false);
                        BuyLvLimitBtnobj.gameObject.SetActive(true);
                        BuyLvLimitBtn.gameObject.SetActive(true);
                        BuyMoneyTypeImg.enabled = false;
						TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", buymoneyicon, (Sprite arg1) => {
							if (BuyMoneyTypeImg == null)
								return;
							BuyMoneyTypeImg.sprite = arg1;
							BuyMoneyTypeImg.enabled = true; }, false);
						BuyMoneyCount.text = moneyCount.ToString();
                    }
                    #endregion
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Sends a wear request for the owned record's id; when the item is not owned only the sound
    /// plays.
    /// </summary>
    public void UseDevice()
    {
        HelperUtils.playUISound("ui_table", null);
        if (curEquip_ != null)
        {
            Player.instance.eqcHandle.eqphWareEquipRequest(curEquip_.id, false);
        }
    }
    /// <summary>
    /// 主动引导
    /// </summary>
    public void GotoActiveBtn()
    {
        // Opens the window configured for the event found while drawing; window parameters are
        // passed only when GetTip supplies them. With no event stored, only the sound plays.
        HelperUtils.hlpPlyButtonSound();
        if (CurActiveInfo != null)
        {
            WindowInfo windowInfo = DataAccessor.instance.windowGetData().winGetInfo(CurActiveInfo.window);
            Dictionary<string, object> windowParams;
            if (DataAccessor.instance.windowGetData().GetTip(CurActiveInfo.window, out windowParams))
            {
                UIManager.UIMShowWindow(windowInfo.WindowName, windowParams);
            }
            else
            {
                UIManager.UIMShowWindow(windowInfo.WindowName);
            }
        }
    }
    /// <summary>
    /// A frag requirement is checked first: when the player holds the first frag item but fewer
    /// than the required count, for example 7 held and 10 needed, an inform window is shown and
    /// nothing is bought. When the player does not hold that item at all, this check does not block
    /// the purchase.
    /// </summary>
    public void BuyEquip()
    {
        ShopItemInfo curshopInfo = DataAccessor.instance.shopGetData().datGetShopInfo(shopno_);
        SimpleJson.JsonObject fragobj = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(curshopInfo.frag);
        string[] keys = new string[fragobj.Count];
        fragobj.Keys.CopyTo(keys, 0);
        if (
            keys.Length > 0 && Player.instance.itmHandle.itmGetItemById(keys[0]) != null &&
            HelperUtils.hlpObjectToInt(fragobj[keys[0]]) > Player.instance.itmHandle.itmGetItemById(keys[0]).total
            )
        {
            UIManager.UIMShowInformWindow(Localization.Get("ui_buylimit_tankcard_des"), Localization.Get("ui_makesure"));
            //超过智力卡
        }
        else
        {
            // Each price entry of type 1 or 2 goes through its currency check, whose callback
            // sends the buy request with that entry's duration and price; type 2 requests also
            // pass true. Type 3 and other types send nothing.
            Dictionary<int, ShopPrice> curshopprice = DataAccessor.instance.shopGetData().datGetPrice(shopno_, true);
            int[] keys2 = new int[curshopprice.Count];
            curshopprice.Keys.CopyTo(keys2, 0);
            for (int i = 0; i < keys2.Length; i++)
            {
                // index is copied per iteration so each callback reads its own entry; the
                // callbacks capturing i would all see the final value, which is one past the last
                // key.
                int index = i;
                switch (curshopprice[keys2[i]].priceType)
                {
                    case 1:
                        HelperUtils.hlpBuyCoinLimit(curshopprice[keys2[i]].price, () =>
                        {
                            Player.instance.eqcHandle.eqphBuyEquipRequest(shopno_, curshopprice[keys2[index]].validTime, curshopprice[keys2[index]].price);
                        }, isTur);
                        break;
                    case 2:
                        HelperUtils.hlpBuyDDLimit(curshopprice[keys2[i]].price, () =>
                        {
                            Player.instance.eqcHandle.eqphBuyEquipRequest(shopno_, curshopprice[keys2[index]].validTime, curshopprice[keys2[index]].price, true);
                        }, isTur);
                        break;
                    case 3:
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Opens the renew window with shopno_ under the equipno key and equipown set to true.
    /// </summary>
    public void GetMoreTiemBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow(WindowNames.DeviceRenewWindow, new Dictionary<string, object>() { { "equipno", shopno_ }, { "equipown", true } });
    }

    /// <summary>
    /// Chassis, turret and coating items broadcast EVT_EQP_TRY_OVER before closing; other types,
    /// such as appliques and accessories, close without it.
    /// </summary>
    public void OnReturnLastWindow()
    {
        int temptype = 0;
        int pressBtnType = -1;
        switch (HelperUtils.hlpGetItemType(equipno_))
        {
            case TankConstService.ITM_TYPE_PD_CHASSIS:
                temptype = 2; pressBtnType = 0;
                break;
            case TankConstService.ITM_TYPE_PD_TURRET:
                temptype = 1; pressBtnType = 1;
                break;
            case TankConstService.ITM_TYPE_COATING:
                temptype = 3; pressBtnType = 2;
                break;
            default:
                break;
        }
        if (temptype != 0)
            Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString(), false);     //广播消息用于在选择部件之后，点击左上角返回时用以取消试用
        UIManager.UIMCloseWindow(gameObject.name, true);
    }

    /// <summary>
    /// Unlike OnReturnLastWindow, this broadcasts EVT_EQP_TRY_OVER for every item type before
    /// closing.
    /// </summary>
    public void ReturnMethod()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString(), false);     //广播消息用于在选择部件之后，点击左上角返回时用以取消试用
        UIManager.UIMCloseWindow(gameObject.name, true);
    }

    /// <summary>
    /// When StarUpWindow or LevelUpMaxWindow closes, this window replays DeviceIn; other window
    /// names are ignored.
    /// </summary>
    void _closeOtherWindow(string windowName)
    {
        switch (windowName)
        {
            case WindowNames.StarUpWindow:
            case WindowNames.LevelUpMaxWindow:
                GetComponent<Animator>().Play("DeviceIn");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps a star count to an icon name in bands of five: 3 gives ui_star, 7 ui_moon and 12
    /// ui_sun, while 0, negative counts and counts above 15 give null.
    /// </summary>
    string getStarIcon(int starCount)
    {
        string tarIcon = null;
        if (starCount > 0 && starCount <= 5)//1星到5星
        {
            tarIcon = "ui_star";
        }
        if (starCount > 5 && starCount <= 10)//6星到10星
        {
            tarIcon = "ui_moon";
        }
        if (starCount > 10 && starCount <= 15)//11星到15星
        {
            tarIcon = "ui_sun";
        }
        return tarIcon;
    }

    /// <summary>
    /// Builds one GaragePropertyLineData per key in propertyMaps. For each key origcount is the
    /// installed loadout's value from getUseEquipProperty, and GetPropertyCounts supplies the level
    /// 1, current and current-level maximum of the shown item; DPS rows are derived from attack,
    /// fire rate and reload. Accessories clear the list, so no lines are built and the panel is not
    /// refreshed.
    /// </summary>
    void refreshEquipProperty()
    {
        List<GaragePropertyLineData> curDatas = new List<GaragePropertyLineData>();
        string curequiptype = HelperUtils.hlpGetItemType(equipno_);
        EquipInfo equipDataInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno_);

        // Turrets and chassis show the same eight keys in different orders, coatings two keys and
        // appliques two others; a type not listed here keeps the previous list.
        switch (curequiptype)
        {
            case TankConstService.ITM_TYPE_PD_TURRET:
                propertyMaps.Clear();
                propertyMaps = new List<string>() { "ui_property_dps", "ui_property_atk", "ui_property_hp", "ui_property_breakarmor", "ui_property_arm", "ui_property_firerate", "ui_property_maxspeed", "ui_property_view" };
                break;
            case TankConstService.ITM_TYPE_PD_CHASSIS:
                propertyMaps.Clear();
                propertyMaps = new List<string>() { "ui_property_dps", "ui_property_atk", "ui_property_arm", "ui_property_firerate", "ui_property_hp", "ui_property_maxspeed", "ui_property_breakarmor", "ui_property_view" };
                break;
            case TankConstService.ITM_TYPE_COATING:
                propertyMaps.Clear();
                propertyMaps = new List<string>() { "ui_property_hp", "ui_property_maxspeed" };
                break;
            case TankConstService.ITM_TYPE_APPLIQUE:
                propertyMaps.Clear();
                propertyMaps = new List<string>() { "ui_property_atk", "ui_property_firerate" };
                break;
            case TankConstService.ITM_TYPE_PD_ACCESSORY:
                propertyMaps.Clear();
                break;
        }
        for (int i = 0; i < propertyMaps.Count; i++)
        {
            // ui_property_dps has no stored value of its own; its row starts from attack values
            // and is divided by the firing cycle further down.
            float origcount = propertyMaps[i] == "ui_property_dps" ? getUseEquipProperty("ui_property_atk", true, curequiptype) : getUseEquipProperty(propertyMaps[i], true, curequiptype);		//原先值
            float basecount = 0;     //1级值
            float curcount = 0;		//现在值
            float curLvMaxcount = 0;     //现在等级升到满级的值；
            float maxcount = 0;
            if (propertyMaps[i] == "ui_property_dps")
            {
                GetPropertyCounts("ui_property_atk", out basecount, out curcount, out curLvMaxcount, out maxcount);
            }
            else
            {
                GetPropertyCounts(propertyMaps[i], out basecount, out curcount, out curLvMaxcount, out maxcount);
            }
            // The maximum returned by GetPropertyCounts is replaced by the global maximum for this
            // key.
            maxcount = HelperUtils.hlpGetTankPropertyMax(propertyMaps[i]);   //最高值
            // Fire rate is shown per shot group: each value is rounded to one decimal and then
            // multiplied by bullets per shot. This item's oncebullet[0] is used, falling back to
            // the installed turret's when it is 0 or less, while origcount always uses the
            // turret's. With 1.26 and 2 bullets: 1.3 × 2 = 2.6. Non-positive values become 0.
            if (propertyMaps[i] == "ui_property_firerate")
            {
                float onceBulletCount = HelperUtils.hlpObjectToFloat(equipDataInfo.oncebullet[0]);
                EquipInfo turretEquipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].equipno);
                if (onceBulletCount <= 0)
                {
                    onceBulletCount = HelperUtils.hlpObjectToFloat(turretEquipInfo.oncebullet[0]);
                }
                if (origcount > 0) { origcount = float.Parse(origcount.ToString("f1")) * HelperUtils.hlpObjectToFloat(turretEquipInfo.oncebullet[0]); } else { origcount = 0; }
                if (basecount > 0) { basecount = float.Parse(basecount.ToString("f1")) * onceBulletCount; } else { basecount = 0; }
                if (curcount > 0) { curcount = float.Parse(curcount.ToString("f1")) * onceBulletCount; } else { curcount = 0; }
                if (curLvMaxcount > 0) { curLvMaxcount = float.Parse(curLvMaxcount.ToString("f1")) * onceBulletCount; } else { curLvMaxcount = 0; }
                if (onceBulletCount > 0) { maxcount = float.Parse(maxcount.ToString("f1")) * onceBulletCount; } else { maxcount = float.Parse(maxcount.ToString("f1")); }
            }
            // DPS divides attack by 60 / fire rate plus 60 / reload / clip. With attack 100, fire
            // rate 60, reload 30 and clip 2: 60/60 + 60/30/2 = 2, so the row shows 100 / 2 = 50.
            // When the reload value is 0, only 60 / fire rate is used.
            if (propertyMaps[i] == "ui_property_dps")
            {
                float firerate = getUseEquipProperty("ui_property_firerate", true, curequiptype);
                float origfirerate = 0;
                float newfirerate = 0;
                float maxfirerate = 0;
                float curLvfirerate = 0;
                GetPropertyCounts("ui_property_firerate", out origfirerate, out newfirerate, out curLvfirerate, out maxfirerate);
                float reloadclip = getUseEquipProperty("ui_property_reloadclip", true, curequiptype);
                float oldreloadclip = 0;
                float newreloadclip = 0;
                float maxreload = 0;
                float curLvreload = 0;
                GetPropertyCounts("ui_property_reloadclip", out oldreloadclip, out newreloadclip, out curLvreload, out maxreload);
                // clip comes from this item, falling back to the installed turret's when 0 or
                // less; the origcount formula reads the turret's clip directly.
                float clip = HelperUtils.hlpObjectToFloat(equipDataInfo.clipCount[0]);
                EquipInfo reloadclipequipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].equipno);
                if (clip <= 0)
                {
                    clip = HelperUtils.hlpObjectToFloat(reloadclipequipInfo.clipCount[0]);
                }
                // All inputs are rounded to one decimal first. A fire rate that rounds to 0 makes
                // 60 / 0 infinite in float arithmetic, so that value's DPS comes out as 0.
                if (firerate > 0) { firerate = float.Parse(firerate.ToString("f1")); } else { firerate = 0; }
                if (origfirerate > 0) { origfirerate = float.Parse(origfirerate.ToString("f1")); } else { origfirerate = 0; }
                if (newfirerate > 0) { newfirerate = float.Parse(newfirerate.ToString("f1")); } else { newfirerate = 0; }
                if (curLvfirerate > 0) { curLvfirerate = float.Parse(curLvfirerate.ToString("f1")); } else { curLvfirerate = 0; }
                if (reloadclip > 0) { reloadclip = float.Parse(reloadclip.ToString("f1")); } else { reloadclip = 0; }
                if (oldreloadclip > 0) { oldreloadclip = float.Parse(oldreloadclip.ToString("f1")); } else { oldreloadclip = 0; }
                if (newreloadclip > 0) { newreloadclip = float.Parse(newreloadclip.ToString("f1")); } else { newreloadclip = 0; }
                if (curLvreload > 0) { curLvreload = float.Parse(curLvreload.ToString("f1")); } else { curLvreload = 0; }
                if (reloadclip > 0)
                {
                    origcount = origcount / (60 / firerate + 60 / reloadclip / HelperUtils.hlpObjectToFloat(reloadclipequipInfo.clipCount[0]));
                }
                else
                {
                    origcount = origcount / (60 / firerate);
                }
                if (newreloadclip > 0)
                {
                    curcount = curcount / (60 / newfirerate + 60 / newreloadclip / clip);
                }
                else
                {
                    curcount = curcount / (60 / newfirerate);
                }
                if (oldreloadclip > 0)
                {
                    basecount = basecount / (60 / origfirerate + 60 / oldreloadclip / clip);
                }
                else
                {
                    basecount = basecount / (60 / origfirerate);
                }
                if (curLvreload > 0)
                {
                    curLvMaxcount = curLvMaxcount / (60 / curLvfirerate + 60 / curLvreload / clip);
                }
                else
                {
                    curLvMaxcount = curLvMaxcount / (60 / curLvfirerate);
                }
            }
            // Speed values, maximum included, are multiplied by 36 before display: 2.5 becomes 90.
            if (propertyMaps[i] == "ui_property_maxspeed")
            {
                curcount = curcount * 36;
                basecount = basecount * 36;
                origcount = origcount * 36;
                maxcount = maxcount * 36;
                curLvMaxcount = curLvMaxcount * 36;
            }

            float lvUpPlus = 0;
            // For coatings the installed paint slot's value for the key is read per mille and
            // raises origcount by that share of curcount; this item's own value raises curcount
            // and the level maximum in the same way. With curcount 200 and 50 for both: origcount
            // gains 10, curcount becomes 210, and curLvMaxcount gains 10.5, computed from the
            // raised curcount.
            if (curequiptype == TankConstService.ITM_TYPE_COATING)	//因为木块大师有油漆属性加成，这边需要添加加成值
            {
                EquipInfo appliqueEquipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].equipno);
                float appliqueAdd = HelperUtils.hlpGetTankProperty(propertyMaps[i], appliqueEquipInfo, 1);
                if (appliqueAdd > 0)
                {
                    origcount += (curcount * appliqueAdd / 1000);
                }
                //油漆改变 等级属性

                float paintlv = HelperUtils.hlpGetTankProperty(propertyMaps[i], equipDataInfo, 1);
                if (paintlv > 0)
                {
                    curcount += (curcount * paintlv / 1000);
                    curLvMaxcount += (curcount * paintlv / 1000);
                }
                lvUpPlus = curcount - origcount;
            }
            else if (curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
            {
                // Chassis, turrets and other non-applique items add the installed paint's
                // per-mille value to all three figures; as above, curLvMaxcount is raised from the
                // already raised curcount.
                EquipInfo paintEquipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].equipno);
                float appliqueAdd = HelperUtils.hlpGetTankProperty(propertyMaps[i], paintEquipInfo, 1);
                if (appliqueAdd > 0)
                {
                    origcount += (curcount * appliqueAdd / 1000);
                    curcount += (curcount * appliqueAdd / 1000);
                    curLvMaxcount += (curcount * appliqueAdd / 1000);
                }
            }
            // Values are stored rounded to one decimal; changeVal is computed from the unrounded
            // pair and rounded afterwards, so it can differ by 0.1 from newVal minus originalVal.
            GaragePropertyLineData tempData = new GaragePropertyLineData();
            tempData.propertyKey = propertyMaps[i];
            tempData.originalVal = float.Parse(origcount.ToString("f1"));
            tempData.newVal = float.Parse(curcount.ToString("f1"));
            tempData.changeVal = curcount - origcount;
            tempData.changeVal = float.Parse(tempData.changeVal.ToString("f1"));
            tempData.LvMaxUpVal = float.Parse(curLvMaxcount.ToString("f1"));
            tempData.maxVal = maxcount;
            curDatas.Add(tempData);
        }
        // An empty list leaves the panel showing its previous lines.
        if (curDatas.Count > 0)
        {
            itempanel.itpRefreshItem(curDatas, "Prefab/UI/Panel/GarageTankProperty");
        }
        FightCountPart.SetActive(true);
        // The first refresh after lastfightcount is 0 sets the text; later ones animate from the
        // previous value to the new one with the given colour.
        if (lastfightcount == 0)
        {
            Fightcount.text = refreshfightcount().ToString();
        }
        else
        {
            Fightcount.setStartToGoalValue2(refreshfightcount(), lastfightcount, 1, "#FFBB00FF");
        }
        // Stored after drawing so the next refresh animates from the value now shown.
        lastfightcount = refreshfightcount();
    }

    long refreshfightcount()
    {
        // Sums the attack count of the turret and chassis of the current preview: the avatar's
        // trial equipment numbers where set, else installed slots 1 and 0. Returns 0 unless the
        // slot array has exactly COUNT entries and chassis, turret and paint are all present.
        long fightcount = 0;
        com.yd.server.app.crazytank.protocol.Equip[] curEquips = Player.instance.eqcHandle.eqcGetCurTankEquips(true);
        bool isequips = curEquips.Length == (int)GameGlobalEnum.GEE_GarageCurEquipIndex.COUNT && curEquips[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS] != null && curEquips[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE] != null && curEquips[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT] != null;
        if (!isequips)
        {
            return 0;
        }
        else
        {
            string curturretEquip = string.IsNullOrEmpty(((GarageAvatar)(Player.instance.avatar)).tryTurretEquipno) ? curEquips[1].equipno : ((GarageAvatar)(Player.instance.avatar)).tryTurretEquipno;
            string curchassisEquip = string.IsNullOrEmpty(((GarageAvatar)(Player.instance.avatar)).tryChassisEquipno) ? curEquips[0].equipno : ((GarageAvatar)(Player.instance.avatar)).tryChassisEquipno;
            string curpaintEquip = string.IsNullOrEmpty(((GarageAvatar)(Player.instance.avatar)).tryPaintEquipno) ? curEquips[2].equipno : ((GarageAvatar)(Player.instance.avatar)).tryPaintEquipno;
            fightcount += HelperUtils.hlpGetTankAttackCount(curturretEquip);
            fightcount += HelperUtils.hlpGetTankAttackCount(curchassisEquip);
            return fightcount;
        }
    }
    /// <summary>
    /// 获取装备的战斗力
    /// </summary>
    /// <param name="equipno"></param>
    /// <returns></returns>
    private float GetEquipFightCount(string equipno)
    {
        // Fight value of one equipment number. An owned copy, found by a linear search of all
        // owned equipment with the first match used, adds each part at its level and the equipment
        // at its star; an unowned number uses level 1 for every catalogue part and for the
        // equipment.
        float count = 0;
        EquipInfo equipinfo = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno);
        com.yd.server.app.crazytank.protocol.Equip conequip = null;
        for (int i = 0; i < Player.instance.eqcHandle.eqcGetEquips().Length; i++)
        {
            if (Player.instance.eqcHandle.eqcGetEquips()[i].equipno == equipno)
            {
                conequip = Player.instance.eqcHandle.eqcGetEquips()[i];
                break;
            }
        }
        if (conequip != null)	//已拥有
        {
            // A first part with an empty id is treated as having no parts, and only the
            // equipment's own value is added.
            if (conequip.part.Count > 0 && !string.IsNullOrEmpty(conequip.part[0].id))
            {
                for (int i = 0; i < conequip.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(conequip.part[i].id);
                    count += HelperUtils.hlpGetTankProperty("ui_property_fight", curpart, conequip.part[i].lv);
                }
            }
            count += HelperUtils.hlpGetTankProperty("ui_property_fight", equipinfo, conequip.star);
        }
        else					//未拥有
        {
            if (equipinfo.parts.Length > 0)
            {
                for (int i = 0; i < equipinfo.parts.Length; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipinfo.parts[i].ToString());
                    count += HelperUtils.hlpGetTankProperty("ui_property_fight", curpart, 1);
                }
            }
            count += HelperUtils.hlpGetTankProperty("ui_property_fight", equipinfo, 1);
        }

        return count;
    }

    /// <summary>
    /// 属性值统计 origcount newcount maxlvcount maxcount;			//1级 value ，当前值，当前满级值，满级值
    /// </summary>
    /// <param name="propertykey">属性键名</param>
    /// <param name="origcount">1级 value</param>
    /// <param name="newcount">当前值</param>
    /// <param name="maxlvcount">当前满级值</param>
    /// <param name="maxcount">满级值</param>
    void GetPropertyCounts(string propertykey, out float origcount, out float newcount, out float maxlvcount, out float maxcount)
    {
        // Fills the four outputs for the shown item and then adds its paired or installed
        // counterpart. Owned items use part levels and star; unowned items use level 1 for the
        // current value. The outputs start at 0, so a coating or applique without parts returns 0
        // for its own share.
        origcount = 0;					//基础值
        newcount = 0;					//当前拥有值
        maxlvcount = 0;     //当前满级分支科技下总值
        maxcount = 0;					//满级下满星（最高值）
        string curequiptype = HelperUtils.hlpGetItemType(equipno_);
        EquipInfo equipDataInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno_);
        if (curEquip_ != null)
        {

            if (curEquip_.part.Count > 0 && !string.IsNullOrEmpty(curEquip_.part[0].id))
            {
                for (int i = 0; i < curEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquip_.part[i].id);
                    origcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, curEquip_.part[i].lv);
                    // Part maxima index maxlv by star - 1, so star 3 reads maxlv[2]; a star of 0
                    // would index -1 and throw.
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, HelperUtils.hlpObjectToInt(curpart.maxlv[curEquip_.star - 1]));
                }
                // Coatings and appliques contribute only through their parts; the equipment's own
                // stats are skipped for them.
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {

                    origcount += HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, curEquip_.star);
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, HelperUtils.hlpObjectToInt(equipDataInfo.maxstar));
                }
            }
            else
            {
                // Without parts, the equipment values are assigned to the outputs rather than
                // added.
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    origcount = HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, 1);
                    newcount = HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, curEquip_.star);
                    maxlvcount = HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, HelperUtils.hlpObjectToInt(equipDataInfo.maxstar));
                }
            }
        }
        else
        {
            // For unowned items the current value equals level 1, and part maxima use maxlv[0];
            // with parts, the equipment's own maximum is also taken at level 1.
            if (equipDataInfo.parts.Length > 0 && !string.IsNullOrEmpty(((string)(equipDataInfo.parts[0]))))
            {
                for (int i = 0; i < equipDataInfo.parts.Length; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(((string)(equipDataInfo.parts[i])));
                    origcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, 1);
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, HelperUtils.hlpObjectToInt(curpart.maxlv[0]));
                }
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    origcount += HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, 1);
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, 1);
                }
            }
            else
            {
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    origcount = HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, 1);
                    newcount = HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, 1);
                    maxlvcount = HelperUtils.hlpGetTankProperty(propertykey, equipDataInfo, HelperUtils.hlpObjectToInt(equipDataInfo.maxstar));
                }
            }
        }
        // Equipment numbers starting with '1' or '2' pull in their paired number, 1000 up or down,
        // so "1203" pairs with "2203" and back. Any other first character instead adds the other
        // installed slots through getPropertyButEquipType at level 1, current and maximum, and
        // returns. An empty equipno_ would throw on the first character.
        string attatchPalrt = null;
        if (equipno_.ToCharArray()[0] == '1')
        {
            attatchPalrt = (HelperUtils.hlpObjectToInt(equipno_) + 1000).ToString();
        }
        else if (equipno_.ToCharArray()[0] == '2')
        {
            attatchPalrt = (HelperUtils.hlpObjectToInt(equipno_) - 1000).ToString();
        }
        else
        {
            origcount += getPropertyButEquipType(propertykey, curequiptype, false, true);
            newcount += getPropertyButEquipType(propertykey, curequiptype, false, false);
            maxlvcount += getPropertyButEquipType(propertykey, curequiptype, true, false);
            return;
        }
        // The paired item is added in the same way as the shown one, owned copies by part levels
        // and star and unowned ones at level 1; its catalogue entry must exist, because its parts
        // are read without a check.
        EquipInfo attEquipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(attatchPalrt);
        com.yd.server.app.crazytank.protocol.Equip attCurEquip = Player.instance.eqcHandle.eqcGetEquip(attatchPalrt);
        if (attCurEquip != null)
        {
            if (attCurEquip.part.Count > 0 && !string.IsNullOrEmpty(attCurEquip.part[0].id))
            {
                for (int i = 0; i < attCurEquip.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(attCurEquip.part[i].id);
                    origcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, attCurEquip.part[i].lv);
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, HelperUtils.hlpObjectToInt(curpart.maxlv[attCurEquip.star - 1]));
                }
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    origcount += HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, attCurEquip.star);
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, HelperUtils.hlpObjectToInt(attEquipInfo.maxstar));
                }
            }
            else
            {
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    origcount = HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, 1);
                    newcount = HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, attCurEquip.star);
                    maxlvcount = HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, HelperUtils.hlpObjectToInt(attEquipInfo.maxstar));
                }
            }
        }
        else
        {
            if (attEquipInfo.parts.Length > 0 && !string.IsNullOrEmpty(((string)(attEquipInfo.parts[0]))))
            {
                for (int i = 0; i < attEquipInfo.parts.Length; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart((string)attEquipInfo.parts[i]);
                    origcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, 1);
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, curpart, HelperUtils.hlpObjectToInt(((EquipPartInfo)curpart).maxlv[0]));
                }
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    origcount += HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, 1);
                    newcount += HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, 1);
                    maxlvcount += HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, 1);
                }
            }
            else
            {
                if (curequiptype != TankConstService.ITM_TYPE_COATING && curequiptype != TankConstService.ITM_TYPE_APPLIQUE)
                {
                    origcount = HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, 1);
                    newcount = HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, 1);
                    maxlvcount = HelperUtils.hlpGetTankProperty(propertykey, attEquipInfo, HelperUtils.hlpObjectToInt(attEquipInfo.maxstar));
                }
            }
        }
    }
    /// <summary>
    /// Appends one line per part buff: first the shown item's parts, then other installed slots
    /// picked by type, where a turret adds chassis and paint, a chassis adds turret and paint, and
    /// coatings and appliques add chassis and turret. Each value is the buff value plus
    /// hlpExpression of its add term with LV mapped to the part level; changeVal stays 0.
    /// </summary>
    void SetBuffProperty(string curequiptype, ref List<GaragePropertyLineData> curDatas)
    {
        EquipInfo equipDataInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(equipno_);
        if (curEquip_ != null)
        {
            // A first part with an empty id means no parts, so the owned item adds no buff lines
            // of its own.
            if (curEquip_.part.Count > 0 && !string.IsNullOrEmpty(curEquip_.part[0].id))
            {
                for (int i = 0; i < curEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquip_.part[i].id);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", curEquip_.part[i].lv.ToString() } }));
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }
        }
        else
        {
            // Unowned items use level 1, so newVal equals originalVal.
            if (equipDataInfo.parts.Length > 0 && !string.IsNullOrEmpty(((string)(equipDataInfo.parts[0]))))
            {
                for (int i = 0; i < equipDataInfo.parts.Length; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart((string)equipDataInfo.parts[i]);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = temp.originalVal;
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }
        }
        // The other slots are read from CurEquips_ without a null check, so those slots must be
        // filled when this runs.
        if (curequiptype == TankConstService.ITM_TYPE_PD_TURRET)
        {
            com.yd.server.app.crazytank.protocol.Equip buffcurEquip_ = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS];
            if (buffcurEquip_.part.Count > 0 && !string.IsNullOrEmpty(buffcurEquip_.part[0].id))
            {
                for (int i = 0; i < buffcurEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(buffcurEquip_.part[i].id);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", buffcurEquip_.part[i].lv.ToString() } }));
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }

            com.yd.server.app.crazytank.protocol.Equip paintCurEquip_ = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT];
            if (paintCurEquip_.part.Count > 0 && !string.IsNullOrEmpty(paintCurEquip_.part[0].id))
            {
                for (int i = 0; i < paintCurEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(paintCurEquip_.part[i].id);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", paintCurEquip_.part[i].lv.ToString() } }));
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }
        }
        if (curequiptype == TankConstService.ITM_TYPE_PD_CHASSIS)
        {
            com.yd.server.app.crazytank.protocol.Equip turretCurEquip_ = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE];
            if (turretCurEquip_.part.Count > 0 && !string.IsNullOrEmpty(turretCurEquip_.part[0].id))
            {
                for (int i = 0; i < turretCurEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(turretCurEquip_.part[i].id);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", turretCurEquip_.part[i].lv.ToString() } }));
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }

            com.yd.server.app.crazytank.protocol.Equip paintCurEquip_ = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT];
            if (paintCurEquip_.part.Count > 0 && !string.IsNullOrEmpty(paintCurEquip_.part[0].id))
            {
                for (int i = 0; i < paintCurEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(paintCurEquip_.part[i].id);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", paintCurEquip_.part[i].lv.ToString() } }));
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }
        }
        if (curequiptype == TankConstService.ITM_TYPE_COATING || curequiptype == TankConstService.ITM_TYPE_APPLIQUE)
        {
            com.yd.server.app.crazytank.protocol.Equip chassisCurEquip_ = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS];
            if (chassisCurEquip_.part.Count > 0 && !string.IsNullOrEmpty(chassisCurEquip_.part[0].id))
            {
                for (int i = 0; i < chassisCurEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(chassisCurEquip_.part[i].id);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", chassisCurEquip_.part[i].lv.ToString() } }));
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }

            com.yd.server.app.crazytank.protocol.Equip turretCurEquip_ = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE];
            if (turretCurEquip_.part.Count > 0 && !string.IsNullOrEmpty(turretCurEquip_.part[0].id))
            {
                for (int i = 0; i < turretCurEquip_.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(turretCurEquip_.part[i].id);
                    if (!string.IsNullOrEmpty(curpart.buff))
                    {
                        GaragePropertyLineData temp = new GaragePropertyLineData();
                        BuffInfo tempbufInfo = DataAccessor.instance.bufGetData().buffGet(curpart.buff);
                        if (tempbufInfo != null)
                        {
                            temp.propertyKey = tempbufInfo.buffId;
                            temp.originalVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            temp.newVal = HelperUtils.hlpObjectToFloat(tempbufInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(tempbufInfo.add, new Dictionary<string, string>() { { "LV", turretCurEquip_.part[i].lv.ToString() } }));
                            temp.changeVal = 0;
                            temp.maxVal = HelperUtils.hlpGetTankPropertyMax(tempbufInfo.buffId);
                            curDatas.Add(temp);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Totals a property over the installed slots other than the shown type: a chassis sums the
    /// turret slot, a turret the chassis slot, a coating both; other types return 0. ismax takes
    /// precedence over isOrig: ismax uses part maxlv[star - 1] and the equipment's maxstar, isOrig
    /// uses level 1, and neither flag uses the current part levels and star.
    /// </summary>
    float getPropertyButEquipType(string propertyKey, string EquipType, bool ismax = true, bool isOrig = false)
    {
        float usenum = 0;
        // All three slots are read before the switch, so every slot of CurEquips_ must be filled
        // even when a type uses only one.
        EquipInfo chassisEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].equipno);
        EquipInfo turretEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].equipno);
        EquipInfo paintEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].equipno);

        #region 装备各部位属性值
        switch (EquipType)
        {
            case TankConstService.ITM_TYPE_PD_CHASSIS:
                if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count; i++)
                    {
                        EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part[i].id);
                        // maxlv is computed on every pass whatever the flags, so the slot's star
                        // must be at least 1 even when the level 1 or current value is wanted.
                        int maxlv = HelperUtils.hlpObjectToInt(curpart.maxlv[CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].star - 1]);
                        if (ismax)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, maxlv);
                        }
                        else if (isOrig)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, 1);
                        }
                        else
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, HelperUtils.hlpObjectToInt(turretEquip_.maxstar));
                }
                else if (isOrig)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, 1);
                }
                else
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].star);
                }
                break;
            case TankConstService.ITM_TYPE_PD_TURRET:
                if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count; i++)
                    {
                        EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part[i].id);
                        int maxlv = HelperUtils.hlpObjectToInt(curpart.maxlv[CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].star - 1]);
                        if (ismax)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, maxlv);
                        }
                        else if (isOrig)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, 1);
                        }
                        else
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, HelperUtils.hlpObjectToInt(chassisEquip_.maxstar));
                }
                else if (isOrig)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, 1);
                }
                else
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].star);
                }
                break;
            case TankConstService.ITM_TYPE_COATING:
                if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count; i++)
                    {
                        EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part[i].id);
                        int maxlv = HelperUtils.hlpObjectToInt(curpart.maxlv[CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].star - 1]);
                        if (ismax)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, maxlv);
                        }
                        else if (isOrig)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, 1);
                        }
                        else
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, HelperUtils.hlpObjectToInt(chassisEquip_.maxstar));
                }
                else if (isOrig)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, 1);
                }
                else
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].star);
                }
                if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count > 0)
                {
                    for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count; i++)
                    {
                        EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part[i].id);
                        int maxlv = HelperUtils.hlpObjectToInt(curpart.maxlv[CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].star - 1]);
                        if (ismax)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, maxlv);
                        }
                        else if (isOrig)
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, 1);
                        }
                        else
                        {
                            usenum += HelperUtils.hlpGetTankProperty(propertyKey, curpart, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part[i].lv);
                        }
                    }
                }
                if (ismax)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, HelperUtils.hlpObjectToInt(turretEquip_.maxstar));
                }
                else if (isOrig)
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, 1);
                }
                else
                {
                    usenum += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].star);
                }
                break;
            default:
                break;
        }
        #endregion
        return usenum;
    }
    /// <summary>
    /// 获得当前 3个地方上装备点的属性总和
    /// </summary>
    /// <param name="propertyKey"></param>
    /// <param name="isAll">是否是三个地方，false代表只取正在查看装备所在的位置地方的总和</param>
    /// <returns></returns>
    float getUseEquipProperty(string propertyKey, bool isAll = true, string Equiptype = null)
    {
        // Returns 0 unless the slot array has exactly COUNT entries and chassis, turret and paint
        // are filled. With isAll false it sums the slot matching Equiptype, parts at their levels
        // plus the equipment at its star (the latter skipped for coatings); Equiptype must then be
        // chassis, turret or coating, since other values leave tempEquip null. With isAll true it
        // sums the chassis and turret slots in the same way.
        float count = 0;
        bool isequips = CurEquips_.Length == (int)GameGlobalEnum.GEE_GarageCurEquipIndex.COUNT && CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS] != null && CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE] != null && CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT] != null;
        if (!isequips)
        {
            return 0;
        }
        EquipInfo chassisEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].equipno);
        EquipInfo turretEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].equipno);
        EquipInfo paintEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].equipno);
        if (!isAll)	//只取当前装备所展示出来的部位
        {
            com.yd.server.app.crazytank.protocol.Equip tempEquip = null;
            EquipInfo tempEquipInfo = null;
            switch (Equiptype)
            {
                case TankConstService.ITM_TYPE_PD_CHASSIS:
                    tempEquip = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS];
                    tempEquipInfo = chassisEquip_;
                    break;
                case TankConstService.ITM_TYPE_PD_TURRET:
                    tempEquip = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE];
                    tempEquipInfo = turretEquip_;
                    break;
                case TankConstService.ITM_TYPE_COATING:
                    tempEquip = CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT];
                    tempEquipInfo = paintEquip_;
                    break;
                default:
                    break;
            }
            if (tempEquip.part.Count > 0)
            {
                for (int i = 0; i < tempEquip.part.Count; i++)
                {
                    EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(tempEquip.part[i].id);
                    count += HelperUtils.hlpGetTankProperty(propertyKey, curpart, tempEquip.part[i].lv);
                }
            }
            if (Equiptype != TankConstService.ITM_TYPE_COATING && Equiptype != TankConstService.ITM_TYPE_APPLIQUE)
            {
                count += HelperUtils.hlpGetTankProperty(propertyKey, tempEquipInfo, tempEquip.star);
            }
            return count;
        }
        if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count > 0)
        {
            for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count; i++)
            {
                EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part[i].id);
                count += HelperUtils.hlpGetTankProperty(propertyKey, curpart, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part[i].lv);
            }
        }
        count += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].star);
        if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count > 0)
        {
            for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count; i++)
            {
                EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part[i].id);
                count += HelperUtils.hlpGetTankProperty(propertyKey, curpart, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part[i].lv);
            }
        }
        count += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].star);
        return count;
    }
    /// <summary>
    /// 获得当前 3个地方上装备未强化的属性总和
    /// </summary>
    /// <param name="propertyKey"></param>
    /// <returns></returns>
    float getUseEquipOrigeProperty(string propertyKey)
    {
        // Level 1 totals over the chassis, turret and paint slots, parts and equipment alike.
        // There is no check on the slot array here, so all three slots must be filled before
        // calling it.
        float count = 0;
        EquipInfo chassisEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].equipno);
        EquipInfo turretEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].equipno);
        EquipInfo paintEquip_ = DataAccessor.instance.eqpGetData().eqpGetEquip(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].equipno);
        if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count > 0)
        {
            for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part.Count; i++)
            {
                EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.CHASS].part[i].id);
                count += HelperUtils.hlpGetTankProperty(propertyKey, curpart, 1);
            }
        }
        count += HelperUtils.hlpGetTankProperty(propertyKey, chassisEquip_, 1);
        if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count > 0)
        {
            for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part.Count; i++)
            {
                EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.TURRE].part[i].id);
                count += HelperUtils.hlpGetTankProperty(propertyKey, curpart, 1);
            }
        }
        count += HelperUtils.hlpGetTankProperty(propertyKey, turretEquip_, 1);
        if (CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].part.Count > 0)
        {
            for (int i = 0; i < CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].part.Count; i++)
            {
                EquipPartInfo curpart = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(CurEquips_[(int)GameGlobalEnum.GEE_GarageCurEquipIndex.PAINT].part[i].id);
                count += HelperUtils.hlpGetTankProperty(propertyKey, curpart, 1);
            }
        }
        count += HelperUtils.hlpGetTankProperty(propertyKey, paintEquip_, 1);
        return count;
    }

}
