/*
 * Drives the upgrade window for the parts of a turret and its paired chassis: it shows each part's
 * level dots, stat lines and cost or countdown, and sends upgrade and speed-up requests. open and
 * update resolve the equip pair into refreshequips (index 0 is read as the chassis, index 1 as the
 * turret) and curEquip, then build the part list, the stat lines and the list of owned turrets.
 * Picking a part hides the info panel and asks the camera to focus; the focus-finished event calls
 * showpartinfo, which refreshes the stats through refreshPropertys and the panel state through
 * refreshLvupPart. refreshLvupPart also starts the ReduceTime coroutine, which polls server time
 * every half second while any part is still counting down. The nine Messenger listeners added in
 * open are removed with the same signatures in close, so the two must be changed together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;
using com.yd.server.app.crazytank.protocol;
using System;

/// <summary>
/// 升级界面包括装备部件
///
/// </summary>
public class LevelUpWindow : Window
{
    //部件集合
    public GameObject PartsObj;
    /// <summary>
    /// Filled by initPartsButton with (equipno, part) pairs from both equips; msgTutorialTrigger
    /// reads the LevelPartItem children back from it.
    /// </summary>
    public ItemPanel PartsItemPanel;

    //属性集合
    public ItemPanel PropertyItemPanel;
    
    //当前升级部件
    public GameObject LvUpPart;
    /// <summary>
    /// The four panel/button pairs LvUpPart, LvUpIng, LvUpOver and MaxLv are switched on and off
    /// together in refreshLvupPart and UpdateReducetimeText to show one upgrade state at a time.
    /// </summary>
    public GameObject LvUpPartBtn;
    //可升级
    public Button lvupButton;
    //升级中
    public Button lvupingButton;
    //升级完成
    public Button lvupedButton;
    //按钮文本
    public Text lvupButtonText;
    //等级限制图标
    public Image lvupLVlimitIcon;
    //等级限制信息
    public GameObject lvupLVlimitobj;
    //等级限制文本
    public Text lvupLVlimitText;
    //金币限制文本
    public Text lvupCoinLimitText;
    //部件当前等级文本
    public Text lvupLv;
    //升级文本
    public Text lvupingName;
    //升级完成文本
    public Text lvuplimitName;
    //可以升级文本
    public Text lvupOverName;
    //满级名称文本
    public Text lvupMaxName;
    //显示等级点集合
    public ItemPanel lvupItems;


    //正在升级
    public GameObject LvUpIng;
    /// <summary>
    /// Shown while the part's end time lies after server time; its text and CD slider are driven by
    /// refreshLvupPart and then by UpdateReducetimeText every half second.
    /// </summary>
    public GameObject LvUpIngBtn;
    //升级时间文本
    public Text LvUpIngTimeText;
    //升级滚动条
    public CDComponent LvUpIngTimeSliderImg;
    //立即升级数量文本
    public Text QuickLvUpCostText;
    //免费升级数量文本
    public Text QuickLvUpCostFreeText;
    //钻石图标
    public GameObject QuickLvUpCostIcon;

    //升级完成
    public GameObject LvUpOver;
    /// <summary>
    /// Shown when a part's countdown has run out or its uptime is exactly 0.
    /// </summary>
    public GameObject LvUpOverBtn;

    //最大等级
    public GameObject MaxLv;
    /// <summary>
    /// Shown when the part's level has reached the max level for the equip's current star.
    /// </summary>
    public GameObject MaxLvBtn;
    //满级文本
    public Text MaxLvText;


    //引导叉叉
    public GameObject turCloseBt;
    //升级特效
    public GameObject uilvupeffectObj;

    //topinfo动画
    public Animator ContentAnimator;

    //topinfo动画
    public Animator ContentAnimator2;

    //左滑右滑
    public Animator ContentAnimatorL;

    //镜头拉远倍数
    public float AddFieldViewCount;

    //左右滚动rect
    public RectTransform scrollcontenttans;

    //窗口大小
    public RectTransform WindowSize;

    //窗口本身大小
    public RectTransform WindowObj;

    //左边的下拉控件
    public ScrollRect scrollRect;

    /// <summary>
    /// Equip whose parts are being shown; replaced by open, update, equipupdate, selectpartsUpdate
    /// and isrefreshNewequipInfo, and its star (1-based) selects the maxlv column as star - 1.
    /// </summary>
    private Equip curEquip;
    /// <summary>
    /// Id of the part last passed to refreshLvupPart, reset to null at its start; the upgrade and
    /// speed-up buttons send a part request when it is set and a whole-equip request when it is
    /// null.
    /// </summary>
    private string equipPartId;
    /// <summary>
    /// Part last shown by refreshLvupPart; equipupdate uses it to pick which part to refresh,
    /// falling back to part[0] while it is still null.
    /// </summary>
    private string curequippartId;
    /// <summary>
    /// Part that was last shown in the upgrading state; when a countdown ends, the done panel is
    /// shown only if the displayed part is this one.
    /// </summary>
    private string curLvUpingequippartId;
    /// <summary>
    /// -1 means no coin cost has been computed yet, and ClickLvUpBtn sends nothing while it is
    /// negative.
    /// </summary>
    private long needUseCoinCount;
    /// <summary>
    /// Quick-upgrade cost; -1 until first computed, 0 whenever the speed-up is free.
    /// </summary>
    private long needUseDDCount;
    /// <summary>
    /// Read from the Lua function MaxLvupingCount on open, update and VIP change.
    /// </summary>
    private int MaxLvUpingCount;
    /// <summary>
    /// Cleared when another window covers this one and set again when it is shown.
    /// </summary>
    private bool iscanDestroy;
    /// <summary>
    /// Number of level dots per step, read from config key equippart.lv.step; used as a modulus in
    /// _RefreshLvUpIcons, so it must not be 0.
    /// </summary>
    private int configlvstep;
    /// <summary>
    /// Counter stepped once for each tutorial highlight shown; starts at 1.
    /// </summary>
    private int tmpTurId;
    private bool isCanTur;
    private bool isSame;
    //战斗力文本
    public TextSP fightcounttext;
    /// <summary>
    /// Combat power last shown; used as the other end of the count animation whenever equips
    /// change, then overwritten with the new value.
    /// </summary>
    private long fightcount;
    /// <summary>
    /// Tutorial index of tutorial_lvupitem, passed on to CreateTurNotice.
    /// </summary>
    private int turIdxId;
    //lua界面挂点
    public Transform luaRootPoint;
    /// <summary>
    /// Pooled Lua speed-up UI under luaRootPoint; created lazily while a part is upgrading and
    /// returned to the pool when the countdown ends, on close and in OnDestroy.
    /// </summary>
    private LuaUICacheObject luaCacheObj;
    /// <summary>
    /// Remaining-seconds threshold from Lua GameSetting.GetEquipSpeedUpFreeTime; a countdown at or
    /// below it costs nothing to speed up.
    /// </summary>
    private int leftimefreelua;
    /// <summary>
    /// Property keys that become stat lines; EquipPartproperty replaces the constructor's default
    /// list for each part.
    /// </summary>
    private List<string> propertyMaps;
    /// <summary>
    /// Equip numbers in the order given by GetEquipNoByOrder; every stat sum reads [0] as chassis
    /// and [1] as turret.
    /// </summary>
    private string[] refreshequips;
    /// <summary>
    /// Set by RefreshNewEquipInfo together with needrefreshnewequipno and consumed by
    /// isrefreshNewequipInfo once player data has finished updating.
    /// </summary>
    private bool isneedrefreshnewequipinfo;
    private string needrefreshnewequipno;
    /// <summary>
    /// Part the tutorial points at; empty lets the tutorial highlight whichever part is shown.
    /// </summary>
    private string tutorialEquippartno;
    public Transform returnBtnTrans;
    private bool isneedshowinfo;
    /// <summary>
    /// Last known level of the shown part, -1 meaning none seen yet; a rise in it makes the level
    /// dots wait before clearing.
    /// </summary>
    private int lastpartlv;
    public ItemPanel RefreshHasTanks;
    public ScrollSelectControl scrollH;
    /// <summary>
    /// Part id to uptime for every part of both equips, filled by initPartsButton and equipupdate;
    /// refreshLvupPart sorts its values into TimeList.
    /// </summary>
    private Dictionary<string, int> parttimemaps;
    /// <summary>
    /// Currently selected part id; initPartsButton sets it to the first upgrading part (or the
    /// first part), selectpartsUpdate updates it.
    /// </summary>
    private string lastselectequippartid;
    private string newselectequipno;
    private int LastCount;
    /// <summary>
    /// Seconds the current level step takes after the level-up time reduction percent is applied;
    /// the CD slider's full length.
    /// </summary>
    private float lvupNeedtime;
    /// <summary>
    /// Index into TimeList that ReduceTime is currently waiting on.
    /// </summary>
    private int curmintimeidx;
    /// <summary>
    /// Part captured by refreshLvupPart for UpdateReducetimeText to redraw from the coroutine.
    /// </summary>
    private EquipPart equipPart_;
    /// <summary>
    /// All recorded uptimes in ascending order, rebuilt by refreshLvupPart.
    /// </summary>
    private List<int> TimeList;
    /// <summary>
    /// Once true, UpdateReducetimeText keeps showing the free label without recomputing the cost.
    /// </summary>
    private bool isLvUpFree;
    private float lefttime;
    /// <summary>
    /// Last part that the scan at the top of refreshLvupPart counted as occupying an upgrade slot,
    /// and its equip id below; passed to OtherEquipLvUpingWindow.
    /// </summary>
    private string Lvupingequippartno;
    private string Lvupingequipid;
    /// <summary>
    /// True when the number of counted parts reached the Lua MaxLvupingCount; ClickLvUpBtn then
    /// opens OtherEquipLvUpingWindow instead of upgrading.
    /// </summary>
    private bool noEquipPartcanLvUping;
    /// <summary>
    /// Loop flag of ReduceTime; the coroutine ends when it is set false.
    /// </summary>
    private bool isStarReduceTime;
    /// <summary>
    /// True right after a level rise is detected, so _RefreshLvUpIcons shows full dots and clears
    /// them only after waittime.
    /// </summary>
    private bool isneedwaithidlvupicon;
    /// <summary>
    /// Seconds shownextlvicon waits before clearing the dots.
    /// </summary>
    private float waittime;

    /// <summary>
    /// Sets starting values: -1 costs mean "not computed", lastpartlv -1 means "no level seen", one
    /// concurrent upgrade until Lua reports the real limit, and a 1.2 second dot delay.
    /// </summary>
    public LevelUpWindow()
    {
        needUseCoinCount = -1;
        needUseDDCount = -1;
        MaxLvUpingCount =1;
        iscanDestroy = true;

        tmpTurId = 1;
        propertyMaps = new List<string>()
        {
            "ui_property_atk",
            "ui_property_arm",
            "ui_property_firerate",
            "ui_property_hp",
            "ui_property_maxspeed",
        };

        needrefreshnewequipno = string.Empty;
        tutorialEquippartno = string.Empty;
        lastpartlv = -1;

        parttimemaps = new Dictionary<string, int>();
        TimeList = new List<int>();

        waittime = 1.2f;

    }

    /// <summary>
    /// Picks the stat keys for a part id shaped like type_index: the piece before '_' is mapped to
    /// an item type, the piece after picks the list. For example an id whose first piece maps to a
    /// turret type and whose index is 2 yields dps, atk and firerate.
    /// </summary>
    private void EquipPartproperty(string equippartno)
    {
        string[] stringtmp = equippartno.Split('_');
        if (stringtmp.Length > 0)
        {
            // Cleared first, so a type or index not matched below leaves an empty list and
            // refreshPropertys then builds no stat lines, only the buff line.
            propertyMaps.Clear();
            string equiptype = stringtmp[0];
            string equipindex = stringtmp[1];
            // Turret parts: index 1 shows armor break, index 2 shows fire rate, both after dps and
            // attack.
            if (HelperUtils.hlpGetItemType(equiptype) == "itm_type_pd_turret")
            {
                switch (equipindex)
                {
                    case "1":
                        propertyMaps = new List<string>()
                        {
                            "ui_property_dps",
                            "ui_property_atk",
                            "ui_property_breakarmor",
                        };
                        break;
                    case "2":
                        propertyMaps = new List<string>()
                        {
                            "ui_property_dps",
                            "ui_property_atk",
                            "ui_property_firerate",
                        };
                        break;
                }
            }

            // Chassis parts: index 1 hp and armor, 2 hp and max speed, 3 armor and max speed.
            if (HelperUtils.hlpGetItemType(equiptype) == "itm_type_pd_chassis")
            {
                switch (equipindex)
                {
                    case "1":
                        propertyMaps = new List<string>()
                        {
                            "ui_property_hp",
                            "ui_property_arm",
                        };
                        break;
                    case "2":
                        propertyMaps = new List<string>()
                        {
                            "ui_property_hp",
                            "ui_property_maxspeed",
                        };
                        break;
                    case "3":
                        propertyMaps = new List<string>()
                        {
                            "ui_property_arm",
                            "ui_property_maxspeed",
                        };
                        break;
                }
            }

        }
    }

    void Awake()
    {
        // Draw order of this window among others.
        WindowLevel = 25;

        LuaManager lu = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
        if (lu != null)
        {
            // Loads the Lua controller named like the SpeedupWindowRoot prefab that
            // refreshLvupPart places under luaRootPoint.
            lu.Require("Controller.SpeedupWindowRoot");
        }
    }

    //Esc Callback
    public override bool onCancelTriggerFunc()
    {
        // Escape takes the same path as the close button.
        CloseBtn();
        return true;
    }

    public override void open(IDictionary windowParams)
    {
        // Subscribed before base.open and the first refresh, so events raised while the window
        // builds are already handled; a second open without close would add each handler twice.
        Messenger.AddListener<int>(GameEvents.EVT_TUTORIAL_TRIGGER_KEY.ToString(), msgTutorialTrigger);
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), equipupdateresponse);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), moneyUpdate);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), moneyUpdate);
        Messenger.AddListener<string, EquipPart, bool>(GameEvents.EVT_EQUIP_PART_LV_SELECT.ToString(), selectpartsUpdate);
        Messenger.AddListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), refreshVip);
        Messenger.AddListener(GameEvents.EVT_FOUCE_TANK_PART_CHANGE_FINISH.ToString(), showpartinfo);
        Messenger.AddListener<string, string>(GameEvents.EVT_LEVELUP_EQUIP_ITEM_SELECT.ToString(), RefreshNewEquipInfo);
        Messenger.AddListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), isrefreshNewequipInfo);

        base.open(windowParams);

        // Read before refreshUI because the level dots divide by it.
        configlvstep = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("equippart.lv.step").configValue);

        // An equipno parameter picks the equip pair; without it the pair comes from
        // GetEquipNoByOrder(null) and the current tank's equip at index 1.
        if (windowParams != null && windowParams.Contains("equipno"))
        {
            refreshequips = HelperUtils.GetEquipNoByOrder(windowParams["equipno"].ToString());
            curEquip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[1]);
        }
        else
        {
            refreshequips = HelperUtils.GetEquipNoByOrder(null);
            curEquip = Player.instance.eqcHandle.eqcGetCurTankEquips()[1];
        }
        MaxLvUpingCount = Util.CallMethodPRet<int>("MaxLvupingCount");
        turIdxId = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_lvupitem.ToString());
        // The stored combat power is the start value for later count animations.
        fightcount = GetNewFightCount();
        fightcounttext.text = fightcount.ToString();
        // Loaded before any countdown cost is computed, since the free-speed-up check compares
        // against it.
        UpdateFreeTimeLua();
        refreshUI();
        RefreshAllEquip();
    }

    //没有此界面不覆盖上一个,调用相应函数
    public override void NochangeOpenOther(GameObject WillOpenObj)
    {
        Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_HID.ToString(), "LevelUpWindow");
    }

    public override void update(IDictionary windowParams)
    {
        // Runs the same setup as open without subscribing again; it also drops any pending equip
        // switch and calls showpartinfo itself instead of waiting for the camera-focus event.
        base.update(windowParams);
        needrefreshnewequipno = string.Empty;
        configlvstep = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("equippart.lv.step").configValue);
        if (windowParams != null && windowParams.Contains("equipno"))
        {
            refreshequips = HelperUtils.GetEquipNoByOrder(windowParams["equipno"].ToString());
            curEquip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[1]);
        }
        else
        {
            refreshequips = HelperUtils.GetEquipNoByOrder(null);
            curEquip = Player.instance.eqcHandle.eqcGetCurTankEquips()[1];
        }
        MaxLvUpingCount = Util.CallMethodPRet<int>("MaxLvupingCount");
        turIdxId = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_lvupitem.ToString());
        fightcount = GetNewFightCount();
        fightcounttext.text = fightcount.ToString();

        refreshUI();
        RefreshAllEquip();
        showpartinfo();
    }

    void RefreshNewEquipInfo(string equipno, string refreshtype)
    {
        // Only selections from the list built by RefreshAllEquip, which tags its items "levelup",
        // are acted on; the switch waits for EVT_PLAYER_PD_UPDATE_FINISH.
        if (refreshtype == "levelup")
        {
            isneedrefreshnewequipinfo = true;
            needrefreshnewequipno = equipno;
        }
    }

    void isrefreshNewequipInfo()
    {
        // Re-selects the current part first so the camera and info panel follow the fresh data,
        // then applies any pending equip switch.
        TryOverRefreshPoint();
        if (isneedrefreshnewequipinfo && !string.IsNullOrEmpty(needrefreshnewequipno))
        {
            refreshequips = HelperUtils.GetEquipNoByOrder(needrefreshnewequipno);
            curEquip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[1]);
            refreshUI();

            // Animates the combat power text between the stored value and the newly computed one,
            // then stores the new value for the next comparison.
            fightcounttext.setStartToGoalValue2(GetNewFightCount(), fightcount, 0.5f, "#FFBB00FF", string.Empty);
            fightcount = GetNewFightCount();
            
            isneedrefreshnewequipinfo = false;
            needrefreshnewequipno = string.Empty;
        }
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();

        // Runs the tutorial check once the open animation ends, so it happens even if no trigger
        // event arrives while the window is open.
        int tmptutorial = TurManger.instance.GetCurTutorialID();
        if (tmptutorial == (int)TUR_KEY.tutorial_lvupitem)
        {
            msgTutorialTrigger(tmptutorial);
        }
    }

    void msgTutorialTrigger(int tutorialIdx)
    {
        // Acts only when both the current tutorial and the triggered one are tutorial_lvupitem.
        int curidx = TurManger.instance.GetCurTutorialID();
        if (curidx == (int)TUR_KEY.tutorial_lvupitem
            && tutorialIdx == (int)TUR_KEY.tutorial_lvupitem)
        {
            if (curEquip != null)
            {
                int maxlvitem = 0;
                DataEquipPart eqpdata = DataAccessor.instance.getData<DataEquipPart>("equippart");
                int tmpi = 0;
                LevelPartItem []curitems = PartsItemPanel.GetComponentsInChildren<LevelPartItem>();
                string indentequipname = string.Empty;
                EquipPart partdata = null;
                int findidx = -1;
              
                tutorialEquippartno = string.Empty;
                string firstcutorialEquippartno = string.Empty;
                // Only the first LevelPartItem child is checked: it is chosen if it is counting
                // down, or else if its level is below the max level for curEquip's star. For
                // example a first part at level 5 of 10 with uptime 0 is chosen.
                if (curitems.Length > 0)
                {
                    tmpi = 0;
                    partdata = curitems[tmpi].getCurEquipPart();
                    // maxlv holds one entry per star, so a 1-star equip reads entry 0.
                    maxlvitem = HelperUtils.hlpObjectToInt(eqpdata.eqpGetEquipPart(partdata.id).maxlv[curEquip.star - 1]);
                    if (partdata.uptime > 0)
                    {
                        tutorialEquippartno = partdata.id;
                        findidx = tmpi;
                    }

                    if (string.IsNullOrEmpty(tutorialEquippartno))
                    {
                        if (partdata.lv < maxlvitem)
                        {
                            tutorialEquippartno = partdata.id;
                            findidx = tmpi;
                        }
                    }
                }

                //没有可引导的部件,结束引导
                if (string.IsNullOrEmpty(tutorialEquippartno))
                {
                    if (TurManger.instance.lastTriggerTutIdx != 8)
                    {
                        TurManger.instance.DestoryNotice();
                        TurManger.instance.DestoryALLHand();
                        TurManger.instance.DestoryLastCanvas(false);
                        TurManger.instance.disEnableMask();
                        TurManger.instance.isTuring = false;
                    }
                    TurManger.instance.TurSuccess(true);
                    TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_lvupitem.ToString(), 1);
                }
            }
        }
    }

    public override void close(bool playTween)
    {
        // Removes the same nine handlers open added, with matching type arguments, before the base
        // close.
        Messenger.RemoveListener<int>(GameEvents.EVT_TUTORIAL_TRIGGER_KEY.ToString(), msgTutorialTrigger);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), equipupdateresponse);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), moneyUpdate);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), moneyUpdate);
        Messenger.RemoveListener<string, EquipPart, bool>(GameEvents.EVT_EQUIP_PART_LV_SELECT.ToString(), selectpartsUpdate);
        Messenger.RemoveListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), refreshVip);
        Messenger.RemoveListener(GameEvents.EVT_FOUCE_TANK_PART_CHANGE_FINISH.ToString(), showpartinfo);
        Messenger.RemoveListener<string, string>(GameEvents.EVT_LEVELUP_EQUIP_ITEM_SELECT.ToString(), RefreshNewEquipInfo);
        Messenger.RemoveListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), isrefreshNewequipInfo);

        base.close(playTween);
        // The Lua speed-up UI goes back to the pool; the null set keeps OnDestroy from storing it
        // a second time.
        if (luaCacheObj != null)
        {
            ObjectCachePool.instance.Store<LuaUICacheObject>(luaCacheObj, false);
            luaCacheObj = null;
        }

    }

    //隐藏结束
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // Plays the hide animation before the base hands control to the covering window.
        iscanDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
        base.ChangeOpenOtherEqual(WillOpenObj);
    }

    //隐藏结束
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        iscanDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
        base.ChangeOpenOtherHigh(WillOpenObj);
    }

    //再次展示或第一次展示
    public override void ChangeShowEqual()
    {
        // Plays the show animation and allows destruction again when this window returns to the
        // top.
        GetComponent<Animator>().Play(AnimatNameIn);
        iscanDestroy = true;
        base.ChangeShowEqual();
    }

    //再次展示或第一次展示
    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
        iscanDestroy = true;
        base.ChangeShowHigh();
    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
        // Lets listeners know this window is hidden without being closed.
        Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_HID.ToString(), "LevelUpWindow");
    }

    public override void justShow()
    {
        Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_SHOW.ToString(), "LevelUpWindow");
    }

    void moneyUpdate(long updataCout)
    {
        // The amount is ignored; passing true makes equipupdate refresh costs without treating the
        // change as a level rise.
        equipupdate(true);
    }

    void showpartinfo()
    {
        // Cleared first, so a part opened by selection shows its dots at once instead of waiting.
        isneedwaithidlvupicon = false;

        // The part is looked up by lastselectequippartid inside curEquip, so selectpartsUpdate
        // must have set both before this runs.
        EquipPart curpart = Player.instance.eqcHandle.eqcGetEquipPart(curEquip.id, lastselectequippartid);
        if (lastpartlv < 0)
        {
            lastpartlv = curpart.lv;
        }
        refreshPropertys(curpart);
        refreshLvupPart(curpart);

        // The show animation is played only from the hidden state, so a part that was never hidden
        // does not replay it.
        if (ContentAnimator.GetCurrentAnimatorStateInfo(0).IsName("HidPartInfor"))
        {
            ContentAnimator.Play("ShowPartInfor");

        }
        ContentAnimator2.Play("LevelRunImageShow");
    }

    void hidpartinfo()
    {
        ContentAnimator.Play("HidPartInfor");
        // Marks that the info panel is waiting for showpartinfo to bring it back.
        isneedshowinfo = true;
        ContentAnimator2.Play("LevelRunImageHid");
    }

    void whetherlvupoverresponse(int newpartlv)
    {
        // Sets the wait flag only on a real rise: with lastpartlv 4 and newpartlv 5 the flag is
        // set and lastpartlv becomes 5; an equal level leaves the flag false.
        isneedwaithidlvupicon = false;
        if (lastpartlv < 0)
        {
            lastpartlv = newpartlv;
        }
        else
        {
            //装备升级
            if (lastpartlv < newpartlv)
            {
                isneedwaithidlvupicon = true;
                lastpartlv = newpartlv;
            }
        }
    }

    void equipupdateresponse()
    {
        // Equip data changed, so level rises are checked, then the combat power animates to its
        // new value.
        equipupdate(false);

        fightcounttext.setStartToGoalValue2(GetNewFightCount(), fightcount, 0.5f, "#FFBB00FF", string.Empty);
        fightcount = GetNewFightCount();
    }

    void equipupdate(bool ismoney)
    {
        // Re-reads curEquip by equipno, so curEquip must already be set when this runs.
        curEquip = Player.instance.eqcHandle.eqcGetEquip(curEquip.equipno);
        if (curEquip != null && curEquip.part.Count > 0 && !string.IsNullOrEmpty(curEquip.part[0].id))
        {
            // Before any part has been shown the first part is refreshed; later only the part
            // matching curequippartId is, and no refresh happens if it is not found.
            if (curequippartId == null)
            {
                if (!ismoney)
                {
                    whetherlvupoverresponse(curEquip.part[0].lv);
                }
                refreshPropertys(curEquip.part[0]);
                refreshLvupPart(curEquip.part[0]);
            }
            else
            {
                for (int i = 0; i < curEquip.part.Count; i++)
                {
                    if (curEquip.part[i].id == curequippartId)
                    {
                        if (!ismoney)
                        {
                            whetherlvupoverresponse(curEquip.part[i].lv);
                        }
                        // Keeps the recorded end time of this part current for the TimeList
                        // rebuilt in refreshLvupPart.
                        parttimemaps[curEquip.part[i].id] = curEquip.part[i].uptime;
                        refreshPropertys(curEquip.part[i]);
                        refreshLvupPart(curEquip.part[i]);
                        Messenger.Broadcast(GameEvents.EVT_EQUIP_PART_NOTICE_UPDATE.ToString(), false);
                        return;
                    }
                }
            }
        }
    }

    void refreshVip()
    {
        // A VIP change can alter both the concurrent-upgrade limit and the free speed-up
        // threshold.
        MaxLvUpingCount = Util.CallMethodPRet<int>("MaxLvupingCount");
        UpdateFreeTimeLua();
    }

    void RefreshAllEquip()
    {
        // Lists turret shop items the player owns that are not temporary equips; each becomes an
        // item tagged "levelup" so its selection returns through RefreshNewEquipInfo.
        ShopItemInfo[] OwnerItemInfos = DataAccessor.instance.shopGetData().datGetShopItemsByItemType("itm_type_pd_turret");
        List<EquipOwnerItem.equipiteminfo> itemdata = new List<EquipOwnerItem.equipiteminfo>();
        int curselctequipidx = 0;
        for (int i = 0; i < OwnerItemInfos.Length; i++)
        {
            if (Player.instance.eqcHandle.eqcGetEquip(OwnerItemInfos[i].itemNo) != null
                && HelperUtils.hlpGetItemType(int.Parse(OwnerItemInfos[i].itemNo)) == "itm_type_pd_turret"
                && !HelperUtils.hlpIsTempEquip(int.Parse(OwnerItemInfos[i].itemNo)))
            {
                EquipOwnerItem.equipiteminfo curiteminfo;
                curiteminfo.shopinfodata = OwnerItemInfos[i];
                curiteminfo.refreshtype = "levelup";
                itemdata.Add(curiteminfo);
                // The position of curEquip in the filtered list becomes the selected index; it
                // stays 0 if curEquip is not among them.
                if (Player.instance.eqcHandle.eqcGetEquip(OwnerItemInfos[i].itemNo) != null
                    && curEquip.equipno == OwnerItemInfos[i].itemNo)
                {
                    curselctequipidx = itemdata.Count - 1;
                }
            }
        }

        // With no owned turret the list panel is left as it was.
        if (itemdata.Count > 0)
        {
            RefreshHasTanks.itpRefreshItem(itemdata, "Prefab/UI/Panel/EquipOwnerItem", () =>
            {
                // Resets the left list to the bottom (normalized 0) after it is rebuilt.
                scrollRect.verticalNormalizedPosition = 0.0f;
            }, curselctequipidx);
        }
    }

    void refreshUI()
    {
        // Rebuilds the part list first, which also sets lastselectequippartid and the uptime map.
        initPartsButton();

        // Picks the first part that is counting down; if none is, index 0 is used.
        int i = 0;
        for (int j = 0; j < curEquip.part.Count; j++)
        {
            if (curEquip.part[j].uptime > 0)
            {
                i = j;
                break;
            }
        }

        if (curEquip.part.Count > 0 && !string.IsNullOrEmpty(curEquip.part[i].id))
        {
            if (lastpartlv < 0)
            {
                lastpartlv = curEquip.part[i].lv;
            }
            EquipPart _curpart = curEquip.part[i];
            // When index 0 is used, the stats shown are those of the part whose id is the first
            // piece of part[0]'s id plus "_1"; for example part[0] with id "x_3" leads to part
            // "x_1" if curEquip has it.
            if (i == 0)
            {
                string _id = string.Format("{0}_{1}", curEquip.part[0].id.Split('_')[0], 1);
                for (int j = 0; j < curEquip.part.Count; j++)
                {
                    if (curEquip.part[j].id == _id)
                    {
                        _curpart = curEquip.part[j];
                        break;
                    }
                }
            }

            refreshPropertys(_curpart);
        }
    }

    void initPartsButton()
    {
        // The list holds curEquip's parts then the chassis equip's parts, each group sorted by the
        // equip table's part order.
        List<KeyValuePair<string, EquipPart>> parts = new List<KeyValuePair<string, EquipPart>>();

        if (curEquip.part.Count > 0 && !string.IsNullOrEmpty(curEquip.part[0].id))
        {
            List<KeyValuePair<string, EquipPart>> tankpart = new List<KeyValuePair<string, EquipPart>>();
            for (int i = 0; i < curEquip.part.Count; i++)
            {
                // Records every part's uptime so refreshLvupPart can schedule countdowns across
                // both equips.
                parttimemaps[curEquip.part[i].id] = curEquip.part[i].uptime;
                tankpart.Add(new KeyValuePair<string, EquipPart>(curEquip.equipno, curEquip.part[i]));
            }

            parts.AddRange(getEqupPartSort(tankpart, curEquip));

        }

        Equip tankbodyequip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[0]);
        if (tankbodyequip.part.Count > 0 && !string.IsNullOrEmpty(tankbodyequip.part[0].id))
        {
            List<KeyValuePair<string, EquipPart>> tankbodypart = new List<KeyValuePair<string, EquipPart>>();
            for (int i = 0; i < tankbodyequip.part.Count; i++)
            {
                parttimemaps[tankbodyequip.part[i].id] = tankbodyequip.part[i].uptime;
                tankbodypart.Add(new KeyValuePair<string, EquipPart>(tankbodyequip.equipno, tankbodyequip.part[i]));
            }

            parts.AddRange(getEqupPartSort(tankbodypart, tankbodyequip));
        }

        // The first part that is counting down is selected and scrolled to; otherwise the first
        // part is.
        int seefirstidx = 0;
        for (int i = 0; i < parts.Count; i++)
        {
            if (parts[i].Value.uptime > 0)
            {
                seefirstidx = i;
                break;
            }
        }

        // Reads parts[0] at least, so one of the two equips must have parts.
        lastselectequippartid = parts[seefirstidx].Value.id;
        PartsItemPanel.itpRefreshItem(parts, "Prefab/UI/Panel/LevelPartItem",null, seefirstidx);
    }

    List<KeyValuePair<string, EquipPart>> getEqupPartSort(List<KeyValuePair<string, EquipPart>> lastdata, Equip curequip_)
    {
        // Sorts in place by the index of each part id in the equip table's parts array; an id not
        // found keeps index 0 and sorts first. The same list is returned.
        lastdata.Sort(delegate (KeyValuePair<string, EquipPart> left, KeyValuePair<string, EquipPart> right)
        {
            object[] partids = DataAccessor.instance.eqpGetData().eqpGetEquip(curequip_.equipno).parts;
            int leftstickidx = 0;
            int rightstickidx = 0;
            for (int i = 0; i < partids.Length; i++)
            {
                if (left.Value.id == partids[i].ToString())
                {
                    leftstickidx = i;
                }

                if (right.Value.id == partids[i].ToString())
                {
                    rightstickidx = i;
                }
            }

            if (leftstickidx > rightstickidx)
                return 1;
            if (leftstickidx < rightstickidx)
                return -1;
            return 0;
        });
        return lastdata;

    }

    void TryOverRefreshPoint()
    {
        // Finds which equip of the pair holds the selected part and replays the selection, so
        // hidden panels and camera focus follow updated data.
        string[] equips = HelperUtils.GetEquipNoByOrder(curEquip.equipno);
        for (int i = 0; i < equips.Length; i++)
        {
            EquipPart curequipp = Player.instance.eqcHandle.eqcGetEquipPartByEquipno(equips[i], lastselectequippartid);
            if (curequipp != null)
            {
                // Passes curEquip.equipno, not the equip that matched, so curEquip stays as it is.
                selectpartsUpdate(curEquip.equipno, curequipp, false);
                break;
            }
        }
    }

    void selectpartsUpdate(string equipno, EquipPart newequippart, bool isSame)
    {
        // A fresh selection shows its level dots at once.
        isneedwaithidlvupicon = false;
        newselectequipno = equipno;
        // Resolves the equip number to the player's own equip object; curEquip is unchanged if
        // none matches.
        for (int j = 0; j < Player.instance.eqcHandle.eqcGetEquips().Length; j++)
        {
            if (equipno == Player.instance.eqcHandle.eqcGetEquips()[j].equipno)
            {
                curEquip = Player.instance.eqcHandle.eqcGetEquips()[j];
                break;
            }
        }
       
        // Hides the info panel only when the part changed; this must run before
        // lastselectequippartid is overwritten below, since it compares against the old id.
        if (newequippart.id != null && lastselectequippartid != newequippart.id)
        {
            hidpartinfo();
        }
        
        // The focus request leads to EVT_FOUCE_TANK_PART_CHANGE_FINISH, which calls showpartinfo
        // to show the part again.
        focusPartPosition(equipno, newequippart.id);

        lastselectequippartid = newequippart.id;
        lastpartlv = newequippart.lv;
    }

    void focusPartPosition(string equipno, string partNo)
    {
        if (!string.IsNullOrEmpty(partNo))
        {
            // Turns the part id into the camera's part key: the index after '_' becomes "t_" plus
            // index for a turret and "c_" plus index for a chassis; other types keep the part id
            // as is.
            string[] tmpequipparts = partNo.Split('_');
            string ittype = HelperUtils.hlpGetItemType(equipno);
            if (ittype == "itm_type_pd_turret")
            {
                partNo = string.Format("t_{0}", tmpequipparts[1]);
            }
            else if (ittype == "itm_type_pd_chassis")
            {
                partNo = string.Format("c_{0}", tmpequipparts[1]);
            }
            // CloseBtn sends the same event with null and 0 to reset the camera.
            Messenger.Broadcast<string, float>(GameEvents.EVT_FOUCE_TANK_PART_CHANGE.ToString(), partNo, AddFieldViewCount);
        }
    }

    /// <summary>
    /// Builds one stat line per key in propertyMaps. colVal sums the current value over both equips
    /// and their parts, minVal the same with everything at level 1, maxLvUpVal with parts at the
    /// max level for their star and equips at max star, and newVal adds this part's gain from one
    /// more level. Unit scaling, dps conversion and the build-in equip's bonus follow, then a buff
    /// line if the part has one.
    /// </summary>
    void refreshPropertys(EquipPart equippart = null)
    {
        float curVal = 0f;
        float colVal = 0f;
        float newVal = 0f;
        float minVal = 0f;
        float maxLvUpVal = 0f;
        Equip[] curequips = Player.instance.eqcHandle.eqcGetCurTankEquips();
        EquipInfo bodyequip = DataAccessor.instance.eqpGetData().eqpGetEquip(refreshequips[0]); //数值表底盘
        EquipInfo tureqip = DataAccessor.instance.eqpGetData().eqpGetEquip(refreshequips[1]); //数值表炮台
        // The equip at index 2 of the current tank adds a per-mille bonus to each stat below.
        EquipInfo buildinequip = DataAccessor.instance.eqpGetData().eqpGetEquip(curequips[2].equipno);
        List<GaragePropertyLineData> curDatas = new List<GaragePropertyLineData>();

        // Sets propertyMaps for this part before the loop reads it.
        EquipPartproperty(equippart.id);
        for (int i = 0; i < propertyMaps.Count; i++)
        {
            // dps has no table value of its own, so its sums start from attack.
            colVal = (propertyMaps[i] == "ui_property_dps") ? getUseEquipProperty("ui_property_atk") : getUseEquipProperty(propertyMaps[i]);
            minVal = (propertyMaps[i] == "ui_property_dps") ? getUseEquipMinMaxProperty("ui_property_atk") : getUseEquipMinMaxProperty(propertyMaps[i]);
            maxLvUpVal = (propertyMaps[i] == "ui_property_dps") ? getUseEquipMinMaxProperty("ui_property_atk", true) : getUseEquipMinMaxProperty(propertyMaps[i], true);

            EquipPartInfo curequippartInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equippart.id);
            if (equippart != null)
            {
                if (propertyMaps[i] == "ui_property_dps")
                {
                    // Next-level value: current total plus the part's value at level+1 minus its
                    // value now, both capped at max level. For attack 100 at level 3 and 120 at
                    // level 4 with a total of 500, newVal is 520; at max level both terms match
                    // and newVal equals colVal.
                    newVal = colVal
                        + HelperUtils.hlpGetTankProperty("ui_property_atk", curequippartInfo, Mathf.Min(equippart.lv + 1, HelperUtils.hlpObjectToInt(curequippartInfo.maxlv[curEquip.star - 1])))
                        - HelperUtils.hlpGetTankProperty("ui_property_atk", curequippartInfo, Mathf.Min(equippart.lv, HelperUtils.hlpObjectToInt(curequippartInfo.maxlv[curEquip.star - 1])));
                }
                else
                {
                    newVal = colVal
                        + HelperUtils.hlpGetTankProperty(propertyMaps[i], curequippartInfo, Mathf.Min(equippart.lv + 1, HelperUtils.hlpObjectToInt(curequippartInfo.maxlv[curEquip.star - 1])))
                        - HelperUtils.hlpGetTankProperty(propertyMaps[i], curequippartInfo, Mathf.Min(equippart.lv, HelperUtils.hlpObjectToInt(curequippartInfo.maxlv[curEquip.star - 1])));
                }
            }


            // Largest value of this stat, used as the bar's scale.
            curVal = HelperUtils.hlpGetTankPropertyMax(propertyMaps[i]);

            //-------------------------乘100的属性
            if (propertyMaps[i] == "ui_property_firerate")
            {
                //攻速应该要乘以每分钟开炮次数
                float onceattck = HelperUtils.hlpObjectToFloat(tureqip.oncebullet[0]);
                // Fire rate values are rounded to one decimal, then multiplied by the turret's
                // bullets per shot; non-positive values become 0. For example 12.34 with 3 bullets
                // shows 12.3 × 3 = 36.9.
                if (colVal > 0f)
                    colVal = float.Parse(colVal.ToString("f1")) * onceattck;
                else
                    colVal = 0f;

                if (minVal > 0f)
                    minVal = float.Parse(minVal.ToString("f1")) * onceattck;
                else
                    minVal = 0f;

                if (newVal > 0f)
                    newVal = float.Parse(newVal.ToString("f1")) * onceattck;
                else
                    newVal = 0f;

                if (maxLvUpVal > 0f)
                    maxLvUpVal = float.Parse(maxLvUpVal.ToString("f1")) * onceattck;
                else
                    maxLvUpVal = 0f;

                // The max is rounded too but only multiplied when the bullet count is positive.
                if (onceattck > 0f)
                    curVal = float.Parse(curVal.ToString("f1")) * onceattck;
                else
                    curVal = float.Parse(curVal.ToString("f1"));
            }
            // Converts attack into damage per second of a full fire cycle: seconds per shot is 60
            // / fire rate, plus the reload time 60 / reload rate spread over the clip. For example
            // attack 600, fire rate 30, reload rate 20 and a 3-round clip give 600 / (2 + 3/3) =
            // 200.
            if (propertyMaps[i] == "ui_property_dps")
            {
                float partfirerateval = getUseEquipProperty("ui_property_firerate");
                float partfirerateminVal = getUseEquipMinMaxProperty("ui_property_firerate");
                float partfirerateliutVal = getUseEquipMinMaxProperty("ui_property_firerate", true);
                float partfirerateupVal = 0f;
                if (equippart != null)
                {
                    EquipPartInfo _curequippartInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equippart.id);
                    partfirerateupVal = partfirerateval
                        + HelperUtils.hlpGetTankProperty("ui_property_firerate", _curequippartInfo, Mathf.Min(equippart.lv + 1, HelperUtils.hlpObjectToInt(_curequippartInfo.maxlv[curEquip.star - 1])))
                        - HelperUtils.hlpGetTankProperty("ui_property_firerate", _curequippartInfo, Mathf.Min(equippart.lv, HelperUtils.hlpObjectToInt(_curequippartInfo.maxlv[curEquip.star - 1])));
                }

                float partfirerateupCurVal = HelperUtils.hlpGetTankPropertyMax("ui_property_firerate");

                //以前评价计算除上换弹时间 ＋ 开火时间（表里都是毫秒－复盘都要做乘除1000的）
                float partreloadclipval = getUseEquipProperty("ui_property_reloadclip");
                // Reload values are summed the same way as fire rate: current, level 1, next level
                // and max level.
                float partreloadclipminVal = getUseEquipMinMaxProperty("ui_property_reloadclip");
                float partreloadcliptliutVal = getUseEquipMinMaxProperty("ui_property_reloadclip", true);
                float partreloadclipupVal = 0f;
                if (equippart != null)
                {
                    EquipPartInfo _curequippartInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equippart.id);
                    partreloadclipupVal = partreloadclipval
                        + HelperUtils.hlpGetTankProperty("ui_property_reloadclip", _curequippartInfo, Mathf.Min(equippart.lv + 1, HelperUtils.hlpObjectToInt(_curequippartInfo.maxlv[curEquip.star - 1])))
                        - HelperUtils.hlpGetTankProperty("ui_property_reloadclip", _curequippartInfo, Mathf.Min(equippart.lv, HelperUtils.hlpObjectToInt(_curequippartInfo.maxlv[curEquip.star - 1])));
                }

                float partreloadclipupCurVal = HelperUtils.hlpGetTankPropertyMax("ui_property_reloadclip");
                // Clip size comes from the turret table's first entry.
                float clipcount = HelperUtils.hlpObjectToFloat(tureqip.clipCount[0]);

                if (partfirerateval > 0f)
                    partfirerateval = float.Parse(partfirerateval.ToString("f1"));
                else
                    partfirerateval = 0f;
                if (partfirerateminVal > 0f)
                    partfirerateminVal = float.Parse(partfirerateminVal.ToString("f1"));
                else
                    partfirerateminVal = 0f;
                if (partfirerateupVal > 0f)
                    partfirerateupVal = float.Parse(partfirerateupVal.ToString("f1"));
                else
                    partfirerateupVal = 0f;
                if (partfirerateliutVal > 0f)
                    partfirerateliutVal = float.Parse(partfirerateliutVal.ToString("f1"));
                else
                    partfirerateliutVal = 0f;


                if (partreloadclipval > 0f)
                    partreloadclipval = float.Parse(partreloadclipval.ToString("f1"));
                else
                    partreloadclipval = 0f;
                if (partreloadclipminVal > 0f)
                    partreloadclipminVal = float.Parse(partreloadclipminVal.ToString("f1"));
                else
                    partreloadclipminVal = 0f;
                if (partreloadclipupVal > 0f)
                    partreloadclipupVal = float.Parse(partreloadclipupVal.ToString("f1"));
                else
                    partreloadclipupVal = 0f;
                if (partreloadcliptliutVal > 0f)
                    partreloadcliptliutVal = float.Parse(partreloadcliptliutVal.ToString("f1"));
                else
                    partreloadcliptliutVal = 0f;

                // At least one round per clip, so the reload term can be divided by it.
                clipcount = Mathf.Max(1, clipcount);
                // Without a reload value the cycle is the time per shot alone.
                if (partreloadclipval > 0f)
                    colVal = colVal / ((60.0f / partfirerateval) + ((60.0f / partreloadclipval) / clipcount));
                else
                    colVal = colVal / ((60.0f / partfirerateval));

                if (partreloadclipupVal > 0f)
                    newVal = newVal / ((60.0f / partfirerateupVal) + ((60.0f / partreloadclipupVal) / clipcount));
                else
                    newVal = newVal / ((60.0f / partfirerateupVal));

                if (partreloadclipminVal > 0f)
                    minVal = minVal / ((60.0f / partfirerateminVal) + ((60.0f / partreloadclipminVal) / clipcount));
                else
                    minVal = minVal / ((60.0f / partfirerateminVal));

                if (partreloadcliptliutVal > 0f)
                    maxLvUpVal = maxLvUpVal / ((60.0f / partfirerateliutVal) + ((60.0f / partreloadcliptliutVal) / clipcount));
                else
                    maxLvUpVal = maxLvUpVal / ((60.0f / partfirerateliutVal));
            }

            // Max speed values are all multiplied by the same factor 36, so the bar and the change
            // stay in proportion.
            if (propertyMaps[i] == "ui_property_maxspeed")
            {
                colVal = colVal * 36;
                newVal = newVal * 36;
                minVal = minVal * 36;
                curVal = curVal * 36;
                maxLvUpVal = maxLvUpVal * 36;
            }

            // The build-in equip's level-1 value of this stat is read as per mille: 50 adds 5
            // percent of newVal to both the current and next values, so newVal 200 becomes 210.
            EquipInfo buildinequipss = DataAccessor.instance.eqpGetData().eqpGetEquip(curequips[2].equipno);
            float buildercurVal = HelperUtils.hlpGetTankProperty(propertyMaps[i], buildinequipss, 1);
            if (buildercurVal > 0)
            {
                colVal = colVal + newVal * (buildercurVal / 1000.0f);
                newVal = newVal + newVal * (buildercurVal / 1000.0f);
                maxLvUpVal = maxLvUpVal + newVal * (buildercurVal / 1000.0f);
            }

            // Values are rounded to one decimal, and the change is taken from the rounded numbers
            // and rounded again, so the shown difference matches the shown values: 36.94 and 40.06
            // show as 36.9, 40.1 and +3.2.
            GaragePropertyLineData propertyData = new GaragePropertyLineData();
            propertyData.propertyKey = propertyMaps[i];
            propertyData.originalVal = float.Parse(colVal.ToString("f1"));
            propertyData.newVal = float.Parse(newVal.ToString("f1"));
            propertyData.changeVal = propertyData.newVal - float.Parse(colVal.ToString("f1"));
            propertyData.changeVal = float.Parse(propertyData.changeVal.ToString("f1"));
            propertyData.LvMaxUpVal = float.Parse(maxLvUpVal.ToString("f1"));
            propertyData.maxVal = curVal;

            curDatas.Add(propertyData);
        }
        // A part with a buff gets one extra line: originalVal is the buff at level 1, the change
        // compares the current level with the next level capped at max, and the key is the buff's
        // name key.
        EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equippart.id);
        if (!string.IsNullOrEmpty(curequippartInfos.buff))
        {
            GaragePropertyLineData propertyData = new GaragePropertyLineData();
            BuffInfo cbuffinfo = DataAccessor.instance.bufGetData().buffGet(curequippartInfos.buff);
            if (cbuffinfo != null)
            {
                propertyData.propertyKey = cbuffinfo.itemNameKey;
                propertyData.originalVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value)
                    + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                colVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", equippart.lv.ToString() } }));
                int curlv = Mathf.Min(equippart.lv + 1, HelperUtils.hlpObjectToInt(curequippartInfos.maxlv[curEquip.star - 1]));
                propertyData.newVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", curlv.ToString() } }));
                propertyData.changeVal = propertyData.newVal - colVal;
                propertyData.maxVal = HelperUtils.hlpGetTankPropertyMax(cbuffinfo.buffId);
                curDatas.Add(propertyData);
            }
        }
        
        // Replaces all rows of the stat panel with the new lines.
        PropertyItemPanel.itpRefreshItem(curDatas, "Prefab/UI/Panel/LvUpTankProperty", () => { });
    }

    /// <summary>
    /// Adds one buff line for each part of the chassis, the turret and the current tank's third
    /// equip, skipping the given part id; each line shows the buff at level 1 against its current
    /// level with a change of 0. For the chassis the level comes from the current tank's first
    /// equip at the same part index.
    /// </summary>
    private void SetBuffButThisProperty(string equippartid, ref List<GaragePropertyLineData> curDatas)
    {
        Equip[] curequips = Player.instance.eqcHandle.eqcGetCurTankEquips();
        Equip tankbodyequip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[0]);
        Equip turetequip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[1]);

        if (tankbodyequip != null && tankbodyequip.part.Count > 0 && !string.IsNullOrEmpty(tankbodyequip.part[0].id))
        {
            for (int i = 0; i < tankbodyequip.part.Count; i++)
            {
                if (tankbodyequip.part[i].id != equippartid)
                {
                    EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(tankbodyequip.part[i].id);
                    if (!string.IsNullOrEmpty(curequippartInfos.buff))
                    {
                        GaragePropertyLineData propertyData = new GaragePropertyLineData();
                        BuffInfo cbuffinfo = DataAccessor.instance.bufGetData().buffGet(curequippartInfos.buff);
                        if (cbuffinfo != null)
                        {
                            propertyData.propertyKey = cbuffinfo.buffId;
                            propertyData.originalVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            propertyData.newVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", curequips[0].part[i].lv.ToString() } }));
                            propertyData.changeVal = 0;
                            propertyData.maxVal = HelperUtils.hlpGetTankPropertyMax(cbuffinfo.buffId);
                            curDatas.Add(propertyData);
                        }
                    }
                }
            }
        }

        if (turetequip != null && turetequip.part.Count > 0 && !string.IsNullOrEmpty(turetequip.part[0].id))
        {
            for (int i = 0; i < turetequip.part.Count; i++)
            {
                if (turetequip.part[i].id != equippartid)
                {
                    EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(turetequip.part[i].id);
                    if (!string.IsNullOrEmpty(curequippartInfos.buff))
                    {
                        GaragePropertyLineData propertyData = new GaragePropertyLineData();
                        BuffInfo cbuffinfo = DataAccessor.instance.bufGetData().buffGet(curequippartInfos.buff);
                        if (cbuffinfo != null)
                        {
                            propertyData.propertyKey = cbuffinfo.buffId;
                            propertyData.originalVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            propertyData.newVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", turetequip.part[i].lv.ToString() } }));
                            propertyData.changeVal = 0;
                            propertyData.maxVal = HelperUtils.hlpGetTankPropertyMax(cbuffinfo.buffId);
                            curDatas.Add(propertyData);
                        }
                    }
                }
            }
        }

        if (curequips[2] != null && curequips[2].part.Count > 0 && !string.IsNullOrEmpty(curequips[2].part[0].id))
        {
            for (int i = 0; i < curequips[2].part.Count; i++)
            {
                if (curequips[2].part[i].id != equippartid)
                {
                    EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curequips[2].part[i].id);
                    if (!string.IsNullOrEmpty(curequippartInfos.buff))
                    {
                        GaragePropertyLineData propertyData = new GaragePropertyLineData();
                        BuffInfo cbuffinfo = DataAccessor.instance.bufGetData().buffGet(curequippartInfos.buff);
                        if (cbuffinfo != null)
                        {
                            propertyData.propertyKey = cbuffinfo.buffId;
                            propertyData.originalVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", "1" } }));
                            propertyData.newVal = HelperUtils.hlpObjectToFloat(cbuffinfo.value) + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(cbuffinfo.add, new Dictionary<string, string>() { { "LV", curequips[2].part[i].lv.ToString() } }));
                            propertyData.changeVal = 0;
                            propertyData.maxVal = HelperUtils.hlpGetTankPropertyMax(cbuffinfo.buffId);
                            curDatas.Add(propertyData);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 得到装备的当前属性值和
    /// </summary>
    /// <param name="propertyKey"></param>
    /// <returns></returns>
    float getUseEquipProperty(string propertyKey)
    {
        // Sums the stat over every chassis part at its level, the chassis table at its star, every
        // turret part at its level and the turret table at its star. For example chassis parts 10
        // and 20, chassis 100, turret parts 5 and 5, turret 50 give 190.
        float propertyVal = 0;
        Equip tankbodyequip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[0]);
        Equip turetequip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[1]);

        EquipInfo tankbodyequipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(refreshequips[0]);//数值表底盘
        EquipInfo turetequipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(refreshequips[1]);//数值表炮台

        if (tankbodyequip.part.Count > 0)
        {
            for (int i = 0; i < tankbodyequip.part.Count; i++)
            {
                EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(tankbodyequip.part[i].id);//数值表部件
                propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, curequippartInfos, tankbodyequip.part[i].lv);
            }
        }

        propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, tankbodyequipInfo, tankbodyequip.star);

        if (turetequip.part.Count > 0)
        {
            for (int i = 0; i < turetequip.part.Count; i++)
            {
                EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(turetequip.part[i].id);//数值表部件
                propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, curequippartInfos, turetequip.part[i].lv);
            }
        }

        propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, turetequipInfo, turetequip.star);

        return propertyVal;
    }

    /// <summary>
    /// 得到装备的最大属性到最小属性值和
    /// </summary>
    /// <param name="propertyKey"></param>
    /// <returns></returns>
    float getUseEquipMinMaxProperty(string propertyKey, bool isMaxLv = false)
    {
        // Same sum as getUseEquipProperty at the low or high end: with isMaxLv false everything is
        // taken at level 1; with it true parts use the max level for their equip's current star
        // and the equips use maxstar.
        float propertyVal = 0;
        Equip tankbodyequip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[0]);
        Equip turetequip = Player.instance.eqcHandle.eqcGetEquip(refreshequips[1]);

        EquipInfo tankbodyequipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(refreshequips[0]);//数值表底盘
        EquipInfo turetequipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(refreshequips[1]);//数值表炮台

        if (tankbodyequip.part.Count > 0)
        {
            for (int i = 0; i < tankbodyequip.part.Count; i++)
            {
                EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(tankbodyequip.part[i].id);//数值表部件
                if (!isMaxLv)
                {
                    propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, curequippartInfos, 1);
                }
                else
                {
                    propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, curequippartInfos, HelperUtils.hlpObjectToInt(curequippartInfos.maxlv[tankbodyequip.star - 1]));
                }
            }
        }

        if (!isMaxLv)
        {
            propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, tankbodyequipInfo, 1);
        }
        else
        {
            propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, tankbodyequipInfo, HelperUtils.hlpObjectToInt(tankbodyequipInfo.maxstar));
        }

        if (turetequip.part.Count > 0)
        {
            for (int i = 0; i < turetequip.part.Count; i++)
            {
                EquipPartInfo curequippartInfos = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(turetequip.part[i].id);//数值表部件
                if (!isMaxLv)
                {
                    propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, curequippartInfos, 1);
                }
                else
                {
                    propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, curequippartInfos, HelperUtils.hlpObjectToInt(curequippartInfos.maxlv[turetequip.star - 1]));
                }
            }
        }

        if (!isMaxLv)
        {
            propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, turetequipInfo, 1);
        }
        else
        {
            propertyVal = propertyVal + HelperUtils.hlpGetTankProperty(propertyKey, turetequipInfo, HelperUtils.hlpObjectToInt(turetequipInfo.maxstar));
        }

        return propertyVal;
    }

    void refreshLvupPart(EquipPart equipPart = null)
    {
        // Per-part state is reset first, so nothing from the previously shown part is carried
        // over.
        equipPartId = null;
        isLvUpFree = false;
        Lvupingequippartno = null;
        noEquipPartcanLvUping = false;
        int lvpartcount = 0;
        int allEquipPartMaxCount = 1;

        // Counts parts across all player equips whose uptime is 0 or more; once the count reaches
        // the Lua limit the limit flag is set. The break only leaves the inner loop, so later
        // equips are still scanned and Lvupingequippartno ends as the last such part found.
        allEquipPartMaxCount = Util.CallMethodPRet<int>("MaxLvupingCount");
        for (int k = 0; k < Player.instance.eqcHandle.eqcGetEquips().Length; k++)
        {
            if (Player.instance.eqcHandle.eqcGetEquips()[k].part.Count > 0)
            {
                for (int i = 0; i < Player.instance.eqcHandle.eqcGetEquips()[k].part.Count; i++)
                {
                    if (Player.instance.eqcHandle.eqcGetEquips()[k].part[i].uptime >= 0)
                    {
                        Lvupingequippartno = Player.instance.eqcHandle.eqcGetEquips()[k].part[i].id;
                        Lvupingequipid = Player.instance.eqcHandle.eqcGetEquips()[k].id;
                        lvpartcount++;
                        if (lvpartcount >= allEquipPartMaxCount)
                        {
                            noEquipPartcanLvUping = true;
                            break;
                        }
                    }
                }
            }
        }

        int curselectlvstepidx = 0;
        // The slider is stopped first; it is started again below only for a part that is still
        // counting down.
        LvUpIngTimeSliderImg.cdStop();
        if (equipPart != null
            && equipPart.lv < HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).maxlv[curEquip.star - 1])
            && equipPart.uptime > 0)
        {
            // Level time index is level - 1, capped at the last entry: level 12 with 10 entries
            // reads entry 9.
            curselectlvstepidx = Mathf.Min(equipPart.lv - 1, DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvuptime.Length - 1);
            lvupNeedtime = HelperUtils.hlpObjectToFloat(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvuptime[curselectlvstepidx]);
            // A reduction percent of 0.2 turns a 600 s step into 480 s.
            lvupNeedtime = (1.0f - HelperUtils.GetLevelUpBetweenTimeReducePercent()) * lvupNeedtime;
            // uptime is in seconds and server time in milliseconds, so the difference is scaled
            // back to seconds.
            lefttime = (equipPart.uptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000.0f;
        }

        if (equipPart != null)
        {
            curequippartId = equipPart.id;
            equipPartId = equipPart.id;
            // Level dots for the current step and the "LV.current/max" text are drawn for every
            // state.
            _RefreshLvUpIcons(lvupItems, equipPart.lv, HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).maxlv[curEquip.star - 1]));
            int _maxlv = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).maxlv[curEquip.star - 1]);
            lvupLv.text = string.Format("LV.{0}/{1}", equipPart.lv, _maxlv);
            //1是满级
            if (equipPart.lv >= HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).maxlv[curEquip.star - 1]))
            {
                // At or above max level only the max panel is shown, with the level name and the
                // max-level text.
                LvUpPart.SetActive(false);
                LvUpPartBtn.SetActive(false);
                LvUpIng.SetActive(false);
                LvUpIngBtn.SetActive(false);
                LvUpOver.SetActive(false);
                LvUpOverBtn.SetActive(false);
                MaxLv.SetActive(true);
                MaxLvBtn.SetActive(true);
                lvupMaxName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPartLvName(equipPart.id, equipPart.lv, configlvstep));
                MaxLvText.text = string.Format(Localization.Get("ui_equip_maxlv_des", false));
            }
            else
            {
                //已经在升级
                if (equipPart.uptime > 0)
                {
                    // The Lua speed-up UI is loaded once and reused; the load is asynchronous, so
                    // its callback checks that the window and mount point still exist before
                    // creating it.
                    if (luaCacheObj == null)
                    {
                        TankUtils.tkuGetObjectHolderRes<GameObject>("luaui_SpeedupWindow", "SpeedupWindowRoot", (arg1) =>
                        {
                            if (this == null || luaRootPoint == null)
                                return;

                            luaCacheObj = ObjectCachePool.instance.ocpNew<LuaUICacheObject>("SpeedupWindowRoot", arg1, luaRootPoint.transform, Vector3.zero);
                            // The Lua UI receives the equip number, the equip id and the part id,
                            // in that order.
                            luaCacheObj.itemRefresh(new string[] { curEquip.equipno, curEquip.id, equipPartId});
                        });
                    }
                    else
                    {
                        luaCacheObj.itemRefresh(new string[] { curEquip.equipno, curEquip.id, equipPartId});
                    }
                    // Remembers which part was upgrading, so the done panel is shown for it when
                    // its countdown ends.
                    curLvUpingequippartId = curequippartId;

                    curselectlvstepidx = Mathf.Min(equipPart.lv - 1, DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvuptime.Length - 1);
                    lvupNeedtime = HelperUtils.hlpObjectToFloat(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvuptime[curselectlvstepidx]);
                    lvupNeedtime = (1.0f - HelperUtils.GetLevelUpBetweenTimeReducePercent()) * lvupNeedtime;
                    lefttime = (equipPart.uptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000.0f;
                    // A positive remainder means the part is still upgrading: the upgrading panel
                    // is shown and the tutorial points at the speed-up button.
                    if (lefttime > 0)
                    {
                        LvUpPart.SetActive(false);
                        LvUpPartBtn.SetActive(false);
                        LvUpIng.SetActive(true);
                        LvUpIngBtn.SetActive(true);
                        LvUpOver.SetActive(false);
                        LvUpOverBtn.SetActive(false);
                        MaxLv.SetActive(false);
                        MaxLvBtn.SetActive(false);

                        if (TurManger.instance.GetCurTutorialID() == (int)TUR_KEY.tutorial_lvupitem)
                        {
                            turLvupIng();
                        }

                        if (lefttime > 0)
                        {
                            // Rounds a partial second up: 4300 ms left gives 4.3 + 1, shown as 5
                            // seconds, while exactly 4000 ms stays 4.
                            if (((equipPart.uptime * 1000L - Player.instance.plyGetCurSeverTime()) % 1000f) > 0)
                            {
                                lefttime = (equipPart.uptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000.0f + 1;
                            }

                            LvUpIngTimeText.text = HelperUtils.hlpGetCountDownTimeStringHMS((int)lefttime);
                            // The slider gets the total step time and the time already passed.
                            LvUpIngTimeSliderImg.cdPlay(lvupNeedtime, lvupNeedtime - lefttime);

                            // Parts listed in the free-level map speed up for free while their
                            // level is at or below the mapped level; parts not listed get level 0,
                            // so only the cost rules apply.
                            Dictionary<string, int> allDatas = DataAccessor.instance.configGetData().dtcGetLevelUpFreeMap();
                            string[] curmaplist = new string[allDatas.Count];
                            allDatas.Keys.CopyTo(curmaplist, 0);
                            int speedmaxlv = 0;
                            for (int i = 0; i < curmaplist.Length; i++)
                            {
                                if (equipPart.id == curmaplist[i])
                                {
                                    speedmaxlv = allDatas[curmaplist[i]];
                                    break;
                                }
                            }

                            // The cost is never below 0 and drops to 0 once the remaining time is
                            // within the free threshold.
                            int needDDS = Mathf.Max(0, HelperUtils.hlpGetEquipSpeedCost(equipPart.id, (int)lefttime));
                            if (leftimefreelua > 0
                                && (int)lefttime <= leftimefreelua
                                && needDDS > 0)
                            {
                                needDDS = 0;
                            }

                            // For example a cost of 30 at level 3 with a free level of 5 shows the
                            // free label and sets the cost to 0.
                            if (needDDS > 0 && equipPart.lv > speedmaxlv)
                            {
                                QuickLvUpCostIcon.SetActive(true);
                                QuickLvUpCostText.gameObject.SetActive(true);
                                QuickLvUpCostFreeText.gameObject.SetActive(false);
                                QuickLvUpCostText.text = needDDS.ToString();
                                needUseDDCount = needDDS;
                            }
                            else
                            {
                                isLvUpFree = true;
                                QuickLvUpCostIcon.SetActive(false);
                                QuickLvUpCostText.gameObject.SetActive(false);
                                QuickLvUpCostFreeText.gameObject.SetActive(true);
                                QuickLvUpCostFreeText.text = Localization.Get("ui_levelup_free");
                                needUseDDCount = 0;
                            }

                            lvupingName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPartLvName(equipPart.id, equipPart.lv, configlvstep));
                        }
                        else
                        {
                            needUseDDCount = 0;
                            if (curequippartId == curLvUpingequippartId)
                            {
                                LvUpPart.SetActive(false);
                                LvUpPartBtn.SetActive(false);
                                LvUpIng.SetActive(false);
                                LvUpIngBtn.SetActive(false);
                                LvUpOver.SetActive(true);
                                LvUpOverBtn.SetActive(true);
                                lvupOverName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPartLvName(equipPart.id, equipPart.lv, configlvstep));
                                MaxLv.SetActive(false);
                                MaxLvBtn.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        // Countdown over: the Lua UI is returned, the done panel shown and the
                        // tutorial points at the done button if it targets this part.
                        if (luaCacheObj != null)
                        {
                            ObjectCachePool.instance.Store<LuaUICacheObject>(luaCacheObj, false);
                            luaCacheObj = null;
                        }

                        needUseDDCount = 0;
                        LvUpPart.SetActive(false);
                        LvUpPartBtn.SetActive(false);
                        LvUpIng.SetActive(false);
                        LvUpIngBtn.SetActive(false);
                        LvUpOver.SetActive(true);
                        LvUpOverBtn.SetActive(true);

                        if (TurManger.instance.GetCurTutorialID() == (int)TUR_KEY.tutorial_lvupitem)
                        {
                            if (string.IsNullOrEmpty(tutorialEquippartno) || tutorialEquippartno == equipPart.id)
                            {
                                turLved();
                                tmpTurId += 1;
                            }
                        }
                        lvupOverName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPartLvName(equipPart.id, equipPart.lv, configlvstep));
                        MaxLv.SetActive(false);
                        MaxLvBtn.SetActive(false);
                    }
                }
                //未开始升级
                else if (equipPart.uptime == 0)
                {
                    // An uptime of exactly 0 shows the done panel with the level name.
                    LvUpPart.SetActive(false);
                    LvUpPartBtn.SetActive(false);
                    LvUpIng.SetActive(false);
                    LvUpIngBtn.SetActive(false);
                    LvUpOver.SetActive(true);
                    LvUpOverBtn.SetActive(true);
                    lvupOverName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPartLvName(equipPart.id, equipPart.lv, configlvstep));

                    MaxLv.SetActive(false);
                    MaxLvBtn.SetActive(false);
                }
                else
                {
                    // A negative uptime shows the upgrade panel with its level requirement and
                    // coin cost.
                    bool islvlimit = false;
                    LvUpPart.SetActive(true);
                    LvUpPartBtn.SetActive(true);
                    LvUpIng.SetActive(false);
                    LvUpIngBtn.SetActive(false);
                    LvUpOver.SetActive(false);
                    LvUpOverBtn.SetActive(false);
                    MaxLv.SetActive(false);
                    MaxLvBtn.SetActive(false);

                    // The tutorial highlights the upgrade button only for its chosen part, or for
                    // any part when none was chosen.
                    if (TurManger.instance.GetCurTutorialID() == (int)TUR_KEY.tutorial_lvupitem)
                    {
                        if (string.IsNullOrEmpty(tutorialEquippartno) || tutorialEquippartno == equipPart.id)
                        {
                            turLv();
                            tmpTurId += 1;
                        }
                    }

                    // Requirement and time tables are read at index level - 1 without a cap, so
                    // they need at least as many entries as the part's level.
                    int lvupsl = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvupsl[equipPart.lv - 1]);
                    int needTime = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvuptime[equipPart.lv - 1]);
                    // When the player's level is below the requirement, the limit text shows the
                    // required level and the upgrade button is hidden.
                    if (lvupsl > Player.instance.user.lv)
                    {
                        lvupLVlimitobj.SetActive(true);
                        lvupLVlimitText.text = string.Format(Localization.Get("ui_equippart_lvup_lvlimit"), lvupsl);
                        islvlimit = true;
                    }
                    else
                    {
                        lvupLVlimitobj.SetActive(false);
                    }
                    // The step time is computed the same way as for a running upgrade, so the
                    // slider matches once the upgrade starts.
                    curselectlvstepidx = Mathf.Min(equipPart.lv - 1, DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvuptime.Length - 1);
                    lvupNeedtime = HelperUtils.hlpObjectToFloat(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvuptime[curselectlvstepidx]);
                    lvupNeedtime = (1.0f - HelperUtils.GetLevelUpBetweenTimeReducePercent()) * lvupNeedtime;
                    // The coin cost index is level - 1, capped at the last entry of the lvup
                    // table.
                    curselectlvstepidx = Mathf.Min(equipPart.lv - 1, DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart.id).lvup.Length - 1);
                    long needUseCoin = HelperUtils.hlpGetEquipUpCost(equipPart.id, curselectlvstepidx);
                    lvupCoinLimitText.text = needUseCoin.ToString();
                    lvuplimitName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPartLvName(equipPart.id, equipPart.lv, configlvstep));
                    needUseCoinCount = needUseCoin;
                    // Even when the button is shown its text object stays hidden.
                    if (islvlimit)
                    {
                        lvupButton.gameObject.SetActive(false);
                        lvupButtonText.gameObject.SetActive(false);
                    }
                    else
                    {
                        lvupButton.gameObject.SetActive(true);
                        lvupButton.interactable = true;
                        lvupButtonText.text = Localization.Get("ui_button_lvup");
                        lvupButtonText.gameObject.SetActive(false);
                    }

                }
            }

            // TimeList gets every recorded uptime in ascending order; for example uptimes -1, 0
            // and 500 give [-1, 0, 500].
            TimeList.Clear();
            List<KeyValuePair<string, int>> _sftimeMaps = new List<KeyValuePair<string, int>>();
            string[] partcurmaplist = new string[parttimemaps.Count];
            parttimemaps.Keys.CopyTo(partcurmaplist, 0);
            for (int i = 0; i < partcurmaplist.Length; i++)
            {
                _sftimeMaps.Add(new KeyValuePair<string, int>(partcurmaplist[i],parttimemaps[partcurmaplist[i]] ));
            }

            _sftimeMaps.Sort(delegate (KeyValuePair<string, int> left, KeyValuePair<string, int> right)
            {
                if (left.Value> right.Value)
                    return 1;
                if (left.Value < right.Value)
                    return -1;
                return 0;
            });

            for(int i = 0; i < _sftimeMaps.Count; i++)
            {
                TimeList.Add(_sftimeMaps[i].Value);
            }

            // The coroutine is needed only if some part's end time is still after server time.
            bool istiming = false;
            for (int i = 0; i < TimeList.Count; i++)
            {//最小秒数大于0 并且等于min（最大正数，0），然后才开始经行秒数递减；
                if (TimeList[i] * 1000L - Player.instance.plyGetCurSeverTime() > 0)
                {//说明有正在升级部件
                    istiming = true;
                    break;
                }
            }
            // The watch index and redraw target are set even when no countdown is running.
            curmintimeidx = 0;
            equipPart_ = equipPart;
            if (!istiming)
            {
                return;
            }

            // Stopped by name first, so at most one ReduceTime runs; it is started only while the
            // object is active, since Unity cannot start a coroutine on an inactive object.
            StopCoroutine("ReduceTime");
            if (isStarReduceTime)
            {
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine("ReduceTime");
                }
            }
            else
            {
                isStarReduceTime = true;
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine("ReduceTime");
                }
            }
        }
    }
    void OnDestroy()
    {
        // Returns the Lua UI to the pool if close did not already.
        if (luaCacheObj != null)
        {
            ObjectCachePool.instance.Store<LuaUICacheObject>(luaCacheObj, false);
            luaCacheObj = null;
        }

    }

    public void turLv()
    {
        // Masks everything but the upgrade button and adds a notice 90 units above it and a hand
        // 50 units above it.
        isCanTur = true;
        TurManger.instance.DestoryNotice();
        TurManger.instance.DestoryALLHand();
        TurManger.instance.MaskBackground(lvupButton.gameObject, true, false, true, false, null);
        TurManger.instance.CreateTurNotice(lvupButton.transform, new Vector3(0.0f, 90.0f, 0.0f), null, false, true, turIdxId, 4, 5);
        TurManger.instance.CreateTurNoticeHand(lvupButton.transform, new Vector3(0.0f, 50.0f, 0.0f));
    }

    public void turLved()
    {
        // For the done button only a hand is added, no notice.
        isCanTur = true;
        TurManger.instance.DestoryNotice();
        TurManger.instance.DestoryALLHand();
        TurManger.instance.MaskBackground(lvupedButton.gameObject, true, false, true, false, null);
        TurManger.instance.CreateTurNoticeHand(lvupedButton.transform, new Vector3(0.0f, 50.0f, 0.0f));
    }

    public void turLvupIng()
    {
        // This step increments the counter itself, while callers of turLv and turLved increment
        // after the call.
        tmpTurId += 1;
        isCanTur = true;
        TurManger.instance.DestoryNotice();
        TurManger.instance.DestoryALLHand();
        TurManger.instance.MaskBackground(lvupingButton.gameObject, true, false, true, false, null);
        TurManger.instance.CreateTurNotice(lvupingButton.transform, new Vector3(0.0f, 90.0f, 0.0f), null, false, true, turIdxId, 5, 6);
        TurManger.instance.CreateTurNoticeHand(lvupingButton.transform, new Vector3(0.0f, 50.0f, 0.0f));
    }


    IEnumerator ReduceTime()
    {
        // Walks TimeList in ascending order: negative entries are skipped on the next frame, a
        // future end time redraws every half second, and a passed one redraws, broadcasts
        // EVT_EQUIP_PART_TIME_OVER and moves on. With [-1, 0, T] it skips -1, reports 0 as over,
        // then counts down to T and stops.
        while (isStarReduceTime)
        {//说明必须要一个部件升级完成后，从新刷新文本
            //TimeList[curmintimeidx] 这个可能 为-1，是正在升级一个刚好停止了
            float curlefttime = (TimeList[curmintimeidx] * 1000L - Player.instance.plyGetCurSeverTime()) / 1000.0f;

            // Negative entries mark parts that are not counting down; reaching the last entry this
            // way stops the loop after one final redraw.
            if (TimeList[curmintimeidx] < 0)
            {
                //非法值
                if (curmintimeidx < TimeList.Count - 1)
                {
                    curmintimeidx += 1;
                    isStarReduceTime = true;
                    yield return null;
                }
                else
                {
                    //ui上显示当前零
                    UpdateReducetimeText();
                    isStarReduceTime = false;
                    yield return null;//停止协程
                }
            }
            else if (curlefttime > 0)
            {
                // The redraw always uses equipPart_, the shown part, whichever entry is being
                // waited on.
                UpdateReducetimeText();
                isStarReduceTime = true;
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                // Other listeners are told a countdown ended; the loop stops after the last entry.
                UpdateReducetimeText();
                Messenger.Broadcast(GameEvents.EVT_EQUIP_PART_TIME_OVER.ToString());
                if (curmintimeidx < TimeList.Count - 1)
                {
                    curmintimeidx += 1;
                    isStarReduceTime = true;
                    yield return new WaitForSeconds(0.5f);
                }
                else
                {
                    isStarReduceTime = false;
                    yield return null;//停止协程
                }
            }
        }
        yield return null;
    }

    void UpdateReducetimeText()
    {
        // Only a part below max level with a positive uptime is redrawn.
        if (equipPart_ != null
            && equipPart_.lv < HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(equipPart_.id).maxlv[curEquip.star - 1])
            && equipPart_.uptime > 0)
        {
            lefttime = (equipPart_.uptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000.0f;

            // Same round-up of a partial second as in refreshLvupPart.
            if (((equipPart_.uptime * 1000L - Player.instance.plyGetCurSeverTime()) % 1000f) > 0)
            {
                lefttime = (equipPart_.uptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000.0f + 1;
            }

            if (lefttime > 0)
            {
                LvUpIngTimeText.text = HelperUtils.hlpGetCountDownTimeStringHMS((int)lefttime);

                // Once free, the label stays free without the cost being recomputed.
                if (isLvUpFree)
                {
                    QuickLvUpCostIcon.SetActive(false);
                    QuickLvUpCostText.gameObject.SetActive(false);
                    QuickLvUpCostFreeText.gameObject.SetActive(true);
                    QuickLvUpCostFreeText.text = Localization.Get("ui_levelup_free");
                    needUseDDCount = 0;
                }
                else
                {
                    QuickLvUpCostIcon.SetActive(true);
                    QuickLvUpCostText.gameObject.SetActive(true);
                    QuickLvUpCostFreeText.gameObject.SetActive(false);

                    // Recomputes the cost for the remaining seconds and switches to free when it
                    // reaches 0 or the remaining time is within the Lua free threshold.
                    int needDDS = HelperUtils.hlpGetEquipSpeedCost(equipPart_.id, (int)lefttime);
                    if (leftimefreelua > 0
                        && (int)lefttime <= leftimefreelua
                        && needDDS > 0)
                    {
                        needDDS = 0;
                    }
                    if (needDDS > 0)
                    {
                        isLvUpFree = false;
                        QuickLvUpCostText.text = needDDS.ToString();
                        needUseDDCount = needDDS;
                    }
                    else
                    {
                        isLvUpFree = true;
                        QuickLvUpCostIcon.SetActive(false);
                        QuickLvUpCostText.gameObject.SetActive(false);
                        QuickLvUpCostFreeText.gameObject.SetActive(true);
                        QuickLvUpCostFreeText.text = Localization.Get("ui_levelup_free");
                        needUseDDCount = 0;
                    }
                }
            }
            else
            {
                // Countdown over: if the shown part is the one that was upgrading, the done panel
                // replaces the upgrading panel and the tutorial hand moves to the done button.
                needUseDDCount = 0;
                if (curequippartId == curLvUpingequippartId)
                {
                    LvUpPart.SetActive(false);
                    LvUpPartBtn.SetActive(false);
                    LvUpIng.SetActive(false);
                    LvUpIngBtn.SetActive(false);
                    LvUpOver.SetActive(true);
                    LvUpOverBtn.SetActive(true);
                    lvupOverName.text = Localization.Get(DataAccessor.instance.eqpPartGetData().eqpGetEquipPartLvName(equipPart_.id, equipPart_.lv, configlvstep));
                    if (TurManger.instance.GetCurTutorialID() == (int)TUR_KEY.tutorial_lvupitem)
                    {
                        if (string.IsNullOrEmpty(tutorialEquippartno) || tutorialEquippartno == curequippartId)
                        {
                            TurManger.instance.MaskBackground(lvupedButton.gameObject, true, false, true, false, null);
                            TurManger.instance.CreateTurNoticeHand(lvupedButton.transform, new Vector3(0.0f, 50.0f, 0.0f));
                            tmpTurId += 1;
                        }
                    }

                    MaxLv.SetActive(false);
                    MaxLvBtn.SetActive(false);
                }
            }
        }
    }

    void _RefreshLvUpIcons(ItemPanel curitempanel,int curlv,int maxlv)
    {
        // Draws configlvstep dots, filling ((curlv - 1) mod configlvstep) + 1 of them: with a step
        // of 5, level 7 fills 2 and level 10 fills 5.
        List<bool> lvList = new List<bool>();

        for (int i = 0; i < configlvstep; i++)
        {
            if (i <= (curlv - 1) % configlvstep)
            {
                // At a step boundary below max level every dot is empty at once, or full while
                // waiting after a level rise and cleared later.
                if (curlv % configlvstep == 0 && curlv < maxlv)
                {
                    if (!isneedwaithidlvupicon)
                        lvList.Add(false);
                    else
                    {
                        lvList.Add(true);
                    }
                }
                else
                {
                    lvList.Add(true);
                }
            }
            else
            {
                lvList.Add(false);
            }
        }

        curitempanel.itpRefreshItem(lvList, "Prefab/UI/Panel/LvItem");

        // At a step boundary below max level the dots are cleared either after waittime (while
        // waiting) or right away, with any pending delayed clear stopped first.
        if (curlv % configlvstep == 0 && curlv < maxlv)
        {
            if (isneedwaithidlvupicon)
            {
                StopCoroutine("shownextlvicon");
                if (gameObject.activeInHierarchy)
                    StartCoroutine("shownextlvicon");
            }
            else
            {
                StopCoroutine("shownextlvicon");
                _shownextlviconMethod();
            }
        }
    }

    void _shownextlviconMethod()
    {
        // One empty dot per step position, starting the next step.
        List<bool> tmplvList = new List<bool>();
        for (int i = 0; i < configlvstep; i++)
        {
            tmplvList.Add(false);
        }
        lvupItems.itpRefreshItem(tmplvList, "Prefab/UI/Panel/LvItem");
    }

    IEnumerator shownextlvicon()
    {
        // The delay lets the full row stay visible after a level rise before it clears.
        yield return new WaitForSeconds(waittime);
        _shownextlviconMethod();
    }

    //升级按钮回调
    public void ClickLvUpBtn()
    {
        // Tutorial hands are removed on any press.
        TurManger.instance.DestoryALLHand();

        // When the concurrent-upgrade limit is reached, the window for the part already upgrading
        // opens instead of a new upgrade.
        if (Lvupingequippartno != null
            && Lvupingequipid != null
            && noEquipPartcanLvUping)
        {
            UIManager.UIMShowWindow("OtherEquipLvUpingWindow", new Dictionary<string, object> { { "equipid", Lvupingequipid }, { "equippartno", Lvupingequippartno }, { "equiplvupfree", isLvUpFree } });
        }
        else
        {
            // The request is sent only after a coin cost has been computed; hlpBuyCoinLimit runs
            // the callback with a part request, or a whole-equip request when no part is set.
            if (needUseCoinCount >= 0)
            {
                HelperUtils.hlpBuyCoinLimit(needUseCoinCount, () =>
                {
                    if (equipPartId != null)
                    {
                        Player.instance.eqcHandle.eqphEquipPartLvUpRequest(curEquip.id, equipPartId);
                    }
                    else
                    {
                        Player.instance.eqcHandle.eqphEquipLvUpRequest(curEquip.id);
                    }
                }, isTur);
            }
        }
    }

    public void QuickLvUp()
    {
        // Speed-up is sent through hlpBuyDDLimit with the current cost, which is 0 when free; the
        // callback also plays the level-up effect and sound.
        if (needUseDDCount >= 0)
        {
            HelperUtils.hlpBuyDDLimit(needUseDDCount, () =>
            {
                if (equipPartId != null)
                {
                    Player.instance.eqcHandle.eqphEquipPartLvSpeedRequest(curEquip.id, equipPartId);
                }
                else
                {
                    Player.instance.eqcHandle.eqphEquipLvSpeedRequest(curEquip.id);
                }

                //播放特效
                uilvupeffectObj.SetActive(true);
                uilvupeffectObj.GetComponent<ParticleSystem>().Play(true);
                HelperUtils.playUISound("ui_user_lvup");
            }, isTur);
        }
    }

    //确认立即升级
    public void MakeSureLvUp()
    {
        // Sends the speed-up request directly, with no cost check.
        if (equipPartId != null)
        {
            Player.instance.eqcHandle.eqphEquipPartLvSpeedRequest(curEquip.id, equipPartId);
        }
        else
        {
            Player.instance.eqcHandle.eqphEquipLvSpeedRequest(curEquip.id);
        }
    }

    void UpdateFreeTimeLua()
    {
        // The free speed-up threshold is read from Lua.
        leftimefreelua = Util.CallMethodPRet<int>("GameSetting.GetEquipSpeedUpFreeTime");
    }

    long GetNewFightCount()
    {
        //载具1个
        long newfightcount = 0;
        // Combat power is the sum for the chassis and the turret of the pair.
        newfightcount += HelperUtils.hlpGetTankAttackCount(refreshequips[0]);
        //武器2个
        newfightcount += HelperUtils.hlpGetTankAttackCount(refreshequips[1]);

        return newfightcount;
    }

	void OpencloseTank()
	{
		// Asks for confirmation and opens DeviceBodyMaxWindow only if it is confirmed.
		UIManager.UIMShowInformWindow("you has unlock new tank do you want to buy", Localization.Get("ui_makesure", false),()=>{
			UIManager.UIMShowWindow ("DeviceBodyMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true);
		},true);

	}

    //关闭界面
    public void CloseBtn()
    {
        // Clears tutorial visuals and ends equip try-on before closing.
        HelperUtils.hlpPlyCloseBtnSound();
        TurManger.instance.DestoryNotice();
        TurManger.instance.DestoryALLHand();
        TurManger.instance.DestoryLastCanvas(false);
        TurManger.instance.disEnableMask();
        Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString());
        GameObject tmpgb = UIManager.UIMGetCurrentTopUI(true);
        // Closes only when this window is the top UI, resetting the camera focus with a null part
        // and zero zoom first.
        if (tmpgb != null && tmpgb.name == name)
        {
            Messenger.Broadcast<string, float>(GameEvents.EVT_FOUCE_TANK_PART_CHANGE.ToString(), null, 0f);
            UIManager.UIMCloseWindow(windowName);
        }
    }
}
