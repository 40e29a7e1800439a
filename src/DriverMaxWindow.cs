/*
 * Runs the driver screen, where the player browses the drivers sold in the shop, buys them with
 * coin or jewels plus fragment items, puts them into numbered places, and runs timed level-ups
 * that can be finished early. open loads shop and config data, subscribes to currency, VIP, item
 * and driver events, and picks the driver to show. Later selection changes go through
 * selectNewDriver or ChangeDriverToggle into refreshDriverInfoPart. That method rebuilds the
 * purchase panel for an unowned driver, or calls selectSkill to build the level-up panel for an
 * owned one. The shown driver lives in DirverNo and Dirverid, and the single countdown timer in
 * TimerId is popped before the shown driver changes and when the window closes. Purchase, equip
 * and level-up handlers send requests through the player's driver handle, and each subscribed
 * event redraws the screen through UIRefresh.
 */
using UnityEngine;
using System.Collections;
using com.yd.server.app.crazytank.protocol;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using LuaFramework;


/// <summary>
/// Window subclass whose inspector fields are grouped into the purchase panel, the level-up panel,
/// the bottom place bar and the card carousel. The private fields after them hold the selection,
/// timer and cost state that the refresh methods fill in and the button handlers read back.
/// </summary>
public class DriverMaxWindow : Window
{
    //控件部分
    public Image DriverIcon;
    /// <summary>
    /// The Get* texts are filled only for an unowned driver. DriverName, _DriverLv and
    /// _DriverStepText are filled only for an owned one.
    /// </summary>
    public Text GetDriverName, GetDriverData1, GetDriverData2, DriverName, _DriverLv, _DriverStepText;
    /// <summary>
    /// refreshDriverInfoPart hides both UnOwnPart and OwnPart first and then shows the one that
    /// matches ownership, so at most one of them is visible. lockobj is shown over the icon when a
    /// level or VIP lock applies.
    /// </summary>
    public GameObject UnOwnPart, OwnPart, lockobj;
    //购买部分
    public ItemPanel UnOwnGetNeedItems;
    /// <summary>
    /// Hidden and replaced by GetLimitDesObj when the player's level or VIP is below the shop limit
    /// for the shown driver.
    /// </summary>
    public GameObject GetBtn;
    public GameObject GetLimitDesObj;
    public Text GetLimitDes;
    public Text lockDes;
    public Image GetCurSkillIcon;
    public Text GetCurSkillName, GetCurSkillDes;
    //升级部分
    public Text LvUpCurSkillName;
    public Image LvUpCurSkillIcon;
    public Text LvUpSkillDesTitle, LvUpSkillCurCount;
    public Slider LvUpSkillCurSlider;
    public Text LvUpSkillDes;
    public Image LvUpMoneyImage;
    public Text LvUpMoneyCount;
    /// <summary>
    /// While the driver is below max level, selectSkill leaves exactly one of the first three
    /// visible: LvUpBtn when no level-up is running, LvUpIngBtn while its countdown runs, and
    /// LvUpOverBtn once it has run out. At max level all three stay hidden.
    /// </summary>
    public GameObject DriverLvUpBtn, DriverLvUpIngBtn, DriverLvUpOverBtn, DriverCanLvup;
    /// <summary>
    /// freeText replaces the time and cost rows whenever finishing the running level-up costs
    /// nothing.
    /// </summary>
    public Text DriverCanLvupTimeText, DriverLvupTimeText, DriverLvupTimeCostText, freeText;

    /// <summary>
    /// Parallel arrays indexed by place, counted from 0. refreshDriverList indexes the lock and
    /// background arrays with the same index as BottomDriverList, so each needs at least as many
    /// entries.
    /// </summary>
    public Image[] BottomDriverList, BottomDriverLockList, BottomDriverBgList;
    public Sprite BottomDriverBgDefault, BottomDriverBgNew;
    /// <summary>
    /// TurnDownBtn takes an equipped driver off, TurnUpBtn equips an unequipped one, and ChangeBtn
    /// appears instead when every unlocked place is already taken.
    /// </summary>
    public GameObject TurnDownBtn, TurnUpBtn, ChangeBtn;
    public Image Bg;

    public Transform driverBtn, upBtn, returnBtn, lvupBtn, contentTrs;

    /// <summary>
    /// refreshDriverInfoPart, ChangeShowEqual and ChangeShowHigh switch these panel and button
    /// arrays off together; this class only ever switches them off.
    /// </summary>
    public GameObject[] DriverLvUpPart;
    public GameObject[] DriverUpPart;
    public GameObject[] ButtonDriverUpPart;
    public GameObject[] ButtonDriverLvUpBtns;
    public GameObject[] ButtonDriverStarUpBtns;
    public Material HightLightMaterial;
    public GameObject GetPartBtn, LvUpPartBtn;
    /// <summary>
    /// Per-place markers. DriverNoticesByOrder flags places that are empty and unlocked, and the
    /// other three arrays are handed to HelperUtils.hlpDriverLvUpNotice.
    /// </summary>
    public GameObject[] DriverNoticesByOrder, DriverLvupNoticesByOrder, DriverLvupingNoticesByOrder, DriverLvupedNoticesByOrder;

    public GameObject LeftBtn, RightBtn;
    bool canDestroy = true;
    //当前数据
    string Msg;
    /// <summary>
    /// Shop item number of the driver currently shown. Every refresh reads it, so it must be set
    /// before refreshDriverInfoPart runs.
    /// </summary>
    string DirverNo;
    /// <summary>
    /// Id of the player's owned copy of the shown driver, or null when the player does not own it,
    /// as returned by DriverNoToId. The equip, unequip and change handlers and the speed-up
    /// purchase do nothing while it is null.
    /// </summary>
    string Dirverid;
    /// <summary>
    /// Place the player is working with. selectNewDriver, ChangeDriverToggle and UpDriver count it
    /// from 1, and UpDriver equips into it when that place is empty.
    /// </summary>
    int CurChoseDriverPlace = 1;
    /// <summary>
    /// Scratch value in ChangeDriverToggle. It first holds the place of the shown driver, or 0 when
    /// that driver is not equipped, and is then set to the tapped place.
    /// </summary>
    int CurDriverIdx;
    string _curSkillNo;
    /// <summary>
    /// Per-place level and VIP requirements parsed from config JSON in open. ChangeDriverToggle
    /// reads entry place minus 1 to build the lock message.
    /// </summary>
    System.Collections.ArrayList curUsedriverLvLimit, curUsedriverVipLimit;
    /// <summary>
    /// Id of the one countdown timer created by selectSkill, with 0 meaning none. The timer's
    /// callback captured the previous driver's data, so anything that changes the shown driver pops
    /// it first.
    /// </summary>
    uint TimerId;
    bool isModel;
    /// <summary>
    /// Place count read once from the driver.up.limit config in open; the other methods read the
    /// config again each time.
    /// </summary>
    int limitUpdriverCount;
    /// <summary>
    /// Tutorial index for the driver tutorial; every tutorial notice in this window is created with
    /// it.
    /// </summary>
    int turIdxId;
    int turTriggerLv;
    /// <summary>
    /// Remaining-time threshold in seconds, returned by a Lua call. When it is positive, a level-up
    /// with that many seconds or fewer left costs nothing to finish. It is read in open and on
    /// every UIRefresh.
    /// </summary>
    int driverspeedupfreelua;
    /// <summary>
    /// One-shot guards. selectSkill runs on every refresh, and these make each of its tutorial
    /// prompts appear only once per window instance.
    /// </summary>
    bool isCan = true, isCan2 = true;
    //卡牌控件
    public CardsPanel cardpanel;
    /// <summary>
    /// Shop items of type DRIVER in shop order. This list sets the carousel order and supplies the
    /// default driver.
    /// </summary>
    List<ShopItemInfo> shopdrivers = new List<ShopItemInfo>();

    //花费所用
    long GetNeedCoin;
    long GetJewe;
    string GetSpetNo;
    long GetEpet;
    string starupneedmoneytype;
    int starupneedmoneycount;
    string starupneeditemname;
    bool isstarupneeditemlimit;
    /// <summary>
    /// Purchase cost captured by refreshDriverInfoPart for GetDrvier: the currency type and amount,
    /// and the first fragment item the player lacks together with a flag that one is lacking.
    /// </summary>
    string getneedmoneytype;
    int getneedmoneycount;
    string getneeditemname;
    bool isgetneeditemlimit;
    //驱动资源icon
    string CurIconName;
    long AllCost;
    /// <summary>
    /// Level-up cost captured by selectSkill for LvUpButton: the currency type and amount, or a
    /// null type and 0 when the cost is not in a currency.
    /// </summary>
    string skillneedmoneytype;
    int skillneedmoneycount;
    string skillneeditemname;
    bool isskillneeditemlimit;
    //驱动表现效果
    bool isplayAnimatr1;
    //比率显示
    public GameObject DisCountPart;
    public Text DisCountTx;
    private int _curDriverIdx;

    public GameObject uilvupeffectObj;
    /// <summary>
    /// Jewel cost to finish the running level-up now. selectSkill and its timer keep it current,
    /// LvUpOver charges it, and it is 0 when finishing is free or the countdown has ended.
    /// </summary>
    public int needcost;

    void Awake()
    {
        WindowLevel = 25;
    }

    public override void open(System.Collections.IDictionary windowParams)
    {
        // Base setup runs first, then the handlers are wired and the data is loaded.
        base.open(windowParams);
        // close removes each listener added here with the same event and handler, so the two lists
        // must be kept in step or handlers will outlive the window.
        Messenger.AddListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), UpdateCoin);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), Updatedd);
        Messenger.AddListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), UIRefresh);
        Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(), UIRefresh);
        Messenger.AddListener(GameEvents.EVT_DRV_UPDATE.ToString(), UIRefresh);
        Messenger.AddListener<string>(GameEvents.EVT_DRIVER_SELECT.ToString(), playSound);
        Messenger.AddListener<string>(GameEvents.EVT_TIME_NOTICE_DRIVER_LVUP_OVER.ToString(), driverLvUpUpdate);
        // Tutorial index reused by every tutorial notice this window creates.
        turIdxId = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_driver.ToString());
        // The place count from config bounds the scan below, which records the first occupied
        // place index it finds as the initially chosen place.
        limitUpdriverCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue);
        for (int i = 0; i < limitUpdriverCount; i++)
        {
            if (Player.instance.drcHandle.drcGetDriverByPlace(i) != null)
            {
                DirverNo = Player.instance.drcHandle.drcGetDriverByPlace(i).driverno;
                Dirverid = Player.instance.drcHandle.drcGetDriverByPlace(i).id;
                CurChoseDriverPlace = i;
                break;
            }
        }


        // Copies the shop's driver items, in shop order, into shopdrivers for the carousel and for
        // the default choice.
        ShopItemInfo[] _shopdrivers = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("DRIVER");
        for (int i = 0; i < _shopdrivers.Length; i++)
        {
            shopdrivers.Add(_shopdrivers[i]);
        }

        // A driverno parameter selects that driver through selectNewDriver. Without one, the first
        // shop driver is shown, which requires the shop to list at least one driver.
        if (windowParams != null && windowParams["driverno"] != null)
        {
            selectNewDriver((string)windowParams["driverno"]);
        }
        else
        {
            DirverNo = shopdrivers[0].itemNo;
            Dirverid = DriverNoToId(DirverNo);
            refreshDriverInfoPart();
        }
        // A place parameter overrides the chosen place. It must hold a boxed int, because the cast
        // unboxes it.
        if (windowParams != null && windowParams["place"] != null)
        {
            CurChoseDriverPlace = (int)windowParams["place"];
        }

        // Both limit lists are indexed by place minus 1 when a locked place is tapped.
        curUsedriverLvLimit = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.userlv.limit").configValue);
        curUsedriverVipLimit = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.viplv.limit").configValue);
        UpdateFreeSpeedUpLua();

        // Draws the place notices and the bottom bar, then lays out the carousel starting from the
        // shown driver.
        refreshPlace();
        refreshcards();
    }


    public override void OpenAnimationFinished()
    {
        // Tutorial path only: clears earlier overlays, points at the get button as step 2, and
        // marks the tutorial as shown.
        if (isTur)
        {
            TurManger.instance.DestoryLastCanvas(true);
            TurManger.instance.disEnableMask();
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryNoticeHand();
            // isModel records that the shown driver is already owned, and LvUpOver later uses it
            // to advance the tutorial model id.
            if (Dirverid != null)
            {
                isModel = true;
            }

            TurManger.instance.CreateTurNotice(GetBtn.transform, new Vector3(0f, 120f, 0f), null, false, true, turIdxId, 2, 0, 200);
            TurManger.instance.CreateTurNoticeHand(GetBtn.transform, new Vector3(0f, 80f, 0f), null);

            TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_driver.ToString(), (int)MODEL_STATE.HAVE_SHOW);
        }
    }

    public override void close(bool playTween)
    {
        // Unsubscribes exactly the handlers that open added.
        base.close(playTween);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), UpdateCoin);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), Updatedd);
        Messenger.RemoveListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), UIRefresh);
        Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), UIRefresh);
        Messenger.RemoveListener(GameEvents.EVT_DRV_UPDATE.ToString(), UIRefresh);
        Messenger.RemoveListener<string>(GameEvents.EVT_DRIVER_SELECT.ToString(), playSound);
        Messenger.RemoveListener<string>(GameEvents.EVT_TIME_NOTICE_DRIVER_LVUP_OVER.ToString(), driverLvUpUpdate);
        // Stops the countdown so its callback no longer writes to this window's texts after close.
        if (this.TimerId != 0)
        {
            TimerManager.tmmPopTimer(this.TimerId);
            this.TimerId = 0;
        }
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // Another window is opening over this one, so this one plays its hide animation.
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(this.AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(this.AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    /// <summary>
    /// Coming back to the front: plays the intro animation and switches off every upgrade
    /// sub-panel, the same reset that refreshDriverInfoPart ends with.
    /// </summary>
    public override void ChangeShowEqual()
    {
        this.canDestroy = true;
        this.GetComponent<Animator>().Play(this.AnimatNameIn);
        for (int i = 0; i < DriverLvUpPart.Length; i++)
        {
            DriverLvUpPart[i].SetActive(false);
        }
        for (int i = 0; i < DriverUpPart.Length; i++)
        {
            DriverUpPart[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverUpPart.Length; i++)
        {
            ButtonDriverUpPart[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverLvUpBtns.Length; i++)
        {
            ButtonDriverLvUpBtns[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverStarUpBtns.Length; i++)
        {
            ButtonDriverStarUpBtns[i].SetActive(false);
        }

    }

    public override void justShow()
    {

    }

    public override void ChangeShowHigh()
    {
        // Same as ChangeShowEqual: replays the intro and switches off the sub-panels.
        this.canDestroy = true;
        this.GetComponent<Animator>().Play(this.AnimatNameIn);
        for (int i = 0; i < DriverLvUpPart.Length; i++)
        {
            DriverLvUpPart[i].SetActive(false);
        }
        for (int i = 0; i < DriverUpPart.Length; i++)
        {
            DriverUpPart[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverUpPart.Length; i++)
        {
            ButtonDriverUpPart[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverLvUpBtns.Length; i++)
        {
            ButtonDriverLvUpBtns[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverStarUpBtns.Length; i++)
        {
            ButtonDriverStarUpBtns[i].SetActive(false);
        }
    }

    public override void noChangeShow()
    {
    }

    /// <summary>
    /// Shared redraw for every subscribed event. It re-reads the Lua free threshold, reselects the
    /// same driver (which pops the countdown timer, and selectSkill may create it again), then
    /// redraws the place notices and the bottom bar.
    /// </summary>
    void UIRefresh()
    {
        UpdateFreeSpeedUpLua();
        selectNewDriver(DirverNo);
        refreshPlace();
    }

    /// <summary>
    /// Rebuilds the centre panel for DirverNo. It hides every optional part, looks up the static
    /// DriverInfo and the player's Driver (null when not owned), and then fills either the purchase
    /// view or the owned view, which hands over to selectSkill. Along the way it stores the
    /// purchase cost fields that GetDrvier reads.
    /// </summary>
    void refreshDriverInfoPart()
    {
        // Every optional part starts hidden, so each branch below only has to switch on what
        // applies.
        UnOwnPart.SetActive(false);
        OwnPart.SetActive(false);
        ChangeBtn.SetActive(false);
        TurnUpBtn.SetActive(false);
        TurnDownBtn.SetActive(false);
        GetLimitDesObj.SetActive(false);
        GetPartBtn.SetActive(false);
        LvUpPartBtn.SetActive(false);
        DisCountPart.SetActive(false);
        // curdriverinfo comes from static driver data, and curdriver is the player's copy, null
        // when the driver is not owned; that null picks the branch below.
        DriverInfo curdriverinfo = DataAccessor.instance.driverGetData().driverGet(DirverNo);
        com.yd.server.app.crazytank.protocol.Driver curdriver = Player.instance.drcHandle.drcGetDriver(DirverNo);

        string shopNo = null;
        ShopItemInfo curShopItem = null;
        ShopItemInfo[] _shopdrivers = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("DRIVER");
        //颜色重置
        DriverIcon.color = new Color32(255, 255, 255, 255);
        lockobj.SetActive(false);
        // Reloads the icon only when its name changes. The image stays disabled until the sprite
        // arrives, so the previous driver's icon is not shown in the meantime.
        if (CurIconName != curdriverinfo.driverIcon)
        {
            DriverIcon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver", curdriverinfo.driverIcon, delegate (Sprite arg1)
            {
                // The load finishes later, and the window may have been destroyed by then, so a
                // missing image ends the callback.
                if (DriverIcon == null)
                {
                    return;
                }
                DriverIcon.sprite = arg1;
                DriverIcon.enabled = true;
                CurIconName = curdriverinfo.driverIcon;
            });
        }

        // Finds the shop entry for the shown driver to get the shopNo used by every limit, price
        // and fragment lookup below.
        for (int i = 0; i < _shopdrivers.Length; i++)
        {
            if (_shopdrivers[i].itemNo == DirverNo)
            {
                shopNo = _shopdrivers[i].shopno;
                curShopItem = _shopdrivers[i];
                _curDriverIdx = i;
                break;
            }
        }
        if (_curDriverIdx >= _shopdrivers.Length - 1)
        {
            _curDriverIdx = _shopdrivers.Length - 1;
        }
        if (_curDriverIdx <= 0)
        {
            _curDriverIdx = 0;
        }

        // Not owned: show the purchase view.
        if (curdriver == null)
        {
            GetDriverName.text = Localization.Get(curdriverinfo.driverName);
            GetDriverData1.text = curdriverinfo.driverBlood;
            GetDriverData2.text = curdriverinfo.driverAge;
            // Cleared here because the fragment loop below only ever sets it.
            isgetneeditemlimit = false;

            GetPartBtn.SetActive(true);
            UnOwnPart.SetActive(true);
            Bg.color = DataAccessor.instance.configGetData().dtcGetDriverColor(0);
            GetBtn.SetActive(true);

            // The purchase view describes only the driver's first skill.
            BuffInfo _curSkillInfo = DataAccessor.instance.bufGetData().buffGet(curdriverinfo.driverSkillKey[0].ToString());
            // The icon stays hidden until its sprite has loaded.
            if (!string.IsNullOrEmpty(_curSkillInfo.itemIcon))
            {
                GetCurSkillIcon.enabled = false;
            }
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", _curSkillInfo.itemIcon, delegate (Sprite arg1)
            {
                if (GetCurSkillIcon == null)
                {
                    return;
                }
                GetCurSkillIcon.sprite = arg1;
                GetCurSkillIcon.enabled = true;
            });
            GetCurSkillName.text = Localization.Get(_curSkillInfo.itemNameKey);
            GetCurSkillDes.text = Localization.Get(curdriverinfo.driverDesc);
            // Locked by player level: dims the icon, shows the lock text, and swaps the get button
            // for the requirement text.
            if (Player.instance.user.lv < DataAccessor.instance.shopGetData().datGetUserLimit(shopNo))
            {
                DriverIcon.color = new Color32(77, 77, 77, 179);
                lockobj.SetActive(true);
                lockDes.text = string.Format(Localization.Get("ui_driver_lock_lv"), DataAccessor.instance.shopGetData().datGetUserLimit(shopNo));
                GetBtn.SetActive(false);
                GetLimitDesObj.SetActive(true);
                GetLimitDes.text = string.Format(Localization.Get("ui_driver_lockbtn_lv"), DataAccessor.instance.shopGetData().datGetUserLimit(shopNo));
            }
            // Locked by VIP only when VIP is switched on. This check runs after the level check,
            // so when both fail, the VIP texts overwrite the level texts.
            if (Player.instance.user.vip < DataAccessor.instance.shopGetData().datGetVipLimit(shopNo) && HelperUtils.hlpGetPlyVipIsOn())
            {
                DriverIcon.color = new Color32(77, 77, 77, 179);
                lockobj.SetActive(true);
                lockDes.text = string.Format(Localization.Get("ui_driver_lock_vip"), DataAccessor.instance.shopGetData().datGetVipLimit(shopNo));
                GetBtn.SetActive(false);
                GetLimitDesObj.SetActive(true);
                GetLimitDes.text = string.Format(Localization.Get("ui_driver_lockbtn_vip"), DataAccessor.instance.shopGetData().datGetVipLimit(shopNo));
            }
            List<DriverNeedStruct> _List = new List<DriverNeedStruct>();
            //购买价格
            ShopPrice price = DataAccessor.instance.shopGetData().datGetPrice(shopNo, true)[0];
            int _curPriceIdx = price.priceType;
            string getNeedIcon = "ui_coin";
            string getNeedName = "ui_coin";
            DriverNeedStruct _tempUnOwnNeed1;
            _tempUnOwnNeed1.isfree = false;
            // Price type 1 is coin backed by the dollar balance, 2 is jewels backed by the crystal
            // balance, and any other value is treated like coin.
            switch (_curPriceIdx)
            {
                case 1:
                    getNeedIcon = "ui_coin";
                    getNeedName = "ui_coin";
                    getneedmoneytype = "coin";
                    getneedmoneycount = price.price;
                    GetNeedCoin = price.price;
                    GetJewe = 0;
                    if (Player.instance.eccHandle.eccGetValue("dollar") >= price.price)
                    {
                        // A price of 0 shows the free label and sets isfree. A positive price
                        // shows its number, for example "150".
                        if (price.price > 0)
                        {
                            _tempUnOwnNeed1.CountDes = string.Format("{0}", price.price);
                        }
                        else
                        {
                            _tempUnOwnNeed1.CountDes = Localization.Get("ui_shop_consume_refreshfree");
                            _tempUnOwnNeed1.isfree = true;
                        }
                    }
                    else
                    {
                        if (price.price > 0)
                        {
                            _tempUnOwnNeed1.CountDes = string.Format("{0}", price.price);
                        }
                        else
                        {
                            _tempUnOwnNeed1.CountDes = Localization.Get("ui_shop_consume_refreshfree");
                            _tempUnOwnNeed1.isfree = true;
                        }
                    }
                    break;
                case 2:
                    getNeedIcon = "ui_jewe";
                    getNeedName = "ui_jewe";
                    getneedmoneytype = "dd";
                    getneedmoneycount = price.price;
                    GetJewe = price.price;
                    GetNeedCoin = 0;
                    if (Player.instance.eccHandle.eccGetValue("crystal") >= price.price)
                    {
                        if (price.price > 0)
                        {
                            _tempUnOwnNeed1.CountDes = string.Format("{0}", price.price);
                        }
                        else
                        {
                            _tempUnOwnNeed1.CountDes = Localization.Get("ui_shop_consume_refreshfree");
                            _tempUnOwnNeed1.isfree = true;
                        }
                    }
                    else
                    {
                        if (price.price > 0)
                        {
                            _tempUnOwnNeed1.CountDes = string.Format("{0}", price.price);
                        }
                        else
                        {
                            _tempUnOwnNeed1.CountDes = Localization.Get("ui_shop_consume_refreshfree");
                            _tempUnOwnNeed1.isfree = true;
                        }
                    }
                    break;
                default:
                    getNeedIcon = "ui_coin";
                    getNeedName = "ui_coin";
                    getneedmoneytype = "coin";
                    getneedmoneycount = price.price;
                    if (Player.instance.eccHandle.eccGetValue("dollar") >= price.price)
                    {
                        if (price.price > 0)
                        {
                            _tempUnOwnNeed1.CountDes = string.Format("{0}", price.price);
                        }
                        else
                        {
                            _tempUnOwnNeed1.CountDes = Localization.Get("ui_shop_consume_refreshfree");
                            _tempUnOwnNeed1.isfree = true;
                        }
                    }
                    else
                    {
                        if (price.price > 0)
                        {
                            _tempUnOwnNeed1.CountDes = string.Format("{0}", price.price);
                        }
                        else
                        {
                            _tempUnOwnNeed1.CountDes = Localization.Get("ui_shop_consume_refreshfree");
                            _tempUnOwnNeed1.isfree = true;
                        }
                    }
                    break;
            }
            _tempUnOwnNeed1.Icon = getNeedIcon;
            _tempUnOwnNeed1.isDriverpart = false;
            _tempUnOwnNeed1.Name = getNeedName;
            // A negative price leaves the currency entry out of the need list.
            if (price.price >= 0)
            {
                _List.Add(_tempUnOwnNeed1);
            }
            //碎片价格
            Dictionary<string, int> _frags = DataAccessor.instance.shopGetData().datGetFrag(shopNo);
            if (_frags != null)
            {
                foreach (KeyValuePair<string, int> _frag in _frags)
                {
                    DriverNeedStruct _tempUnOwnNeed;
                    ItemInfo _itemInfo = DataAccessor.instance.itmGetData().datGetItem(_frag.Key);
                    int itemsCount = 0;
                    _tempUnOwnNeed.Icon = _itemInfo.itemIcon;
                    _tempUnOwnNeed.Name = _itemInfo.itemNameKey;
                    _tempUnOwnNeed.isDriverpart = true;
                    _tempUnOwnNeed.isfree = false;
                    // A fragment the player does not hold counts as 0.
                    if (Player.instance.itmHandle.itmGetItem(_frag.Key) != null)
                    {
                        itemsCount = Player.instance.itmHandle.itmGetItem(_frag.Key).total;
                    }
                    // Both branches show "owned / needed", for example 3 held of 10 needed gives
                    // "3 / 10". Only the shortfall branch records the item.
                    if (itemsCount >= _frag.Value)
                    {
                        _tempUnOwnNeed.CountDes = string.Format("{0} / {1}", itemsCount, _frag.Value);
                    }
                    else
                    {
                        // Only the first missing fragment is recorded; GetDrvier names it instead
                        // of sending the purchase.
                        if (!isgetneeditemlimit)
                        {
                            isgetneeditemlimit = true;
                            getneeditemname = _itemInfo.itemNameKey;
                        }
                        _tempUnOwnNeed.CountDes = string.Format("{0} / {1}", itemsCount, _frag.Value);
                    }
                    _List.Add(_tempUnOwnNeed);
                }
                // The discount badge appears when the shop discount is below 100, and it shows the
                // reduction, for example a discount value of 80 gives "20%".
                if (DisCountPart != null && DisCountTx != null)
                {
                    DisCountPart.SetActive(HelperUtils.hlpGetDisCount(shopNo) < 100);
                    DisCountTx.text = string.Format("{0}%", 100 - HelperUtils.hlpGetDisCount(shopNo));
                }
                // The need list, including the currency entry, is pushed to the panel only inside
                // this fragment block.
                if (_List.Count > 0)
                {
                    UnOwnGetNeedItems.itpRefreshItem(_List, "Prefab/UI/Panel/DirverNeedItem", null, -1, false);
                }
            }
        }
        else//只显示拥有部分
        {
            //有司机
            //显示司机名字
            DriverName.text = Localization.Get(curdriverinfo.driverName);
            //显示司机等级
            _DriverLv.text = string.Format("LV {0}", curdriver.lv);
            _DriverStepText.text = Localization.Get(curdriverinfo.driverLevel);
            OwnPart.SetActive(true);
            // Owned: shows the name, level and step text. isEquipFull stays true only when the
            // place scan below finds no empty unlocked place.
            bool isEquipFull = true;
            // used above 0 marks an equipped driver, so only the unequip button is offered.
            if (curdriver.used > 0)
            {
                TurnDownBtn.SetActive(true);
            }
            else
            {
                // Counts the equipped drivers to compare them with the place limit.
                int curDownDriverCount = 0;
                Driver[] drivers = Player.instance.drcHandle.drcGetDrivers();
                for (int i = 0; i < drivers.Length; i++)
                {
                    if (drivers[i].used > 0)
                    {
                        curDownDriverCount++;
                    }
                }
                // A null place sign means an empty unlocked place. TurnUpBtn appears when one
                // exists and fewer drivers than the limit are equipped; if none exists, ChangeBtn
                // appears instead.
                for (int i = 0; i < HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue); i++)
                {
                    if (HelperUtils.GetPlaceSignByIndex(i) == null)
                    {
                        isEquipFull = false;
                        if (curDownDriverCount < HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue))
                        {
                            TurnUpBtn.SetActive(true);
                            break;
                        }
                    }
                }
                if (isEquipFull)
                {
                    ChangeBtn.SetActive(true);
                }
            }
            LvUpPartBtn.SetActive(true);
            // The level-up panel always describes the driver's first skill.
            selectSkill(curdriverinfo.driverSkillKey[0].ToString());
            isstarupneeditemlimit = false;
        }
        // Switches off the upgrade sub-panels whichever branch ran.
        for (int i = 0; i < DriverLvUpPart.Length; i++)
        {
            DriverLvUpPart[i].SetActive(false);
        }
        for (int i = 0; i < DriverUpPart.Length; i++)
        {
            DriverUpPart[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverUpPart.Length; i++)
        {
            ButtonDriverUpPart[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverLvUpBtns.Length; i++)
        {
            ButtonDriverLvUpBtns[i].SetActive(false);
        }
        for (int i = 0; i < ButtonDriverStarUpBtns.Length; i++)
        {
            ButtonDriverStarUpBtns[i].SetActive(false);
        }
    }

    /// <summary>
    /// Ignores the new amount and redraws everything, since affordability and the cost texts depend
    /// on it.
    /// </summary>
    void UpdateCoin(long coincount)
    {
        UIRefresh();
    }

    void Updatedd(long coincount)
    {
        UIRefresh();
    }

    /// <summary>
    /// Fills the level-up panel for an owned driver and skill. It shows the skill value at the
    /// current level and the progress toward max level, and then picks one of three states. In the
    /// running state it creates the countdown timer; when no level-up is running it stores the cost
    /// LvUpButton will charge. Requires that the player owns DirverNo, because it reads
    /// curdriver.lv without a null check.
    /// </summary>
    void selectSkill(string skillNo)
    {
        _curSkillNo = skillNo;
        DriverInfo curDriverInfo = DataAccessor.instance.driverGetData().driverGet(DirverNo);
        // Max level is one more than the number of level-cost entries; for example, 9 entries give
        // a max level of 10.
        int uplv = curDriverInfo.driverLvcost.Length + 1;
        com.yd.server.app.crazytank.protocol.Driver curdriver = Player.instance.drcHandle.drcGetDriver(DirverNo);
        BuffInfo _curSkillInfo = DataAccessor.instance.bufGetData().buffGet(skillNo);
        DriverLvUpBtn.SetActive(false);
        DriverLvUpIngBtn.SetActive(false);
        DriverLvUpOverBtn.SetActive(false);
        LvUpCurSkillName.text = Localization.Get(_curSkillInfo.itemNameKey);
        LvUpSkillDesTitle.text = Localization.Get(curDriverInfo.driverInfo);
        // Current skill value text, formatted by getDriverSkillCountDes.
        LvUpSkillCurCount.text = getDriverSkillCountDes(_curSkillInfo, curdriver.lv);
        float _curSkillCount = HelperUtils.hlpObjectToFloat(_curSkillInfo.value);
        string _curSkillAddDes = _curSkillInfo.add;
        Dictionary<string, string> _tempmap = new Dictionary<string, string>();
        _tempmap.Add("LV", curdriver.lv + "");
        // The skill value is the base value plus the add expression evaluated with LV set to the
        // driver level.
        _curSkillCount = _curSkillCount + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(_curSkillAddDes, _tempmap));
        // Mode P values are stored in tenths and shown with two decimals, so 125 becomes "12.50".
        // Mode Z and all other modes pass the value through unchanged.
        switch (_curSkillInfo.mode)
        {
            case "P":
                LvUpSkillDes.text = string.Format(Localization.Get(_curSkillInfo.itemDescKey), string.Format("{0:N2}", _curSkillCount / 10f));
                break;
            case "Z":
                LvUpSkillDes.text = string.Format(Localization.Get(_curSkillInfo.itemDescKey), _curSkillCount);
                break;
            default:
                LvUpSkillDes.text = string.Format(Localization.Get(_curSkillInfo.itemDescKey), _curSkillCount);
                break;
        }
        // The icon stays hidden until its sprite has loaded.
        if (!string.IsNullOrEmpty(_curSkillInfo.itemIcon))
        {
            LvUpCurSkillIcon.enabled = false;
        }
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", _curSkillInfo.itemIcon, delegate (Sprite arg1)
        {
            if (LvUpCurSkillIcon == null)
            {
                return;
            }
            LvUpCurSkillIcon.sprite = arg1;
            LvUpCurSkillIcon.enabled = true;
        });
        // Fill is level over max level, so level 3 of 10 gives 0.3.
        LvUpSkillCurSlider.value = (float)curdriver.lv / (float)uplv;
        // Below max level; at max level no level-up button is shown.
        if (curdriver.lv < uplv)//升级中
        {
            // A positive lvtime means a level-up was started. lvtime is its end time in seconds,
            // compared with server time, which is in milliseconds.
            if (curdriver.lvtime > 0)
            {
                // Remaining seconds, rounded up when part of a second is left. For example, an end
                // time of 1000 s and a server time of 995400 ms give a remainder of 600 ms, so
                // 1000 − 995 + 1 = 6 seconds.
                int curLeftTime = curdriver.lvtime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
                freeText.gameObject.SetActive(false);
                DriverLvupTimeText.transform.parent.gameObject.SetActive(true);
                if ((curdriver.lvtime * 1000 - Player.instance.plyGetCurSeverTime()) % 1000 > 0)
                {
                    curLeftTime = curdriver.lvtime - (int)(Player.instance.plyGetCurSeverTime() / 1000) + 1;
                }
                DriverLvupTimeText.text = HelperUtils.hlpGetCountDownTimeStringHMS(curLeftTime);
                // Config map from driver number to the highest level whose speed-up is free. A
                // driver missing from the map gets 0, so none of its levels are free by this rule.
                Dictionary<string, int> upfreeMap = DataAccessor.instance.configGetData().dtcGetDriverUpFreeMap();
                string[] shopNoArray = new string[upfreeMap.Count];
                upfreeMap.Keys.CopyTo(shopNoArray, 0);
                int freeLv = 0;
                for (int i = 0; i < shopNoArray.Length; i++)
                {
                    if (DirverNo == shopNoArray[i])
                    {
                        freeLv = upfreeMap[shopNoArray[i]];
                        break;
                    }
                }
                // Speed-up cost for the time left, set to 0 when the Lua free threshold is on and
                // the time left is within it.
                int cost = HelperUtils.hlpGetDriverSpeedCost(DirverNo, curLeftTime);
                if (driverspeedupfreelua > 0 && curLeftTime <= driverspeedupfreelua && cost > 0)
                {
                    cost = 0;
                }
                // Free when the driver's level is within its free levels or the cost is not
                // positive. The time and cost rows are then replaced by the free text.
                if (curdriver.lv <= freeLv || cost <= 0)
                {
                    needcost = 0;
                    freeText.gameObject.SetActive(true);
                    freeText.text = Localization.Get("ui_levelup_free");
                    DriverLvupTimeText.transform.parent.gameObject.SetActive(false);
                    DriverLvupTimeCostText.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    needcost = HelperUtils.hlpGetDriverSpeedCost(DirverNo, curLeftTime);
                    DriverLvupTimeCostText.transform.parent.gameObject.SetActive(true);
                    DriverLvupTimeCostText.text = HelperUtils.hlpGetDriverSpeedCost(DirverNo, curLeftTime) + "";
                }
                // Still counting down: shows the in-progress button and, once per window in the
                // tutorial, prompts step 4.
                if (curLeftTime > 0)//升级中
                {
                    DriverLvUpIngBtn.SetActive(true);
                    if (isTur && isCan2)
                    {
                        TurManger.instance.CreateTurNotice(DriverLvUpIngBtn.transform, new Vector3(0f, 120f, 0f), null, false, true, turIdxId, 4, 0, 200);
                        TurManger.instance.CreateTurNoticeHand(DriverLvUpIngBtn.transform, new Vector3(0f, 80f, 0f), null);
                        isCan2 = false;
                    }
                    // At most one timer runs, since TimerId stays set until selectNewDriver,
                    // ChangeDriverToggle or close pops it.
                    if (TimerId == 0)
                    {
                        // Every 500 ms the callback recomputes the time left and the cost. It uses
                        // the curdriver and freeLv captured here, which is why the timer is popped
                        // whenever the shown driver changes.
                        TimerId = new Timer(500, delegate ()
                        {
                            // The cost below uses the time truncated to whole seconds. The
                            // displayed time is then rounded up the same way as the first
                            // computation.
                            curLeftTime = curdriver.lvtime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
                            if (curLeftTime > 0)
                            {
                                int _cost = HelperUtils.hlpGetDriverSpeedCost(DirverNo, curLeftTime);

                                // Inside the timer, the free-level rule and the Lua threshold only
                                // zero a cost that is positive.
                                if ((curdriver.lv <= freeLv || (driverspeedupfreelua > 0 && curLeftTime <= driverspeedupfreelua)) && _cost > 0)
                                {
                                    _cost = 0;
                                }
                                needcost = _cost;
                                if ((curdriver.lvtime * 1000 - Player.instance.plyGetCurSeverTime()) % 1000 > 0)
                                {
                                    curLeftTime = curdriver.lvtime - (int)(Player.instance.plyGetCurSeverTime() / 1000) + 1;
                                }
                                DriverLvupTimeText.text = HelperUtils.hlpGetCountDownTimeStringHMS(curLeftTime);
                                if (_cost <= 0)
                                {
                                    needcost = 0;
                                    freeText.gameObject.SetActive(true);
                                    freeText.text = Localization.Get("ui_levelup_free");
                                    DriverLvupTimeText.transform.parent.gameObject.SetActive(false);
                                    DriverLvupTimeCostText.transform.parent.gameObject.SetActive(false);
                                }
                                else
                                {
                                    DriverLvupTimeCostText.text = _cost + "";
                                }
                                // Returns false while time remains and true once it has run out.
                                return false;
                            }
                            else
                            {
                                // Countdown finished: nothing is left to pay, so the in-progress
                                // button becomes the finish button.
                                needcost = 0;
                                DriverLvUpIngBtn.SetActive(false);
                                DriverLvUpOverBtn.SetActive(true);
                            }
                            return true;
                        }, 1, false).timerId;
                    }
                }
                else//升级完成
                {
                    // The level-up end time has already passed when the panel is built, so the
                    // finish button is shown at once.
                    DriverLvUpOverBtn.SetActive(true);
                }
            }
            else
            {
                // No level-up is running: offer to start one and, once per window in the tutorial,
                // show step 3 after the tutorial model.
                DriverLvUpBtn.SetActive(true);
                if (isTur && isCan)
                {
                    TurManger.instance.disEnableMask();
                    TurManger.instance.showTurModel(turIdxId, delegate ()
                    {
                        TurManger.instance.CreateTurNotice(DriverLvUpBtn.transform, new Vector3(0f, 120f, 0f), null, false, true, turIdxId, 3, 0, 200);
                        TurManger.instance.CreateTurNoticeHand(DriverLvUpBtn.transform, new Vector3(0f, 80f, 0f), null);
                    });
                    isCan = false;
                }
                // Duration and needs are indexed by level minus 1, so a level-1 driver reads entry
                // 0. This requires a level of at least 1.
                DriverCanLvupTimeText.text = HelperUtils.hlpGetCountDownTimeStringHMS(HelperUtils.hlpObjectToInt(curDriverInfo.driverLvtime[curdriver.lv - 1]));
                Dictionary<string, int> _tempneeditem = DataAccessor.instance.driverGetData().driverGetLvUpNeeds(DirverNo)[curdriver.lv - 1];
                List<DriverNeedStruct> _tempneedList = new List<DriverNeedStruct>();
                string needIcon = "ui_coin";
                // Each key rewrites the cost type, so with several keys the last one enumerated
                // decides. A key other than dollar or dd clears the type and sets the count to 0.
                foreach (KeyValuePair<string, int> _tempone in _tempneeditem)
                {
                    switch (_tempone.Key)
                    {
                        case "dollar":
                            needIcon = "ui_coin";
                            skillneedmoneytype = "coin";
                            // The amount comes from hlpGetDrvierUpCost rather than from the map
                            // value.
                            skillneedmoneycount = HelperUtils.hlpGetDrvierUpCost(DirverNo, curdriver.lv - 1);

                            break;
                        case "dd":
                            needIcon = "ui_jewe";
                            skillneedmoneytype = "dd";
                            skillneedmoneycount = HelperUtils.hlpGetDrvierUpCost(DirverNo, curdriver.lv - 1);

                            break;
                        default:
                            skillneedmoneytype = null;
                            skillneedmoneycount = 0;
                            break;
                    }
                }
                // A count of 0 hides the currency icon and shows the free label instead of a
                // number.
                if (skillneedmoneycount != 0)
                {
                    LvUpMoneyImage.gameObject.SetActive(true);
                    LvUpMoneyCount.text = skillneedmoneycount + "";
                    LvUpMoneyImage.enabled = false;
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", needIcon, delegate (Sprite arg1)
                    {
                        if (LvUpMoneyImage == null)
                        {
                            return;
                        }
                        LvUpMoneyImage.sprite = arg1;
                        LvUpMoneyImage.enabled = true;
                    });
                }
                else
                {
                    LvUpMoneyImage.gameObject.SetActive(false);
                    LvUpMoneyCount.text = Localization.Get("ui_shop_consume_refreshfree");
                }
            }
        }
    }

    /// <summary>
    /// Builds the current-value text for a skill at a level with the same base-plus-expression rule
    /// as selectSkill. Mode P shows tenths as a percent, so 125 becomes "12.50%"; mode Z shows the
    /// raw value; any other mode returns null.
    /// </summary>
    string getDriverSkillCountDes(BuffInfo _curSkillInfo, int SkillLv)
    {
        string DescMsg = null;
        float _curSkillCount = HelperUtils.hlpObjectToFloat(_curSkillInfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(_curSkillInfo.add, new Dictionary<string, string>() { { "LV", SkillLv + "" } })); ;
        switch (_curSkillInfo.mode)
        {
            case "P":
                DescMsg = string.Format("{0:N2}%", _curSkillCount / 10f);
                break;
            case "Z":
                DescMsg = string.Format("{0}", _curSkillCount);
                break;
            default:
                break;
        }
        return DescMsg;
    }

    /// <summary>
    /// Redraws the place notices, then the bottom bar starting from place index 0.
    /// </summary>
    void refreshPlace()
    {
        driverLvUpUpdate(null);
        refreshDriverList(0);
    }

    /// <summary>
    /// Handler for the level-up-finished event; the driver id argument is ignored and every notice
    /// is redrawn. It hides all four marker sets, shows DriverNoticesByOrder for each empty
    /// unlocked place, and leaves the level-up markers to hlpDriverLvUpNotice.
    /// </summary>
    void driverLvUpUpdate(string lvupoverid)
    {
        for (int i = 0; i < DriverNoticesByOrder.Length; i++)
        {
            DriverNoticesByOrder[i].SetActive(false);
        }
        for (int i = 0; i < DriverLvupNoticesByOrder.Length; i++)
        {
            DriverLvupNoticesByOrder[i].SetActive(false);
        }
        for (int i = 0; i < DriverLvupingNoticesByOrder.Length; i++)
        {
            DriverLvupingNoticesByOrder[i].SetActive(false);
        }
        for (int i = 0; i < DriverLvupedNoticesByOrder.Length; i++)
        {
            DriverLvupedNoticesByOrder[i].SetActive(false);
        }
        for (int i = 0; i < DriverNoticesByOrder.Length; i++)
        {
            if (HelperUtils.GetPlaceSignByIndex(i) == null)
            {
                DriverNoticesByOrder[i].SetActive(true);
            }
        }
        GameObject[] lvupingArray = DriverLvupingNoticesByOrder;
        HelperUtils.hlpDriverLvUpNotice(DriverLvupNoticesByOrder, null, lvupingArray, DriverLvupedNoticesByOrder);
    }

    /// <summary>
    /// Hands the shop drivers to the card panel rotated so the shown driver comes first. For
    /// example, with shop order A, B, C, D and C shown, the order is C, D, A, B.
    /// </summary>
    void refreshcards()
    {
        List<DriverInfo> drivers = new List<DriverInfo>();
        int starindex = 0;
        // If the shown driver is not in the list, starindex ends at Count and the original order
        // is kept.
        for (starindex = 0; starindex < shopdrivers.Count; starindex++)
        {
            if (shopdrivers[starindex].itemNo == DirverNo)
            {
                break;
            }
        }
        for (int i = starindex; i < shopdrivers.Count; i++)
        {
            drivers.Add(DataAccessor.instance.driverGetData().driverGet(shopdrivers[i].itemNo));
        }
        for (int i = 0; i < starindex; i++)
        {
            drivers.Add(DataAccessor.instance.driverGetData().driverGet(shopdrivers[i].itemNo));
        }
        cardpanel.onRefresh(drivers, false, "Prefab/UI/Panel/DriverCardItem");
    }

    /// <summary>
    /// Handler for the driver-select event raised from the cards: plays the change sound, then
    /// selects the driver.
    /// </summary>
    void playSound(string driverno)
    {
        HelperUtils.playUISound("ui_driver_change");
        selectNewDriver(driverno);
    }

    /// <summary>
    /// Makes driverno the shown driver. It resolves the owned id, which is null if not owned, stops
    /// the countdown bound to the previous driver, and sets the chosen place to the place holding
    /// this driver when it is equipped. It then redraws the centre panel.
    /// </summary>
    void selectNewDriver(string driverno)
    {
        DirverNo = driverno;
        Dirverid = DriverNoToId(DirverNo);
        if (this.TimerId != 0)
        {
            TimerManager.tmmPopTimer(this.TimerId);
            this.TimerId = 0;
        }
        // Places are checked from 1 to the configured limit. If the driver is not equipped, the
        // chosen place keeps its old value.
        for (int i = 0; i < HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue); i++)
        {
            if (Player.instance.drcHandle.drcGetDriverByPlace(i + 1) != null && Player.instance.drcHandle.drcGetDriverByPlace(i + 1).driverno == DirverNo)
            {
                CurChoseDriverPlace = i + 1;
                break;
            }
        }
        refreshDriverInfoPart();
    }

    /// <summary>
    /// Start-level-up button. It refuses when the number of drivers already levelling up has
    /// reached the allowed limit. Otherwise the currency branches pass the request to the coin or
    /// jewel buy-limit helper as a callback, using the cost that selectSkill stored.
    /// </summary>
    public void LvUpButton()
    {
        if (HelperUtils.Getdriverlvuplimitcount() <= HelperUtils.hlpGetDrvierLvUpingcount())
        {
            OtherLvUpingMethod();
            return;
        }
        switch (skillneedmoneytype)
        {
            case "coin":
                HelperUtils.hlpBuyCoinLimit(skillneedmoneycount, delegate ()
                {
                    Player.instance.drcHandle.drcDriverLvUpRequest(Player.instance.drcHandle.drcGetDriver(DirverNo).id);
                });
                break;
            case "dd":
                HelperUtils.hlpBuyDDLimit(skillneedmoneycount, delegate ()
                {
                    Player.instance.drcHandle.drcDriverLvUpRequest(Player.instance.drcHandle.drcGetDriver(DirverNo).id);
                });
                break;
            default:
                // A cost type other than coin or jewels, including null, sends the request
                // directly unless the item-limit flag is set. When it is set, a message with a
                // shop link is shown instead.
                if (isskillneeditemlimit)
                {
                    HelperUtils.hlpItemLimitMsg(skillneeditemname, delegate ()
                    {
                        UIManager.UIMShowWindow("ShopMaxWindow");
                    });
                }
                else
                {
                    Player.instance.drcHandle.drcDriverLvUpRequest(Player.instance.drcHandle.drcGetDriver(DirverNo).id);
                }
                break;
        }
    }

    /// <summary>
    /// Pops the message saying another driver is already levelling up.
    /// </summary>
    void OtherLvUpingMethod()
    {
        Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_driver_other_lvuping"));
    }

    /// <summary>
    /// Redraws one bottom-bar slot and then the next, stopping when the index reaches
    /// BottomDriverList.Length. Slot index i shows place i + 1.
    /// </summary>
    void refreshDriverList(int starIdx)
    {
        if (starIdx < this.BottomDriverList.Length)
        {
            switch (HelperUtils.GetPlaceSignByIndex(starIdx))
            {
                // Locked place: new-style background with the lock icon and no driver head. It
                // continues with the next slot right away.
                case "Lock"://占位
                    this.BottomDriverBgList[starIdx].material = null;
                    this.BottomDriverBgList[starIdx].sprite = this.BottomDriverBgNew;
                    this.BottomDriverBgList[starIdx].color = DataAccessor.instance.configGetData().dtcGetDriverColor(0);
                    this.BottomDriverList[starIdx].enabled = false;
                    this.BottomDriverLockList[starIdx].enabled = true;
                    starIdx = starIdx + 1;
                    refreshDriverList(starIdx);
                    break;
                // Empty unlocked place: default background with neither head nor lock. It
                // continues with the next slot right away.
                case null:
                    this.BottomDriverBgList[starIdx].material = null;
                    this.BottomDriverBgList[starIdx].sprite = this.BottomDriverBgDefault;
                    this.BottomDriverBgList[starIdx].color = DataAccessor.instance.configGetData().dtcGetDriverColor(0);
                    this.BottomDriverList[starIdx].enabled = false;
                    this.BottomDriverLockList[starIdx].enabled = false;
                    starIdx = starIdx + 1;
                    refreshDriverList(starIdx);
                    break;
                // Occupied place: highlighted background and the equipped driver's head sprite.
                default:
                    this.BottomDriverBgList[starIdx].material = HightLightMaterial;
                    this.BottomDriverLockList[starIdx].enabled = false;
                    this.BottomDriverBgList[starIdx].sprite = this.BottomDriverBgNew;
                    // The sign uses index starIdx while the driver lookup uses place starIdx + 1.
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver", DataAccessor.instance.driverGetData().driverGet(Player.instance.drcHandle.drcGetDriverByPlace(starIdx + 1).driverno).driverHead, delegate (Sprite arg1)
                    {
                        if (this.BottomDriverList[starIdx] != null)
                        {
                            this.BottomDriverList[starIdx].sprite = arg1;
                            this.BottomDriverList[starIdx].enabled = true;
                        }
                        // The next slot is drawn only from inside this load callback, so slots
                        // after an occupied one wait for its head sprite to finish loading.
                        starIdx = starIdx + 1;
                        refreshDriverList(starIdx);
                    });
                    break;
            }
        }
    }

    /// <summary>
    /// Tapping place driveridx, counted from 1. Taps are ignored while any card is still moving. A
    /// locked place pops a message with its level requirement, plus the VIP requirement when that
    /// is above 0.
    /// </summary>
    public void ChangeDriverToggle(int driveridx)
    {
        HelperUtils.hlpPlyButtonSound();
        for (int i = 0; i < cardpanel.cards.Count; i++)
        {
            if (cardpanel.cards[i].isMoving)
            {
                return;
            }
        }
        if (HelperUtils.GetPlaceSignByIndex(driveridx - 1) == "Lock")
        {
            if (HelperUtils.hlpObjectToInt(curUsedriverVipLimit[driveridx - 1]) > 0)
            {
                Msg = string.Format(Localization.Get("ui_driver_lock_des_vip"), curUsedriverLvLimit[driveridx - 1], curUsedriverVipLimit[driveridx - 1]);
            }
            else
            {
                Msg = string.Format(Localization.Get("ui_driver_lock_des_lv"), curUsedriverLvLimit[driveridx - 1]);
            }
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Msg);
        }
        bool isplace = false;
        // Finds the place of the shown driver, or 0 when it is not equipped. Tapping that same
        // place changes nothing.
        for (int i = 0; i < HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue); i++)
        {
            if (Player.instance.drcHandle.drcGetDriverByPlace(i + 1) != null && Player.instance.drcHandle.drcGetDriverByPlace(i + 1).driverno == DirverNo)
            {
                CurDriverIdx = i + 1;
                isplace = true;
                break;
            }
        }
        if (!isplace)
        {
            CurDriverIdx = 0;
        }
        if (driveridx != CurDriverIdx)
        {
            CurDriverIdx = driveridx;
            com.yd.server.app.crazytank.protocol.Driver temp2 = Player.instance.drcHandle.drcGetDriverByPlace(driveridx);
            // Occupied place: shows the driver in it, updates the chosen place, stops the old
            // countdown, and redraws the panel and the carousel.
            if (temp2 != null)
            {
                ShopItemInfo[] _shopdrivers = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("DRIVER");
                for (int j = 0; j < _shopdrivers.Length; j++)
                {
                    if (_shopdrivers[j].itemNo == temp2.driverno)
                    {
                        DirverNo = _shopdrivers[j].itemNo;
                        Dirverid = DriverNoToId(DirverNo);
                        for (int i = 0; i < HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue); i++)
                        {
                            if (Player.instance.drcHandle.drcGetDriverByPlace(i + 1) != null && Player.instance.drcHandle.drcGetDriverByPlace(i + 1).driverno == DirverNo)
                            {
                                CurChoseDriverPlace = i + 1;
                                break;
                            }
                        }
                        if (this.TimerId != 0)
                        {
                            TimerManager.tmmPopTimer(this.TimerId);
                            this.TimerId = 0;
                        }
                        refreshDriverInfoPart();
                        refreshcards();
                        break;
                    }
                }
            }
            else
            {
                // Empty place: offers, in shop order, the first owned driver that is not equipped,
                // or else the first unowned driver. For example, with shop order A, B, C, A
                // equipped and B owned but unequipped, B is offered. The tapped place becomes the
                // chosen place even when nothing is offered.
                ShopItemInfo[] _shopdrivers = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("DRIVER");
                string useDirverNo = null;
                for (int j = 0; j < _shopdrivers.Length; j++)
                {
                    if (Player.instance.drcHandle.drcGetDriver(_shopdrivers[j].itemNo) != null && Player.instance.drcHandle.drcGetDriver(_shopdrivers[j].itemNo).used == 0)
                    {
                        useDirverNo = _shopdrivers[j].itemNo;
                        break;
                    }
                }
                if (useDirverNo == null)
                {
                    for (int j = 0; j < _shopdrivers.Length; j++)
                    {
                        if (Player.instance.drcHandle.drcGetDriver(_shopdrivers[j].itemNo) == null)
                        {
                            useDirverNo = _shopdrivers[j].itemNo;
                            break;
                        }
                    }
                }
                CurChoseDriverPlace = driveridx;
                if (useDirverNo != null)
                {
                    DirverNo = useDirverNo;
                    Dirverid = DriverNoToId(DirverNo);
                    if (this.TimerId != 0)
                    {
                        TimerManager.tmmPopTimer(this.TimerId);
                        this.TimerId = 0;
                    }
                    refreshDriverInfoPart();
                    refreshcards();
                }
            }
        }
    }

    /// <summary>
    /// Steps the carousel from the centred card, the one at position 0: a negative move for next
    /// and a positive move for previous. Nothing happens when no card is centred.
    /// </summary>
    public void ChooseNext(bool isadd)
    {
        for (int i = 0; i < cardpanel.cards.Count; i++)
        {
            if (cardpanel.cards[i].curPosIdx == 0)
            {
                if (isadd)
                {
                    cardpanel.onMove(-1f);
                }
                else
                {
                    cardpanel.onMove(1f);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Linear search of the player's drivers for this number. It returns the owned id, or null when
    /// the player does not own the driver.
    /// </summary>
    string DriverNoToId(string DriverNo)
    {
        com.yd.server.app.crazytank.protocol.Driver[] drivers = Player.instance.drcHandle.drcGetDrivers();
        for (int i = 0; i < drivers.Length; i++)
        {
            if (DriverNo == drivers[i].driverno)
            {
                return drivers[i].id;
            }
        }
        return null;
    }

    /// <summary>
    /// Asks Lua for the free speed-up threshold in seconds; 0 or less switches that rule off.
    /// </summary>
    private void UpdateFreeSpeedUpLua()
    {
        driverspeedupfreelua = Util.CallMethodPRet<int>("GameSetting.GetDriverSpeedUpFreeTime", null, null, null);
    }

    /// <summary>
    /// Buy button. Any cost type other than coin goes through the jewel path. The fragment check
    /// runs inside the buy-limit callback, so a missing fragment shows the item message with a shop
    /// link instead of sending the purchase.
    /// </summary>
    public void GetDrvier()
    {
        if (DirverNo != null)
        {
            if (getneedmoneytype == "coin")
            {
                HelperUtils.hlpBuyCoinLimit(getneedmoneycount, delegate ()
                {
                    if (isgetneeditemlimit)
                    {
                        HelperUtils.hlpItemLimitMsg(Localization.Get(getneeditemname), delegate ()
                        {
                            UIManager.UIMShowWindow("ShopMaxWindow");
                        });
                    }
                    else
                    {
                        Player.instance.drcHandle.drcBuyDriverRequest(DirverNo, 0);
                    }
                });
            }
            else
            {
                HelperUtils.hlpBuyDDLimit(getneedmoneycount, delegate ()
                {
                    if (isgetneeditemlimit)
                    {
                        HelperUtils.hlpItemLimitMsg(Localization.Get(getneeditemname), delegate ()
                        {
                            UIManager.UIMShowWindow("ShopMaxWindow");
                        });
                    }
                    else
                    {
                        Player.instance.drcHandle.drcBuyDriverRequest(DirverNo, 0);
                    }
                });
            }
        }
    }

    /// <summary>
    /// Unequip button. It finds the place, from 1 to the configured limit, that holds the owned id.
    /// If found, it sends a change request with an empty new id, the old id and that place; if not
    /// found, nothing is sent.
    /// </summary>
    public void DownDriver()
    {
        HelperUtils.hlpPlyButtonSound();
        if (Dirverid != null)
        {
            int upMost = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue);
            int idx = 1;
            bool isp = false;
            for (idx = 1; idx <= upMost; idx++)
            {
                if (Player.instance.drcHandle.drcGetDriverByPlace(idx) != null && Player.instance.drcHandle.drcGetDriverByPlace(idx).id == Dirverid)
                {
                    isp = true;
                    break;
                }
            }
            if (isp)
            {
                Player.instance.drcHandle.drcChangeDriverRequest("", Dirverid, idx);
            }
        }
    }

    /// <summary>
    /// Only pops a message, and only when the chosen place is not empty and the driver is owned.
    /// The message gives the number of places that are not locked; for example, a limit of 4 with
    /// one place locked gives 3.
    /// </summary>
    public void ChangeDriver()
    {
        if (HelperUtils.GetPlaceSignByIndex(CurChoseDriverPlace - 1) != null && Dirverid != null)
        {
            int curshowdriver = 0;
            for (int i = 1; i <= limitUpdriverCount; i++)
            {
                if (HelperUtils.GetPlaceSignByIndex(i - 1) != "Lock")
                {
                    curshowdriver++;
                }
            }
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get("ui_driver_limit_maxcount"), curshowdriver));

        }
    }

    /// <summary>
    /// Equip button. It looks for the first empty unlocked place and sends a request only if one
    /// exists. The chosen place is used when it holds no driver and is not locked, otherwise the
    /// first empty place found. In the tutorial it then points at the level-up button as step 3.
    /// </summary>
    public void UpDriver()
    {
        HelperUtils.hlpPlyButtonSound();
        if (Dirverid != null)
        {
            int upMost = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("driver.up.limit").configValue);
            int idx = 1;
            bool isp = false;
            for (idx = 1; idx <= upMost; idx++)
            {
                if (HelperUtils.GetPlaceSignByIndex(idx - 1) == null)
                {
                    isp = true;
                    break;
                }
            }
            if (isp)
            {
                if (Player.instance.drcHandle.drcGetDriverByPlace(CurChoseDriverPlace) == null && HelperUtils.GetPlaceSignByIndex(CurChoseDriverPlace - 1) != "Lock")
                {
                    Player.instance.drcHandle.drcChangeDriverRequest(Dirverid, "", CurChoseDriverPlace);
                }
                else
                {
                    Player.instance.drcHandle.drcChangeDriverRequest(Dirverid, "", idx);
                }
            }
            if (isTur)
            {
                TurManger.instance.CreateTurNotice(DriverLvUpBtn.transform, new Vector3(0f, 120f, 0f), null, false, true, turIdxId, 3, 0, 200);
                TurManger.instance.CreateTurNoticeHand(DriverLvUpBtn.transform, new Vector3(0f, 80f, 0f), null);
            }
        }
    }

    /// <summary>
    /// Finish-now button. It charges needcost in jewels through the buy-limit helper, and inside
    /// its callback plays the level-up effect and sound and sends the speed-up request. In the
    /// tutorial it advances the model id when the driver was owned at the start, then points at the
    /// return button as step 5 and ends the tutorial run.
    /// </summary>
    public void LvUpOver()
    {
        HelperUtils.hlpPlyButtonSound();
        if (Dirverid != null)
        {
            HelperUtils.hlpBuyDDLimit(needcost, delegate ()
            {
                uilvupeffectObj.SetActive(true);
                uilvupeffectObj.GetComponent<ParticleSystem>().Play(true);
                HelperUtils.playUISound("ui_driver_lvup");
                Player.instance.drcHandle.drcDriverLvSpeedRequest(Dirverid);
            });
        }
        if (isTur)
        {
            TurManger.instance.disEnableMask();
            if (isModel)
            {
                TurManger.instance.modelID += 1;
            }
            TurManger.instance.showTurModel(turIdxId, delegate ()
            {
                TurManger.instance.CreateTurNotice(returnBtn, new Vector3(128f, -120f, 0f), null, false, true, turIdxId, 5, 0, 200);
                TurManger.instance.CreateTurNoticeHand(returnBtn, new Vector3(68f, -65f, 0), new Vector3(0, 0, 180), 0, 0, null);
                TurManger.instance.isTuring = false;
            });
        }
    }

    /// <summary>
    /// Clears any tutorial notice, hand, canvas and mask before closing, so none stay on screen
    /// over the next window.
    /// </summary>
    public void CloseBtn()
    {
        TurManger.instance.DestoryNotice();
        TurManger.instance.DestoryNoticeHand();
        TurManger.instance.DestoryLastCanvas(false);
        TurManger.instance.disEnableMask();
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }
}
