/*
 * Drives the in-battle HUD of a tank match. open subscribes the panel's handlers to battle events
 * through Messenger, and close removes each of them. The handlers update the health bars, kill and
 * score counters, pickup counts, lock-on markers, reload rings and the floating name portraits
 * over tanks and NPC buildings. Per-frame work is split: Update moves the tutorial notice and
 * refreshes cooldown text, and LateUpdate drives auto-fire from locks, the reload fills and the
 * lock icons. The room battle type read in open decides which widgets show, and "TUTORIAL_FB" also
 * runs a scripted step chain through TurManger, advanced by tutorial events and the isTurTirgger
 * counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BattlePVPPanel : Window
{
    /// <summary>
    /// Assigned to InputUtils.joystick in both Start and open, so input reads this joystick
    /// whichever runs first.
    /// </summary>
    public UIJoystick joyStick;

    /// <summary>
    /// Parent of every lock-on marker clone. It is hidden on death and at game end, shown again by
    /// justShow, and handed to the pause and equip windows.
    /// </summary>
    public Transform lockRoot;

    public GameObject rbObj;

    public GameObject lbObj;

    /// <summary>
    /// Instantiated once per tank or NPC building in msgPortraitCreate and registered as a
    /// background UI element.
    /// </summary>
    public GameObject portraitPrefab;


    public GameObject damagePopPrefab;
    public GameObject KillPopPrefab;

    public Text plyCurHpText;

    public Text playerPickDDCount;

    public Image playerPickDDImage;

    public GameObject pickObj;


    public Text userScore;
    public Text userBekilled;
    public Text assitTx;

    private int curBattleScore;
    /// <summary>
    /// PlayerHp, PlayerHp_Top and PlayerHp_Scope always receive the same ratio. PlayerHp_Top's
    /// current value is also read back in tankBloodUpdate as the previous health, to work out the
    /// heal amount.
    /// </summary>
    public UISliderRun PlayerHp_Top;
    public UISliderRun PlayerHp_Scope;

    public Text Team1FlagText;
    public Text Team1KillText;

    public Text MainTimeText1;
    public Text WarningMainTimeText1;

    public GameObject battleoverTx;

    public Text battleMode1;

    public Text Team2FlagText;
    public Text Team2KillText;

    public BuffGroup playerBuffGroup;

    public UISliderRun PlayerHp;


    public GameObject hpWarnObj;
    public Image PlayerHPIcon;

    public Image killIcon;


    public DamageDirHelper damageDir;

    /// <summary>
    /// On a normal kill, the first killIconCount entries show the kill sprite. On a revenge kill,
    /// every entry shows: index 0 uses the kill sprite and the rest use the revenge sprite.
    /// </summary>
    public List<GameObject> killiconfronts;
    public Sprite killiconBgsprit;
    public Sprite killiconsprit;
    public Sprite revengeiconsprit;

    public Text killing;


    /// <summary>
    /// reloadObj is filled with 1 minus the reload progress. rightReloadObj and scopeReloadObj are
    /// filled with the progress itself, so the left ring empties while the other two fill.
    /// </summary>
    public CDComponent reloadObj;
    public CDComponent rightReloadObj;
    public CDComponent scopeReloadObj;


    public Text teamText;
    public Text revengeText;


    public Text bulletCount;

    public GameObject scoreObj;
    public GameObject legionMember;

    public Image[] usLegionMember;
    public Image[] emyLegionMember;

    public GameObject FreeModscoreObj;
    public GameObject BossDpsRankObj;

    public GameObject bigAttackNotice;
    public Text addValueTx;

    public Transform ShowKillRewardParent;

    public FightingTeamRankWindow rankWindow;

    /// <summary>
    /// The skill button that received the new-user health prompt. Its effect object is hidden when
    /// the player dies.
    /// </summary>
    private PVPPanelItem ppi;


    /// <summary>
    /// Index 0 is the template that bppCreateLockUI clones. It is never hidden by
    /// bppUpdateLockIcon; the extra clones are appended and switched off when unused.
    /// </summary>
    public List<GameObject> lockObjs = new List<GameObject>();
    /// <summary>
    /// Rank rows filled in order by refreshDpsRank. Rows beyond the number of users are
    /// deactivated.
    /// </summary>
    public List<GameObject> BossDpsItems = new List<GameObject>();

    /// <summary>
    /// Id of the countdown timer started by refreshUI. Zero means no timer is running. close,
    /// Leaveroom, Gamefinish and the timer callback itself all pop it and reset it to zero.
    /// </summary>
    private uint _timerid;
    /// <summary>
    /// Seconds left in the match. The value -1 marks it as not yet computed, so the first tick
    /// after the room starts only primes it.
    /// </summary>
    private long _gameLeftTime;

    /// <summary>
    /// curexp through curmilitaryscore are snapshots taken in open. Gamefinish passes these
    /// pre-battle values to the result window and compares curMilitaryID with the post-battle rank.
    /// </summary>
    private long curexp;
    private string curStageRankInID;

    private string curMilitaryID;
    private long curlv;

    private int curteamscore;
    private long curmilitaryscore;


    public Text killerNoTx;
    public Text bekillerNoTx;

    public GameObject rankBtn;

    public Animator killbekillerTxAni;

    private int freekillcount;

    private string curPlayMode;

    private RoomUser selfdata_;

    private bool isGameFinish;


    public GameObject joyStickObj;
    public GameObject rankBtnObj;
    public GameObject pauseBtnObj;
    public GameObject attackBtnObj;
    /// <summary>
    /// Index 0 is the fire button position in normal operation and index 1 in simple operation; see
    /// msgSetOperateSimple.
    /// </summary>
    public Vector2[] fireButtonPos;

    private GameObject imageTurObj;

    private List<string> imageList;
    /// <summary>
    /// Read from config in open. In legion battles it is the remaining-kill count that triggers the
    /// one-off pop message in analyzeRMKillMsg.
    /// </summary>
    private int noticeKillCount;
    private int needKillCount;
    private int needKillCount2;
    public GameObject tur_arrow;

    public Transform centerTrans;
    public GameObject minmapObj;
    public Transform minmapTrans;
    private float screenSizeX;
    private float screenSizeY;
    private float ratio;
    /// <summary>
    /// The current tutorial position notice. Update repositions it each frame through ResetPos
    /// while the tutorial runs.
    /// </summary>
    private GameObject nt;
    private Vector3 tarPos;

    private GameObject gobj;
    public Text operModeTx;

    public int usScore;
    public int themScore;
    public RectTransform fullScreenImageRTrans;
    /// <summary>
    /// Notice placement limits in UI local space: x is the left edge, y the right, z the top and w
    /// the bottom. Each is pulled inward by half the notice's size so the notice stays fully on
    /// screen.
    /// </summary>
    private Vector4 uiLimitPos;

    private bool tursp;

    private GameObject supperweaponPointPrefab;
    private GameObject weatherPointPrefab;
    private bool isCurTur;
    /// <summary>
    /// Tutorial trigger stage counter, read by Update. At 0 the notice follows entity 1, at 1 it
    /// follows triggerPos, and at any other value it follows the tutorial scene's super weapon
    /// point.
    /// </summary>
    private int isTurTirgger;
    /// <summary>
    /// True until the new-user health prompt has been broadcast once. OpenRankWindowAtDead sets it
    /// back to true, so the prompt can appear again after each death.
    /// </summary>
    private bool isOneNotice = true;

    private Vector3 triggerPos;

    protected Transform mTrans_;

    protected Vector3 targetScreenPos;

    protected Vector3 targetWPos;

    /// <summary>
    /// Name portraits keyed by entity id. The local player's own entity never gets an entry, and an
    /// entry's value may be null, which is why every loop null-checks it.
    /// </summary>
    private Dictionary<long, UserPortrait> portraitMaps_ = new Dictionary<long, UserPortrait>();

    /// <summary>
    /// Seconds between the death handling and opening BeKillWindow.
    /// </summary>
    private float _showBeKillWindowTime = 0.5f;

    /// <summary>
    /// Scale used to map sideways distance to screen x while the target is behind the player. A
    /// value of 0 asks ResetPos to recalibrate it on the next behind-player frame.
    /// </summary>
    private float maxDistance;

    protected float horizontalDistance;

    public List<GameObject> skillBtnList = new List<GameObject>();

    /// <summary>
    /// How ResetPos scales a notice: full size at minScaleDistance, shrinking linearly to 1 -
    /// maxScale at maxScaleDistance and beyond. With the defaults, 10.5 units gives 1 - (4.5/9)*0.5
    /// = 0.75.
    /// </summary>
    public float playerSurveillanceRange = 10f;

    protected Vector2 halfScreen = Vector2.zero;
    public float maxScale = 0.5f;
    public float maxScaleDistance = 15f;
    public float minScaleDistance = 6f;
    public float moveSpeed = 3f;
    public float offsetY = 0.5f;

    public Transform playerTrans;


    public Text cdTx;

    public Text cdTx_Scope;

    public GameObject speedLineObj;

    private bool isLegionBattle;

    private AudioClip tickTimeWarning;

    private string firstTriggerId;
    /// <summary>
    /// Maps a trigger id to the particle emitter id that ParticleManager returned. Keys are either
    /// server trigger ids or the generated notice ids from InitTriggerNotice in string form.
    /// </summary>
    private Dictionary<string, uint> triggerParticleMap = new Dictionary<string, uint>();

    /// <summary>
    /// Stays true until notice2 finds the first tutorial trigger still present. While it is true,
    /// each InitTriggerNotice call increments TurManger.noticeID.
    /// </summary>
    private bool _isTriggerN2 = true;

    /// <summary>
    /// Local positions for the right-hand scope button: index 1 in simple operation and index 2 in
    /// normal operation.
    /// </summary>
    public Vector3[] scopePos;
    public GameObject leftScopeObj;
    public GameObject rightScopeObj;
    public GameObject reloadBtnObj;


    public GameObject change1obj;
    public GameObject change2obj;
    public Button operBtnObj;

    public Transform topMidPart;

    public GameObject reducetimepart;
    public Text ReduceTimeDes;
    public Text reducetime;
    public CanvasGroup canvasgroup;

    public float reloadLerpTime = 1f;


    private float deltaH;
    /// <summary>
    /// Set only in the tutorial branch of open, right after the scope buttons are hidden. From then
    /// on setScopeObj returns at once, so they stay hidden.
    /// </summary>
    private bool scoreDisable;

    public Button pauseBtn;
    private bool ImgHand;

    public float progressSpeed = 1f;
    private long lastTickWarningNum = 1000L;
    /// <summary>
    /// Last non-negative killblood seen per user id. Entries stay across calls of refreshDpsRank.
    /// </summary>
    private Dictionary<long, int> _tmpdpsDatas = new Dictionary<long, int>();

    //是否第一次开炮
    private bool isFirstFire = true;

    private int sevPickMaxCount;

    /// <summary>
    /// Set when the TurAttackOther step is shown. The next ChangeMod call consumes it and plays the
    /// second tutorial image step before switching mode.
    /// </summary>
    private bool op2Tur;

    private float tmpLeftCdTime;
    /// <summary>
    /// allPickCount is the total shown after the slash in the pickup counter. msgRecalcPickAllCount
    /// only ever raises it, while msgResetPickMaxCount overwrites it with the server value.
    /// curPickCount is the local player's own count.
    /// </summary>
    private int allPickCount;
    private int curPickCount;

    /// <summary>
    /// Last reload progress pushed to the rings, so that LateUpdate writes the fills only when the
    /// progress changes.
    /// </summary>
    private float lastReloadProgress;
    private bool lastAutoFireState;
    private List<LockData> tmpLockInfo;
    private GameObject tmpLockObj;
    public GameObject fightrankwindowObj;
    private int killIconCount;
    private string killvoiceValue;
    /// <summary>
    /// Kills made since the player's last death. It selects the icon count and voice in killOther
    /// and is reset to 0 when the player is killed.
    /// </summary>
    private int killingcount;
    private int dieCount;
    public GameObject miniMapObj;
    public GameObject ScopeWindowObj;
    /// <summary>
    /// Whether the scope view is on. ScopeChange flips it, and Update uses it to pick which
    /// cooldown label to refresh.
    /// </summary>
    private bool isOn;
    /// <summary>
    /// Created by the tutorial step in ChangeMod and destroyed at the end of the next camera drag
    /// in OnDragEnd.
    /// </summary>
    private GameObject turDragNotice;
    private GameObject turHandNotice;

    void Start()
    {
        // Both resource loads are asynchronous. Until the particle callback runs,
        // supperweaponPointPrefab is null, so msgTriggerAdd attaches no particle for triggers that
        // arrive before then.
        mTrans_ = transform;
        InputUtils.joystick = joyStick;
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_ui", "Timing",
            delegate(UnityEngine.Object arg1) { tickTimeWarning = arg1 as AudioClip; });
        TankUtils.tkuGetObjectHolderRes<GameObject>("particle_supperweapon_point",
            "particle_supperweapon_point", delegate(GameObject arg1) { supperweaponPointPrefab = arg1; });
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Pause and resume handling is skipped entirely while a tutorial is running. Otherwise
        // resuming (pauseStatus false) opens the pause window, which showPasueWindow itself
        // suppresses after the game has finished.
        if (TurManger.instance != null && TurManger.instance.isTuring)
        {
            return;
        }

        if (!pauseStatus)
        {
            showPasueWindow();
        }
    }


    public void OnDrag(BaseEventData eventData)
    {
        if (SettingUtil.isSimpleOperate())
        {
            return;
        }

        // The horizontal pointer delta, scaled by the UI pixel ratio, becomes the camera's
        // rotation input. Simple operation ignores drags entirely.
        PointerEventData pe = (PointerEventData) eventData;
        deltaH = pe.delta.x * UIRoot.instance.PixelRatio().x;
        if (CameraSmoothFollow.instance != null)
        {
            CameraSmoothFollow.instance.csfUpdate(true, deltaH);
        }
    }

    public void OnDragEnd(BaseEventData eventData)
    {
        if (SettingUtil.isSimpleOperate())
        {
            return;
        }

        // Tells the camera the drag is over and zeroes deltaH. The hand hint is destroyed only
        // together with the drag hint, so the first drag after the ChangeMod tutorial step removes
        // both.
        if (CameraSmoothFollow.instance != null)
        {
            CameraSmoothFollow.instance.csfUpdate(false, 0);
        }

        deltaH = 0;
        if (turDragNotice != null)
        {
            Destroy(turDragNotice);
            turDragNotice = null;
            if (turHandNotice != null)
            {
                Destroy(turHandNotice);
                turHandNotice = null;
            }
        }
    }

    public override void justShow()
    {
        // Undoes what OpenRankWindowAtDead hid: portrait alpha back to 1, the lock root, and both
        // side panels. The loop runs over a snapshot of the keys.
        long[] keys = new long[portraitMaps_.Count];
        portraitMaps_.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            if (portraitMaps_[keys[i]] != null)
            {
                portraitMaps_[keys[i]].GetComponent<CanvasGroup>().alpha = 1;
            }
        }

        lockRoot.gameObject.SetActive(true);
        lbObj.SetActive(true);
        rbObj.SetActive(true);


        setScopeObj(true);
    }

    /// <summary>
    /// Shows at most one scope button. With the left-hand setting, the left button shows. Otherwise
    /// the right button moves to scopePos[1] or scopePos[2] depending on the operate mode, and then
    /// shows. Passing false hides both. Once scoreDisable is set, the call does nothing.
    /// </summary>
    private void setScopeObj(bool enable)
    {
        if (scoreDisable)
        {
            return;
        }

        if (enable)
        {
            if (SettingUtil.isScopeLeftHand)
            {
                leftScopeObj.SetActive(true);
                rightScopeObj.SetActive(false);
            }
            else
            {
                if (SettingUtil.isSimpleOperate())
                {
                    rightScopeObj.transform.localPosition = scopePos[1];
                }
                else
                {
                    rightScopeObj.transform.localPosition = scopePos[2];
                }

                leftScopeObj.SetActive(false);
                rightScopeObj.SetActive(true);
            }
        }
        else
        {
            leftScopeObj.SetActive(false);
            rightScopeObj.SetActive(false);
        }
    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
    }

    public override void open(IDictionary windowParams)
    {
        // Every listener added here has a matching RemoveListener in close, and a new subscription
        // needs both. EVT_BATTLE_TRIGGER_REMOVE and EVT_BATTLE_TRIGGER_HIDE share
        // msgTriggerRemove, so hiding a trigger also pops its particle.
        Messenger.AddListener(GameEvents.EVT_UI_LOCK_SHOW.ToString(), showLockObj);
        Messenger.AddListener<float>(GameEvents.EVT_BATTLE_FIRE_BULLET_UPDATE.ToString(),
            chkBulletCount);
        Messenger.AddListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(),
            msgPlayerPDUpdateFinished);
        Messenger.AddListener<long, bool>(GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE.ToString(), msgAvatarHideNotice);
        Messenger.AddListener(GameEvents.EVT_SCORE_UPDATE.ToString(), ContirbuteUpdate);
        Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), analyzeRMKillMsg);
        Messenger.AddListener(GameEvents.EVT_BATTLE_KILLBLOOD_UPDATE.ToString(), refreshDpsRank);
        Messenger.AddListener<long>(GameEvents.EVT_BATTLE_BORN.ToString(), TankBorn);
        Messenger.AddListener(GameEvents.EVT_BATTLE_RESTART.ToString(), Restart);
        Messenger.AddListener(GameEvents.EVT_BATTLE_INFO_RESET.ToString(), refreshUI);
        Messenger.AddListener(GameEvents.EVT_BATTLE_CLEAN.ToString(), Leaveroom);
        Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), Gamefinish);
        Messenger.AddListener<long, Transform>(GameEvents.EVT_UI_PORTRAIT_CREATE.ToString(), msgPortraitCreate);
        Messenger.AddListener<long>(GameEvents.EVT_BATTLE_LEAVE.ToString(), msgPortraitDestroy);
        Messenger.AddListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamage);
        Messenger.AddListener<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(), tankBloodUpdate);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_ATTACK_FIRST.ToString(), TurCanAttack);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_USE_ITEM_HEALTH.ToString(), TurCanUseItem);
        Messenger.AddListener<int, Vector3[], string>(GameEvents.EVT_TRIGGER_DROP_NOTICE.ToString(),
            InitTriggerNotice);
        Messenger.AddListener<string, long, bool>(GameEvents.EVT_TAKE_BIG_ATTACK_NOTICE.ToString(),
            TakeBigAttackItem);
        Messenger.AddListener<RoomTrigger>(GameEvents.EVT_BATTLE_TRIGGER_ADD.ToString(),
            msgTriggerAdd);
        Messenger.AddListener<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(),
            msgTriggerRemove);
        Messenger.AddListener<string>(GameEvents.EVT_BATTLE_TRIGGER_HIDE.ToString(),
            msgTriggerRemove);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_ONE_TANK.ToString(), OneTankAppar);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_NOTICE_POSITION.ToString(), notice3);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_AOTHER_TWO.ToString(), TurAttackOther);

        Messenger.AddListener<bool>(GameEvents.EVT_PLAYER_EFFECT_SPEED_LINE.ToString(),
            msgPlayerSpeedLine);

        Messenger.AddListener<bool>(GameEvents.EVT_BATTLE_OPERATE_SIMPLE.ToString(), msgSetOperateSimple);
        Messenger.AddListener<bool>(GameEvents.EVT_BATTLE_SCOPE_LEFTHAND.ToString(), msgSetScopeLeftHand);
        Messenger.AddListener<long, int, string>(GameEvents.EVT_BATTLE_PICK_DD_CHANGED.ToString(), msgSetRobDD);
        Messenger.AddListener<int>(GameEvents.EVT_BATTLE_PICK_SET_MAX_COUNT.ToString(), msgResetPickMaxCount);

        Messenger.AddListener(GameEvents.EVT_BATTLE_REAL_START.ToString(), RefreshReduceTimePart);

        base.open(windowParams);

        rankWindow.onInit();

        MessageNotice.instance.isOpen = true;

        // All three bars get CanGoBack before refreshUI runs, and refreshUI fills them to full
        // through initTankMsgUI.
        PlayerHp.CanGoBack = true;

        PlayerHp_Top.CanGoBack = true;

        PlayerHp_Scope.CanGoBack = true;

        noticeKillCount = DataAccessor.instance.configGetData().dtcGetNeedKillCount();

        // Placeholder text. msgRecalcPickAllCount and msgSetRobDD overwrite it later in open when
        // the room has a pickup item.
        playerPickDDCount.text = " 0/0";

        refreshUI();

        // ResetPos derives its half-screen limits from these sizes. They are read once, here, so
        // later layout changes are not picked up.
        screenSizeX = fullScreenImageRTrans.rect.width;
        screenSizeY = fullScreenImageRTrans.rect.height;
        string battletype = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
        // The battle type selects the widget set. Unknown types fall to the default branch, which
        // only shows the scope button and the room name.
        switch (battletype)
        {
            // Tutorial: scope buttons are hidden before scoreDisable is set, which locks them
            // hidden. ChangeMod(true) switches to simple operation. default_simple_operate = 0
            // makes turOperateBtn return change1obj. FBTur then starts the scripted steps.
            case "TUTORIAL_FB":
                FreeModscoreObj.SetActive(true);
                setScopeObj(false);
                scoreDisable = true;
                scoreObj.SetActive(false);
                ratio = (float) Screen.width / Screen.height;
                isCurTur = true;
                ChangeMod(true);
                SettingUtil.default_simple_operate = 0;
                turDisableOperateBtn(true);
                StartCoroutine(FBTur());
                tursp = true;
                battleMode1.text =
                    Localization.Get(
                        DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno));

                break;
            case "TEAM_BATLE":

                FreeModscoreObj.SetActive(false);
                setScopeObj(true);
                scoreObj.SetActive(true);
                Team1KillText.text = Player.instance.roomHandle.usScore.ToString();
                Team2KillText.text = Player.instance.roomHandle.themScore.ToString();
                battleMode1.text =
                    Localization.Get(
                        DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno));
                // The legion member icons on both sides start disabled.
                for (int i = 0; i < usLegionMember.Length; i++)
                {
                    usLegionMember[i].enabled = false;
                }

                for (int i = 0; i < emyLegionMember.Length; i++)
                {
                    emyLegionMember[i].enabled = false;
                }
                break;
            // The capture widget is loaded locally and inserted as the first child of topMidPart,
            // so it draws behind that group's existing siblings.
            case "TEAM_CAPTURE_BATLE":
                FreeModscoreObj.SetActive(false);
                scoreObj.SetActive(false);
                GameObject obj = TankUtils.tkuGetLocalObjectHolderRes<GameObject>(@"Prefab/UI/Widget/", "CaptureModWidget");
                Transform objTrans = Instantiate(obj).transform;
                objTrans.SetParent(topMidPart, false);
                objTrans.SetAsFirstSibling();
                break;
            case "FREE_BATLE":
                FreeModscoreObj.SetActive(true);
                setScopeObj(true);
                scoreObj.SetActive(false);
                battleMode1.text =
                    Localization.Get(
                        DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno));
                break;
            case "FREE_ROB_BATLE":
                FreeModscoreObj.SetActive(true);
                setScopeObj(true);
                scoreObj.SetActive(false);
                break;
            case "PK_FREE_BATLE":
                FreeModscoreObj.SetActive(true);
                setScopeObj(true);
                scoreObj.SetActive(false);
                Team1KillText.text = "0";
                Team2KillText.text = "0";
                rankBtn.SetActive(false);
                battleMode1.text =
                    Localization.Get(
                        DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno));
                break;
            default:
                setScopeObj(true);
                battleMode1.text =
                    Localization.Get(
                        DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno));
                break;
        }

        // Runs after refreshUI so the score texts reflect the room state at open.
        ContirbuteUpdate();
        InputUtils.joystick = joyStick;

        portraitInit();

        initBuffs();

        // Pre-battle snapshots that Gamefinish reads. They must be taken before the match can
        // change the user's values.
        curexp = Player.instance.user.exp;
        curteamscore = Player.instance.user.termscore;
        curStageRankInID = HelperUtils.scoreIdGet();
        curmilitaryscore = Player.instance.user.militaryrank;
        curMilitaryID = DataAccessor.instance.mltGetData().MilitaryIdSelect(curmilitaryscore);
        curlv = Player.instance.user.lv;

        AudioManager.instance.admStop(@"UI");

        // Updates the bullet text, the fire button state and the reload button visibility for the
        // weapon currently equipped.
        msgPlayerPDUpdateFinished();
        string pickItemno = DataAccessor.instance.configGetData()
            .dtcRoomIdToPickItemno(Player.instance.roomHandle.roomno);
        // Rooms with a pickup item seed the counter's total from the users' carried counts plus
        // the items lying in triggers.
        if (!string.IsNullOrEmpty(pickItemno))
        {
            msgRecalcPickAllCount(pickItemno);
        }

        cdTx.enabled = false;

        // Reapplies the saved operate mode to the fire button, the mode toggles and the scope
        // button.
        msgSetOperateSimple(SettingUtil.isSimpleOperate());

        RefreshChangeMod();

        weatherParticalInit();
    }

    public void weatherParticalInit()
    {
        // Snow spawns only when the switch state is 1 and the current scene id is in the supported
        // list. A null list means no snow. The effect is placed at the minimap's centre point.
        int state = DataAccessor.instance.configGetData().dtcGetWeatherParticleSwitchState("snow");
        var allow = DataAccessor.instance.configGetData().dtcGetWeatherParticleSupport("snow");
        if (state == 1 && allow != null && allow.Contains(Player.instance.roomHandle.sceneId))
        {
            TankUtils.tkuGetObjectHolderRes<GameObject>("particle_scene_snow_2",
                "particle_scene_snow_2",
                delegate(GameObject arg1)
                {
                    weatherPointPrefab = arg1;
                    var wp = Instantiate(weatherPointPrefab);
                    wp.transform.position =  MiniMap.instance.centertPointPosition3D();
                    return;
                });
        }
    }

    /// <summary>
    /// Tutorial opening sequence. It hides the competitive widgets and skill buttons, waits 1.5
    /// seconds, and reports small step 1. After the model dialog it reports step 2 and shows the
    /// first configured image. Closing that image points the hand at the joystick. The image list
    /// must hold at least one entry.
    /// </summary>
    public IEnumerator FBTur()
    {
        FreeModscoreObj.SetActive(true);
        scoreObj.SetActive(false);
        setScopeObj(false);
        pauseBtn.interactable = false;
        pauseBtnObj.GetComponent<Button>().interactable = false;
        rankBtnObj.SetActive(false);
        for (int i = 0; i < skillBtnList.Count; i++)
        {
            skillBtnList[i].SetActive(false);
        }

        int turIdxId = TurManger.instance.GetCurTutorialID();

        string[] imageName = DataAccessor.instance.tutGetData().getTurImageList(turIdxId).ToArray();
        yield return new WaitForSeconds(1.5f);
        TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 1);

        TurManger.instance.showTurModel(delegate
        {
            centerTrans.gameObject.SetActive(true);
            TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 2);
            TurManger.instance.CreateImageNotice(TurManger.instance.turImage, centerTrans, Vector3.zero,
                imageName[0], delegate
                {
                    destoryTurImag();
                    TurManger.instance.CreateTurNoticeHand(joyStickObj.transform, new Vector3(0, 70, 0));
                    joyStickObj.GetComponent<UIJoystick>().isTutorial = true;
                    TurManger.instance.CreateTurNotice(transform, new Vector3(-300, 150, 0), null, false, true, 0, 0,
                        0, 200);
                    // Removes the EventTrigger component from the mask image, leaving the mask
                    // without that component's pointer handling.
                    GameObject maskObj = TurManger.instance.maskCanvas.GetComponentInChildren<Image>(true).gameObject;
                    UnityEngine.EventSystems.EventTrigger trigger =
                        maskObj.GetComponent<UnityEngine.EventSystems.EventTrigger>();
                    if (trigger != null)
                    {
                        Destroy(trigger);
                    }
                });
        }, true, true, 1);
    }

    public void destoryTurImag()
    {
        TurManger.instance.DestoryImageNotice();
        TurManger.instance.disEnableMask();
        centerTrans.gameObject.SetActive(false);
    }

    public void msgSetOperateSimple(bool isSimple)
    {
        // In simple operation the fire button moves to fireButtonPos[1] and auto-fire is turned
        // off. The toggles follow the stored setting, not the argument. onCheckFireBtnState can
        // then re-show the fire button in normal mode.
        Entity entity = EntityManager.instance.getEntity(Player.instance.user.id);
        if (isSimple)
        {
            attackBtnObj.transform.localPosition = fireButtonPos[1];
            if (Player.instance.avatar != null)
            {
                TankPlayer playerAvatar = (TankPlayer) Player.instance.avatar;
                playerAvatar.fireHandle.m_autoFire = false;
            }
        }
        else
        {
            attackBtnObj.transform.localPosition = fireButtonPos[0];
        }

        if (SettingUtil.isSimpleOperate())
        {
            change1obj.SetActive(true);
            change2obj.SetActive(false);
        }
        else
        {
            change1obj.SetActive(false);
            change2obj.SetActive(true);
        }

        attackBtnObj.SetActive(isSimple);
        onCheckFireBtnState();
        setScopeObj(true);
    }

    public void msgSetScopeLeftHand(bool isLeftHand)
    {
        setScopeObj(true);
    }


    //微调1：出现一辆车之后有一个遮罩，移动到车的位置
    public void OneTankAppar()
    {
        TurManger.instance.DestoryNotice();
        TurManger.instance.DestoryNoticeHand();
        nt = TurManger.instance.CreateTurNotice2(transform, true, 200);
        TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 3);
        nt.SetActive(false);
    }

    public void TurCanUseItem()
    {
        TurManger.instance.DestoryALLNotice();
        TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 4);
        // Locks out the earlier notices, reports step 4, and after the dialog points at the fire
        // button and unlocks the player.
        TurManger.instance.showTurModel(delegate
        {
            TurManger.instance.CreateTurNotice(attackBtnObj.transform, new Vector3(0, 120, 0), null, false, true,
                0, 4,
                0, 200);
            TurManger.instance.CreateTurNoticeHand(attackBtnObj.transform, new Vector3(0, 70, 0));
            Messenger.Broadcast(GameEvents.EVT_TUTORIAL_UNLOCK_PLAYER.ToString(), false);
        }, true, true);
    }

    /// <summary>
    /// Expects a portrait keyed 1 to exist. The notice starts offsetY above that portrait, and
    /// Update then keeps moving it.
    /// </summary>
    public void TurCanAttack()
    {
        TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 5);
        TurManger.instance.CreateTurNotice(attackBtnObj.transform, new Vector3(0, 120, 0), null, false, true,
            0, 0, 0,
            200);
        TurManger.instance.CreateTurNoticeHand(attackBtnObj.transform, new Vector3(0, 70, 0));
        nt = TurManger.instance.CreateTurNotice2(transform, false, 200);
        Vector3 userpos = portraitMaps_[1].transform.position;
        nt.transform.position = new Vector3(userpos.x, userpos.y + offsetY, userpos.z);
    }


    public void msgTriggerAdd(RoomTrigger rmTrigger)
    {
        // During the tutorial, only the first added trigger clears the notices, records its id and
        // starts notice2. Later triggers only raise the counter.
        if (isCurTur)
        {
            isTurTirgger++;
            if (isTurTirgger == 1)
            {
                TurManger.instance.DestoryNoticeHand();
                TurManger.instance.DestoryALLNotice();

                firstTriggerId = rmTrigger.id;
                StartCoroutine(notice2());
            }
        }

        if (supperweaponPointPrefab != null)
        {
            triggerParticleMap[rmTrigger.id] = ParticleManager.ptmAttachByPrefab(supperweaponPointPrefab,
                HelperUtils.hlpRoomV3ToV3(rmTrigger.position), Vector3.zero);
        }

        // Type 1 triggers that carry a gameplay pickup item enlarge the pickup total.
        if (rmTrigger.type == 1 && DataAccessor.instance.configGetData().dtcIsGamePlayPickItem(rmTrigger.itemno))
        {
            msgRecalcPickAllCount(rmTrigger.itemno);
        }
    }

    private void msgRecalcPickAllCount(string itemno)
    {
        // Total = the carried crystals and dollars of every user + the num of each trigger holding
        // itemno. Example: users carrying 2+1 and 0+0, plus one trigger with num 4, give 7. If
        // allPickCount was already 9, it stays 9.
        int count = 0;
        List<RoomUser> users = new List<RoomUser>(Player.instance.roomHandle.users.Values);
        int targetCount = 0;
        for (int i = 0; i < users.Count; i++)
        {
            targetCount = users[i].robcrystal + users[i].robdollar;
            count += targetCount;
        }

        List<RoomTrigger> triggers = new List<RoomTrigger>(Player.instance.roomHandle.triggers.Values);
        for (int i = 0; i < triggers.Count; i++)
        {
            if (triggers[i].itemno.Equals(itemno))
            {
                count += triggers[i].num;
            }
        }

        allPickCount = count < allPickCount ? allPickCount : count;
        playerPickDDCount.text = String.Format(" {0}/{1}", curPickCount, allPickCount);
    }

    private void msgResetPickMaxCount(int pickMaxCount)
    {
        // The server value always replaces the current total, including a smaller one, and the
        // text is rewritten only when the total changes.
        sevPickMaxCount = pickMaxCount;
        if (allPickCount != pickMaxCount)
        {
            allPickCount = pickMaxCount;
            playerPickDDCount.text = String.Format(" {0}/{1}", curPickCount, allPickCount);
        }
    }

    private void msgTriggerRemove(string triggerId)
    {
        uint emtId = 0;
        // Unknown ids are ignored, so removing a trigger twice is harmless.
        if (triggerParticleMap.TryGetValue(triggerId, out emtId))
        {
            ParticleManager.ptmPop(emtId);
            triggerParticleMap.Remove(triggerId);
        }
    }


    //微调3:道具出现
    public IEnumerator notice2()
    {
        // Two seconds after the first tutorial trigger appears, the step continues only if that
        // trigger still exists. triggerPos is taken from entity 1's last position, and Update
        // follows it once isTurTirgger is 1.
        yield return new WaitForSeconds(2f);
        RoomTrigger t = null;
        if (Player.instance.roomHandle.triggers.TryGetValue(firstTriggerId, out t))
        {
            _isTriggerN2 = false;

            nt = TurManger.instance.CreateTurNotice2(transform, true, 200);
            TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 6);
            Vector3 vc = portraitMaps_[1].transform.position;
            triggerPos = EntityManager.instance.getEntity(1).lastPosition;
            nt.transform.position = new Vector3(vc.x, vc.y + offsetY, vc.z);
        }
    }

    public void notice3()
    {
        // Maps the super weapon point from world space to screen space with the main camera, then
        // into the UI camera's world space at the notice's depth. Raising isTurTirgger (from 1 to
        // 2) makes Update follow that point.
        nt = TurManger.instance.CreateTurNotice2(transform, true, 200);
        Vector3 vc = Camera.main.WorldToScreenPoint(TutorialScene.instance.supperWeaponPoint);
        vc.z = nt.transform.position.z;
        Vector3 tarVC = UIRoot.instance.UICamera.ScreenToWorldPoint(vc);
        nt.transform.position = tarVC;
        isTurTirgger++;
    }

    public void InitTriggerNotice(int time, Vector3[] positions, string noticType)
    {
        // The noticeID increments only until notice2 clears _isTriggerN2.
        if (_isTriggerN2)
        {
            TurManger.instance.noticeID++;
        }

        Messenger.Broadcast(GameEvents.EVT_TUTORIAL_LOCK_PLAYER.ToString(), false);
        // Milliseconds to whole seconds by integer division: 4500 becomes 4 and 800 becomes 0.
        // Zero plays no alert at all.
        time = time / 1000;
        List<long> noticeTriggerIds = new List<long>();
        long emtId = 0;
        for (int i = 0; i < positions.Length; i++)
        {
            // Each drop position gets a fresh scene trigger id, a minimap marker and a particle
            // stored under the id's string form. playBigAttackNotice later removes all three by
            // that id.
            emtId = SceneTrigger.getNewTriggerId();
            noticeTriggerIds.Add(emtId);
            MiniMap.instance.msgSceneTriggerEnter(emtId, positions[i]);

            triggerParticleMap[emtId.ToString()] = ParticleManager.ptmAttachByPrefab(supperweaponPointPrefab, positions[i],
                Vector3.zero);
            if (isCurTur)
            {
                int curTurID = TurManger.instance.GetCurTutorialID();
                string turName = DataAccessor.instance.tutGetData().getTurName(curTurID);
                // In the battle-test tutorial, each position reports step 7 and opens a dialog.
                // Its callback unlocks the player, raises the position notice, registers the
                // minimap graphics with the UI canvas, and runs a one-second alert.
                if (!string.IsNullOrEmpty(turName) && turName.Equals(TUR_KEY.tutorial_battle_test.ToString()))
                {
                    TurManger.instance.DestoryNotice();
                    TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 7);
                    TurManger.instance.showTurModel(delegate
                    {
                        Messenger.Broadcast(GameEvents.EVT_TUTORIAL_UNLOCK_PLAYER.ToString(), false);
                        Messenger.Broadcast(GameEvents.EVT_TUTORIAL_NOTICE_POSITION.ToString(), true);
                        UnityEngine.UI.Graphic[] g = MiniMap.instance.GetComponentsInChildren<UnityEngine.UI.Graphic>();
                        for (int j = 0; j < g.Length; j++)
                        {
                            UnityEngine.UI.GraphicRegistry.RegisterGraphicForCanvas(UIRoot.instance.uiCanvas, g[j]);
                        }

                        isTur = false;

                        StartCoroutine(playBigAttackNotice(1, noticeTriggerIds.ToArray()));
                    }, false);
                }
            }
        }

        // Outside the tutorial, the alert runs for the full converted time.
        if (!isCurTur)
        {
            StartCoroutine(playBigAttackNotice(time, noticeTriggerIds.ToArray()));
        }
    }

    public IEnumerator playBigAttackNotice(int time, long[] noticeTriggerIds)
    {
        // One alert sound per second. For example, time 3 plays three sounds over three seconds,
        // after which every marker and particle from this drop is removed.
        while (time > 0)
        {
            HelperUtils.playUISound("room_start_alert", "sound_battle");
            yield return new WaitForSeconds(1f);
            time--;
        }

        for (int i = 0; i < noticeTriggerIds.Length; i++)
        {
            MiniMap.instance.msgSceneTriggerLeave(noticeTriggerIds[i]);
            msgTriggerRemove(noticeTriggerIds[i].ToString());
        }
    }

    public void TakeBigAttackItem(string itemNo, long userId, bool IsShowText)
    {
        // During the battle-test tutorial, picking the item closes the minimap, clears the
        // notices, locks the player, reports step 8, and unlocks the player again when the dialog
        // closes.
        if (isCurTur)
        {
            MiniMap.instance.OnPointerClick(null);
            TurManger.instance.DestoryALLNotice();

            int curTurID = TurManger.instance.GetCurTutorialID();
            string turName = DataAccessor.instance.tutGetData().getTurName(curTurID);

            if (!string.IsNullOrEmpty(turName) && turName.Equals("tutorial_battle_test"))
            {
                Messenger.Broadcast(GameEvents.EVT_TUTORIAL_LOCK_PLAYER.ToString(), false);
                TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 8);
                TurManger.instance.showTurModel(delegate
                {
                    Messenger.Broadcast(GameEvents.EVT_TUTORIAL_UNLOCK_PLAYER.ToString(), false);
                }, false, true);
            }
        }
    }

    public void turDisableOperateBtn(bool disable)
    {
        Button operateBtn = turOperateBtn().GetComponentInChildren<Button>();
        if (operateBtn != null)
        {
            operateBtn.interactable = !disable;
        }
    }

    /// <summary>
    /// Chooses which mode toggle the tutorial points at. It is change1obj when
    /// default_simple_operate is 0, which the tutorial branch of open sets.
    /// </summary>
    public GameObject turOperateBtn()
    {
        return SettingUtil.default_simple_operate == 0 ? change1obj : change2obj;
    }

    public void TurAttackOther()
    {
        TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 5);
        // Re-enables the mode toggle, masks everything but the toggle, and points at it. op2Tur
        // makes the next ChangeMod run the follow-up image step.
        TurManger.instance.showTurModel(delegate
        {
            op2Tur = true;
            turDisableOperateBtn(false);
            TurManger.instance.MaskBackground(turOperateBtn(), true, false, true, false);
            TurManger.instance.CreateTurNoticeHand(turOperateBtn().transform, new Vector3(50, -60, 0),
                new Vector3(0, 0, 180));
            TurManger.instance.CreateTurNotice(operBtnObj.transform, new Vector3(0, -120, 0), null, false, true, 0,
                5, 6,
                200);
        }, false);
    }

    private void Update()
    {
        // Picks the tutorial notice's target by stage: entity 1 while isTurTirgger is 0 and its
        // portrait exists, triggerPos at 1, and otherwise the super weapon point. Each target is
        // raised by offsetY.
        if (isCurTur && nt != null)
        {
            if (portraitMaps_.TryGetValue(1, out UserPortrait up) && isTurTirgger == 0)
            {
                gobj = up.gameObject;
                if (!nt.activeInHierarchy)
                {
                    nt.SetActive(true);
                }

                Vector3 userpos = EntityManager.instance.getEntity(1).lastPosition;
                ResetPos(nt.transform, new Vector3(userpos.x, userpos.y + offsetY, userpos.z));
            }
            else if (isTurTirgger == 1)
            {
                ResetPos(nt.transform, new Vector3(triggerPos.x, triggerPos.y + offsetY, triggerPos.z));
            }
            else
            {
                Vector3 supPos = TutorialScene.instance.supperWeaponPoint;
                ResetPos(nt.transform, new Vector3(supPos.x, supPos.y + offsetY, supPos.z));
            }
        }

        // Without the scope, the cooldown label shows the seconds left to one decimal place (for
        // example "1.3s"). It is hidden when the ring is empty, full, or reports zero. The scope
        // view uses its own ring and label the same way.
        if (!isOn)
        {
            if (reloadObj != null && cdTx != null)
            {
                if ((reloadObj.fillAmount <= 0f) || (reloadObj.fillAmount >= 1f))
                {
                    cdTx.enabled = false;
                }
                else
                {
                    tmpLeftCdTime = reloadObj.cdLeftTime();
                    if (tmpLeftCdTime == 0)
                    {
                        cdTx.enabled = false;
                    }
                    else
                    {
                        cdTx.enabled = true;
                        cdTx.text = string.Format(@"{0:N1}s", tmpLeftCdTime);
                    }
                }
            }
        }
        else
        {
            if (cdTx != null)
            {
                cdTx.enabled = false;
            }

            if (scopeReloadObj != null && cdTx_Scope != null)
            {
                if ((scopeReloadObj.fillAmount <= 0f) || (scopeReloadObj.fillAmount >= 1f))
                {
                    cdTx_Scope.enabled = false;
                }
                else
                {
                    tmpLeftCdTime = scopeReloadObj.cdLeftTime();
                    if (tmpLeftCdTime == 0)
                    {
                        cdTx_Scope.enabled = false;
                    }
                    else
                    {
                        cdTx_Scope.enabled = true;
                        cdTx_Scope.text = string.Format(@"{0:N1}s", tmpLeftCdTime);
                    }
                }
            }
        }
    }

    public void DisNotice()
    {
        TurManger.instance.DestoryALLNotice();
        TurManger.instance.DestoryNoticeHand();
    }

    public void DisMask()
    {
        // Tears down the tutorial mask, canvas and image only when a battle tutorial is active.
        if (TurManger.instance.battleTur)
        {
            TurManger.instance.disEnableMask();
            TurManger.instance.DestoryMask();
            TurManger.instance.DestoryLastCanvas();
            TurManger.instance.DestoryImageNotice();
        }
    }

    /// <summary>
    /// Positions a UI notice for a world point. Points in front of the turret are projected onto
    /// the screen. Points behind it are pinned to the bottom edge, on the side the point lies.
    /// Nothing happens without a player avatar, a turret, the notice or a main camera.
    /// </summary>
    public void ResetPos(Transform noticeTrans, Vector3 tarPos)
    {
        if (Player.instance.avatar == null || noticeTrans == null || Camera.main == null)
        {
            return;
        }

        TankAvatar player = (TankAvatar) Player.instance.avatar;
        playerTrans = player.getTurretTransform();
        if (playerTrans == null)
        {
            return;
        }

        halfScreen.x = screenSizeX / 2;
        halfScreen.y = screenSizeY / 2;

        Vector3 offsetVecP = noticeTrans.GetComponent<RectTransform>().sizeDelta / 2;

        uiLimitPos = new Vector4(-halfScreen.x + offsetVecP.x, halfScreen.x - offsetVecP.x,
            halfScreen.y - offsetVecP.y, -halfScreen.y + offsetVecP.y);

        Vector3 pos = tarPos;
        Vector3 displayDiff = ignoreY(pos) - ignoreY(playerTrans.position);

        // Scale shrinks with ground distance. Example with the defaults: 10.5 gives 0.75, and 15
        // or more gives 0.5. Below minScaleDistance the ratio goes negative, so 3 units gives
        // about 1.17, larger than normal size.
        float scale = 1 - Mathf.Min(1, (displayDiff.magnitude - minScaleDistance) /
                                       (maxScaleDistance - minScaleDistance)) * maxScale;

        noticeTrans.localScale = new Vector3(scale, scale, scale);
        float distance = displayDiff.magnitude;


        // A positive dot product means the point is in front of the turret. The y part of the
        // cross product tells its side, positive meaning right.
        float dotProduct = Vector3.Dot(playerTrans.forward, (pos - playerTrans.position));
        float cross = Vector3.Cross(playerTrans.forward, (pos - playerTrans.position)).y;

        if (dotProduct > 0)
        {
            //在屏幕内的提示
            targetScreenPos = Camera.main.WorldToScreenPoint(pos);
            targetScreenPos.z = noticeTrans.position.z;
            targetWPos = UIRoot.instance.UICamera.ScreenToWorldPoint(targetScreenPos);

            targetScreenPos = UIRoot.instance.UICamera.WorldToScreenPoint(targetWPos);

            // Only y is clamped between the bottom and top limits, and it eases toward that value
            // at moveSpeed * deltaTime per frame (about 0.05 at 60 fps). x follows the projection
            // unclamped. maxDistance is zeroed so the next behind-player frame recalibrates it.
            Vector3 orgPos = noticeTrans.localPosition;

            noticeTrans.position = targetWPos;

            maxDistance = 0;

            noticeTrans.localPosition = new Vector3(noticeTrans.localPosition.x,
                Mathf.Lerp(orgPos.y, Mathf.Min(uiLimitPos.z, Mathf.Max(uiLimitPos.w, noticeTrans.localPosition.y)),
                    moveSpeed * Time.deltaTime), noticeTrans.localPosition.z);
        }
        else
        {
            //在屏幕外的提示
            Quaternion transEulerAngel =
                Quaternion.FromToRotation(ignoreY(playerTrans.forward), Vector3.forward);
            // Rotating the ground offset into a frame where the turret faces +z makes |x| the
            // sideways distance from the line of sight.
            Vector3 forwardTemp = transEulerAngel * (displayDiff);

            float dis = Mathf.Abs(forwardTemp.x);

            // Calibrates so the first behind-player frame keeps the current x. Example: dis 8,
            // local x 200, half width 400 gives 8 / 0.5 = 16, and the next x = 400 * 8 / 16 = 200.
            // The result is at least 1.
            if (maxDistance == 0)
            {
                if (noticeTrans.localPosition.x != 0)
                {
                    maxDistance = Mathf.Max(1, dis / (Mathf.Abs(noticeTrans.localPosition.x) / halfScreen.x));
                }
                else
                {
                    maxDistance = 1;
                }
            }

            if (cross > 0)
            {
                //右侧的提示
                noticeTrans.localPosition = new Vector3(
                    halfScreen.x * (Mathf.Min(maxDistance, dis) / maxDistance), Mathf.Lerp(
                        noticeTrans.localPosition.y,
                        -halfScreen.y,
                        moveSpeed * Time.deltaTime),
                    0);
            }
            else
            {
                //左侧的提示
                noticeTrans.localPosition = new Vector3(
                    -halfScreen.x * (Mathf.Min(maxDistance, dis) / maxDistance), Mathf.Lerp(
                        noticeTrans.localPosition.y,
                        -halfScreen.y,
                        moveSpeed * Time.deltaTime),
                    0);
            }
        }
    }

    private Vector3 ignoreY(Vector3 position)
    {
        return new Vector3(position.x, 0, position.z);
    }

    public override void close(bool playTween)
    {
        // Stops the countdown before the portraits are destroyed and the listeners are removed.
        if (_timerid != 0)
        {
            TimerManager.tmmPopTimer(_timerid);
            _timerid = 0;
        }

        if (portraitMaps_.Count > 0)
        {
            foreach (var pair in portraitMaps_)
            {
                if (pair.Value != null)
                {
                    Destroy(pair.Value.gameObject);
                }
            }

            portraitMaps_.Clear();
        }

        triggerParticleMap.Clear();


        Messenger.RemoveListener(GameEvents.EVT_BATTLE_KILLBLOOD_UPDATE.ToString(), refreshDpsRank);

        Messenger.RemoveListener(GameEvents.EVT_UI_LOCK_SHOW.ToString(), showLockObj);
        Messenger.RemoveListener(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(),
            msgPlayerPDUpdateFinished);


        Messenger.RemoveListener<long, bool>(GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE.ToString(), msgAvatarHideNotice);
        Messenger.RemoveListener<float>(GameEvents.EVT_BATTLE_FIRE_BULLET_UPDATE.ToString(),
            chkBulletCount);
        Messenger.RemoveListener(GameEvents.EVT_BATTLE_INFO_RESET.ToString(), refreshUI);
        Messenger.RemoveListener(GameEvents.EVT_SCORE_UPDATE.ToString(), ContirbuteUpdate);
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_BORN.ToString(), TankBorn);
        Messenger.RemoveListener(GameEvents.EVT_BATTLE_RESTART.ToString(), Restart);
        Messenger.RemoveListener(GameEvents.EVT_BATTLE_CLEAN.ToString(), Leaveroom);
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), Gamefinish);
        Messenger.RemoveListener<long, Transform>(GameEvents.EVT_UI_PORTRAIT_CREATE.ToString(), msgPortraitCreate);
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_LEAVE.ToString(), msgPortraitDestroy);
        Messenger.RemoveListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),
            msgDamage);
        Messenger.RemoveListener<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(), tankBloodUpdate);
        Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), analyzeRMKillMsg);

        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_ATTACK_FIRST.ToString(), TurCanAttack);
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_USE_ITEM_HEALTH.ToString(), TurCanUseItem);
        Messenger.RemoveListener<int, Vector3[], string>(GameEvents.EVT_TRIGGER_DROP_NOTICE.ToString(),
            InitTriggerNotice);
        Messenger.RemoveListener<string, long, bool>(GameEvents.EVT_TAKE_BIG_ATTACK_NOTICE.ToString(),
            TakeBigAttackItem);
        Messenger.RemoveListener<RoomTrigger>(GameEvents.EVT_BATTLE_TRIGGER_ADD.ToString(),
            msgTriggerAdd);
        Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(),
            msgTriggerRemove);
        Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_TRIGGER_HIDE.ToString(),
            msgTriggerRemove);
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_ONE_TANK.ToString(), OneTankAppar);

        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_NOTICE_POSITION.ToString(), notice3);

        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_AOTHER_TWO.ToString(), TurAttackOther);

        Messenger.RemoveListener<bool>(GameEvents.EVT_PLAYER_EFFECT_SPEED_LINE.ToString(), msgPlayerSpeedLine);
        Messenger.RemoveListener<bool>(GameEvents.EVT_BATTLE_OPERATE_SIMPLE.ToString(), msgSetOperateSimple);
        Messenger.RemoveListener<bool>(GameEvents.EVT_BATTLE_SCOPE_LEFTHAND.ToString(), msgSetScopeLeftHand);
        Messenger.RemoveListener<long, int, string>(GameEvents.EVT_BATTLE_PICK_DD_CHANGED.ToString(), msgSetRobDD);
        Messenger.RemoveListener<int>(GameEvents.EVT_BATTLE_PICK_SET_MAX_COUNT.ToString(), msgResetPickMaxCount);
        Messenger.RemoveListener(GameEvents.EVT_BATTLE_REAL_START.ToString(), RefreshReduceTimePart);
        // rightReloadObj is stopped with true while the other two use the default, matching
        // chkBulletCount's handling of the right ring.
        if (reloadObj != null)
        {
            reloadObj.cdStop();
        }

        if (rightReloadObj != null)
        {
            rightReloadObj.cdStop(true);
        }

        if (scopeReloadObj != null)
        {
            scopeReloadObj.cdStop();
        }

        base.close(playTween);
    }

    /// <summary>
    /// Builds portraits for tanks and for buildings with a name card that are already in the room,
    /// skipping ids already mapped. It then sets up the local player's pickup widget.
    /// </summary>
    void portraitInit()
    {
        foreach (var pair in Player.instance.roomHandle.tanks)
        {
            if (portraitMaps_.ContainsKey(pair.Key))
            {
                continue;
            }

            Entity entity = EntityManager.instance.getEntity(pair.Key);
            if (entity != null && entity.getTransform != null)
            {
                msgPortraitCreate(pair.Key, entity.getTransform);
            }
        }


        foreach (var pair in Player.instance.roomHandle.building)
        {
            if (portraitMaps_.ContainsKey(pair.Key))
            {
                continue;
            }

            Entity entity = EntityManager.instance.getEntity(pair.Key);
            if (entity != null && entity.getTransform != null &&
                ((Avatar) entity).hasNameCard())
            {
                msgPortraitCreate(pair.Key, entity.getTransform);
            }
        }

        RoomUser selfRoomuser = Player.instance.roomHandle.rmGetMember(Player.instance.user.id);
        if (selfRoomuser != null)
        {
            string pickItemno = DataAccessor.instance.configGetData()
                .dtcRoomIdToPickItemno(Player.instance.roomHandle.roomno);
            // Rooms without a pickup item hide the widget. Otherwise the item icon loads
            // asynchronously, and the callback checks that the image still exists.
            if (string.IsNullOrEmpty(pickItemno))
            {
                pickObj.SetActive(false);
            }
            else
            {
                pickObj.SetActive(true);
                string pickItemIcon = DataAccessor.instance.itmGetData().datGetItemIcon(pickItemno);
                if (playerPickDDImage != null)
                {
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", pickItemIcon, delegate(Sprite arg1)
                    {
                        if (playerPickDDImage == null)
                        {
                            return;
                        }

                        playerPickDDImage.sprite = arg1;
                        playerPickDDImage.enabled = true;
                    });
                }

                // Replays the player's carried crystals and dollars so the counter and the
                // attached model match.
                if (selfRoomuser.robcrystal > 0)
                {
                    msgSetRobDD(selfRoomuser.id, selfRoomuser.robcrystal, "crystal");
                }

                if (selfRoomuser.robdollar > 0)
                {
                    msgSetRobDD(selfRoomuser.id, selfRoomuser.robdollar, "dollar");
                }
            }
        }
    }

    /// <summary>
    /// For the local player it updates the counter text. For any entity it attaches the room's
    /// pickup model when the count is above zero and detaches it at zero. The entity must be a
    /// TankAvatar.
    /// </summary>
    void msgSetRobDD(long guid, int count, string eccType)
    {
        if (guid == Player.instance.user.id)
        {
            curPickCount = count;
            playerPickDDCount.text = String.Format(" {0}/{1}", curPickCount, allPickCount);
        }

        Entity entity = EntityManager.instance.getEntity(guid);
        if (entity != null)
        {
            TankAvatar tankAvatar = (TankAvatar) entity;
            if (count == 0)
            {
                tankAvatar.dettachModel();
            }
            else
            {
                string attachModel = DataAccessor.instance.configGetData()
                    .dtcGetPickAttachModel(Player.instance.roomHandle.roomno);
                tankAvatar.attachModel(attachModel);
            }
        }
    }

    void msgPlayerSpeedLine(bool isAttach)
    {
        // Toggles only on a change, so repeated broadcasts cost nothing.
        if (speedLineObj != null && speedLineObj.activeSelf != isAttach)
        {
            speedLineObj.SetActive(isAttach);
        }
    }

    void msgReload(float reloadTime)
    {
        if (reloadObj != null)
        {
            // Each ring runs for reloadTime. On completion the left ring is set to 0 and the other
            // two to 1, the same convention LateUpdate uses for fills.
            reloadObj.cdPlay(reloadTime, 0, false, delegate
                {
                    if (reloadObj != null)
                    {
                        reloadObj.fillAmount = 0;
                    }
                }, 360,
                true);
        }

        if (rightReloadObj != null)
        {
            rightReloadObj.cdPlay(reloadTime, 0, false, delegate
                {
                    if (rightReloadObj != null)
                    {
                        rightReloadObj.fillAmount = 1;
                    }
                }, 360,
                true);
        }

        if (scopeReloadObj != null)
        {
            scopeReloadObj.cdPlay(reloadTime, 0, false, delegate
                {
                    if (scopeReloadObj != null)
                    {
                        scopeReloadObj.fillAmount = 1;
                    }
                }, 360,
                true);
        }
    }

    void msgPortraitCreate(long uId, Transform targetTrans)
    {
        if (Player.instance.avatar == null)
        {
            return;
        }

        TankAvatar player = (TankAvatar) Player.instance.avatar;

        // The local player gets no portrait. Its creation event instead points every existing
        // portrait at the new turret transform.
        if (Player.instance.getPlayerEntityId() == uId)
        {
            foreach (KeyValuePair<long, UserPortrait> kvp in portraitMaps_)
            {
                if (kvp.Value != null)
                {
                    kvp.Value.playerTrans = player.getTurretTransform();
                }
            }

            return;
        }

        UserPortrait up;
        Entity entity = EntityManager.instance.getEntity(uId);
        if (entity == null)
        {
            return;
        }

        // An existing portrait is re-initialised with fresh name, country, team and level for
        // tanks. NPC buildings get the localised NPC name and the team of whoever controls the
        // building.
        if (portraitMaps_.TryGetValue(uId, out up))
        {
            if (up != null)
            {
                Avatar avatar = (Avatar) entity;
                string avatarType = avatar.chrGetType();
                if (avatarType == @"tank" || avatarType == @"aitank")
                {
                    RoomUser selfRoomUser = Player.instance.roomHandle.rmGetMember(uId);
                    if (selfRoomUser == null)
                    {
                        return;
                    }

                    up.uptInit(uId, player.getTurretTransform(),
                        Player.instance.roomHandle.rmGetMember(uId).name,
                        selfRoomUser.country,
                        selfRoomUser.teamid, selfRoomUser.lv);
                    if (selfRoomUser.robcrystal > 0)
                    {
                        msgSetRobDD(selfRoomUser.id, selfRoomUser.robcrystal, "crystal");
                    }

                    if (selfRoomUser.robdollar > 0)
                    {
                        msgSetRobDD(selfRoomUser.id, selfRoomUser.robdollar, "dollar");
                    }
                }
                else if (avatar.chrGetType() == "npc")
                {
                    RoomBuilding building = Player.instance.roomHandle.building[uId];
                    long eTeamId = Player.instance.roomHandle.getMemberTeamId(building.controlby);
                    string npcName = DataAccessor.instance.npcGetData().npcGetName(building.buildingno);

                    up.uptInit(uId, player.getTurretTransform(),
                        Localization.Get(npcName),
                        null, eTeamId);
                }
            }
        }
        else
        {
            // New portraits are made only for avatars with a name card. A type other than tank,
            // aitank or npc leaves up null, and that null is still stored under uId.
            Avatar avatarCheck = (Avatar) entity;
            if (!avatarCheck.hasNameCard())
            {
                return;
            }

            string avatarType = avatarCheck.chrGetType();
            if (avatarType == @"tank" || avatarType == @"aitank")
            {
                RoomUser selfRoomUser = Player.instance.roomHandle.rmGetMember(uId);
                if (selfRoomUser == null)
                {
                    return;
                }

                GameObject obj = Instantiate(portraitPrefab);
                UIManager.UIAddUI(obj,WindowType.WT_BG);
                up = obj.GetComponent<UserPortrait>();
                up.uptInit(uId, player.getTurretTransform(), Player.instance.roomHandle.rmGetMember(uId).name,
                    selfRoomUser.country, selfRoomUser.teamid, selfRoomUser.lv);

                if (selfRoomUser.robcrystal > 0)
                {
                    msgSetRobDD(selfRoomUser.id, selfRoomUser.robcrystal, "crystal");
                }

                if (selfRoomUser.robdollar > 0)
                {
                    msgSetRobDD(selfRoomUser.id, selfRoomUser.robdollar, "dollar");
                }
            }
            else if (avatarType == @"npc")
            {
                GameObject obj = Instantiate(portraitPrefab);
                UIManager.UIAddUI(obj,WindowType.WT_BG);
                up = obj.GetComponent<UserPortrait>();

                RoomBuilding building = Player.instance.roomHandle.building[uId];
                string npcName = DataAccessor.instance.npcGetData().npcGetName(building.buildingno);
                long eTeamId = Player.instance.roomHandle.getMemberTeamId(building.controlby);

                up.uptInit(uId, player.getTurretTransform(),
                    Localization.Get(npcName),
                    null, eTeamId);
            }

            portraitMaps_[uId] = up;
        }

        // A minimap marker is created for every entity that reaches this point, including
        // re-initialised ones.
        if (MiniMap.instance != null)
        {
            MiniMap.instance.msgMiniCreate((Avatar) entity);
        }
    }

    void msgPortraitClean()
    {
        // Destroys every portrait and its minimap marker, then clears the map. The keys are
        // snapshotted first.
        long[] keys = new long[portraitMaps_.Count];
        portraitMaps_.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            if (portraitMaps_[keys[i]] != null)
            {
                Destroy(portraitMaps_[keys[i]].gameObject);
            }

            if (MiniMap.instance != null)
            {
                MiniMap.instance.msgMiniDestroy(keys[i]);
            }
        }

        portraitMaps_.Clear();
    }

    void msgPortraitDestroy(long uid)
    {
        UserPortrait up;
        if (portraitMaps_.TryGetValue(uid, out up))
        {
            portraitMaps_.Remove(uid);
            if (up != null)
            {
                Destroy(up.gameObject);
            }
        }

        MiniMap.instance.msgMiniDestroy(uid);
    }

    void LateUpdate()
    {
        // Runs only while the window is open. In normal operation, unless a manual-fire super
        // weapon is equipped or the model is hidden, the fire button is held exactly while any
        // lock exists.
        if (state == State.OPENED)
        {
            if (Player.instance.avatar != null)
            {
                TankPlayer playerAvatar = (TankPlayer) Player.instance.avatar;
                FireControlEx fireControl = playerAvatar.fireHandle;
                if (fireControl != null && Player.instance.roomHandle != null &&
                    Player.instance.roomHandle.isStart)
                {
                    if (!SettingUtil.isSimpleOperate() && !playerAvatar.isEquipSuperWeaponManualFire() &&
                        !playerAvatar.isHideModel())
                    {
                        tmpLockInfo = fireControl.getLocks();
                        if (tmpLockInfo.Count > 0)
                        {
                            OnPressFireBtn();
                        }
                        else
                        {
                            OnReleaseFireBtn();
                        }
                    }

                    // Reload fills follow the fire control only for weapons that refill
                    // automatically, and only when the progress changed since the last frame.
                    float lastReloadProcess = fireControl.getReloeadProgress();
                    if (lastReloadProgress != lastReloadProcess && fireControl.autoFillBullet)
                    {
                        lastReloadProgress = lastReloadProcess;
                        if (reloadObj != null)
                        {
                            reloadObj.fillAmount = 1 - lastReloadProcess;
                        }

                        if (rightReloadObj != null)
                        {
                            rightReloadObj.fillAmount = lastReloadProcess;
                        }

                        if (scopeReloadObj != null)
                        {
                            scopeReloadObj.fillAmount = lastReloadProcess;
                        }
                    }
                }

                AreaViewHelper.UpdatePlayerView();
            }

            // Runs every frame while open, even without a player avatar; bppUpdateLockIcon returns
            // early in that case.
            bppUpdateLockIcon();
        }
    }

    void Restart()
    {
        // Closes the windows above the panel and then rebuilds the timer, bars and buffs for the
        // new round.
        UIManager.UIMCloseWindow(true, true, false);

        refreshUI();

        initBuffs();
        hpWarnObj.SetActive(false);
    }

    void Leaveroom()
    {
        if (_timerid != 0)
        {
            TimerManager.tmmPopTimer(_timerid);
            _timerid = 0;
        }

        UIManager.UIMCloseWindow(true, false, false);
    }

    /// <summary>
    /// End of match. It stops the timer, hides the kill effects and skill cooldowns, clears
    /// portraits and locks, closes the scope, then opens a result window chosen by battle type.
    /// </summary>
    void Gamefinish(long mvpId)
    {
        isGameFinish = true;

        if (_timerid != 0)
        {
            TimerManager.tmmPopTimer(_timerid);
            _timerid = 0;
        }

        closeRankWindow();

        for (int i = 0; i < skillBtnList.Count; i++)
        {
            PVPPanelItem ppItem = skillBtnList[i].GetComponent<PVPPanelItem>();
            if (ppItem != null)
            {
                if (ppItem.uieffectObj.activeInHierarchy)
                {
                    ppItem.uieffectObj.SetActive(false);
                }
            }

            ppItem.cdComponent.cdStop();
        }
        msgPortraitClean();
        if (lockRoot != null)
        {
            lockRoot.gameObject.SetActive(false);
        }

        closeScope();

        WarningMainTimeText1.enabled = false;

        battleoverTx.SetActive(false);

        if (TurManger.instance.GetCurTutorialID() != 3)
        {
            Player.canTurEquipUp = true;
        }

        UIManager.UIMCloseWindow(true, false, false);
        if (hpWarnObj != null)
        {
            hpWarnObj.SetActive(false);
        }

        // Both rank ids must be numeric strings, since Int32.Parse throws otherwise. A higher
        // military id after the match sets upMilitary. nextStage stays 0 here.
        int _curStage = Int32.Parse(curStageRankInID);
        int nextStage = 0;
        int _curMilitary = Int32.Parse(curMilitaryID);
        selfdata_ = Player.instance.roomHandle.rmGetMember(Player.instance.user.id);

        int _toMilitary = Int32.Parse(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.roomHandle.rod.militaryscore));

        if (_curMilitary < _toMilitary)
        {
            Player.instance.roomHandle.upMilitary = true;
        }

        string battletype = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
        switch (battletype)
        {
            case "TUTORIAL_FB":
                // The tutorial shows WinLostNotice after a 500 ms timer, with upRank 0.
                Timer timeObj = new Timer(500, delegate
                {
                    UIManager.UIMShowWindow("WinLostNotice", new Dictionary<string, long>
                    {
                        {"curExp", curexp},
                        {"mvpId", mvpId},
                        {"lv", curlv},
                        {"teamscore", curteamscore},
                        {"upRank", 0}
                    }, WindowType.WT_WINDOW, TweenType.ZOOM, true, true, true, 0, null, null, false, true);
                    return true;
                }, 1);
                break;
            case "PK_FREE_BATLE":
            case "TEAM_BATLE":
            case "TEAM_CAPTURE_BATLE":
                UIManager.UIMShowWindow("WinLostNotice", new Dictionary<string, long>
                {
                    {"curExp", curexp},
                    {"mvpId", mvpId},
                    {"lv", curlv},
                    {"upRank", nextStage},
                    {"teamscore", curteamscore}
                }, WindowType.WT_WINDOW, TweenType.ZOOM, true, true, true, 0, null, null, false, false);
                break;
            default:
                // Other battle types hand the pre-battle snapshot to the Lua-side
                // BattleResultWindow.
                BattlePanelToResultData d = new BattlePanelToResultData(curexp, mvpId, curlv, curteamscore, nextStage);
                LuaFramework.Util.CallMethodP("LuaUIManager.Open", "BattleResultWindow",
                    new Dictionary<string, object>()
                    {{"data", d}}, null, null, null, null);

                break;
        }
    }

    //更新数据
    void refreshUI()
    {
		// The countdown starts only if none is running, so Restart and info resets do not stack
		// timers. Free rob battles show "??" and get no timer.
		if (_timerid == 0) {
			string battleType = DataAccessor.instance.roomGetData ().dtrGetRoomBattleType (Player.instance.roomHandle.roomno);
			if (battleType == "FREE_ROB_BATLE") {
				MainTimeText1.text = "??";
			} else {
				_gameLeftTime = -1L;
				// The callback returns false to keep running. While the room hasn't started it
				// does nothing. The first started tick only primes _gameLeftTime. Later ticks show
				// (roomEndTime - server time) / 1000 seconds, e.g. 125400 ms shows 125 s. At zero
				// it shows 0, pops itself and returns true.
				Timer tm = new Timer (500, delegate {
					if (!Player.instance.roomHandle.isStart)
						return false;
					if (_gameLeftTime == -1L) {
						_gameLeftTime = (Player.instance.roomHandle.roomEndTime - Player.instance.roomHandle.rmGetCurSevRmTime ()) / 1000L;
						return false;
					}
					if (_gameLeftTime > 0L) {
						_gameLeftTime = (Player.instance.roomHandle.roomEndTime - Player.instance.roomHandle.rmGetCurSevRmTime ()) / 1000L;
						int ll = (int)_gameLeftTime;
						MainTimeText1.text = HelperUtils.hlpGetCountDownTimeStringMS (ll);
						return false;
					}
					MainTimeText1.text = HelperUtils.hlpGetCountDownTimeStringMS (0);
					if (_timerid != 0) {
						TimerManager.tmmPopTimer (_timerid);
						_timerid = 0;
					}
					return true;
				}, 1);
				_timerid = tm.timerId;
			}
		}

        // Always runs, whether or not a new timer was started.
        updateTeamKills(false);
        initTankMsgUI();
        _RefreshReduceTimePart();
    }

    void refreshDpsRank()
    {
        // Collects each user's killblood, clamped at 0, and sorts descending with an in-place
        // bubble sort. Because the comparison is >=, equal values are swapped too, so ties do not
        // keep their list order. Example: [5, 9, 5] becomes [9, 5, 5].
        List<RoomUser> curUsers = Player.instance.roomHandle.RumGetPopUser(0, true);
        for (int i = 0; i < curUsers.Count; i++)
        {
            if (Player.instance.user.id == curUsers[i].id)
            {
                selfdata_ = curUsers[i];
            }

            _tmpdpsDatas[curUsers[i].id] = Mathf.Max(0, curUsers[i].killblood);
        }

        List<DPSbeKilled> dpsbkLists = new List<DPSbeKilled>();
        for (int i = 0; i < curUsers.Count; i++)
        {
            if (_tmpdpsDatas.ContainsKey(curUsers[i].id))
            {
                dpsbkLists.Add(new DPSbeKilled(curUsers[i].id, _tmpdpsDatas[curUsers[i].id], 0));
            }
            else
            {
                dpsbkLists.Add(new DPSbeKilled(curUsers[i].id, 0, 0));
            }
        }


        DPSbeKilled tmpdpsbk;
        for (int i = 1; i <= dpsbkLists.Count; i++)
        {
            for (int j = dpsbkLists.Count - 1; j >= i; j--)
            {
                if (dpsbkLists[j].dps >= dpsbkLists[j - 1].dps)
                {
                    tmpdpsbk = dpsbkLists[j];
                    dpsbkLists[j] = dpsbkLists[j - 1];
                    dpsbkLists[j - 1] = tmpdpsbk;
                }
            }
        }

        // Row i shows rank i + 1. Rows without a user are hidden.
        for (int i = 0; i < BossDpsItems.Count; i++)
        {
            if (i < dpsbkLists.Count)
            {
                BossDpsItems[i].GetComponent<DpsItem>().refreshBossRank(dpsbkLists[i]);
                BossDpsItems[i].GetComponent<DpsItem>().RankID.text = string.Format("{0}", i + 1);
                BossDpsItems[i].SetActive(true);
            }
            else
            {
                BossDpsItems[i].SetActive(false);
            }
        }
    }


    GameObject bppCreateLockUI()
    {
        // Clones the template at lockObjs[0] under lockRoot and appends the clone, so the list
        // only grows.
        GameObject newTarLockObj = (GameObject) Instantiate(lockObjs[0]);
        newTarLockObj.transform.SetParent(lockRoot, false);
        lockObjs.Add(newTarLockObj);
        return newTarLockObj;
    }


    void updateTeamFlags()
    {
        Team1FlagText.text = Player.instance.roomHandle.RumGetTeamFlags(Player.instance.roomHandle.RumGetPlayerTeamId())
            .ToString();

        // The opposing team is 2 for team 1 and 1 for team 2. Any other team id reads the flags of
        // team 0.
        long id = -1;
        if (Player.instance.roomHandle.RumGetPlayerTeamId() == 1)
        {
            id = 2;
        }
        else if (Player.instance.roomHandle.RumGetPlayerTeamId() == 2)
        {
            id = 1;
        }
        else
        {
            id = 0;
        }

        Team2FlagText.text = Player.instance.roomHandle.RumGetTeamFlags(id).ToString();
    }

    void updateTeamKills(bool Show, long killer = 0, long bekiller = 0)
    {
        if (Player.instance.roomHandle == null || Player.instance.user == null)
        {
            return;
        }

        Team1KillText.text = Player.instance.roomHandle.usScore.ToString();
        Team2KillText.text = Player.instance.roomHandle.themScore.ToString();
        // When the local player is the victim, the buff icons are cleared.
        if (bekiller == Player.instance.user.id)
        {
            playerBuffGroup.bufClean();
        }
    }

    public void ContirbuteUpdate()
    {
        if (Player.instance.roomHandle == null || Player.instance.user == null)
        {
            return;
        }

        // If the local player is not in the list, selfdata_ keeps its previous value; it must
        // already be set for the texts below.
        List<RoomUser> curUsers = Player.instance.roomHandle.RumGetPopUser(0, true);
        for (int i = 0; i < curUsers.Count; i++)
        {
            if (Player.instance.user.id == curUsers[i].id)
            {
                selfdata_ = curUsers[i];
                break;
            }
        }

        userScore.text = selfdata_.kill.ToString();
        userBekilled.text = selfdata_.killed.ToString();
        assitTx.text = selfdata_.assist.ToString();
    }

    void initBuffs()
    {
        // Binds the buff group to the player's tank and replays its current buffs. Restart calls
        // this again after a new round.
        TankAvatar player = (TankAvatar) Player.instance.avatar;
        playerBuffGroup.receiveTrankId = player.entityId;
        BuffData[] buffDatas = player.tnkGetBuffDatas();
        for (int i = 0; i < buffDatas.Length; i++)
        {
            playerBuffGroup.msgBuffAdd(buffDatas[i], false);
        }
    }

    void initTankMsgUI()
    {
        // Resets all three bars to full, then replays a zero-damage update with the tank's own max
        // health as current HP. That sets the ratio to 1 and the text to 100%, with no popup
        // because the source id is 0.
        PlayerHp.setPoint(1);
        PlayerHp_Top.setPoint(1);
        PlayerHp_Scope.setPoint(1);
        msgDamage(Player.instance.user.id, 0, 0, (int) Player.instance.roomHandle.tanks[Player.instance.user.id].healthpoint,false);
        RoomUser roomuser = null;
        if (Player.instance.roomHandle.users.TryGetValue(Player.instance.user.id, out roomuser))
        {
            long money = roomuser.teamid;
            switch (money)
            {
                case 1:
                    break;
                case 2:
                    break;
            }
        }
    }

    void TankBorn(long tankid)
    {
        // Only the local player's spawn resets the HP UI.
        if (tankid == Player.instance.user.id)
        {
            initTankMsgUI();
        }
    }

    //射击绑定
    public void OnClickFireBtn()
    {
        Logger.Log(string.Format(@"Fire Fire Fire!!!"), "white");
    }

    public void OnClickReloadBtn()
    {
        TankPlayer playerAvatar = (TankPlayer) Player.instance.avatar;
        if (playerAvatar != null && playerAvatar.fireHandle != null)
        {
            playerAvatar.fireHandle.fireReloadRequest();
        }
    }

    public void OnPressFireBtn()
    {
        // The first press during the tutorial removes the fire hint and hand.
        if (isCurTur && isFirstFire)
        {
            isFirstFire = false;
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryNoticeHand();
        }

        TankPlayer playerAvatar = (TankPlayer) Player.instance.avatar;
        if (playerAvatar != null && playerAvatar.fireHandle != null)
        {
            playerAvatar.tnkPlyFireStart();
        }
    }

    public void OnReleaseFireBtn()
    {
        TankPlayer playerAvatar = (TankPlayer) Player.instance.avatar;
        if (playerAvatar != null && playerAvatar.fireHandle != null)
        {
            playerAvatar.fireHandle.fireStopRequest();
        }
    }


    /// <summary>
    /// Keeps one marker per UI lock. Existing markers are reused in order and new ones are cloned
    /// as needed. Each marker follows its target with a small upward offset and shows the lock
    /// distance. Markers beyond the lock count are hidden, except the template, which stays visible
    /// in its unlocked state.
    /// </summary>
    public void bppUpdateLockIcon()
    {
        TankPlayer pTank = (TankPlayer) Player.instance.avatar;
        if (pTank == null)
            return;

        float reloadProc = (pTank.fireHandle != null ? pTank.fireHandle.getReloeadProgress()
            : 0);
        LockData[] logArray = (pTank.fireHandle != null ? pTank.fireHandle.getUILocks().ToArray()
            : new LockData[0]);

        int index = 0;

        // Passed to each UILock. It is reload progress > 0, or for auto-refill weapons whether the
        // clip is empty.
        bool isNotReloading = reloadProc > 0;
        if (pTank.fireHandle.autoFillBullet)
        {
            isNotReloading = pTank.fireHandle.getCurLeftBullet() == 0;
        }


        for (; index < logArray.Length; index++)
        {
            LockData data = logArray[index];
            if (index < lockObjs.Count)
            {
                tmpLockObj = lockObjs[index];
            }
            else
            {
                tmpLockObj = bppCreateLockUI();
                tmpLockObj.SetActive(false);
            }

            UIFollow3D targetFollow = tmpLockObj.GetComponent<UIFollow3D>();
            UILock lockFollow = tmpLockObj.GetComponent<UILock>();


            targetFollow.offset = new Vector3(0, 0.15f, 0);

            Entity targetEntity = EntityManager.instance.getEntity(data.entityId);
            if (targetEntity != null && targetEntity.getTransform != null && data.target != null)
            {
                // The last uifSetTarget argument is true under the auto-lock setting or for guided
                // weapons, and false otherwise.
                if (SettingUtil.isControlAutoLock())
                {
                    targetFollow.uifSetTarget(data.entityId, data.target, true, true);
                }
                else
                {
                    if (pTank.fireHandle.isGuidance)
                    {
                        targetFollow.uifSetTarget(data.entityId, data.target, true, true);
                    }
                    else
                    {
                        targetFollow.uifSetTarget(data.entityId, data.target, true, false);
                    }
                }

                lockFollow.OnLock(
                    (int) (targetEntity != null ? pTank.fireHandle.fireLockDistance(data.target) : 0),
                    isNotReloading);
            }
            else
            {
                tmpLockObj.SetActive(false);
            }


            if (!tmpLockObj.activeInHierarchy)
            {
                tmpLockObj.SetActive(true);
            }
        }

        // Walks the unused markers from the end. Index 0 is kept visible and, if still locked,
        // detached from its target before OnUnLock.
        for (int i = lockObjs.Count - 1; i >= index; i--)
        {
            if (i == 0)
            {
                UILock lockFollow = lockObjs[i].GetComponent<UILock>();
                if (!lockObjs[index].activeInHierarchy)
                {
                    lockObjs[i].SetActive(true);
                }


                if (lockFollow.isLocked)
                {
                    lockObjs[i].GetComponent<UIFollow3D>().uifSetTarget(0, null, true, false);
                }

                lockFollow.OnUnLock(isNotReloading);
            }
            else
            {
                lockObjs[i].SetActive(false);
            }
        }
    }


    /// <summary>
    /// Death sequence. It closes the scope and the windows above, hides the locks, and waits a
    /// frame. Unless the game has finished, it hides portraits, panels and scope buttons, waits
    /// _showBeKillWindowTime, and opens BeKillWindow if still in the room.
    /// </summary>
    IEnumerator OpenRankWindowAtDead(long entiyId)
    {
        bool iscloseall = true;
        closeScope();
        isOneNotice = true;
        UIManager.UIMCloseWindow(true, true, false);

        lockRoot.gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();

        Dictionary<string, TutorialInfo> turontriggerDic2 = DataAccessor.instance.tutGetData().getChildTurDic();
        int turTriggerLv =
            turontriggerDic2[TUR_KEY.tutorial_addlife.ToString()].triggerlv; //获取教学加血UI的触发等级

        bool tur = false;
        // Players at or below the health tutorial's trigger level open BeKillWindow with its last
        // flag set.
        if (Player.instance.user.lv <= turTriggerLv)
        {
            tur = true;
        }

        if (isGameFinish == false)
        {
            if (ppi != null)
                ppi.uieffectObj.SetActive(false);

            long[] keys = new long[portraitMaps_.Count];
            portraitMaps_.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                if (portraitMaps_[keys[i]] != null)
                {
                    portraitMaps_[keys[i]].GetComponent<CanvasGroup>().alpha = 0;
                }
            }

            lbObj.SetActive(false);
            rbObj.SetActive(false);

            setScopeObj(false);


            yield return new WaitForSeconds(_showBeKillWindowTime);

            if (Player.instance.roomHandle.isInRoom())
            {
                var isTur = tur;
                UIManager.UIMShowWindow(@"BeKillWindow",
                    new Dictionary<string, object>() {{"Killer", entiyId}}, WindowType.WT_WINDOW,
                    TweenType.ZOOM,
                    false, true, true, 0, null, null, true, isTur);
            }

            GameManager.instance.gmmGC(true);
        }
    }

    public void OpenRankWindowAtFighting()
    {
        HelperUtils.hlpPlyButtonSound();
        rankWindow.onOpen();
    }

    public void closeRankWindow()
    {
        // Closes the top window only when it is the pause window, then hides the fight rank
        // window.
        GameObject topobj = UIManager.UIMGetCurrentTopUI();
        if (topobj != null)
        {
            if (topobj.name == "PauseWindow")
            {
                UIManager.UIMCloseWindow(false, false, false);
            }
        }

        if (fightrankwindowObj != null)
        {
            fightrankwindowObj.SetActive(false);
        }
    }

    public void OpenFriendWindowAtFignting()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("FightingFriendWindow", new Dictionary<string, string>(),
            WindowType.WT_WINDOW, TweenType.ZOOM, true, true, true, 0, null, null, true);
    }

    public void OpenEquipWindowAtFignting()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("FightingEquipWindow", new Dictionary<string, GameObject> {{@"lockRoot", lockRoot.gameObject}},
            WindowType.WT_WINDOW, TweenType.ZOOM, true, true, true, 0, null, null, true);
    }

    public void QuitGame()
    {
        HelperUtils.hlpPlyButtonSound();
        Player.instance.roomHandle.sevRoomOutRequest();
    }

    private void msgDamage(long tankid, long sourceId, int damage, int targetcurhp, bool critical)
    {
        if (Player.instance.user == null || Player.instance.roomHandle == null)
        {
            return;
        }
        
        bool hasPopText = false;

        // A negative source id is looked up as a building. A damage popup appears only for nonzero
        // damage dealt by the local player or by a building the local player controls.
        if (sourceId < 0)
        {
            RoomBuilding building;
            if (Player.instance.roomHandle.building != null &&
                Player.instance.roomHandle.building.TryGetValue(sourceId, out building) &&
                building != null)
            {
                hasPopText = building != null && building.controlby == Player.instance.user.id && damage != 0;
            }
        }
        else
        {
            hasPopText = sourceId == Player.instance.user.id && damage != 0;
        }

        if (hasPopText)
        {
            Entity tarEntity = EntityManager.instance.getEntity(tankid);
            if (tarEntity != null)
            {
                Messenger.Broadcast<Vector3, int, bool>(
                    GameEvents.EVT_BATTLE_DAMAGE_NOTICE.ToString(), tarEntity.getHpPoint(),
                    damage, critical);
            }
        }


        // Below this point only damage to the local player's tank matters.
        if (tankid == 0)
        {
            return;
        }

        if (tankid != Player.instance.user.id)
        {
            return;
        }

        RoomTank self_tank = null;
        if (Player.instance.roomHandle.tanks != null &&
            Player.instance.roomHandle.tanks.TryGetValue(Player.instance.user.id, out self_tank) &&
            self_tank != null)
        {
            // Health ratio = current HP / max HP, e.g. 450 / 600 = 0.75, which the P0 format
            // prints as a whole percentage.
            float hp = (float) targetcurhp / (float) self_tank.healthpoint;

            if (PlayerHp != null)
            {
                PlayerHp.RValue = hp;
            }
            if (PlayerHp_Top != null)
            {
                PlayerHp_Top.RValue = hp;
            }
            if (PlayerHp_Scope != null)
            {
                PlayerHp_Scope.RValue = hp;
            }

            if (plyCurHpText != null)
            {
                plyCurHpText.text = string.Format(@"{0:P0}", (float) ((float) (float) hp));
            }
        }

        // Positive damage shows the direction indicator from the source entity toward the player's
        // turret.
        if (damage > 0 && Player.instance.avatar != null)
        {
            Transform selfPlayer = ((TankAvatar) Player.instance.avatar).getTurretTransform();
            Entity beDamagedTank = EntityManager.instance.getEntity(sourceId);

            if (beDamagedTank != null)
            {
                Transform enemyObj = beDamagedTank.getTransform;
                if (damageDir != null)
                {
                    damageDir.Show(enemyObj, selfPlayer);
                }
            }
        }
    }

    private void tankBloodUpdate(long tankid, int blood, float maxHealth)
    {
        if (tankid != Player.instance.user.id)
        {
            return;
        }

        msgPlayerSpeedLine(false);

        float hpTur = DataAccessor.instance.configGetData().dtcGetTurAddlifeValue();
        // The warning shows below maxHealth times the configured ratio, e.g. under 300 for 1000
        // max and 0.3. New users at or below the protection level also get the health-item prompt
        // once, via isOneNotice.
        if (blood < (maxHealth * hpTur))
        {
            if (hpWarnObj != null && !hpWarnObj.activeInHierarchy)
            {
                hpWarnObj.SetActive(true);
            }
            Dictionary<string, TutorialInfo> turontriggerDic = DataAccessor.instance.tutGetData().getChildTurDic();
            int turTriggerLv =
                turontriggerDic[TUR_KEY.tutorial_addlife.ToString()].triggerlv; //获取教学加血UI的触发等级

            bool isnew = Player.instance.user.lv <= DataAccessor.instance.configGetData().dtcGetCNewUserProtectLv();

            if (isOneNotice && isnew)
            {
                for (int i = 0; i < skillBtnList.Count; i++)
                {
                    PVPPanelItem ppItem = skillBtnList[i].GetComponent<PVPPanelItem>();
                    // The prompt goes to the skill button whose shopno equals "4001", and only
                    // when that button is off cooldown.
                    if (ppItem.shopno.Equals("4001") && !isTur && !ppItem.isCD_)
                    {
                        ppItem.isTur = true;
                        ppi = ppItem;
                        isOneNotice = false;
                        Messenger.Broadcast<PVPPanelItem, string>(GameEvents.EVT_BATTLE_NEW_USER_NOTICE.ToString(), ppItem, "AddLife");
                    }
                }
            }
        }
        else
        {
            if (hpWarnObj != null && hpWarnObj.activeInHierarchy)
            {
                hpWarnObj.SetActive(false);
            }
        }
        // The previous health is read from the top bar before it is overwritten. Example: 0.4 *
        // 1000 = 400, and a blood of 650 shows "+250" for two seconds. Gains under 1, or a
        // previous ratio of 0, show nothing.
        float addValue = PlayerHp_Top.RValue * maxHealth;
        if (addValue != 0 && blood - addValue >= 1)
        {
            addValueTx.text = string.Format("+{0}", (int) (blood - addValue));
            addValueTx.enabled = true;
            Invoke("invoke_Ani", 2f);
        }

        PlayerHp.RValue = blood / maxHealth;
        PlayerHp_Top.RValue = blood / maxHealth;
        PlayerHp_Scope.RValue = blood / maxHealth;
        plyCurHpText.text = string.Format(@"{0:P0}", (float) ((float) (blood / maxHealth)));
    }

    public void invoke_Ani()
    {
        addValueTx.enabled = false;
    }

    /// <summary>
    /// Maps the kill streak to icons and voice. Streaks 1 to 6 show that many icons with the
    /// matching voice, 7 or more stay at 6 icons with the seventh voice, and 0 shows nothing.
    /// Revenge kills show every icon and the revenge text.
    /// </summary>
    private void killOther(bool isReverge)
    {
        killIcon.sprite = killiconBgsprit;
        killIconCount = 0;
        killvoiceValue = null;
        RoomUser selfRoomUser = null;
        switch (killingcount)
        {
            case 0:
                killIconCount = 0;
                killvoiceValue = null;
                break;
            case 1:
                killIconCount = 1;
                killvoiceValue = "room_kill1";
                break;
            case 2:
                killIconCount = 2;
                killvoiceValue = "room_kill2";
                break;
            case 3:
                killIconCount = 3;
                killvoiceValue = "room_kill3";
                break;
            case 4:
                killIconCount = 4;
                killvoiceValue = "room_kill4";
                break;
            case 5:
                killIconCount = 5;
                killvoiceValue = "room_kill5";
                break;
            case 6:
                killIconCount = 6;
                killvoiceValue = "room_kill6";
                break;
            case 7:
                killIconCount = 6;
                killvoiceValue = "room_kill7";
                break;
            default:
                killIconCount = 6;
                killvoiceValue = "room_kill7";
                break;
        }
        if (isReverge)
        {
            for (int i = 0; i < killiconfronts.Count; i++)
            {
                if (i < 1)
                {
                    killiconfronts[i].GetComponent<Image>().sprite = killiconsprit;
                }
                else
                {
                    killiconfronts[i].GetComponent<Image>().sprite = revengeiconsprit;
                }

                killiconfronts[i].SetActive(true);
            }

            revengeText.enabled = true;
        }
        else
        {
            for (int i = 0; i < killiconfronts.Count; i++)
            {
                if (i < killIconCount)
                {
                    killiconfronts[i].GetComponent<Image>().sprite = killiconsprit;
                    killiconfronts[i].SetActive(true);
                }
                else
                {
                    killiconfronts[i].SetActive(false);
                }
            }

            revengeText.enabled = false;
        }


        // The icon animation plays only when at least one icon is shown. Any pending hide is
        // cancelled so the icon stays up for 1.5 seconds after the latest kill.
        if (killIconCount > 0)
        {
            GetComponent<Animator>().Play(@"Kill");
            if (IsInvoking(@"HidKillIcon"))
            {
                CancelInvoke(@"HidKillIcon");
            }

            Invoke(@"HidKillIcon", 1.5f);
        }
    }

    private void killhelp()
    {
        // Assist: hides the streak icons, loads the assist badge, and replays the same
        // show-then-hide animation once the sprite arrives.
        for (int i = 0; i < killiconfronts.Count; i++)
        {
            killiconfronts[i].SetActive(false);
        }

        revengeText.enabled = false;
        killing.text = string.Empty;
        killvoiceValue = @"room_kill_assists";
        TankUtils.tkuGetObjectHolderRes<Sprite>(@"kill", @"badge_assists", delegate(Sprite arg1)
        {
            if (killIcon == null)
            {
                return;
            }

            killIcon.sprite = arg1;
            GetComponent<Animator>().Play(@"Kill");
            if (IsInvoking(@"HidKillIcon"))
            {
                CancelInvoke(@"HidKillIcon");
            }

            Invoke(@"HidKillIcon", 1.5f);
        }, false);
    }

    private void HidKillIcon()
    {
        GetComponent<Animator>().Play(@"HidKill");
    }

    public void playKillVoice()
    {
        // Plays the voice chosen by the last killOther or killhelp call. It stays silent when that
        // call chose none.
        if (killvoiceValue != null)
        {
            TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>(@"sound_battle", killvoiceValue, delegate(UnityEngine.Object arg1)
            {
                Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(),
                    @"UI", arg1 as AudioClip, false, false, false);
            }, false);
        }
    }

    public void Set()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow(@"SetWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null,
            null, true);
    }

    public void showPasueWindow()
    {
        if (isGameFinish == false)
            UIManager.UIMShowWindow(@"PauseWindow",
                new Dictionary<string, GameObject> {{@"lockRoot", lockRoot.gameObject}},
                WindowType.WT_WINDOW, TweenType.ZOOM, false,
                true, true, 0, null, null, true);
    }

    void msgPlayerPDUpdateFinished()
    {
        chkBulletCount(0);

        onCheckFireBtnState();

        // The reload button shows only for weapons that can reload manually.
        FireControlEx fireControl = ((TankPlayer) Player.instance.avatar).fireHandle;
        if (fireControl != null && reloadBtnObj != null)
        {
            reloadBtnObj.SetActive(fireControl.canReload());
        }
    }

    void msgAvatarHideNotice(long id, bool isHide)
    {
        if (id == Player.instance.user.id)
        {
            onCheckFireBtnState();
        }
    }

    void onCheckFireBtnState()
    {
        // In normal operation the fire button is shown only for a manual-fire super weapon or
        // while the tank's model is hidden. Simple operation leaves the button as
        // msgSetOperateSimple set it.
        if (!SettingUtil.isSimpleOperate())
        {
            Entity entity = EntityManager.instance.getEntity(Player.instance.user.id);
            if (entity != null)
            {
                TankAvatar tankAvatar = (TankAvatar) entity;
                attackBtnObj.SetActive(tankAvatar.isEquipSuperWeaponManualFire() || tankAvatar.isHideModel());
            }
        }
    }


    public void chkBulletCount(float reloadTime)
    {
        FireControlEx fireControl = ((TankPlayer) Player.instance.avatar).fireHandle;
        // Shows "left/max" bullets only for weapons that track bullets. A positive reloadTime
        // starts the reload rings, and zero or less stops all three.
        if (fireControl.checkLeftBullet)
        {
            int total = ((TankPlayer) Player.instance.avatar).fireHandle.getCurLeftBullet();
            int need = ((TankPlayer) Player.instance.avatar).fireHandle.m_fireData.maxBulletCount;
            bulletCount.enabled = true;
            bulletCount.text = string.Format(@"{0}/{1}", total, need);
        }
        else
        {
            bulletCount.enabled = false;
        }

        if (reloadTime > 0)
        {
            msgReload(reloadTime);
        }
        else
        {
            reloadObj.cdStop();
            rightReloadObj.cdStop(true);
            scopeReloadObj.cdStop(true);
        }
    }

    public void showLockObj()
    {
        lockObjs[0].SetActive(true);
    }

    public void analyzeRMKillMsg(RMKillMsg rmkillMsg)
    {
        if (Player.instance.user != null)
        {
            // Death resets the streak and starts the death sequence.
            if (rmkillMsg.killedId == Player.instance.user.id)
            {
                hpWarnObj.SetActive(false);
                killingcount = 0;

                StartCoroutine(OpenRankWindowAtDead(rmkillMsg.killerId));
            }
            else if (rmkillMsg.killerId == Player.instance.user.id)
            {
                // When the player's kill total equals exactly 10, the ten-kill notice replaces the
                // icon display. Kills with a temporary equipment item get the super weapon notice.
                // All other kills go to killOther. Each branch counts toward the streak.
                if (Player.instance.roomHandle.rmGetMember(Player.instance.user.id) != null &&
                    Player.instance.roomHandle.rmGetMember(Player.instance.user.id).kill == 10)
                {
                    killingcount++;
                    Messenger.Broadcast<bool>(GameEvents.EVT_TEN_KILL_NOTICE.ToString(), rmkillMsg.revenge);
                }
                else if (!string.IsNullOrEmpty(rmkillMsg.equipno) && HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(rmkillMsg.equipno)))
                {
                    killingcount++;
                    Messenger.Broadcast<bool>(GameEvents.EVT_SWEAPON_KILL_NOTICE.ToString(), rmkillMsg.revenge);
                }
                else
                {
                    killingcount++;
                    killOther(rmkillMsg.revenge);
                }

                // Crystal rewards take priority, and a dollar reward is announced only when no
                // crystals were given.
                if (rmkillMsg.killcrystal != 0)
                {
                    Messenger.Broadcast<string, int>(GameEvents.EVT_KILL_REWARD_NOTICE.ToString(),
                        "crystal", rmkillMsg.killcrystal);
                }
                else if (rmkillMsg.killdollar != 0)
                {
                    Messenger.Broadcast<string, int>(GameEvents.EVT_KILL_REWARD_NOTICE.ToString(),
                        "dollar", rmkillMsg.killdollar);
                }

                ShowKillOtherTopMsg(rmkillMsg.killedId, rmkillMsg.killdollar, rmkillMsg.killerExp,
                    rmkillMsg.killscor);
            }
        }

        if (isLegionBattle)
        {
            // In legion battles, the pop message appears when the kills still needed equal the
            // configured notice count.
            int curLeftCount = needKillCount - usScore;
            bool isNotNotice2 = true;
            if (curLeftCount == noticeKillCount && isNotNotice2)
            {
                isNotNotice2 = false;
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(),
                    string.Format(Localization.Get("ui_notice_need_kill_count"), noticeKillCount));
            }
        }

        // Runs for every kill message, including ones that don't involve the player.
        updateTeamKills(true, rmkillMsg.killerId, rmkillMsg.killedId);
    }

    private void ShowKillOtherTopMsg(long tankid, int getdollar, int getexp, int getscore)
    {
        Vector3 pos = Vector3.zero;

        Entity entity = EntityManager.instance.getEntity(tankid);
        // When the victim entity is already gone, its last position is read from the
        // destroyed-entity map, the whole map is cleared, and no score popup is shown.
        if (entity == null)
        {
            if (EntityManager.instance.DestroyEntityPosMap.ContainsKey(tankid))
            {
                pos = new Vector3(EntityManager.instance.DestroyEntityPosMap[tankid].x,
                    EntityManager.instance.DestroyEntityPosMap[tankid].y,
                    EntityManager.instance.DestroyEntityPosMap[tankid].z);
                EntityManager.instance.DestroyEntityPosMap.Clear();
            }

            return;
        }

        pos = entity.lastPosition;

        if (getscore > 0)
        {
            Messenger.Broadcast<Vector3, int, string, Transform>(GameEvents.EVT_BATTLE_KILL_REWARD_NOTICE.ToString(), pos,
                getscore, "score", ShowKillRewardParent);
        }
    }

    /// <summary>
    /// Each axis is drawn independently within plus or minus randomrange of the centre.
    /// </summary>
    private Vector3 GetRandomV3(Vector3 centerV3, float randomrange)
    {
        float tx = UnityEngine.Random.Range(centerV3.x - randomrange, centerV3.x + randomrange);
        float ty = UnityEngine.Random.Range(centerV3.y - randomrange, centerV3.y + randomrange);
        float tz = UnityEngine.Random.Range(centerV3.z - randomrange, centerV3.z + randomrange);
        return new Vector3(tx, ty, tz);
    }

    public RoomUser EntiyToRoomUser(long entitId)
    {
        Entity ent = EntityManager.instance.getEntity(entitId);
        if (ent == null)
        {
            return null;
        }

        string tankType = ent.chrGetType();
        if (tankType == "tank" || tankType == "aitank")
        {
            return Player.instance.roomHandle.rmGetMember(ent.entityId);
        }

        return null;
    }

    public RoomBuilding EntiyToRoomBoss(long entitId)
    {
        Entity ent = EntityManager.instance.getEntity(entitId);
        if (ent == null)
        {
            return null;
        }

        string tankType = ent.chrGetType();
        if (tankType == "npc")
        {
            return Player.instance.roomHandle.building[ent.entityId];
        }

        return null;
    }

    /// <summary>
    /// Fills the killer and victim labels. Names from players on the local player's team get one
    /// colour and everyone else is shown in red. NPCs leave their team id at 0, and with killer 0
    /// the victim's name is used for the killer label.
    /// </summary>
    public void killNoShow(long killer = 0, long bekiller = 0)
    {
        long teamId1 = 0;
        string killernick = string.Empty;

        long teamId2 = 0;
        string bekillernick = string.Empty;

        if (killer != 0)
        {
            Entity selfRoomUser = EntityManager.instance.getEntity(killer);
            if (selfRoomUser != null)
            {
                if ((selfRoomUser as Avatar).chrGetType() == "npc")
                {
                    RoomBuilding bossRoomUser = Player.instance.roomHandle.building[selfRoomUser.entityId];
                    killernick = DataAccessor.instance.npcGetData().npcGetName(bossRoomUser.buildingno);
                }
                else
                {
                    RoomUser bossRoomUser = Player.instance.roomHandle.users[selfRoomUser.entityId];
                    killernick = bossRoomUser.name;
                    teamId1 = bossRoomUser.teamid;
                }
            }
        }
        else
        {
            killernick = Player.instance.roomHandle.users[bekiller].name;
        }

        Entity bekRoomUser = EntityManager.instance.getEntity(bekiller);
        if (bekRoomUser != null)
        {
            if ((bekRoomUser as Avatar).chrGetType() == "npc")
            {
                RoomBuilding bossBekbill = Player.instance.roomHandle.building[bekRoomUser.entityId];
                bekillernick = DataAccessor.instance.npcGetData().npcGetName(bossBekbill.buildingno);
            }
            else
            {
                RoomUser userBekbill = Player.instance.roomHandle.users[bekRoomUser.entityId];
                bekillernick = userBekbill.name;
                teamId2 = userBekbill.teamid;
            }
        }

        long mycampid = Player.instance.roomHandle.RumGetPlayerTeamId();

        if (mycampid == teamId1)
        {
            killerNoTx.text = string.Format("<color=#6afffe>{0}</color>", Localization.Get(killernick));
        }
        else
        {
            killerNoTx.text = string.Format("<color=red>{0}</color>", Localization.Get(killernick));
        }

        if (mycampid == teamId2)
        {
            bekillerNoTx.text = string.Format("<color=#6afffe>{0}</color>", Localization.Get(bekillernick));
        }
        else
        {
            bekillerNoTx.text = string.Format("<color=red>{0}</color>", Localization.Get(bekillernick));
        }

        killbekillerTxAni.Play(@"showTx");
    }

    /// <summary>
    /// Sums the kill counts of the users RumGetPopUser returns for this id.
    /// </summary>
    int getTeamKill(long id)
    {
        int tempKill = 0;
        List<RoomUser> curUsers = Player.instance.roomHandle.RumGetPopUser(id, true);

        for (int i = 0; i < curUsers.Count; i++)
        {
            tempKill = tempKill + curUsers[i].kill;
        }

        return tempKill;
    }

    public void ScopeChange()
    {
        // Toggles the scope camera and its HUD, and flips isOn so Update switches cooldown labels.
        if (isOn)
        {
            CameraSmoothFollow.instance.csfSwitchScope(false);
            closeScope();
            isOn = false;
        }
        else
        {
            CameraSmoothFollow.instance.csfSwitchScope(true);
            openScope();
            isOn = true;
        }
    }

    public void openScope()
    {
        // The scope view hides the pause button, minimap and left reload ring. closeScope restores
        // them.
        pauseBtnObj.SetActive(false);
        miniMapObj.SetActive(false);
        ScopeWindowObj.SetActive(true);
        reloadObj.gameObject.SetActive(false);
        HelperUtils.playUISound("ui_open_scope", null);
    }

    public void closeScope()
    {
        pauseBtnObj.SetActive(true);
        miniMapObj.SetActive(true);
        ScopeWindowObj.SetActive(false);
        reloadObj.gameObject.SetActive(true);
        HelperUtils.playUISound("ui_table", null);
    }

    public void ChangeMod(bool issingle)
    {
        // Runs once after TurAttackOther. It shows the second tutorial image, and on close reports
        // step 8, clears the tutorial UI, and sets the joystick, drag and swipe hints before
        // unlocking the player.
        if(op2Tur)
        {
            op2Tur = false;
            int turIdxId = TurManger.instance.GetCurTutorialID();

            string[] imageName = DataAccessor.instance.tutGetData().getTurImageList(turIdxId).ToArray();
            centerTrans.gameObject.SetActive(true);
            TurManger.instance.CreateImageNotice(TurManger.instance.turImage2, centerTrans, UnityEngine.Vector3.zero,
                imageName[1],
                () =>
                {
                    destoryTurImag();
                    TurManger.instance.SmallStep(TurManger.instance.GetCurTutorialID(), 8);
                    GameObject maskObj = TurManger.instance.maskCanvas.GetComponentInChildren<Image>(true).gameObject;
                    UnityEngine.EventSystems.EventTrigger trigger =
                        maskObj.GetComponent<UnityEngine.EventSystems.EventTrigger>();
                    if (trigger != null)
                    {
                        Destroy(trigger);
                    }
                    TurManger.instance.DestoryNotice();
                    TurManger.instance.DestoryALLHand();
                    TurManger.instance.DestoryLastCanvas();
                    TurManger.instance.disEnableMask();
                    TurManger.instance.CreateTurNoticeHand(joyStickObj.transform, new Vector3(0, 70, 0));
                    joyStickObj.GetComponent<UIJoystick>().isTutorial = true;
                    turHandNotice = TurManger.instance.CreateTurNoticeHandEx(TurManger.instance.tutorialHandPrefab, mTrans_,Vector3.zero,false);
                    turDragNotice = TurManger.instance.CreateTurNotice(mTrans_, new Vector3(200, 100, 0), null, false, true, 0, 6,0,200);

                    TutorialHand th = turHandNotice.GetComponent<TutorialHand>();
                    th.positionRun(new UnityEngine.Vector3(200, 0), new UnityEngine.Vector3(300, 0));
                    TurManger.instance.CreateTurNotice(mTrans_, new Vector3(-300, 150, 0), null, false, false, 0, 3, 0,
                        200);
                    Messenger.Broadcast(GameEvents.EVT_TUTORIAL_UNLOCK_PLAYER.ToString(), false);
                });
        }
        
        HelperUtils.playUISound("ui_table", null);
        if (issingle)
        {
            change1obj.SetActive(true);
            change2obj.SetActive(false);
        }
        else
        {
            change1obj.SetActive(false);
            change2obj.SetActive(true);
        }

        // The chosen mode is saved. Listeners on EVT_BATTLE_OPERATE_SIMPLE, including
        // msgSetOperateSimple, depend on it.
        SettingUtil.setSimpleOperate(issingle);
    }

    void RefreshChangeMod()
    {
        if (SettingUtil.isSimpleOperate())
        {
            change1obj.SetActive(true);
            change2obj.SetActive(false);
        }
        else
        {
            change1obj.SetActive(false);
            change2obj.SetActive(true);
        }
    }

    void RefreshReduceTimePart()
    {
        _RefreshReduceTimePart();
    }

    /// <summary>
    /// Before the match has an end time, it shows the waiting text, showing the panel and letting
    /// input through only while a ready time remains, and it polls via reducewaittime. After that,
    /// a pending ready response is consumed once to run the 3-2-1 countdown. Otherwise the panel is
    /// hidden.
    /// </summary>
    void _RefreshReduceTimePart()
    {
        reducetime.text = null;
        // StopCoroutine with a string stops only coroutines started by name, which is why both
        // countdowns are started by name.
        StopCoroutine("reducewaittime");
        if (Player.instance.roomHandle.roomEndTime == 0)
        {
            ReduceTimeDes.text = Localization.Get("ui_battlepvp_wait_des");
            if (Player.instance.roomHandle.getReadyTime() > 0)
            {
                reducetimepart.SetActive(true);
                canvasgroup.blocksRaycasts = false;
            }
            else
            {
                reducetimepart.SetActive(false);
                canvasgroup.blocksRaycasts = true;
            }

            if (gameObject.activeInHierarchy)
            {
                StartCoroutine("reducewaittime");
            }
        }
        else
        {
            if (Player.instance.roomHandle.isreadyResponse)
            {
                Player.instance.roomHandle.isreadyResponse = false;
                ReduceTimeDes.text = Localization.Get("ui_battle_will_start");
                reducetimepart.SetActive(true);
                canvasgroup.blocksRaycasts = false;
                StopCoroutine("reducethreesecond");
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine("reducethreesecond");
                }
            }
            else
            {
                reducetimepart.SetActive(false);
                canvasgroup.blocksRaycasts = true;
            }
        }
    }

    IEnumerator reducewaittime()
    {
        // Rechecks the ready time every second until it reaches 0. It then requests room info
        // every 5 seconds until the server supplies an end time.
        int curreducetime = Player.instance.roomHandle.getReadyTime();
        if (curreducetime > 0)
        {
            while (curreducetime > 0)
            {
                curreducetime = Player.instance.roomHandle.getReadyTime();
                yield return new WaitForSeconds(1);
            }
        }

        while (Player.instance.roomHandle.roomEndTime == 0)
        {
            yield return new WaitForSeconds(5);
            Player.instance.roomHandle.sevRoomInfoRequest();
        }
    }

    IEnumerator reducethreesecond()
    {
        // Timeline: 1 second blank, then 3, 2 and 1 each for a second with a tick sound, then the
        // start text with a sound. After one more second the panel hides and input is enabled
        // again.
        int curtime = 3;
        reducetime.text = string.Empty;
        yield return new WaitForSeconds(1);
        while (curtime > 0)
        {
            HelperUtils.playUISound("room_timer", "sound_battle");
            reducetime.text = curtime.ToString();
            yield return new WaitForSeconds(1);
            curtime--;
        }

        reducetime.text = null;
        ReduceTimeDes.text = Localization.Get("ui_battle_start");
        HelperUtils.playUISound("room_timer", "sound_battle");
        yield return new WaitForSeconds(1);
        reducetimepart.SetActive(false);
        canvasgroup.blocksRaycasts = true;
    }
}
