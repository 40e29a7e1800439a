/*
 * Drives the main garage screen. On open it subscribes to player, equipment, chat, legion, quest
 * and activity events, then reads current values from Player.instance and DataAccessor into the
 * header labels, power pips, driver slots and notice badges, and starts enterScene to run the
 * login checks and either the tutorial or the popup chain. Most button handlers play a sound and
 * go through OpenMaxWindow, which runs the opening callback and then plays the ShowMaxWindow
 * animation; justHidden and justShow handle leaving and returning to the panel. CheckTur,
 * CheckTurUpdate and showSign each pick, in a fixed priority order, at most one tutorial step or
 * popup per call. close removes the listeners open adds, and the static windowReady is true only
 * between the end of enterScene and the next close or destroy.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Overrides Window's open, close, justShow and justHidden, and each override calls the base
/// version.
/// </summary>
public class GaragePanel : Window
{
    private Transform curCameraTrans;
    private Transform tankTrans;
    public Vector3 maxDragAngle;
    public Vector3 minDragAngle;
    public Text UserNameLabel;
    public Text UserLvLabel;
    public Text UserLvCount;
    public Text DDLabel;
    public Text DollorLabel;
    public Image UserLvImg;
    public Image UserContry;
    public ItemPanel BuffItempanel;
    public Text MorePowersText;
    public GameObject PowerParent;
    public Slider UserExp;
    public List<GameObject> BottomMoves;
    public GameObject nmObj;
    public GameObject fnobj;
    public GameObject neObj;
    public GameObject nshObj;
    public GameObject sgnobj;
    public Image neqlvImage;
    public GameObject neqlvOver;
    public GameObject neqlving;
    public GameObject neqlvUp;
    public GameObject nrObj;
    public GameObject nleObj;
    public GameObject naObj;
    public Sprite BottomLockSprite;
    public Sprite BottomNullSprite;
    public Image[] BottomDriverList;
    public Image[] BottomDriverLockList;
    public Image[] BottomDriverBgList;
    public GameObject DriverPart;
    public Image legionIconImg;
    public Image legionIconImgBig;
    public Sprite legionDefaultIconSprite;
    public GameObject chat1Obj;
    public GameObject chat2Obj;
    public ChatItem showChatTx;
    public ChatItem showChat2Tx;
    public GameObject ShowTx;
    public ChatChildItem showChatTx2;
    public ChatChildItem showChat2Tx2;
    public Image VipObj;
    public Text VipText;
    public Text Nextlv;
    public Sprite DefaultCentBg;
    public Sprite ColorCentBg;
    public Material HightLightMaterial;
    /// <summary>
    /// These arrays are indexed by driver slot order; driverLvUpUpdate switches off every entry in
    /// all four before turning some back on.
    /// </summary>
    public GameObject[] DriverUpNoticesByOrder;
    public GameObject[] DriverLvUpNoticesByOrder;
    public GameObject[] DriverLvUpingNoticesByOrder;
    public GameObject[] DriverLvUpedNoticesByOrder;
    public GameObject[] PartUpNoticesByOrder;
    private bool istryingequip_ = false;
    private Callback openMaxWindowMethod;
    private bool isCurTur = false;
    private string deviceType;
    /// <summary>
    /// Per-accessory user-level and VIP-level limits, read from config in open.
    /// </summary>
    private int[] PartLimitLv;
    private int[] PartLimitVip;
    /// <summary>
    /// Timer handle where 0 means none; close pops the timer and zeroes the handle only when it is
    /// non-zero.
    /// </summary>
    private uint checkTimerId;
    public Transform battleBtnTrans;
    public Transform technologyBtnTrans;
    public Transform driverBtnTrans;
    public Transform deviceBtnTrans;
    public Transform rankBtnTrans;
    public Transform mailBtnTrans;
    public Transform setBtnTrans;
    public GameObject LinkFBPart;
    public GameObject LInkRewardIcon;
    public GameObject LinkRewardObj;
    public Text LInkRewardCount;
    public GameObject OutFBPart;
    public Text pointtime;
    public GameObject pointtimeBg;
    public Image pointicon;
    public Text pointname;
    public Animator pointAnimat;
    public GameObject pointobj;
    public Image activeMatchIcon;
    public Text activeMatchTime;
    public GameObject activeMatchTimeobj;
    public GameObject activeMatchisonobj;
    public Text activeMatchName;
    public Image activematchnoticeicon;
    public GameObject activeMatchObj;
    public Animator activeMatchAnimat;
    public GameObject LvUpingWaitingAnimatObj;
    public GameObject uiShowTankSupperObj;
    public GameObject uiShowTankDefaultObj;
    public GameObject fbShareBtnObj;
    public GameObject fbShareRewardObj;
    public Text fbShareRewardCount;
    public Image fbShareRewardIcon;
    public Toggle tankpreviewToggle;
    public GameObject showtextNoticeObj;
    public Image skinBg;

    public struct activepointinfo
    {
        public string activeno;
        public string activename;
        public string activeicon;
        public int activelefttime;
        public int activeendtime;
        public Callback method;

    }

    /// <summary>
    /// One-shot tutorial flags. Each is set when a tutorial step points at a button and is passed
    /// as the tutorial argument when that button's window opens, then cleared, so only the first
    /// opening after the step runs in tutorial mode.
    /// </summary>
    private bool canTurRank = false;
    private bool canTurDevice = false;
    private bool canTurDriver = false;
    private bool canTurLvUp = false;

    public enum GpCameraState
    {
        CS_STATE_LOOK_TANK = 1,
    }

    private string curWindowName = "null";
    private string lastTur = string.Empty;

    /// <summary>
    /// Static, so it is shared by all instances. It becomes true only at the end of enterScene and
    /// goes back to false in close and OnDestroy.
    /// </summary>
    public static bool windowReady = false;

    /// <summary>
    /// Seconds MaxWindowShowHidObjs waits before checking whether any window is still on top.
    /// </summary>
    private float ShowMaxHidObjTime = 0.3f;
    private long checkTime = 5000;
    private List<string> deviceTypeList = new List<string>();
    private GpCameraState curCameraState = GpCameraState.CS_STATE_LOOK_TANK;

    private int maxactivetime;
    private int curpointdataindx;
    private Callback pointmethod;
    private string fbquestid;
    private bool hasMatchOpen;
    public Text victoryChestProcessObj;
    public Transform victoryChestHightLightImg;
    public Slider victoryChestProcessSlider;
    public GameObject victoryChestProcessPart;
    public GameObject victoryChestFinishedPart;
    public GameObject LocklegionPart;
    private TweenVector3 scaleTw;
    private MTweenRunner<TweenVector3> chestBoxAnimation = new MTweenRunner<TweenVector3>();
    private bool ishidstate;
    private string _LastOpenSmallWindowName;
    private bool uiRankEffect;
    private int OverPointCount;
    private bool IsOpenChat;

    /// <summary>
    /// Sets the window level, then loads each Lua controller only when its cache object is assigned
    /// and a LuaManager was found.
    /// </summary>
    private void Awake()
    {

        // justHidden treats a window about to open with WindowLevel 25 specially; this panel
        // itself sits at 35.
        WindowLevel = 35;

        LuaFramework.LuaManager luaMgr = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaManager");
        if (luapart != null && luaMgr != null)
        {
            luaMgr.Require("Controller.GaragePart");
        }

        if (boxluapart != null && luaMgr != null)
        {
            luaMgr.Require("Controller.BoxLua");
        }

    }

    /// <summary>
    /// Unity calls Start once, after Awake and before this object's first frame update.
    /// </summary>
    private void Start()
    {
        GameAtlas.AtlasManager.instance.atlRebuild();
    }

    /// <summary>
    /// Every AddListener below has a matching RemoveListener in close. A handler added here without
    /// its removal there stays subscribed after the panel closes, and because open runs again on
    /// each reopen, it would then be called twice.
    /// </summary>
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);

        // This legion event key has two handlers, this one and showTextNoticeLegionEevent further
        // down, so both run for each legion event.
        Messenger.AddListener(GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString(), UpdateChatLegion);
        // The ECC event carries the amount changed, the currency type and a delay in seconds;
        // EconomicNotice uses all three to animate the gain or loss.
        Messenger.AddListener<long, string, float>(GameEvents.EVT_PLY_ECC_UPDATE.ToString(), msgPlayerECCChanged);
        // The coin and DD events both go to msgPlayerMoneyChanged, which ignores the amount and
        // rereads both balances.
        Messenger.AddListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), msgPlayerMoneyChanged);
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), msgEquipUpdate);
        Messenger.AddListener(GameEvents.EVT_SOCIAL_INVITE.ToString(), RefreshFbReward);
        Messenger.AddListener(GameEvents.EVT_PLAYER_PD_UPDATE_START.ToString(), msgTankPDUpdateStart);
        Messenger.AddListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), msgTankPDUpdateFinish);
        Messenger.AddListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), msgPlayerNameChanged);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), msgPlayerMoneyChanged);
        Messenger.AddListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), msgPlayerPowerChanged);
        Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(), buffRefresh);
        Messenger.AddListener(GameEvents.EVT_WINDOW_EQUIP_CLOSE.ToString(), equipwindowclose);
        Messenger.AddListener(GameEvents.EVT_GARAGE_EQUIPITEM_OUT.ToString(), EquipItemOut);
        Messenger.AddListener(GameEvents.EVT_DRV_UPDATE.ToString(), driverUpdate);
        Messenger.AddListener(GameEvents.EVT_CHAT_UPDATE_WORLD.ToString(), UpdateChatWorld);
        Messenger.AddListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), VipUpdate);
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), _openOtherWindow);
        Messenger.AddListener(GameEvents.EVT_QUEST_UPDATE.ToString(), QuestRefresh);
        Messenger.AddListener(GameEvents.EVT_USER_SCORE_UPDATE.ToString(), msgPlayerLevelChanged);
        Messenger.AddListener(GameEvents.EVT_USER_LV_UPDATE.ToString(), msgUserLvUpdate);
        Messenger.AddListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), msgSocialLogin);
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FB_LOGOUT.ToString(), msgSocialLogout);
        Messenger.AddListener<bool>(GameEvents.EVT_GP_PLY_SHOWANI.ToString(), UpdateTankPreviewToggle);
        Messenger.AddListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT.ToString(), NewSysNotice_);
        Messenger.AddListener(GameEvents.EVT_NEW_SYSNOTICE_BROADCASE.ToString(), CheckUpdate);
        Messenger.AddListener(GameEvents.EVT_CURLEGION_UPDATE.ToString(), LegionIconChange);
        Messenger.AddListener<string>(GameEvents.EVT_TIME_NOTICE_EQUIP_LVUP_OVER.ToString(), LvUpOverNotice);
        Messenger.AddListener(GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString(), showTextNoticeLegionEevent);
        Messenger.AddListener<string>(GameEvents.EVT_TIME_NOTICE_DRIVER_LVUP_OVER.ToString(), driverLvUpUpdate);
        Messenger.AddListener<long>(GameEvents.EVT_CHAT_UPDATE_PTP.ToString(), chatNotice);
        Messenger.AddListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
        Messenger.AddListener<bool>(GameEvents.EVT_LEGIN_NOTICE.ToString(), legionNotice);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), activeupdate);

        // Requests purchase data for the player's current country; the panel does not wait for the
        // reply.
        ChannelManager.requestIAPData(GameManager.instance.getCurCountry());
        // When this package config flag equals 1, the share button is hidden before any other part
        // of the screen is set up.
        if(TankLoader.instance.ptConfig.reviewstate == 1)
        {
            fbShareBtnObj.SetActive(false);
        }
        // The flag sprite arrives through a callback. The null check stops the callback from
        // writing to the image if the panel has been destroyed before it fires.
        TankUtils.tkuLoadFlag(Player.instance.user.country, delegate (Sprite arg1)
        {
            if (UserContry == null)
            {
                return;
            }
            UserContry.sprite = arg1;
        });
        // These config values must be read before the refresh calls below. RefreshFbReward uses
        // fbquestid, and msgUserLvUpdate calls UpdateLockLegionPart, which compares against
        // locklegionlv.
        fbquestid = DataAccessor.instance.configGetData().GetConfigInfo("fb.share.quest.id").configValue;
        PartLimitLv = DataAccessor.instance.configGetData().dtcGetAccessoryUserlvLimit();
        PartLimitVip = DataAccessor.instance.configGetData().dtcGetAccessoryViplvLimit();
        locklegionlv = DataAccessor.instance.configGetData().dtcGetLockLegionUserLv();
        
        LegionIconChange();

        // A player who is already in a team must not get the over-time window; justShow applies
        // the same rule both ways.
        if (!string.IsNullOrEmpty(Player.instance.user.team))
        {
            Player.instance.canshowovertimewindow = false;
        }

        TimeNotice.instance.InitData();

        // May send a leave-team request and, for IsGoGar 2 or 3, open the level-up or driver
        // window at once.
        CheckExistTeam();
        SwtichChat();

        showTextNoticeLegionEevent();

        // The refresh handlers read current values from Player.instance rather than from an event
        // payload, so calling them directly with neutral arguments, such as 0 for the money
        // change, brings the whole header up to date.
        msgPlayerLevelChanged();

        msgUserLvUpdate();

        msgPlayerMoneyChanged(0);

        msgPlayerNameChanged();

        msgPlayerPowerChanged();
        skinUpdate();

        buffRefresh();
        driverUpdate();
        UpdateChatWorld();
        FBUIUpdate();
        // Restores the default or super-weapon tank view last chosen with OnCommonWeapon or
        // OnSupperWeapon.
        refreshSupperWeapon(SettingUtil.curShowSWeaponShopno);
        // Unity does not start a coroutine on an inactive GameObject, so the start is guarded.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine("CheckUpdate");
        }
        VipUpdate();
        RefreshFbReward();

        BoxUpdate();

        // Login, tutorial and popups run in enterScene after a delay, so the synchronous refreshes
        // above and below finish first.
        StartCoroutine(enterScene());

        CheckUpdate();

        turntablerefresh();
        chatNotice(0);
    }

    #region chat
    /// <summary>
    /// Starts at 0, which differs from both chat types 99 and 100, so the first SwtichChat call
    /// with either type applies it.
    /// </summary>
    public int lastChatType = 0;

    /// <summary>
    /// Does nothing when the chat type has not changed since the last call. Otherwise it shows
    /// exactly one of the two chat strips and fills it; any type other than 100 or 99 changes no
    /// strip but is still recorded.
    /// </summary>
    public void SwtichChat()
    {
        if (lastChatType == Player.instance.chatHandle.chatType)
        {
            return;
        }
        switch (Player.instance.chatHandle.chatType)
        {
            //世界
            case 100:
                chat1Obj.SetActive(true);
                chat2Obj.SetActive(false);
                UpdateChatWorld();
                break;
            //军团
            case 99:
                chat1Obj.SetActive(false);
                chat2Obj.SetActive(true);
                UpdateChatLegion();
                break;
        }
        lastChatType = Player.instance.chatHandle.chatType;
    }

    public void skinUpdate()
    {
        Player.instance.skinHandle.skinImageUpdate(skinBg, null, false);
    }
    #endregion

    /// <summary>
    /// Decides, in a fixed order, whether the player should leave a team left over from earlier.
    /// The checks are: a guided tutorial, join flag 1, IsGoGar 1 to 3, then the cost, count and
    /// time rules of the last room. Every rule that fires sends a leave request and returns, so at
    /// most one applies. Only when none fires is the team asked to check whether it still exists.
    /// </summary>
    public void CheckExistTeam()
    {
        bool isGuided = TurManger.instance.getLastTutorialGUID() != 0 && !TurManger.instance.isIgnoreTutorial();
        if (isGuided)
        {
            Player.instance.teamHandle.sevOutTeamRequest();

            return;
        }

        if (Player.instance.user.join == 1)
        {
            Player.instance.teamHandle.sevOutTeamRequest();
            return;
        }
        if (Player.instance.teamHandle.IsGoGar == 1)
        {
            Player.instance.teamHandle.sevOutTeamRequest();
            return;
        }

        // IsGoGar 2 leaves the team and then opens the level-up window; 3 leaves and opens the
        // driver window on slot 0.
        if (Player.instance.teamHandle.IsGoGar == 2)
        {
            Player.instance.teamHandle.sevOutTeamRequest();
            OpenLvUpWindow();
            return;
        }
        if (Player.instance.teamHandle.IsGoGar == 3)
        {
            Player.instance.teamHandle.sevOutTeamRequest();
            OpenDrivers(0);
            return;
        }

        //进入修理厂踢出的情况
        string lastroomno = Player.instance.roomHandle.lastroomno;
        // An empty last room number skips all room checks and goes straight to the existence
        // check.
        if (!string.IsNullOrEmpty(lastroomno))
        {
            string useCostKye = DataAccessor.instance.roomGetData().dtrGetRoomCostType(lastroomno);
            //判断体力
            if (useCostKye == "power")
            {
                // Example: a room costing 5 power with 3 power left sends a leave request and
                // returns.
                int needPowerCount = DataAccessor.instance.roomGetData().dtrGetRoomCost(lastroomno, Player.instance.teamHandle.roomBigType);
                // 体力不够
                if (needPowerCount > Player.instance.powerHandle.PorGetPower())
                {
                    Player.instance.teamHandle.sevOutTeamRequest();
                    return;
                }
            }
            //判断钻石
            else if (useCostKye == "crystal")
            {
                int needcount = DataAccessor.instance.roomGetData().dtrGetRoomCost(lastroomno, Player.instance.teamHandle.roomBigType);
                //钻石数量不够
                if (needcount > Player.instance.eccHandle.eccGetValue("crystal"))
                {
                    Player.instance.teamHandle.sevOutTeamRequest();
                    return;
                }
            }

            // 一次性房间 次数为0的情况
            if (Player.instance.activeHandle.GetBattleInLimitCountMaps.ContainsKey(lastroomno) &&
                Player.instance.activeHandle.GetBattleInLimitCountMaps[lastroomno] <= 0)
            {
                Player.instance.teamHandle.sevOutTeamRequest();
                return;
            }

            // 时间大于加自动离开队伍
            if (HelperUtils.hlpIsMatchActiveOverTime(lastroomno))
            {
                Player.instance.teamHandle.sevOutTeamRequest();
                return;
            }
        }

        // Reached only when no leave rule above fired.
        Player.instance.teamHandle.IsNeedCheckTeamExist = true;
        Player.instance.teamHandle.TeamExist();
    }

    /// <summary>
    /// Runs the platform and social login checks first, then takes one of two paths. Normal path:
    /// wait 1 second, reset the tutorial, run the popup chain, then broadcast enter-scene. Guided
    /// path: broadcast first, wait 0.5 seconds, then resume the tutorial. windowReady turns true
    /// only after either wait ends, so it stays false for at least half a second after open.
    /// </summary>
    IEnumerator enterScene()
    {
        // Guided means a last tutorial id exists and tutorials are not being ignored;
        // CheckExistTeam uses the same test.
        bool isGuided = TurManger.instance.getLastTutorialGUID() != 0 && !TurManger.instance.isIgnoreTutorial();

        Account.instance.accPlatformLogin(true);
        Player.instance.socHandle.socCheckSocialLogin();

        if (!isGuided)
        {
            yield return new WaitForSeconds(1);
            TurManger.instance.InitTur();
            showSign();
            Messenger.Broadcast(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), false);
        }
        else
        {
            Messenger.Broadcast(GameEvents.EVT_PLAYER_ENTER_SCENE.ToString(), false);
            yield return new WaitForSeconds(0.5f);
            CheckTur();
        }
        SocialManager.instance.somCheckShareRequest();

        windowReady = true;
    }

    /// <summary>
    /// Clears the static flag so a destroyed panel does not leave windowReady true.
    /// </summary>
    public void OnDestroy()
    {
        windowReady = false;
    }

    /// <summary>
    /// Clears windowReady, removes every listener added in open, closes the base window, then stops
    /// the timer and the named coroutines.
    /// </summary>
    public override void close(bool playTween)
    {
        windowReady = false;

        Messenger.RemoveListener(GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString(), UpdateChatLegion);
        Messenger.RemoveListener<long, string, float>(GameEvents.EVT_PLY_ECC_UPDATE.ToString(), msgPlayerECCChanged);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), msgPlayerMoneyChanged);
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_INVITE.ToString(), RefreshFbReward);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), msgEquipUpdate);
        Messenger.RemoveListener(GameEvents.EVT_PLAYER_PD_UPDATE_START.ToString(), msgTankPDUpdateStart);
        Messenger.RemoveListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), msgTankPDUpdateFinish);
        Messenger.RemoveListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), msgPlayerNameChanged);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), msgPlayerMoneyChanged);
        Messenger.RemoveListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), msgPlayerPowerChanged);
        Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), buffRefresh);
        Messenger.RemoveListener(GameEvents.EVT_WINDOW_EQUIP_CLOSE.ToString(), equipwindowclose);
        Messenger.RemoveListener(GameEvents.EVT_GARAGE_EQUIPITEM_OUT.ToString(), EquipItemOut);
        Messenger.RemoveListener(GameEvents.EVT_DRV_UPDATE.ToString(), driverUpdate);
        Messenger.RemoveListener(GameEvents.EVT_CHAT_UPDATE_WORLD.ToString(), UpdateChatWorld);
        Messenger.RemoveListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), VipUpdate);
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), _openOtherWindow);
        Messenger.RemoveListener(GameEvents.EVT_QUEST_UPDATE.ToString(), QuestRefresh);
        Messenger.RemoveListener(GameEvents.EVT_USER_SCORE_UPDATE.ToString(), msgPlayerLevelChanged);
        Messenger.RemoveListener(GameEvents.EVT_USER_LV_UPDATE.ToString(), msgUserLvUpdate);
        Messenger.RemoveListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), msgSocialLogin);
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FB_LOGOUT.ToString(), msgSocialLogout);
        Messenger.RemoveListener<bool>(GameEvents.EVT_GP_PLY_SHOWANI.ToString(), UpdateTankPreviewToggle);
        Messenger.RemoveListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT.ToString(), NewSysNotice_);
        Messenger.RemoveListener(GameEvents.EVT_NEW_SYSNOTICE_BROADCASE.ToString(), CheckUpdate);
        Messenger.RemoveListener(GameEvents.EVT_CURLEGION_UPDATE.ToString(), LegionIconChange);
        Messenger.RemoveListener<string>(GameEvents.EVT_TIME_NOTICE_EQUIP_LVUP_OVER.ToString(), LvUpOverNotice);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString(), showTextNoticeLegionEevent);
        Messenger.RemoveListener<string>(GameEvents.EVT_TIME_NOTICE_DRIVER_LVUP_OVER.ToString(), driverLvUpUpdate);
        Messenger.RemoveListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
        Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_UPDATE_PTP.ToString(), chatNotice);
        Messenger.RemoveListener<bool>(GameEvents.EVT_LEGIN_NOTICE.ToString(), legionNotice);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), activeupdate);


        base.close(playTween);


        // The SDK menu is hidden only when an SDK implementation is active.
        if (LorbeTro.SDKLoader.instance.curActive != null)
        {
            LorbeTro.SDKLoader.instance.curActive.sdkShowMenu(false);
        }

        if (checkTimerId != 0)
        {
            TimerManager.tmmPopTimer(checkTimerId);
            checkTimerId = 0;
        }

        // Recomputes the power regeneration interval in seconds from config; msgPlayerPowerChanged
        // reads the new value the next time it runs.
        powerBetweenTime = int.Parse(DataAccessor.instance.configGetData().GetConfigInfo("power.get.auto").configValue);
        if (HelperUtils.hlpGetPlyVipIsOn())
        {
            // The VIP level picks an entry from the vip.power.reget list, and levels 0 and 1 both
            // map to index 0. Example: interval 300 with an entry of 20 gives 300 - (int)(300 * 20
            // / 100) = 240.
            powerReduceTimeP = float.Parse(HelperUtils.hlpGetStringArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.power.reget").configValue)[Mathf.Max(Player.instance.user.vip - 1, 0)]);
            powerBetweenTime = powerBetweenTime - (int)(powerBetweenTime * powerReduceTimeP / 100);
        }

        // Stops the coroutines started by name in open and turntablerefresh.
        StopCoroutine("CheckUpdate");
        StopCoroutine("runtime");
    }

    /// <summary>
    /// Acts only when a super weapon is the fight item. If the current super equip differs from
    /// that item, the item is set again with true. If there is no super equip, the item is set with
    /// false and the default tank view is restored.
    /// </summary>
    private void msgEquipUpdate()
    {
        string temItem = Player.instance.itmHandle.itmTokenWeaponFightItem();
        string curSuperEquip = Player.instance.eqcHandle.eqcGetCurSuperEquip();

        if (!string.IsNullOrEmpty(temItem))
        {
            string weaponShopno = DataAccessor.instance.shopGetData().datGetItemno(temItem);
            if (!string.IsNullOrEmpty(curSuperEquip))
            {
                if (!curSuperEquip.Equals(temItem))
                {
                    Player.instance.itmHandle.itmSetFightItem(temItem, true);
                }
            }
            else
            {
                Player.instance.itmHandle.itmSetFightItem(temItem, false);
                refreshSupperWeapon(string.Empty);
            }
        }
    }

    /// <summary>
    /// An empty argument selects the default tank view and a non-empty one selects the super-weapon
    /// view. With no fight item, both views are hidden whatever the argument. The super-weapon view
    /// broadcasts EVT_EQP_TRY with the weapon's shop number, and the default view broadcasts
    /// EVT_EQP_TRY_OVER.
    /// </summary>
    private void refreshSupperWeapon(string sweaponShopno)
    {

        string temItem = Player.instance.itmHandle.itmTokenWeaponFightItem();
        bool isShowSupperEquip = !string.IsNullOrEmpty(sweaponShopno);
        if (string.IsNullOrEmpty(Player.instance.itmHandle.itmTokenWeaponFightItem()))
        {
            uiShowTankDefaultObj.SetActive(false);
            uiShowTankSupperObj.SetActive(false);
        }
        else
        {
            uiShowTankDefaultObj.SetActive(!isShowSupperEquip);
            uiShowTankSupperObj.SetActive(isShowSupperEquip);
            if (isShowSupperEquip)
            {
                string curSuperEquip = Player.instance.itmHandle.itmTokenWeaponFightItem();
                if (!string.IsNullOrEmpty(curSuperEquip))
                {
                    string weaponShopno = DataAccessor.instance.shopGetData().datGetItemno(curSuperEquip);
                    Messenger.Broadcast<string>(GameEvents.EVT_EQP_TRY.ToString(), weaponShopno);
                }
            }
            else
            {
                Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString());
            }
        }
    }

    /// <summary>
    /// Runs when the panel is shown again. It resets the camera, resumes the tutorial check,
    /// refreshes badges, chests, the activity timer and the weapon view, and may pop the important
    /// system notice.
    /// </summary>
    public override void justShow()
    {
        if (Camera.main != null)
        {
            Animator anim = Camera.main.GetComponent<Animator>();
            // A disabled camera animator gets a focus-change broadcast with null and 0. An enabled
            // one that is not in the Garage state gets the ReSet trigger instead.
            if (anim.enabled == false || !anim.GetCurrentAnimatorStateInfo(0).IsName("Garage"))
            {
                if (anim.enabled == false)
                {
                    Messenger.Broadcast<string, float>(GameEvents.EVT_FOUCE_TANK_PART_CHANGE.ToString(), null, 0);
                }
                else
                {
                    anim.SetTrigger("ReSet");
                }
            }
        }

        LvUpingWaitingAnimatObj.SetActive(true);

        SwtichChat();

        // If the panel is still in ShowMaxWindow, the bottom bar comes back after a short delay
        // once nothing is on top.
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ShowMaxWindow"))
        {
            StartCoroutine(MaxWindowShowHidObjs());
        }
        // The base show must run before CheckTur, because the tutorial and popup checks look at
        // which UI is on top.
        base.justShow();
        CheckTur();

        CheckUpdate();

        chatNotice(0);
        BoxUpdate();

        turntablerefresh();

        refreshSupperWeapon(SettingUtil.curShowSWeaponShopno);
        resetDefaultSelected();

        ishidstate = false;

        if (!string.IsNullOrEmpty(Player.instance.user.team))
        {
            Player.instance.canshowovertimewindow = false;
        }
        else
        {
            Player.instance.canshowovertimewindow = true;
        }

        // Skips the equip expiry check while a tutorial is running or when the equip over-time
        // window was the last one opened.
        if (!TurManger.instance.isTuring && UIManager.UIMGetLastOpenWindowName() != "EquipOverTimeWindow")
        {
            TimeNotice.instance.IsHasOverTimeObj(GameEvents.EVT_TIME_NOTICE_EQUIP_OWN_OVER.ToString());
        }

        LegionIconChange();



        showsysnoticewindow();
    }

    /// <summary>
    /// When the window about to open has WindowLevel 25, the panel plays ShowMaxWindow, and for
    /// DeviceWindow it also sends the camera's open-device animation. A null window skips this. The
    /// waiting animation is hidden in every case.
    /// </summary>
    public override void justHidden(GameObject willopenname)
    {
        if (willopenname != null && willopenname.GetComponent<Window>().WindowLevel == 25)
        {
            if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("MaxWindowClose")
                || !GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("GarageUIHide"))
            {
                if (willopenname.GetComponent<Window>().name == "DeviceWindow")
                {
                    Messenger.Broadcast<string, string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), "GarageCamera_OpenDevice", "Camera");
                }
                GetComponent<Animator>().Play("ShowMaxWindow");
            }
        }

        LvUpingWaitingAnimatObj.SetActive(false);

        base.justHidden(willopenname);

        ishidstate = true;
    }

    /// <summary>
    /// After ShowMaxHidObjTime seconds, restores the bottom bar and driver part only if no window
    /// is on top by then. It then plays MaxWindowClose unless the UI is in the hidden preview
    /// state.
    /// </summary>
    IEnumerator MaxWindowShowHidObjs()
    {
        yield return new WaitForSeconds(ShowMaxHidObjTime);
        if (UIManager.UIMGetCurrentTopUI(true) == null)
        {
            for (int i = 0; i < BottomMoves.Count; i++)
            {
                BottomMoves[i].SetActive(true);
            }
            DriverPart.SetActive(true);

            if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("GarageUIHide"))
            {
                GetComponent<Animator>().Play("MaxWindowClose");
            }
        }
    }

    /// <summary>
    /// Returns true when a tutorial step was shown. Otherwise it restores the SDK menu, resets the
    /// tutorial and runs showSign, so a false result means the popup chain took over.
    /// </summary>
    bool CheckTur()
    {
        #region 新手引导

        bool value = false;
        int curTutorialID = TurManger.instance.GetCurTutorialID();
        // Clears tutorial flags and the mask first, so only a step chosen below leaves them set.
        TurManger.instance.turReturn = false;
        TurManger.instance.modelID = 1;
        TurManger.instance.noticeID = 1;
        Player.instance.teamHandle.isCurTur = false;
        TurManger.instance.isTuring = false;
        TurManger.instance.disEnableMask();


        string turName = DataAccessor.instance.tutGetData().getTurName(curTutorialID);
        // The chest tip step is completed on the spot and the next tutorial id is read, so this
        // method never shows that step.
        if (turName == "tutorial_chest_tip")
        {
            TurManger.instance.TurSuccess(true);
            curTutorialID = TurManger.instance.GetCurTutorialID();
        }

        if (curTutorialID > 0)
        {
            turName = DataAccessor.instance.tutGetData().getTurName(curTutorialID);
            int triggerLv = DataAccessor.instance.tutGetData().getTurTriggerlv(curTutorialID);
            // A step runs only when the player's level has reached its trigger level; a lower
            // level falls through to showSign.
            if (triggerLv <= Player.instance.user.lv)
            {
                if (LorbeTro.SDKLoader.instance.curActive != null)
                {
                    LorbeTro.SDKLoader.instance.curActive.sdkShowMenu(false);
                }

                isCurTur = true;
                if (turName.Equals(TUR_KEY.tutorial_changename.ToString()))
                {
                    value = true;
                    bool iscurtur = this.isCurTur;
                    UIManager.UIMShowWindow("ChangNameWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, false, iscurtur);
                    TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 1);
                }
                else if (turName.Equals(TUR_KEY.tutorial_battle_team1.ToString()))
                {
                    value = true;
                    // Every initial item that has a shop entry and the in-consume item type,
                    // except item 4001, is set as a fight item before the battle button is
                    // highlighted.
                    string[] turItems = DataAccessor.instance.configGetData().dtcGetPlayerInitItems();
                    DataShop dataShop = DataAccessor.instance.shopGetData();
                    for (int i = 0; i < turItems.Length; i++)
                    {
                        string itemno = turItems[i];
                        string itm_shopno = dataShop.datGetItemno(itemno);
                        if (!string.IsNullOrEmpty(itm_shopno) && itemno != "4001" && HelperUtils.hlpGetItemType(itm_shopno) == "itm_type_in_consume")
                        {

                            Player.instance.itmHandle.itmSetFightItem(turItems[i], true);

                        }
                    }
                    TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 1);

                    // The delegate masks everything but the battle button and places the notice
                    // and the hand above it.
                    TurManger.instance.showTurModel(delegate
                    {
                        TurManger.instance.MaskBackground(battleBtnTrans.gameObject);
                        TurManger.instance.CreateTurNotice(battleBtnTrans, new Vector3(-20, 160, 0), null, false, true, 0, 0, 2, 200);
                        TurManger.instance.CreateTurNoticeHand(battleBtnTrans, new Vector3(0, 120, 0));
                    }, true, true);
                }
                else if (LuaFramework.Util.CallMethodPRet<bool>("TutorialHelper.isShowTankLvup", null, null, null))
                {
                    value = true;
                    TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 1);
                    TurManger.instance.showTurModel(delegate
                    {
                        TurManger.instance.MaskBackground(deviceBtnTrans.gameObject);
                        TurManger.instance.CreateTurNotice(deviceBtnTrans, new Vector3(0, 160, 0), null, false, true, 0, 1, 2, 200);
                        TurManger.instance.CreateTurNoticeHand(deviceBtnTrans, new Vector3(0, 120, 0));
                    }, true, true);
                }

                lastTur = turName;
            }
        }
        #endregion
        // Reached when no step was shown, including when the trigger level is not yet reached.
        if (!value)
        {
            if (LorbeTro.SDKLoader.instance.curActive != null)
            {
                LorbeTro.SDKLoader.instance.curActive.sdkShowMenu(true);
            }

            TurManger.instance.InitTur();
            showSign();
            isCurTur = false;
        }

        return value;
    }

    /// <summary>
    /// Shows at most one popup per call. Each branch that opens a window returns at once, so the
    /// order of the checks is the priority order: tutorial, daily notice, Lua reward, season end,
    /// notice, assessment, daily quest.
    /// </summary>
    public void showSign()
    {
        
        showTextNoticeLegionEevent();

        skinUpdate();

        if (LorbeTro.SDKLoader.instance.curActive != null)
        {
            LorbeTro.SDKLoader.instance.curActive.sdkShowMenu(true);
        }

        // In the revert state no popup is shown.
        if (TeamCaster.isRevert)
        {
            return;
        }

        // A tutorial started by CheckTurUpdate takes precedence over every popup.
        if (CheckTurUpdate())
        {
            return;
        }

        // Popups appear only when the garage is the top UI.
        GameObject currentUI = UIManager.UIMGetCurrentTopUI(false);
        if (currentUI == null || currentUI.name != "GaragePanel")
        {
            return;
        }

        if (Player.canShowSignIn)
        {
            // The stored key is today's midnight formatted with the current culture. The first
            // call on a new day saves it and turns on the once-a-day season and notice flags, if
            // their configs ask for once a day.
            string datetimestr = PlayerPrefs.GetString("datetimestr", "0");
            if (!datetimestr.Equals(string.Format("{0}", new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))))
            {
                PlayerPrefs.SetString("datetimestr", string.Format("{0}", new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0)));
                if (DataAccessor.instance.configGetData().isSeasonShowOnetimeADay())
                {
                    Player.canShowOnlyOntimeSeason = true;
                }
                if (DataAccessor.instance.configGetData().isGmNoticeShowOnetimeADay())
                {
                    Player.canShowOnlyOntimeGmNotice = true;
                }
            }

            // A season notice that is not configured as once a day is allowed every time this
            // block runs.
            if (!DataAccessor.instance.configGetData().isSeasonShowOnetimeADay())
            {
                Player.canShowOnlyOntimeSeason = true;
            }

            GmNotice gmnotice = null;
            for (int i = 0; i < Player.instance.socHandle.getGmnotice().Count; i++)
            {
                if (Player.instance.socHandle.getGmnotice()[i].important == 1)
                {
                    gmnotice = Player.instance.socHandle.getGmnotice()[i];
                    break;
                }
            }
            // && binds tighter than ||, so the notice is allowed when it is not once a day, or
            // when the first important notice's id differs from the last id stored in PlayerPrefs.
            if (!DataAccessor.instance.configGetData().isGmNoticeShowOnetimeADay() || gmnotice != null && gmnotice.id != PlayerPrefs.GetInt("lastshowsysnoticeid", 0))
            {
                Player.canShowOnlyOntimeGmNotice = true;
            }
            if (Player.canShowOnlyOntimeGmNotice)
            {
                Player.canShowOnlyOntimeGmNotice = false;
                // Only the first important notice is shown. Its id is saved, so the once-a-day
                // test will not select it again until a notice with another id arrives.
                for (int i = 0; i < Player.instance.socHandle.getGmnotice().Count; i++)
                {
                    if (Player.instance.socHandle.getGmnotice()[i].important == 1)
                    {
                        if (Player.instance.socHandle.getGmnotice()[i].id != PlayerPrefs.GetInt("lastshowsysnoticeid", 0))
                        {
                            PlayerPrefs.SetInt("lastshowsysnoticeid", Player.instance.socHandle.getGmnotice()[i].id);
                        }

                        UIManager.UIMShowWindow("ShowSysNoticeContent", new Dictionary<string, object> { { "GmNotice", Player.instance.socHandle.getGmnotice()[i] } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
                        return;
                    }
                }
            }



            // canShowSignIn is cleared here, so this block runs once until something sets it
            // again; the Lua reward window then ends the chain if it opens.
            Player.canShowSignIn = false;
            if (LuaFramework.Util.CallMethodPRet<bool>("ActiveCaster.InitShowRewardWindow", null, null, null))
            {
                return;
            }
        }

        if (Player.canShowOnlyOntimeSeason)
        {
            Player.canShowOnlyOntimeSeason = false;
            // termend is in seconds and server time in milliseconds. Example: termend 10000 with a
            // lead time of 3600 shows the notice only while server time is after 6,400,000 and at
            // most 10,000,000.
            if ((Player.instance.termend - DataAccessor.instance.configGetData().dtcGetTeamOverBeforeTime()) * 1000L < Player.instance.plyGetCurSeverTime() && Player.instance.termend * 1000L >= Player.instance.plyGetCurSeverTime())
            {
                string scorstr = null;
                ScoreInfo scoreinfo = DataAccessor.instance.scoGetData().ScoreGet(HelperUtils.scoreIdGet());
                if (scoreinfo != null)
                {
                    scorstr = Localization.Get(scoreinfo.scoreName);
                }
                // Remaining seconds of the term. Example: at server time 9,000,000 with termend
                // 10000, endtime is 1000.
                int endtime = (int)((Player.instance.termend * 1000L - Player.instance.plyGetCurSeverTime()) / 1000);
                UIManager.UIMShowInformWindow(String.Format(Localization.Get("ui_team_over_before_notice_des"), HelperUtils.hlpGetCountDownTimeStringD(endtime, false), scorstr), Localization.Get("ui_makesure"), null, true, false);
                return;
            }
        }

        if (Player.canShowOnlyOntimeGmNotice)
        {
            Player.canShowOnlyOntimeGmNotice = false;
            for (int i = 0; i < Player.instance.socHandle.getGmnotice().Count; i++)
            {
                if (Player.instance.socHandle.getGmnotice()[i].important == 1)
                {
                    if (Player.instance.socHandle.getGmnotice()[i].id != PlayerPrefs.GetInt("lastshowsysnoticeid", 0))
                    {
                        PlayerPrefs.SetInt("lastshowsysnoticeid", Player.instance.socHandle.getGmnotice()[i].id);
                    }

                    UIManager.UIMShowWindow("ShowSysNoticeContent", new Dictionary<string, object> { { "GmNotice", Player.instance.socHandle.getGmnotice()[i] } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);

                    return;
                }
            }
        }

        // Checks only ranks after the last index assessed. Example: lastvalidx -1 with ranks A, B,
        // C checks all three; lastvalidx 1 checks only C. The window opens when the player's
        // current rank is in that tail.
        if (Player.instance.user.lv >= DataAccessor.instance.configGetData().dtcGetvaluateLimitLv())
        {
            int lastvalidx = PlayerPrefs.GetInt("valuate_military_lastidx", -1);
            int count = PlayerPrefs.GetInt("valuate_count", 0);
            if (count < DataAccessor.instance.configGetData().dtcGetvaluateLimitCount())
            {
                List<string> limitmilitarys = DataAccessor.instance.configGetData().dtcGetvaluateLimitMilitarys();
                List<string> showlist = new List<string>();
                if (lastvalidx < limitmilitarys.Count)
                {
                    for (int i = lastvalidx + 1; i < limitmilitarys.Count; i++)
                    {
                        showlist.Add(limitmilitarys[i]);
                    }
                }
                if (showlist.Contains(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank)))
                {
                    UIManager.UIMShowWindow("AssessmentWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
                    return;
                }
            }
        }

        if (Player.instance.user.lv >= DataAccessor.instance.configGetData().dtcGetvaluateLimitLv())
        {
            int lastvalidx = PlayerPrefs.GetInt("valuate_military_lastidx", -1);
            int count = PlayerPrefs.GetInt("valuate_count", 0);
            if (count < DataAccessor.instance.configGetData().dtcGetvaluateLimitCount())
            {
                List<string> limitmilitarys = DataAccessor.instance.configGetData().dtcGetvaluateLimitMilitarys();
                List<string> showlist = new List<string>();
                if (lastvalidx < limitmilitarys.Count)
                {
                    for (int i = lastvalidx + 1; i < limitmilitarys.Count; i++)
                    {
                        showlist.Add(limitmilitarys[i]);
                    }
                }
                if (showlist.Contains(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank)))
                {
                    UIManager.UIMShowWindow("AssessmentWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
                    return;
                }
            }
        }

        // Once server time passes the quest's over time, the quest time is requested again and the
        // daily quest window is skipped for this call.
        bool isbattlefinish = false;
        if (Player.instance.plyGetCurSeverTime() - Player.instance.questHandle.OverQuestTime > 0)
        {
            Player.instance.questHandle.isBattleFinish = false;
            Player.instance.questHandle.qstGetQuestTimeRequest();
            isbattlefinish = true;
        }

        // The daily quest window opens only when the player has no team or queue is 0.
        if (!isbattlefinish && LuaFramework.Util.CallMethodPRet<bool>("LuaQuest.ShowNewDailySign", null, null, null))
        {
            if (Player.instance.user.team == string.Empty || Player.instance.user.queue == 0)
            {
                int state = TurManger.instance.GetStateByTutorialID(TUR_KEY.tutorial_questcomplete.ToString());
                int turIdx = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_questcomplete.ToString());
                int lv = DataAccessor.instance.tutGetData().getTurTriggerlv(turIdx);
                bool Guid = false;
                if (state != 1 && Player.instance.user.lv > lv)
                {
                    Guid = true;
                }
                else
                {
                    Guid = false;
                }

                LuaFramework.Util.CallMethodP("LuaUIManager.Open", "QuestMaxWindow", null, null, null, null, null);
                return;
            }
        }
    }

    /// <summary>
    /// Returns false at once when a window other than the garage is on top. Otherwise it tries the
    /// garage tutorials in order: driver, buy tank, unlock tip, first rank, later rank-ups. It
    /// starts only the first one that applies, and returns true when a branch fires, which stops
    /// showSign.
    /// </summary>
    private bool CheckTurUpdate()
    {
        GameObject currentUI = UIManager.UIMGetCurrentTopUI(false);
        if (currentUI != null && currentUI.name != "GaragePanel")
        {
            return false;
        }

        bool value = false;
        int state = TurManger.instance.GetStateByTutorialID(TUR_KEY.tutorial_buytank.ToString());
        int stateDriver = TurManger.instance.GetStateByTutorialID(TUR_KEY.tutorial_driver.ToString());
        int stateRank = TurManger.instance.GetStateByTutorialID(TUR_KEY.tutorial_rank.ToString());
        int turID = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_rank2.ToString());
        int turIdx = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_buytank.ToString());
        int lv = DataAccessor.instance.tutGetData().getTurTriggerlv(turIdx);
        int turIdxDriver = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_driver.ToString());
        int lvDriver = DataAccessor.instance.tutGetData().getTurTriggerlv(turIdxDriver);
        int turIdxField = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_rank.ToString());
        Driver[] myDriver = Player.instance.drcHandle.drcGetDrivers();
        // The driver tutorial fires when the level reaches its trigger, the step is not finished
        // (state 1) and the player owns no drivers. canTurDriver then makes OpenDrivers open
        // DriverMaxWindow in tutorial mode.
        if (Player.instance.user.lv >= lvDriver && stateDriver != 1 && myDriver.Length == 0)
        {
            value = true;
            TurManger.instance.showTurModel(turIdxDriver, delegate
            {
                TurManger.instance.MaskBackground(driverBtnTrans.gameObject);
                TurManger.instance.CreateTurNotice(driverBtnTrans, new Vector3(0, 120, 0), null, false, true, turIdxDriver, 1);
                TurManger.instance.CreateTurNoticeHand(driverBtnTrans, new Vector3(0, 80, 0));
                TurManger.instance.isTuring = false;

            });
            canTurDriver = true;
        }
        else if (LuaFramework.Util.CallMethodPRet<bool>("TutorialHelper.isShowBuytankT2", null, null, null))
        {
            value = true;
            // The buy-tank step points at the device button, and canTurDevice is passed on by
            // OpenEquipWindow.
            TurManger.instance.showTurModel(turIdx, delegate
            {
                TurManger.instance.MaskBackground(deviceBtnTrans.gameObject);
                TurManger.instance.CreateTurNotice(deviceBtnTrans, new Vector3(0, 160, 0), null, false, true, turIdx, 1);
                TurManger.instance.CreateTurNoticeHand(deviceBtnTrans, new Vector3(0, 120, 0));

            });
            canTurDevice = true;
        }
        else if (LuaFramework.Util.CallMethodPRet<bool>("TutorialHelper.isShowUnlockTip", null, null, null))
        {
            // The Lua flag is reset before the tip is shown, so the tip appears once each time Lua
            // sets the flag.
            LuaFramework.Util.CallMethodP("TutorialHelper.resetUnlockTip", null, null, null);
            value = true;
            TurManger.instance.showTurModel(turIdx, delegate
            {
                TurManger.instance.MaskBackground(deviceBtnTrans.gameObject);
                TurManger.instance.CreateTurNotice(deviceBtnTrans, new Vector3(0, 160, 0), null, false, true, turIdx, 1);
                TurManger.instance.CreateTurNoticeHand(deviceBtnTrans, new Vector3(0, 120, 0));
                TurManger.instance.isTuring = false;
            });
            canTurDevice = true;
        }
        else if (Player.canTurRankUp && stateRank != 1)
        {
            // First rank tutorial, used when that step is not finished; its delegate saves the
            // current term level as the rank state that later rank-ups compare against.
            value = true;
            string scoreKey = HelperUtils.scoreIdGet();
            ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(scoreKey);
            TurManger.instance.showTurModel(turIdxField, delegate
            {
                TurManger.instance.MaskBackground(rankBtnTrans.gameObject);
                TurManger.instance.CreateTurNotice(rankBtnTrans, new Vector3(0, 160, 0), null, false, true, turIdxField, 1);
                TurManger.instance.CreateTurNoticeHand(rankBtnTrans, new Vector3(0, 120, 0));
                Player.instance.SetTurRankState(Player.instance.user.termlv);
                canTurRank = true;
            }, false, true, 0, Localization.Get(scoreInfo.scoreName));
        }
        else if (Player.canTurRankUp)
        {
            
            value = true;
            // Later rank-ups: when termlv is above the saved state, a rank step with modelID 2
            // plays and the state is updated. Otherwise tmpBool makes calls alternate between
            // saving the state and opening RankLvupWindow, so that window appears on every other
            // call.
            int scoreid = Player.instance.GetTurRankState();
            uiRankEffect = (Player.instance.user.termlv > scoreid);
            if (uiRankEffect)
            {
                string scoreKey = HelperUtils.scoreIdGet();
                ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(scoreKey);
                TurManger.instance.modelID = 2;
                TurManger.instance.showTurModel(turID, delegate
                {
                    TurManger.instance.isTuring = false;
                }, false, true, 0, Localization.Get(scoreInfo.scoreName));
                Player.instance.SetTurRankState(Player.instance.user.termlv);
            }
            else if (tmpBool)
            {
                showRankEffect();
                tmpBool = false;
            }
            else
            {
                Player.instance.SetTurRankState(Player.instance.user.termlv);
                tmpBool = true;
            }

        }

        return value;
    }

    /// <summary>
    /// Starts true and is flipped by each rank-up call that finds no term-level increase.
    /// </summary>
    bool tmpBool = true;
    /// <summary>
    /// Opens the rank level-up window for the current score id.
    /// </summary>
    private void showRankEffect()
    {
        string scoreKey = HelperUtils.scoreIdGet();
        UIManager.UIMShowWindow("RankLvupWindow", new Dictionary<string, string> { { "rankId", scoreKey } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
    }

    private void uiRankEffectOver()
    {
    }

    /// <summary>
    /// Recomputes the garage badges: discount notices, equipment part upgrade states, the unlock
    /// level, driver slot notices, the sign-in badge and quest badges.
    /// </summary>
    private void CheckUpdate()
    {
        // A discount badge shows while the activity reports a discount and its PlayerPrefs flag is
        // still 0; this method does not set the flag.
        if (PlayerPrefs.GetInt("equipdiscountactive", 0) == 0 && Player.instance.activeHandle.ishasequipdiscount)
        {
            newEquipNotice();
        }
        if (PlayerPrefs.GetInt("shopdiscountactive", 0) == 0 && Player.instance.activeHandle.ishasshopdiscount)
        {
            newShopNotice();
        }

        Equip[] curEquipList = Player.instance.eqcHandle.eqcGetEquips();
        if (curEquipList.Length > 0)
        {
            bool hasMaxLvupCount = false;

            // Temporary equips and coatings do not count toward parts being upgraded.
            List<EquipPart> playerParts = new List<EquipPart>();
            for (int i = 0; i < curEquipList.Length; i++)
            {
                if (!HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(curEquipList[i].equipno)) && HelperUtils.hlpGetItemType(curEquipList[i].equipno) != "itm_type_coating")
                    playerParts.AddRange(curEquipList[i].part);
            }

            int count = 0;
            int countit = 1;
            // Lua supplies the limit on parallel part upgrades. Once that many parts have uptime >
            // 0, the can-upgrade badge is suppressed. Example: a limit of 2 with two parts
            // upgrading sets hasMaxLvupCount.
            countit = LuaFramework.Util.CallMethodPRet<int>("MaxLvupingCount", null, null, null);

            for (int j = 0; j < playerParts.Count; j++)
            {
                if (playerParts[j].uptime > 0)
                {
                    count++;
                    if (count >= countit)
                    {
                        hasMaxLvupCount = true;
                        break;
                    }
                }
            }
            // All three upgrade badges are cleared first, and the loop turns on any that apply, so
            // several can be on at once.
            neqlvUp.SetActive(false);
            neqlving.SetActive(false);
            neqlvOver.SetActive(false);
            for (int i = 0; i < curEquipList.Length; i++)
            {
                int curstar = curEquipList[i].star;
                int lefttime = Player.instance.eqcHandle.eqcGetLeftTime(curEquipList[i].equipno);
                // Only equips with time left and at least one part are checked.
                if (lefttime != 0 && curEquipList[i].part.Count > 0)
                {
                    for (int j = 0; j < curEquipList[i].part.Count; j++)
                    {
                        // maxlv is indexed by star - 1, so star is expected to be at least 1.
                        int maxlv = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquipList[i].part[j].id).maxlv[curstar - 1]);
                        int endtime = curEquipList[i].part[j].uptime;
                        if (curEquipList[i].part[j].lv < maxlv)
                        {
                            // The cost index is the part level minus one, capped at the last lvup
                            // entry. Example: level 5 with 3 entries uses index 2.
                            int lvuplimit = Mathf.Min(curEquipList[i].part[j].lv - 1, DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquipList[i].part[j].id).lvup.Length - 1);
                            // Can-upgrade needs more dollars than the cost, the parallel limit not
                            // reached, player level at least the lvupsl entry for this part level,
                            // and no upgrade in progress.
                            if (Player.instance.user.dollar > HelperUtils.hlpGetEquipUpCost(curEquipList[i].part[j].id, lvuplimit)
                                && !hasMaxLvupCount
                                && Player.instance.user.lv >= HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquipList[i].part[j].id).lvupsl[curEquipList[i].part[j].lv - 1])
                                && endtime <= 0)
                            {
                                neqlvUp.SetActive(true);
                            }

                            // uptime is compared with server time in seconds: an end time already
                            // passed means finished, and one still ahead means upgrading.
                            if (endtime > 0)
                            {
                                int curtime = (int)(Player.instance.plyGetCurSeverTime() / 1000);
                                if (endtime < curtime)
                                {
                                    neqlvOver.SetActive(true);
                                }
                                else
                                {
                                    neqlving.SetActive(true);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Advances the unlock level one step at a time while the next level has shop items.
        // Example: last 3, player level 6, item levels 4 and 5 but not 6, gives a last unlock
        // level of 5.
        if (Player.instance.lastUnlockLevel < Player.instance.user.lv)
        {
            Dictionary<int, List<string>> nlist = DataAccessor.instance.shopGetData().getDatLimitLvList();
            int times = Player.instance.user.lv - Player.instance.lastUnlockLevel;
            for (int i = 0; i < times; i++)
            {
                if (nlist.ContainsKey(Player.instance.lastUnlockLevel + 1))
                {
                    Player.instance.lastUnlockLevel += 1;
                }
            }
        }

        // The argument is not used to pick a driver; every call rebuilds all driver notices.
        driverLvUpUpdate(null);

        // The sign-in badge shows until today's sign-in is recorded as 1.
        if (Player.instance.activeHandle.HasSigninToday != 1)
            Showsignindaynotice();
        else
            Hidsignindaynotice();

        QuestRefresh();
    }

    /// <summary>
    /// Clears all four notice arrays, marks each empty slot (no place sign) with the up notice, and
    /// passes the level-up arrays to HelperUtils to set the remaining states.
    /// DriverUpNoticesByOrder must not be longer than the slots GetPlaceSignByIndex covers.
    /// </summary>
    void driverLvUpUpdate(string lvupoverid)
    {
        for (int i = 0; i < DriverUpNoticesByOrder.Length; i++)
        {
            if (DriverUpNoticesByOrder[i].activeSelf)
            {
                DriverUpNoticesByOrder[i].SetActive(false);
            }
        }
        for (int i = 0; i < DriverLvUpNoticesByOrder.Length; i++)
        {
            if (DriverLvUpNoticesByOrder[i].activeSelf)
            {
                DriverLvUpNoticesByOrder[i].SetActive(false);
            }
        }
        for (int i = 0; i < DriverLvUpingNoticesByOrder.Length; i++)
        {
            if (DriverLvUpingNoticesByOrder[i].activeSelf)
            {
                DriverLvUpingNoticesByOrder[i].SetActive(false);
            }
        }
        for (int i = 0; i < DriverLvUpedNoticesByOrder.Length; i++)
        {
            if (DriverLvUpedNoticesByOrder[i].activeSelf)
            {
                DriverLvUpedNoticesByOrder[i].SetActive(false);
            }
        }
        for (int i = 0; i < DriverUpNoticesByOrder.Length; i++)
        {
            if (HelperUtils.GetPlaceSignByIndex(i) == null)
            {
                DriverUpNoticesByOrder[i].SetActive(true);
            }
        }
        GameObject[] LvUpsca = DriverLvUpingNoticesByOrder;
        HelperUtils.hlpDriverLvUpNotice(DriverLvUpNoticesByOrder, null, LvUpsca, DriverLvUpedNoticesByOrder);
    }

    /// <summary>
    /// Shows only the finished badge, and only for an owned equip that is in use (used &gt; 0).
    /// </summary>
    void LvUpOverNotice(string equipno)
    {
        if (Player.instance.eqcHandle.eqcGetEquip(equipno) != null)
        {
            if (Player.instance.eqcHandle.eqcGetEquip(equipno).used > 0)
            {
                neqlvUp.SetActive(false);
                neqlving.SetActive(false);
                neqlvOver.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets the VIP icon for the current level, clears the text and forces a fully opaque white
    /// tint.
    /// </summary>
    private void VipUpdate()
    {
        VipObj.sprite = HelperUtils.GetVipIconSprite(Player.instance.user.vip);
        VipText.text = null;
        VipObj.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Opens the VIP window in tutorial mode when a tutorial step is active.
    /// </summary>
    public void ShowOpenVipMaxWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            bool iscurtur = this.isCurTur;
            UIManager.UIMShowWindow("OpenVipMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, iscurtur);
        });
    }

    private void driverUpdate()
    {
        refreshDriverList(0);



    }

    /// <summary>
    /// Fills driver slots one at a time starting at starIdx and recurses to the next slot after
    /// each. Locked and empty slots recurse at once; an occupied slot loads its head sprite through
    /// a callback and recurses from there, so later slots wait for that load. Example: signs Lock,
    /// null, driver, null paint slots 0 and 1 at once, slot 2 after its icon loads, then slot 3.
    /// The bg and lock arrays must be at least as long as BottomDriverList.
    /// </summary>
    void refreshDriverList(int starIdx)
    {
        if (BottomDriverList == null)
        {
            return;
        }
        // Stops the recursion once starIdx reaches the slot count.
        if (starIdx < BottomDriverList.Length)
        {
            try
            {
                switch (HelperUtils.GetPlaceSignByIndex(starIdx))
                {
                    case "Lock":
                        BottomDriverBgList[starIdx].material = null;
                        BottomDriverBgList[starIdx].sprite = ColorCentBg;
                        BottomDriverBgList[starIdx].color = DataAccessor.instance.configGetData().dtcGetDriverColor(0);
                        BottomDriverList[starIdx].enabled = false;
                        BottomDriverLockList[starIdx].enabled = true;
                        BottomDriverList[starIdx].sprite = BottomLockSprite;
                        refreshDriverList(++starIdx);
                        break;
                    case null:
                        BottomDriverBgList[starIdx].material = null;
                        BottomDriverBgList[starIdx].sprite = DefaultCentBg;
                        BottomDriverBgList[starIdx].color = DataAccessor.instance.configGetData().dtcGetDriverColor(0);
                        BottomDriverList[starIdx].enabled = false;
                        BottomDriverLockList[starIdx].enabled = false;
                        refreshDriverList(++starIdx);
                        break;
                    default:
                        BottomDriverBgList[starIdx].material = HightLightMaterial;
                        BottomDriverBgList[starIdx].sprite = ColorCentBg;
                        BottomDriverLockList[starIdx].enabled = false;
                        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver", DataAccessor.instance.driverGetData().driverGet(HelperUtils.GetPlaceSignByIndex(starIdx)).driverHead, delegate (Sprite arg1)
                        {
                            // Unity's overloaded == makes a destroyed panel compare equal to null,
                            // so a late callback stops the chain.
                            if (this == null || BottomDriverList == null)
                            {
                                return;
                            }
                            if (BottomDriverList[starIdx] != null)
                            {
                                BottomDriverList[starIdx].sprite = arg1;
                                BottomDriverList[starIdx].enabled = true;
                            }
                            // ++starIdx advances the captured index only after this slot's sprite
                            // is set.
                            refreshDriverList(++starIdx);
                        });
                        break;
                }
            }
            catch (Exception e)
            {
            }
        }
    }

    /// <summary>
    /// One delayed currency popup in the queue: the popup, its signed amount, the currency type and
    /// the label to update when it plays.
    /// </summary>
    public struct CostNoticeData
    {
        public CostNotice cn;
        public long changeVal;
        public string type;
        public Text txt;
    }

    /// <summary>
    /// First-in, first-out queue; EconomicNotice appends to it and InvokeShow removes from the
    /// front.
    /// </summary>
    List<CostNoticeData> cndList = new List<CostNoticeData>();

    /// <summary>
    /// Only dollar and crystal changes produce a popup; other types are ignored.
    /// </summary>
    private void msgPlayerECCChanged(long changedVal, string type, float isDelay)
    {
        switch (type)
        {
            case "dollar":
                EconomicNotice(changedVal, type, DollorLabel, DollorLabel.transform.parent.parent.parent, isDelay);
                break;
            case "crystal":
                EconomicNotice(changedVal, "crystal", DDLabel, DollorLabel.transform.parent.parent.parent, isDelay);
                break;
        }
    }

    /// <summary>
    /// A zero change does nothing. Otherwise it takes a pooled popup under initRoot, and once the
    /// icon loads it writes the signed amount and either plays the popup at once or queues it and
    /// schedules InvokeShow after isDelay seconds.
    /// </summary>
    public void EconomicNotice(long changedVal, string type, Text txt, Transform initRoot, float isDelay)
    {
        // Read before the icon loads, so the label later shows the balance as it was at call time.
        long curValue = Player.instance.eccHandle.eccGetValue(type);
        if (changedVal == 0)
        {
            return;
        }

        string spriteKey = "ui_jewe";
        switch (type)
        {
            case "crystal":
                spriteKey = "ui_jewe";
                break;
            case "dollar":
                spriteKey = "ui_coin";
                break;
        }

        // The popup comes from ObjectCachePool and has its scale forced to one after it is placed
        // under initRoot.
        GameObject obj = ObjectCachePool.instance.ocpNew(MessageNotice.instance.CostNotice.name, MessageNotice.instance.CostNotice, initRoot, Vector3.zero);
        obj.transform.localScale = Vector3.one;
        CostNotice cn = obj.GetComponent<CostNotice>();
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", spriteKey, delegate (Sprite arg1)
        {
            if (cn != null && cn.costImg != null)
            {
                cn.costImg.sprite = arg1;
                cn.costImg.enabled = true;
            }
            // Positive amounts get an explicit plus and negative ones already carry a minus, so 30
            // shows +30 and -30 shows -30.
            if (changedVal > 0)
            {
                cn.costTx.text = string.Format("+{0}", changedVal);
            }
            else
            {
                cn.costTx.text = string.Format("{0}", changedVal);
            }
            if (isDelay == 0)
            {
                cn.costAni.Play("ScenceTopAnimat");
            }
            else
            {
                // While popups are pending, the label shows the balance minus every queued change,
                // including this one, so it counts up as each popup plays. Example: a balance of
                // 500 with +100 and +50 queued shows 350.
                CostNoticeData cnd;
                cnd = new CostNoticeData();
                cnd.cn = cn;
                cnd.txt = txt;
                cnd.type = type;
                cnd.changeVal = changedVal;
                cndList.Add(cnd);
                for (int i = 0; i < cndList.Count; i++)
                    curValue -= cndList[i].changeVal;

                // Invoke calls InvokeShow by name once after isDelay seconds; each queued entry
                // schedules its own call.
                this.Invoke("InvokeShow", isDelay);
            }
            // With no delay, the label jumps straight to the full balance.
            txt.text = curValue.ToString();
        }, false);
    }

    /// <summary>
    /// Plays the oldest popup and sets its label to the balance minus the changes still queued
    /// behind it. Example: a balance of 500 with +100 then +50 queued shows 450 for the first
    /// popup, then 500 when the second plays.
    /// </summary>
    public void InvokeShow()
    {
        if (cndList.Count > 0)
        {
            long curValue = Player.instance.eccHandle.eccGetValue(cndList[0].type);
            for (int i = 1; i < cndList.Count; i++)
                curValue -= cndList[i].changeVal;

            cndList[0].txt.text = curValue.ToString();
            cndList[0].cn.costAni.Play("ScenceTopAnimat");
            cndList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Ignores the amount and rereads both balances, so it serves both the coin and the DD events.
    /// </summary>
    private void msgPlayerMoneyChanged(long changedVal)
    {
        DDLabel.text = Player.instance.eccHandle.eccGetValue("crystal").ToString();
        DollorLabel.text = Player.instance.eccHandle.eccGetValue("dollar").ToString();
    }

    /// <summary>
    /// Refreshes the name and reloads the country flag, since either can change with the profile.
    /// </summary>
    private void msgPlayerNameChanged()
    {
        UserNameLabel.text = Player.instance.plyGetName();

        TankUtils.tkuLoadFlag(Player.instance.user.country, delegate (Sprite arg1)
        {
            if (UserContry == null)
            {
                return;
            }
            UserContry.sprite = arg1;
        });
    }

    /// <summary>
    /// Shows the level, the next level and the experience fraction. At the maximum level, the
    /// next-level label is hidden and the bar is empty.
    /// </summary>
    private void msgUserLvUpdate()
    {
        UserLvCount.text = string.Format("<color=#8BD1FFFF>Lv.</color>{0}", Player.instance.user.lv);
        if (Player.instance.user.lv < DataAccessor.instance.configGetData().dtcGetUserMaxLevel())
        {
            Nextlv.enabled = true;
            Nextlv.text = string.Format("{0}", Player.instance.user.lv + 1);
            // Example: 250 experience toward 1000 gives a slider value of 0.25.
            UserExp.value = (float)Player.instance.user.exp / (float)DataAccessor.instance.configGetData().dtcGetUserLevelUpExp((Player.instance.user.lv));
        }
        else
        {
            Nextlv.enabled = false;
            UserExp.value = 0;
        }

        UpdateLockLegionPart();
    }

    /// <summary>
    /// Stays 1 until open reads the config value; UpdateLockLegionPart and OpenLegionPanel both
    /// compare the player level against it.
    /// </summary>
    private int locklegionlv = 1;

    /// <summary>
    /// The legion lock overlay stays visible while the player is below the unlock level.
    /// </summary>
    void UpdateLockLegionPart()
    {
        if (Player.instance.user.lv >= locklegionlv)
        {
            LocklegionPart.SetActive(false);
        }
        else
        {
            LocklegionPart.SetActive(true);
        }
    }

    #region facebook 关联
    /// <summary>
    /// Only a successful login refreshes the link UI; a logout always refreshes it.
    /// </summary>
    private void msgSocialLogin(string acountid, bool issuccess)
    {
        if (issuccess)
        {
            FBUIUpdate();
        }
    }

    private void msgSocialLogout()
    {
        FBUIUpdate();
    }

    /// <summary>
    /// When logged in, both link parts are hidden. Otherwise both are shown, with the bind reward
    /// badge only if that reward has not yet been collected.
    /// </summary>
    private void FBUIUpdate()
    {
        if (LinkFBPart == null && OutFBPart == null)
        {
            return;
        }
        if (SocialManager.instance.isLogin())
        {
            LinkFBPart.SetActive(false);
            OutFBPart.SetActive(false);
        }
        else
        {
            if (SocialManager.instance.isGetSocialLoginReward)
            {
                LinkRewardObj.SetActive(false);
                LInkRewardIcon.SetActive(false);
            }
            else
            {
                LinkRewardObj.SetActive(true);
                LInkRewardIcon.SetActive(true);
                List<RewardBaseData> rewards = new List<RewardBaseData>();
                // Shows the count of the first crystal reward; if the bind reward has none, the
                // label keeps its previous text.
                rewards = DataAccessor.instance.rwdGetData().drbGetReward(DataAccessor.instance.configGetData().dtcGetBindReward());
                for (int i = 0; i < rewards.Count; i++)
                {
                    if (rewards[i].type == "crystal")
                    {
                        LInkRewardCount.text = string.Format("+{0}", rewards[i].count);
                        break;
                    }
                }
            }
            LinkFBPart.SetActive(true);
            OutFBPart.SetActive(true);
        }
    }

    /// <summary>
    /// Asks for confirmation before starting the social login; does nothing when already logged in.
    /// </summary>
    public void LinkFB()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!SocialManager.instance.isLogin())
        {
            UIManager.UIMShowInformWindow(Localization.Get("ui_linkfb_des"), Localization.Get("ui_makesure"), delegate
            {
                SocialManager.instance.FBLogin();
            });
        }
    }

    /// <summary>
    /// The server share request is sent only when the share callback reports success.
    /// </summary>
    public void onClickShare()
    {
        string appURL = DataAccessor.instance.configGetData().dtcGetAppShareImgURL();
        string title = Localization.Get("ui_share_title");
        string desc = Localization.Get("ui_share_desc");
        SocialManager.instance.curActive.sfShare(title, desc,
             delegate (bool result)
             {
                 if (result)
                 {
                     Player.instance.socHandle.sevPlatFormShareRequest();
                 }
             });
    }

    /// <summary>
    /// When logged in, it only shows an informational dialog; nothing is unlinked here.
    /// </summary>
    public void ChickOutFB()
    {
        HelperUtils.hlpPlyButtonSound();
        if (SocialManager.instance.isLogin())
        {
            UIManager.UIMShowInformWindow(Localization.Get("ui_linkedfb_des"), Localization.Get("ui_makesure"), null);
        }
    }

    #endregion

    #region 军团事件

    /// <summary>
    /// Both icons are hidden first. With a legion, the big icon is shown once its sprite loads;
    /// with none, the small default icon is shown at once.
    /// </summary>
    void LegionIconChange()
    {
        Legion curLegion = Player.instance.legionHandle.GetCurLegin();
        legionIconImgBig.enabled = false;
        legionIconImg.enabled = false;
        if (curLegion != null)
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", curLegion.photo, delegate (Sprite arg1)
            {
                if (legionIconImgBig != null)
                {
                    legionIconImgBig.sprite = arg1;
                    legionIconImgBig.enabled = true;
                }
            }, false);
        }
        else
        {
            legionIconImg.sprite = legionDefaultIconSprite;
            legionIconImg.enabled = true;
        }
    }

    #endregion

    /// <summary>
    /// Maps the military rank to its config entry and fills the title and icon.
    /// </summary>
    private void msgPlayerLevelChanged()
    {
        string curmilitaryId = DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank);
        MilitaryInfo curMilitary = DataAccessor.instance.mltGetData().MilitaryGet(curmilitaryId);

        UserLvLabel.text = Localization.Get(curMilitary.militaryName);

        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", curMilitary.militaryIcon, delegate (Sprite arg1)
        {
            if (UserLvImg == null)
            {
                return;
            }
            UserLvImg.sprite = arg1;
        }, false);
    }

    /// <summary>
    /// Power timing is in seconds; server time is divided by 1000 before the subtraction.
    /// </summary>
    int _powertime;
    int powerBetweenTime;
    float powerReduceTimeP;
    int _lastPowerTime;
    /// <summary>
    /// Sets each child of PowerParent as one power slot and writes the current/limit text.
    /// </summary>
    void msgPlayerPowerChanged()
    {
        _lastPowerTime = Player.instance.powerHandle.PorGetPowerUpdateTime();
        // Seconds until the next power point, clamped at 0. Example: last update 1000, interval
        // 240 and now 1100 give 140.
        _powertime = Mathf.Max(0, _lastPowerTime + powerBetweenTime - (int)(Player.instance.plyGetCurSeverTime() / 1000));

        int powerLimit = Player.instance.user.powerlimit;
        // Example: limit 5 with 3 power shows children 0 to 4, lights "Out" on children 0 to 2,
        // and hides children 5 and beyond.
        for (int i = 0; i < PowerParent.transform.childCount; i++)
        {

            if (i < powerLimit)
            {
                PowerParent.transform.GetChild(i).gameObject.SetActive(true);
                if (i < Player.instance.powerHandle.PorGetPower())
                {
                    PowerParent.transform.GetChild(i).FindChild("Out").gameObject.SetActive(true);
                }
                else
                {
                    PowerParent.transform.GetChild(i).FindChild("Out").gameObject.SetActive(false);
                }
            }
            else
            {
                PowerParent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        MorePowersText.text = string.Format("{0}/{1}", Player.instance.powerHandle.PorGetPower(), powerLimit);
    }

    private void buffRefresh()
    {

    }

    /// <summary>
    /// The data must be an IList; it is passed to the item panel only when that panel is assigned.
    /// </summary>
    void uirefreshList(object datas, string bath)
    {
        IList wData = (IList)(datas);
        if (BuffItempanel != null)
        {
            BuffItempanel.itpRefreshItem(wData, bath);
        }
    }

    void NewSysNotice_()
    {
        showsysnoticewindow();
    }

    /// <summary>
    /// Runs only when no window is on top. It picks the first important notice and shows it under
    /// the same once-a-day and new-id rules as showSign, then saves its id.
    /// </summary>
    void showsysnoticewindow()
    {
        GameObject currentUI = UIManager.UIMGetCurrentTopUI(true);
        if (currentUI == null)
        {
            GmNotice gmnotice = null;
            for (int i = 0; i < Player.instance.socHandle.getGmnotice().Count; i++)
            {
                Logger.Log(Player.instance.socHandle.getGmnotice()[i].id, "white");
                Logger.Log(Player.instance.socHandle.getGmnotice()[i].important, "white");
                if (Player.instance.socHandle.getGmnotice()[i].important == 1)
                {
                    gmnotice = Player.instance.socHandle.getGmnotice()[i];
                    break;
                }
            }

            // && binds tighter than ||; a notice that is not once a day, or an important notice
            // with a new id, turns the flag on.
            if (!DataAccessor.instance.configGetData().isGmNoticeShowOnetimeADay() || gmnotice != null && gmnotice.id != PlayerPrefs.GetInt("lastshowsysnoticeid", 0))
            {
                Player.canShowOnlyOntimeGmNotice = true;
            }
            if (Player.canShowOnlyOntimeGmNotice)
            {
                Player.canShowOnlyOntimeGmNotice = false;
                if (gmnotice == null)
                {
                    return;
                }
                if (gmnotice.id != PlayerPrefs.GetInt("lastshowsysnoticeid", 0))
                {
                    PlayerPrefs.SetInt("lastshowsysnoticeid", gmnotice.id);
                }
                UIManager.UIMShowWindow("ShowSysNoticeContent", new Dictionary<string, object> { { "GmNotice", gmnotice } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
            }
        }
    }

    /// <summary>
    /// Each of these setters only turns its badge on. The matching Open handlers, QuestRefresh or
    /// OpenMaxWindowNow turn them off.
    /// </summary>
    public void newEquipNotice()
    {
        neObj.SetActive(true);
    }

    public void newRankNotice()
    {
        nrObj.SetActive(true);
    }

    public void newLegionNotice()
    {
        nleObj.SetActive(true);
    }

    public void newQuestNotice()
    {
    }

    public void UnDoQuestNotice()
    {
    }

    public void newAchieveNotice()
    {
        naObj.SetActive(true);
    }

    public void newShopNotice()
    {
        nshObj.SetActive(true);
    }

    /// <summary>
    /// The sign-in badge is driven by CheckUpdate and hidden when the sign-in window opens.
    /// </summary>
    public void Showsignindaynotice()
    {
        sgnobj.SetActive(true);
    }

    public void Hidsignindaynotice()
    {
        sgnobj.SetActive(false);
    }

    /// <summary>
    /// With a last world message, it goes into the second chat item and the first item is hidden.
    /// With none, both items and ShowTx are hidden.
    /// </summary>
    public void UpdateChatWorld()
    {
        ChatData worldchat = Player.instance.chatHandle.getLastWorldChatData();
        ChatData secondworldchat = null;
        showChatTx.gameObject.SetActive(true);
        showChat2Tx.gameObject.SetActive(true);
        if (worldchat != null && secondworldchat != null)
        {
            showChatTx.gameObject.SetActive(true);
            showChat2Tx.itemRefresh(secondworldchat);
            showChatTx.itemRefresh(worldchat);
        }
        else if (worldchat != null)
        {
            ShowTx.SetActive(true);
            showChatTx.gameObject.SetActive(false);
            showChat2Tx.itemRefresh(worldchat);
        }
        else
        {
            ShowTx.SetActive(false);
            showChatTx.gameObject.SetActive(false);
            showChat2Tx.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Builds chat data from the last legion event and shows it in the second legion item; with no
    /// event, both items and ShowTx are hidden.
    /// </summary>
    public void UpdateChatLegion()
    {
        LegionEvent lastEvent = Player.instance.legionHandle.GetLastLegionChatEvent();
        LegionEvent lastSecondEvent = Player.instance.legionHandle.GetLastSecondLegionChatEvent();
        ChatLegionItemData lastChatdata = null;
        ChatLegionItemData lastSecondChatdata = null;
        if (lastEvent != null)
        {
            // cparam needs at least five entries. Index 4 is read as the crystal reward, and
            // indices 0, 3, 1 (as int) and 2 fill the item data in that order.
            long crystalreward = HelperUtils.hlpObjectToLong(lastEvent.cparam[4]);
            lastChatdata = new ChatLegionItemData(lastEvent.id, "chat", lastEvent.guid, lastEvent.cparam[0], lastEvent.cparam[3], HelperUtils.hlpObjectToInt(lastEvent.cparam[1]), lastEvent.cparam[2], lastEvent.ctime, null, false, null, crystalreward);
        }
        showChatTx2.gameObject.SetActive(true);
        showChat2Tx2.gameObject.SetActive(true);
        if (lastChatdata != null && lastSecondChatdata != null)
        {
            ShowTx.SetActive(true);
            showChatTx2.gameObject.SetActive(true);
            showChat2Tx2.itemRefresh_Legion(lastSecondChatdata);
            showChatTx2.itemRefresh_Legion(lastChatdata);
        }
        else if (lastChatdata != null)
        {
            ShowTx.SetActive(true);
            showChatTx2.gameObject.SetActive(false);
            showChat2Tx2.itemRefresh_Legion(lastChatdata);
        }
        else
        {
            ShowTx.SetActive(false);
            showChatTx2.gameObject.SetActive(false);
            showChat2Tx2.gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// Acts as a toggle: a visible ShowTx is hidden; otherwise the chat window opens with the
    /// pending legion notice flag, which is then cleared together with the badge.
    /// </summary>
    public void OpenChatLine()
    {
        if (ShowTx.activeSelf)
        {
            ShowTx.SetActive(false);
        }
        else
        {
            long time = HelperUtils.hlpObjectToLong(PlayerPrefs.GetString("ChatRule"));
            UIManager.UIMShowWindow("ChatWindow", new Dictionary<string, object> { { "type", Player.instance.chatHandle.chatType }, { "isShowNotice", isShowLegionNotice } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
            ShowTx.SetActive(true);
            IsOpenChat = true;
            isShowLegionNotice = false;
            showtextNoticeObj.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the rank, legion, achievement and shop badges.
    /// </summary>
    public void OpenMaxWindowNow()
    {
        nrObj.SetActive(false);
        nleObj.SetActive(false);
        naObj.SetActive(false);
        nshObj.SetActive(false);
    }

    /// <summary>
    /// Runs the callback before stopping the named CheckUpdate coroutine and playing ShowMaxWindow.
    /// Callers therefore read their one-shot tutorial flags inside the callback, before they clear
    /// them.
    /// </summary>
    public void OpenMaxWindow(Callback openmethod)
    {
        openmethod();

        StopCoroutine("CheckUpdate");
        GetComponent<Animator>().Play("ShowMaxWindow");

    }

    /// <summary>
    /// Clears the battle-finish flag before opening the Lua quest window.
    /// </summary>
    public void OpenQuestWindow()
    {
        HelperUtils.hlpPlyButtonSound();

        Player.instance.questHandle.isBattleFinish = false;

        LuaFramework.Util.CallMethodP("LuaUIManager.Open", "QuestMaxWindow", null, null, null, null, null);
    }

    public void OpenAchieveWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            naObj.SetActive(false);
            UIManager.UIMShowWindow("AchievementMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
        });

    }

    public void openChatWindow()
    {
        IsOpenChat = true;
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("ChatWindow", new Dictionary<string, object> { { "type", Player.instance.chatHandle.chatType }, { "isShowNotice", isShowLegionNotice } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
        isShowLegionNotice = false;
        showtextNoticeObj.SetActive(false);
    }

    public void OpenFriendWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            UIManager.UIMShowWindow("FriendWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
        });
    }

    /// <summary>
    /// Opens one of three windows named by another part of the game. VisitMaxWindow opens only when
    /// nothing, or chat, friend or legion, is on top. Any other name does nothing beyond stopping
    /// the coroutine.
    /// </summary>
    void _openOtherWindow(string windowName)
    {
        StopCoroutine("CheckUpdate");
        switch (windowName)
        {
            case "VisitMaxWindow":
                GameObject topWindow = UIManager.UIMGetCurrentTopUI(true);
                if (topWindow == null || topWindow.name == "ChatWindow" || topWindow.name == "FriendWindow" || topWindow.name == "LegionMaxWindow")
                {
                    OpenMaxWindow(delegate
                    {
                        UIManager.UIMShowWindow("VisitMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
                    });
                }
                break;
            case "ShopMaxWindow":
                OpenMaxWindow(delegate
                {
                    LuaFramework.Util.CallMethodP("LuaUIManager.Open", "ShopMaxWindow", null, null, null, null, null);
                });
                break;
            case "FormTeamWindow":
                OpenMaxWindow(delegate
                {
                    bool iscurtur = this.isCurTur;
                    UIManager.UIMShowWindow("FormTeamWindow", new Dictionary<string, object> { { "isHost", Player.instance.teamHandle.isLeader() } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, iscurtur);
                });
                break;
            default:
                break;
        }
    }

    public void OpenBuyPowerWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            UIManager.UIMShowWindow("BuyPowerMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, false, false);
        });
    }

    public void OpenHighLadderWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            UIManager.UIMShowWindow("HighLadderWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
        });
    }

    /// <summary>
    /// Driver windows unlock at the lowest level in driver.userlv.limit. Example: [20, 10, 30]
    /// sorts to 10, so a level 8 player gets the locked message naming 10. An empty list means 0,
    /// so they are always unlocked.
    /// </summary>
    public void OpenDrivers(int curplace)
    {
        HelperUtils.hlpPlyButtonSound();
        int valueTop = 0;
        ArrayList driversUserLv = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.userlv.limit").configValue);
        driversUserLv.Sort();
        if (driversUserLv.Count > 0)
        {
            valueTop = HelperUtils.hlpObjectToInt(driversUserLv[0]);
        }
        bool isLock = true;
        if (Player.instance.user.lv >= valueTop)
        {
            isLock = false;
        }

        // NewDriverClear runs on every unlocked press, before the window opens.
        if (!isLock)
        {
            Player.instance.drcHandle.NewDriverClear();
            // An occupied slot opens the window on its driver. A locked or empty slot opens it on
            // the first owned driver not in use, otherwise the first shop driver not yet owned,
            // otherwise null, and also passes the place as a 1-based number.
            if (HelperUtils.GetPlaceSignByIndex(curplace) != null && HelperUtils.GetPlaceSignByIndex(curplace) != "Lock")
            {
                OpenMaxWindow(delegate
                {
                    bool iscurtur = this.canTurDriver;
                    UIManager.UIMShowWindow("DriverMaxWindow", new Dictionary<string, object> { { "driverno", HelperUtils.GetPlaceSignByIndex(curplace) } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, iscurtur);
                });
            }
            else
            {
                OpenMaxWindow(delegate
               {
                   ShopItemInfo[] driverShops = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("DRIVER");
                   string driverno = null;
                   for (int i = 0; i < driverShops.Length; i++)
                   {
                       if (Player.instance.drcHandle.drcGetDriver(driverShops[i].itemNo) != null && Player.instance.drcHandle.drcGetDriver(driverShops[i].itemNo).used == 0)
                       {
                           driverno = driverShops[i].itemNo;
                           break;
                       }
                   }

                   if (driverno == null)
                   {
                       for (int i = 0; i < driverShops.Length; i++)
                       {
                           if (Player.instance.drcHandle.drcGetDriver(driverShops[i].itemNo) == null)
                           {
                               driverno = driverShops[i].itemNo;
                               break;
                           }
                       }
                   }
                   bool iscurtur = this.canTurDriver;
                   UIManager.UIMShowWindow("DriverMaxWindow", new Dictionary<string, object> { { "driverno", driverno }, { "place", (curplace + 1) } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, iscurtur);
               });
            }
            // OpenMaxWindow runs the callback synchronously, so the window has already read
            // canTurDriver before this line clears it.
            canTurDriver = false;
        }
        else
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get("ui_driver_alllock"), valueTop));
        }
    }

    public void Set()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            UIManager.UIMShowWindow("SetMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
        });

    }

    /// <summary>
    /// OpenMaxWindow is reached only through the callback given to tkuGoBattleLimitByUseEquip.
    /// </summary>
    public void Fighting()
    {
        HelperUtils.hlpPlyButtonSound();

        TankUtils.tkuGoBattleLimitByUseEquip(delegate
        {
            OpenMaxWindow(delegate
            {
                bool iscurtur = this.isCurTur;
                UIManager.UIMShowWindow("ModMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, iscurtur);
            });
        });
    }

    /// <summary>
    /// Opens the Lua shop directly without OpenMaxWindow, so ShowMaxWindow does not play from here.
    /// </summary>
    public void OpenShopPanel()
    {
        nshObj.SetActive(false);
        HelperUtils.hlpPlyButtonSound();

        LuaFramework.Util.CallMethodP("LuaUIManager.Open", "ShopMaxWindow", null, null, null, null, null);
    }

    /// <summary>
    /// Below locklegionlv, only a message naming the level is shown. At or above it, the legion
    /// window opens only when attempRequestLegion returns true.
    /// </summary>
    public void OpenLegionPanel()
    {
        HelperUtils.hlpPlyButtonSound();

        if (Player.instance.user.lv >= locklegionlv)
        {
            if (Player.instance.legionHandle.attempRequestLegion())
            {
                OpenMaxWindow(delegate
                {
                    Player.instance.legionHandle.fristReq = true;
                    int toggleId = 0;
                    UIManager.UIMShowWindow("LegionMaxWindow", new Dictionary<string, int> { { "toggleId", toggleId } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, false, false);
                });
            }
        }
        else
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get("ui_lock_legion_lv"), locklegionlv));
        }
    }

    public void OpenLvHelpWindow()
    {

    }

    public void OpenUserInforWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            UIManager.UIMShowWindow("UserInfoMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
        });

    }

    /// <summary>
    /// The two recharge handlers differ only in the tab key, dd or dollar.
    /// </summary>
    public void OnClickBuyDD()
    {
        HelperUtils.hlpPlyButtonSound();
        LuaFramework.Util.CallMethodP("LuaUIManager.Open", "RechargeWindow", new Dictionary<object, object> { { "tabKey", "dd" } }, null, null, 1, null);
    }

    public void OnClickBuyCoin()
    {
        HelperUtils.hlpPlyButtonSound();
        LuaFramework.Util.CallMethodP("LuaUIManager.Open", "RechargeWindow", new Dictionary<object, object> { { "tabKey", "dollar" } }, null, null, 1, null);
    }

    public void UpdateTankPreviewToggle(bool ison)
    {
        tankpreviewToggle.isOn = ison;
    }

    /// <summary>
    /// Does nothing unless state is 0. Turning the toggle on hides the garage UI and starts the
    /// camera and wall preview animations; turning it off reverses both.
    /// </summary>
    public void OnClickTankPreview(Toggle btn)
    {
        if (state != 0)
        {
            return;
        }
        if (btn.isOn)
        {
            GetComponent<Animator>().Play("GarageUIHide");
            Messenger.Broadcast<string, string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), "GarageCamera_Totle", "Camera");
            Messenger.Broadcast<string, string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), "GarageWall_round", "Wall");
        }
        else
        {
            GetComponent<Animator>().Play("GarageUIShow");
            Messenger.Broadcast<string, string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), "GarageCamera_TotleHid", "Camera");
            Messenger.Broadcast<string, string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), "GarageWall_round2", "Wall");
        }
    }

    public void OpenSendBug()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("SendBugWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
    }

    /// <summary>
    /// Plays the click sound, then runs the shared level-up opening path.
    /// </summary>
    public void OpenLvUpWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        openlvupwindow();
    }


    /// <summary>
    /// Clears tutorial notices, ends any super-weapon preview, and starts the wait coroutine only
    /// while the object is active.
    /// </summary>
    private void openlvupwindow()
    {
        DestoryNoticeSoOn();

        // 若选中了超武，先取消超武的展示
        if (!string.IsNullOrEmpty(Player.instance.itmHandle.itmTokenWeaponFightItem()))
        {
            Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString());
        }

        if (gameObject.activeInHierarchy)
        {
            StartCoroutine("WaitforTokenWeaponDownOpenLvupWindow");
        }
    }
    // 升级窗口要在3D数据确定后打开
    IEnumerator WaitforTokenWeaponDownOpenLvupWindow()
    {
        // With no avatar, nothing opens. Otherwise it polls every 0.1 s while a try-equip is
        // pending or the paperdoll update flag is set.
        if (Player.instance.avatar != null)
        {
            while (((GarageAvatar)Player.instance.avatar) != null &&
                            (!string.IsNullOrEmpty(((GarageAvatar)Player.instance.avatar).tryEquipno) ||
                            ((GarageAvatar)Player.instance.avatar).bUpdatePapderdoll_))
            {
                yield return new WaitForSeconds(0.1f);
            }

            OpenMaxWindow(delegate
            {
                bool istur = this.canTurLvUp;
                UIManager.UIMShowWindow("LevelUpMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, istur);
            });

            // Cleared after the window opens, so any level-up tutorial state applies only to this
            // opening.
            canTurLvUp = false;
        }
    }

    public void DestoryNoticeSoOn()
    {
        TurManger.instance.DestoryNotice();
        TurManger.instance.DestoryNoticeHand();
    }

    public void OpenMsgWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        OpenMaxWindow(delegate
        {
            bool istur = this.isCurTur;
            UIManager.UIMShowWindow("MailMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, istur);
        });
    }

    /// <summary>
    /// True from OpenEquipWindow until equipwindowclose; BMHidAfterOpenEquipAnimat hides the bottom
    /// bar only while it is true.
    /// </summary>
    bool isEquipOut = false;

    /// <summary>
    /// Passes canTurDevice to DeviceWindow and then clears it inside the callback, which
    /// OpenMaxWindow runs at once.
    /// </summary>
    public void OpenEquipWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        neObj.SetActive(false);
        OpenMaxWindow(delegate
        {
            Messenger.Broadcast<string, string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), "GarageCamera_OpenDevice", "Camera");
            bool istur = this.isCurTur;
            UIManager.UIMShowWindow("DeviceWindow", new Dictionary<string, object> { { "IsItem", false }, { "ItemNo", "itm_type_pd_turret" }, { "showTurState", canTurDevice } }, WindowType.WT_WINDOW, TweenType.ZOOM, true, true, true, 0, null, null, true, istur);
            canTurDevice = false;
        });
        isEquipOut = true;

    }

    /// <summary>
    /// The choice is stored in SettingUtil.curShowSWeaponShopno, which open and justShow read to
    /// restore the view.
    /// </summary>
    public void OnCommonWeapon()
    {
        SettingUtil.curShowSWeaponShopno = string.Empty;
        refreshSupperWeapon(SettingUtil.curShowSWeaponShopno);
    }

    public void OnSupperWeapon()
    {
        SettingUtil.curShowSWeaponShopno = Player.instance.itmHandle.itmTokenWeaponFightItem();
        refreshSupperWeapon(SettingUtil.curShowSWeaponShopno);
    }

    /// <summary>
    /// Clears the achievement badge, then turns it back on if any completed achievement quest is
    /// not hidden, and finally refreshes the share reward.
    /// </summary>
    private void QuestRefresh()
    {
        naObj.SetActive(false);
        // Takes a snapshot of the quest keys, so the loop reads a fixed list of quest numbers.
        string[] questnosbyorder = new string[Player.instance.questHandle.GetQuestMap().Count];
        Player.instance.questHandle.GetQuestMap().Keys.CopyTo(questnosbyorder, 0);
        bool isshownotice = false;
        string victorychestquestno = DataAccessor.instance.configGetData().dtcGetVictoryChestQuestno();
        for (int i = 0; i < questnosbyorder.Length; i++)
        {
            QuestInfo questinfo = DataAccessor.instance.questGetData().datGetQuest(questnosbyorder[i]);
            if (questinfo == null)
            {
                continue;
            }
            string questtype = DataAccessor.instance.questGetData().getQuestShowType(questnosbyorder[i]);

            int curcount = Player.instance.questHandle.GetQuestMap()[questnosbyorder[i]];

            if (curcount >= questinfo.target && questtype.Contains("daily") && !HelperUtils.hlpGetHidQuest().Contains(questnosbyorder[i]))
            {



                newQuestNotice();
                isshownotice = true;
            }
            else if (!isshownotice)
            {
                UnDoQuestNotice();
            }
            // A quest counts as done when its count is at least its target; only achievement
            // quests not in the hidden list light the badge.
            if (curcount >= questinfo.target && questtype.Contains("achievement") && !HelperUtils.hlpGetHidQuest().Contains(questnosbyorder[i]))
            {
                newAchieveNotice();
            }
            
        }
        RefreshFbReward();
    }

    /// <summary>
    /// Hides the share reward badge once the share quest is finished or ready to finish. Otherwise
    /// it shows the first reward's count and an icon chosen by reward type, with ui_jewe for types
    /// not listed.
    /// </summary>
    private void RefreshFbReward()
    {
        if (Player.instance.questHandle.GetFinishQuestMap().Contains(fbquestid) || Player.instance.questHandle.canFinishQuest(fbquestid))
        {
            fbShareRewardObj.SetActive(false);
            return;
        }

        string questKey = DataAccessor.instance.questGetData().questGetRewardKey(fbquestid);
        List<RewardBaseData> rewards = DataAccessor.instance.rwdGetData().drbGetReward(questKey);
        // With no reward, the badge is still shown, with its previous text. The icon stays
        // disabled until its sprite loads.
        if (rewards.Count > 0)
        {
            RewardBaseData reward = rewards[0];
            fbShareRewardCount.text = string.Format("+{0}", reward.count);

            string spriteName = "ui_jewe";
            if (reward.type.Equals("dollar"))
            {
                spriteName = "ui_coin_more";
            }
            else if (reward.type.Equals("crystal"))
            {
                spriteName = "ui_jewe";
            }
            else if (reward.type.Equals("medal"))
            {
                spriteName = "icon_4734";
            }
            else if (reward.type.Equals("chestkey"))
            {
                spriteName = "ui_chest_key";
            }
            else if(reward.type.Equals("power"))
            {
                spriteName = "ui_oil";   
            }

            fbShareRewardIcon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", spriteName, delegate (Sprite arg1)
           {
               if (fbShareRewardIcon == null)
               {
                   return;
               }
               fbShareRewardIcon.sprite = arg1;
               fbShareRewardIcon.enabled = true;
           });
        }
        fbShareRewardObj.SetActive(true);
    }

    /// <summary>
    /// Closes the top window, clears isEquipOut, restores the bottom bar and driver part, and plays
    /// CloseEquipWindow.
    /// </summary>
    private void equipwindowclose()
    {
        UIManager.UIMCloseWindow(true, true);
        isEquipOut = false;
        ShowTx.SetActive(true);
        for (int i = 0; i < BottomMoves.Count; i++)
        {
            BottomMoves[i].SetActive(true);
        }
        DriverPart.SetActive(true);
        GetComponent<Animator>().Play("CloseEquipWindow");
    }

    private void EquipItemOut()
    {
        GetComponent<Animator>().Play("ShowMaxWindow");
    }

    /// <summary>
    /// Hides the bottom bar and driver part only while the equip window opened from this panel is
    /// out.
    /// </summary>
    public void BMHidAfterOpenEquipAnimat()
    {
        if (isEquipOut)
        {
            for (int i = 0; i < BottomMoves.Count; i++)
            {
                BottomMoves[i].SetActive(false);
            }

            DriverPart.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the loading overlay when the tank update starts; msgTankPDUpdateFinish closes it.
    /// </summary>
    private void msgTankPDUpdateStart()
    {
        UIManager.UIMShowLoading("ResLoading", null);
    }

    private void msgTankPDUpdateFinish()
    {
        UIManager.UIMCloseLoading(true);
    }

    //签到
    public void OpenSigninBigWindow()
    {
        // The sign-in badge is hidden before the Lua sign-in window opens.
        HelperUtils.hlpPlyButtonSound();
        Hidsignindaynotice();
        LuaFramework.Util.CallMethodP("LuaUIManager.Open", "SignInMixWindow", null, null, null, null, null);
    }

    /// <summary>
    /// Clears the rank badge, then passes canTurRank to the rank window and clears it.
    /// </summary>
    public void OpenRankPanel()
    {
        HelperUtils.hlpPlyButtonSound();
        nrObj.SetActive(false);
        OpenMaxWindow(delegate
        {
            bool iscurtur = this.canTurRank;
            UIManager.UIMShowWindow("RankMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, iscurtur);
            canTurRank = false;
        });
    }

    public void MaxWindowCloseAnimat()
    {
    }

    public void playWeaponSound()
    {
        HelperUtils.playUISound("ui_table");
    }

    /// <summary>
    /// Skipped while the chat window is on top. Otherwise it shows the text badge when a
    /// point-to-point message is pending, and never hides it here.
    /// </summary>
    public void chatNotice(long brocastId)
    {
        GameObject currentUI = UIManager.UIMGetCurrentTopUI(true);
        if (currentUI != null && currentUI.name == "ChatWindow")
        {
            return;
        }

        if (Player.instance.chatHandle.IsPTPNotice())
        {
            showtextNoticeObj.SetActive(true);
        }

    }

    bool isShowLegionNotice = false;
    /// <summary>
    /// Stores the legion notice state, which the next chat window opening receives, and shows or
    /// hides the badge to match.
    /// </summary>
    public void legionNotice(bool isAcitve)
    {
        isShowLegionNotice = isAcitve;
        showtextNoticeObj.SetActive(isAcitve);
    }

    /// <summary>
    /// Skipped while chat is on top. On the first call it compares the stored LegionNotice time
    /// with the newest event's ctime. Example: stored 1000 and newest 1200 set the legion notice
    /// flag.
    /// </summary>
    public void showTextNoticeLegionEevent()
    {
        GameObject currentUI = UIManager.UIMGetCurrentTopUI(true);
        if (currentUI != null && currentUI.name == "ChatWindow")
        {
            return;
        }
        List<LegionEvent> LegionEventList = new List<LegionEvent>();
        LegionEventList.AddRange(Player.instance.legionHandle.GetLegionEventList());
        
        // The static first-event flag makes this stored-time check run only once.
        if (LegionCaster.IsFirstLegionEvent)
        {
            int localLegionNotice = PlayerPrefs.GetInt("LegionNotice", 0);

            int ctime = 0;
            if (LegionEventList != null && LegionEventList.Count >= 1)
            {
                ctime = LegionEventList[LegionEventList.Count - 1].ctime;
            }

            if (localLegionNotice < ctime)
            {
                Player.instance.legionHandle.isLegionNotice = true;
            }
            else
            {
                Player.instance.legionHandle.isLegionNotice = false;
            }
            LegionCaster.IsFirstLegionEvent = false;
        }
        
        if (LegionEventList.Count != 0)
        {
            // The badge shows for the newest event unless it is the player's own chat message, and
            // only while the legion notice flag is set. An empty list clears the badge.
            if (!LegionEventList[LegionEventList.Count - 1].etype.Equals("chat") || LegionEventList[LegionEventList.Count - 1].guid != Player.instance.user.id)
            {
                if (Player.instance.legionHandle.isLegionNotice)
                {
                    showtextNoticeObj.SetActive(true);
                    isShowLegionNotice = true;
                }
            }
        }
        else
        {
            showtextNoticeObj.SetActive(false);
            isShowLegionNotice = false;
        }
    }

    #region  RESetIut
    /// <summary>
    /// Any activity update refreshes the online reward timer.
    /// </summary>
    private void activeupdate()
    {
        turntablerefresh();
    }

    #endregion

    #region  宝箱活动

    /// <summary>
    /// Refreshes the Lua chest part only when it is assigned.
    /// </summary>
    private void BoxUpdate()
    {
        if (boxluapart != null)
        {
            boxluapart.itemRefresh(null);
        }
       
    }

    #endregion

    #region 活动领取时间调整
    public Text turntabletime;
    public Text turntablefinishtext;
    public GameObject turntablenotice;
    public Text turntableallfinishtext;

    /// <summary>
    /// Unless Lua hides the online reward, it shows one of three states: a claim ready, a
    /// countdown, or all claimed. The threshold is the next entry in onlinerewardtimes, in seconds,
    /// compared with the stored total time plus the time since the user data was updated.
    /// </summary>
    private void turntablerefresh()
    {
        bool mine = true;
        mine = LuaFramework.Util.CallMethodPRet<bool>("GameSetting.IsHidCSOlineReward", null, null, null);
        if (mine)
        {
            turntableobj.SetActive(false);
        }
        else
        {
            onlinerewardtimes.Clear();
            // The list is replaced with the current daily reward times from config.
            onlinerewardtimes = DataAccessor.instance.activeGetData().getDayOnlineRewardtime();

            if (Player.instance.activeHandle.HasGetOnlineCount < DataAccessor.instance.activeGetData().getDayOnlineRewardtime().Count)
            {
                turntableobj.SetActive(true);
                // Example: times [300, 600], none claimed, total 100 s and 50,000 ms since the
                // update give 150,000 < 300,000, so the countdown shows 150 s.
                if ((long)onlinerewardtimes[Player.instance.activeHandle.HasGetOnlineCount] * 1000 <= 1000 * Player.instance.activeHandle.GetTotleTime + Player.instance.plyGetCurSeverTime() - Player.instance.updateusersevertime)
                {
                    turntabletime.enabled = false;
                    turntableallfinishtext.enabled = false;
                    turntablefinishtext.enabled = true;
                    turntablenotice.SetActive(true);
                    StopCoroutine("runtime");
                }
                else
                {
                    turntablenotice.SetActive(false);
                    turntablefinishtext.enabled = false;
                    turntableallfinishtext.enabled = false;
                    // The index is capped at the last entry, so the countdown never reads past the
                    // list.
                    int nexttime = onlinerewardtimes[Mathf.Min(Player.instance.activeHandle.HasGetOnlineCount, onlinerewardtimes.Count - 1)];
                    long lefttime = nexttime * 1000L - Player.instance.plyGetCurSeverTime() + Player.instance.updateusersevertime - Player.instance.activeHandle.GetTotleTime * 1000L;
                    turntabletime.text = HelperUtils.hlpGetCountDownTimeStringDHMS((int)(lefttime / 1000), false);
                    turntabletime.enabled = true;
                    StopCoroutine("runtime");
                    // The old countdown is stopped first, so at most one runtime coroutine runs.
                    if (gameObject.activeInHierarchy)
                    {
                        StartCoroutine("runtime");
                    }
                }
            }
            else
            {
                turntablenotice.SetActive(false);
                turntabletime.enabled = false;
                turntablefinishtext.enabled = false;
                turntableallfinishtext.enabled = true;
            }
        }
        // The Lua part is refreshed whichever state the online reward is in.
        if (luapart != null)
        {
            luapart.itemRefresh(null);
        }

    }

    /// <summary>
    /// Recomputes the remaining time every 0.5 s with the same formula as turntablerefresh. When it
    /// reaches 0 or less, it switches to the claim-ready state.
    /// </summary>
    IEnumerator runtime()
    {
        int nexttime = onlinerewardtimes[Mathf.Min(Player.instance.activeHandle.HasGetOnlineCount, onlinerewardtimes.Count - 1)];
        long lefttime = nexttime * 1000L - Player.instance.plyGetCurSeverTime() + Player.instance.updateusersevertime - Player.instance.activeHandle.GetTotleTime * 1000L;
        turntabletime.text = HelperUtils.hlpGetCountDownTimeStringDHMS((int)(lefttime / 1000), false);
        // The text is written before each wait, so the last value shown may be 0 or negative for
        // up to half a second before the claim state appears.
        while (lefttime > 0)
        {
            lefttime = nexttime * 1000L - Player.instance.plyGetCurSeverTime() + Player.instance.updateusersevertime - Player.instance.activeHandle.GetTotleTime * 1000L;
            turntabletime.text = HelperUtils.hlpGetCountDownTimeStringDHMS((int)(lefttime / 1000), false);
            yield return new WaitForSeconds(0.5f);
        }
        turntabletime.enabled = false;
        turntableallfinishtext.enabled = false;
        turntablefinishtext.enabled = true;
        turntablenotice.SetActive(true);
    }
    #endregion
    /// <summary>
    /// Lua cache objects; Awake loads their controllers only when they are assigned, and
    /// turntablerefresh and BoxUpdate refresh them.
    /// </summary>
    public LuaFramework.LuaUICacheObject luapart;
    public LuaFramework.LuaUICacheObject boxluapart;
    public GameObject turntableobj;

    private List<int> onlinerewardtimes = new List<int>();

    #region  转盘
    public void OpenTurnTable()
    {
        HelperUtils.hlpPlyButtonSound();

        UIManager.UIMShowWindow("TurntableWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false);
    }


    #endregion
}
