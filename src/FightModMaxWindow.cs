/*
 * Drives the fight-mode selection window, switching between three room categories (FREE, TEAM,
 * PVE) and filling card panels from room configuration data. open registers Messenger listeners,
 * which close removes, and then calls onClickFilter with either the "mod" window parameter or the
 * player's last mode. onClickFilter restyles the three tab images and builds card data through
 * RoomIdType. TEAM mode also fills the rank, score-stage and daily-score panels. PVE mode waits
 * for the room handle's room-type list, and ActiveRefresh then orders those rooms into available
 * ones followed by unavailable ones. The fscdatas list is shared by every mode and is cleared and
 * rebuilt on each refresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// The Change*, noChange* and just* overrides respond to other windows opening over this one or
/// closing. Hiding plays the hide animation, and showing again resets the default selection.
/// </summary>
public class FightModMaxWindow : Window
{
    public CardsPanel itemPanel;
    public ItemPanel itemPanel2;
    private bool isOpenPrepare = false;
    public Transform targetObj;
    private Transform selectTrans;             //选中物体的trans
    private int selectIdx;
    public GameObject questSign;

    //剧情引导
    public Transform turTabTeamTrans;
    /// <summary>
    /// Copied from isTur only when the FREE tab is chosen. The other tabs leave it unchanged.
    /// </summary>
    public bool canTur = false;

    public Image Tip1;
    public Image Tip2;
    public Image Tip3;
    public Text Tip1Text;
    public Text Tip2Text;
    public Text Tip3Text;
    public Sprite Bg;
    public Sprite Fg;
    public GridLayoutGroup glg;
    public Transform contentTrans;   //放克隆预设的父对象
    public DataRoom roomMap;
    public GameObject roonOpenNoticeObj;
    public GameObject RankBtnObj;
    public GameObject RuleBtnObj;
    public Text title;
    public GameObject TeamPart;
    public Text CurDayScore;
    public GameObject SigleRuleObj;
    public GameObject ActiveRuleObj;
    /// <summary>
    /// Read once in Awake from the "score.day.limit" config entry. RefreshUser shows it as the cap
    /// next to the day score.
    /// </summary>
    private int maxdayscore;

    /// <summary>
    /// Starts as null, so the first onClickFilter call always runs. After that, choosing the tab
    /// that is already selected returns early.
    /// </summary>
    private string lastRoomType;

    public ItemPanel TapItems;
    public Text TapName;
    public Text RankName;
    public Text RankCount;
    public Image RankIcon;
    public Text NextRankName;
    public Text NextRankcount;
    public Image NextRankIcon;
    public Text CurRankCount;
    public Image CurRankSliderIcon;
    public FightSceneCardUI ShowMapIcon;
    public ItemPanel RankModItems;
    public Text StarItemName;
    public Image StarItemIcon;
    public Image[] showlighticons;
    public GameObject particle;
    /// <summary>
    /// Set by TeamTapChangeUpdate only when the id matches an entry in Teamdatas.
    /// </summary>
    private string curroomid;

    List<RoomInfo> ModDatas = new List<RoomInfo>();
    /// <summary>
    /// Cleared when another window hides this one, and set again when this window is shown back.
    /// </summary>
    private bool canDestroy = true;
    public string modType = "FREE";
    /// <summary>
    /// Card data reused by all three modes. RoomIdType clears and refills it on every call.
    /// </summary>
    private List<FightSceneCardUI.SceneMapInfo> fscdatas = new List<FightSceneCardUI.SceneMapInfo>();
    /// <summary>
    /// Collects one entry per randomType 0 room during RoomIdType. When at least one is found, the
    /// entries are copied into the room handle's pkdatas.
    /// </summary>
    private List<FightSceneCardUI.SceneMapInfo> pkdatas = new List<FightSceneCardUI.SceneMapInfo>();
    /// <summary>
    /// Snapshot of the TEAM entries taken from fscdatas in RefreshTeam. TeamTapChangeUpdate
    /// searches it by roomId.
    /// </summary>
    private List<FightSceneCardUI.SceneMapInfo> Teamdatas = new List<FightSceneCardUI.SceneMapInfo>();

    private void Awake()
    {
        WindowLevel = 25;
        // The config value is turned into an int with hlpObjectToInt before it is stored.
        maxdayscore = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("score.day.limit").configValue);
    }

    //打开模式选择后台
    public override void open(IDictionary windowParams)
    {
        // ActiveRefresh is bound to both the room-type-list update and the active update. All five
        // registrations here must be matched by the removals in close, or the handlers would keep
        // firing for a closed window.
        Messenger.AddListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), ActiveRefresh);
        Messenger.AddListener(GameEvents.EVT_ROOM_OPEN_NOTICE.ToString(), roomOpenNotice);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), ActiveRefresh);
        Messenger.AddListener<string>(GameEvents.EVT_FIGHTMOD_TEAM_TAP.ToString(),TeamTapChangeUpdate);
        Messenger.AddListener(GameEvents.EVT_USER_DAYSCORE_UPDATE.ToString(), RefreshUser);
        base.open(windowParams);
        //选定模式的房间类型
        modType = Player.instance.LastModType;

        roomMap = DataAccessor.instance.roomGetData();
        // Same check as roomOpenNotice: the match-open notice is shown only while HelperUtils
        // reports the match as open.
        if (HelperUtils.GetMatchIsOpen())
        {
            roonOpenNoticeObj.SetActive(true);
        }
        else
        {
            roonOpenNoticeObj.SetActive(false);
        }

        // A "mod" entry in the window parameters takes priority over the mode remembered in
        // Player.instance.LastModType.
        if (windowParams != null && windowParams["mod"] != null)
        {
            onClickFilter((string)windowParams["mod"]);
        }
        else
        {
            onClickFilter(modType);
        }
    }
 
    /// <summary>
    /// Tutorial highlighting runs only after the open animation has finished, and only if isTur is
    /// set.
    /// </summary>
    public override void OpenAnimationFinished()
    {
        //规则指引
        SelectScene();
    }

    public override void close(bool playTween = true)
    {
        // Removes exactly the five listeners added in open, using the same event keys and
        // handlers.
        Messenger.RemoveListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), ActiveRefresh);
        Messenger.RemoveListener(GameEvents.EVT_ROOM_OPEN_NOTICE.ToString(), roomOpenNotice);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), ActiveRefresh);
        Messenger.RemoveListener<string>(GameEvents.EVT_FIGHTMOD_TEAM_TAP.ToString(), TeamTapChangeUpdate);
        Messenger.RemoveListener(GameEvents.EVT_USER_DAYSCORE_UPDATE.ToString(), RefreshUser);
        base.close(playTween);
    }

    /// <summary>
    /// When another window opens at the same level, this window plays its hide animation and is
    /// marked as not destroyable.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        winAnimator.Play(AnimatNameHid);
    }

    /// <summary>
    /// Same handling as the equal-level case, applied when a higher-level window opens.
    /// </summary>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        winAnimator.Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
      
    }
    /// <summary>
    /// Coming back to the front resets the selection before the in-animation plays. ChangeShowHigh
    /// does the same two steps in the reverse order.
    /// </summary>
    public override void ChangeShowEqual()
    {
        canDestroy = true;
        resetDefaultSelected();
        playAnimation(AnimatNameIn);

    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        winAnimator.Play(AnimatNameIn);
        resetDefaultSelected();
    }

    public override void noChangeShow()
    {
        resetDefaultSelected();
    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
     
    }


    public override void justShow()
    {
        resetDefaultSelected();
    }

     /// <summary>
     /// In tutorial mode, the first FightSceneCardUI under itemPanel2 becomes the tutorial target.
     /// The background is masked around it, a notice and a pointing hand are attached, and
     /// TurManger's noticeID is advanced by one. At least one card must exist when isTur is true.
     /// </summary>
     public void SelectScene()
    {
        FightSceneCardUI[] fsc = itemPanel2.GetComponentsInChildren<FightSceneCardUI>();
        if (isTur)
        {
            fsc[0].isTur = true;
            TurManger.instance.MaskBackground(fsc[0].gameObject, true, false, true, false);
            TurManger.instance.CreateTurNotice(fsc[0].transform,new Vector3(0,180,0),null,false,true,0,3,4,200);
            TurManger.instance.noticeID += 1;
            TurManger.instance.CreateTurNoticeHand(fsc[0].transform, new Vector3(0, 140, 0));
        }
    }

    public void roomOpenNotice()
    {
        if (HelperUtils.GetMatchIsOpen())
        {
            roonOpenNoticeObj.SetActive(true);
        }
        else
        {
            roonOpenNoticeObj.SetActive(false);
        }
    }

    public void ClickPlaySound()
    {
        HelperUtils.playUISound("ui_table", null);
    }

    private void MakesureOverTimeEquip()
    {
        TankUtils.tkuGoBattleLimitByUseEquip();
    }

    public void returnButton()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }

    /// <summary>
    /// Selects a mode tab. The choice is stored in Player.instance.LastModType before any UI work,
    /// so reopening the window restores it. A roomType other than FREE, TEAM or PVE still updates
    /// the stored mode but changes nothing on screen.
    /// </summary>
    public void onClickFilter(string roomType)
    {
        if (lastRoomType == roomType)
        {
            return;
        }
        Player.instance.LastModType = roomType;
        lastRoomType = roomType;
        modType = roomType;
        string titleText = null;
        switch (roomType)
        {
            case "FREE":
                SigleRuleObj.SetActive(true);
                TeamPart.SetActive(false);
                ActiveRuleObj.SetActive(false);
                canTur = isTur;
                titleText = "ui_title_freebattle";
                title.text = Localization.Get(titleText);
                // The active tab gets the Fg sprite with black text, and the other two get Bg with
                // white text. TEAM and PVE repeat this pattern for their own tab.
                Tip1.sprite = Fg;
                Tip2.sprite = Bg;
                Tip3.sprite = Bg;
                Tip1Text.color = Color.black;
                Tip2Text.color = Color.white;
                Tip3Text.color = Color.white;
                // RoomIdType is called without rtList here, so FREE cards are sorted by idx and
                // not cut to a display limit.
                List<string> curroomids = new List<string>(roomMap.dtrGetRoomIdsByType(roomType));
                RoomIdType(curroomids, fscdatas);
                itemPanel2.itpRefreshItem(fscdatas, "Prefab/UI/Panel/FightSceneCardPrefab");
                break;
            case "TEAM":
                ActiveRuleObj.SetActive(false);
                SigleRuleObj.SetActive(false);
                TeamPart.SetActive(true);
                titleText = "ui_title_teambattle";
                title.text = Localization.Get(titleText);
                Tip1.sprite = Bg;
                Tip2.sprite = Fg;
                Tip3.sprite = Bg;
                Tip1Text.color = Color.white;
                Tip2Text.color = Color.black;
                Tip3Text.color = Color.white;
                // TEAM cards go to TapItems and the rank panels, not to itemPanel2.
                RefreshTeam();
                break;
            case "PVE":
                SigleRuleObj.SetActive(false);
                TeamPart.SetActive(false);
                ActiveRuleObj.SetActive(false);
                titleText = "ui_active";
                title.text = Localization.Get(titleText);
                // The loading overlay stays up until ActiveRefresh closes it, which happens only
                // when the room-type list is non-empty and the mode is still PVE.
                UIManager.UIMShowLoading("ResLoading", null);
                // A cached room-type list is used at once. Otherwise the list is requested;
                // ActiveRefresh is also bound to the room-type-list update event in open.
                if (Player.instance.roomHandle.rtList_.Count > 0)
                {
                    ActiveRefresh();
                }
                else
                {
                    Player.instance.roomHandle.sevRoomTypeListRequest();
                }
                Tip1.sprite = Bg;
                Tip2.sprite = Bg;
                Tip3.sprite = Fg;
                Tip1Text.color = Color.white;
                Tip2Text.color = Color.white;
                Tip3Text.color = Color.black;
                break;
        }

    }

    /// <summary>
    /// Builds TEAM cards into fscdatas, copies them into Teamdatas, and fills the tab panel. It
    /// then refreshes the rank, bottom stage and daily-score parts. Teamdatas must be filled before
    /// the final TeamTapChangeUpdate call, because that method searches it.
    /// </summary>
    public void RefreshTeam()
    {
        Teamdatas.Clear();
        List<string> curtype = new List<string>(roomMap.dtrGetRoomIdsByType("TEAM"));
        RoomIdType(curtype, fscdatas);

        Teamdatas.AddRange(fscdatas);

        // Once the tab items are created, the callback switches on the Toggle of the first child
        // so that a tab starts selected.
        TapItems.itpRefreshItem(Teamdatas, "Prefab/UI/Panel/RankModTapItem",()=> {
            TapItems.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
        });

        RefreshRankInfo();
        RefreshBottomItemPart();
        RefreshUser();
        // "random" matches the leading entry that RoomIdType adds when the TEAM room type is
        // listed in the random-show config.
        TeamTapChangeUpdate("random");
    }

    /// <summary>
    /// Shows the player's current score stage, the next stage and a progress fill between them. For
    /// example, a termscore of 1500 with a current minimum of 1000 and a next minimum of 2000 gives
    /// (1500-1000)/(2000-1000) = 0.5. The float cast keeps this from becoming integer division.
    /// </summary>
    private void RefreshRankInfo()
    {
        CurRankCount.text = Player.instance.user.termscore.ToString();
        string scoreId = HelperUtils.scoreIdGet();
        ScoreInfo curscoreInfo = DataAccessor.instance.scoGetData().ScoreGet(scoreId);
        if (curscoreInfo != null)
        {
            RankCount.text = curscoreInfo.scoreMin.ToString();
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", curscoreInfo.scoreIcon, (arg1) =>
            {
                // The sprite arrives through a callback, so the Image is checked for null before
                // use. In Unity this comparison is also true for a destroyed object.
                if (RankIcon == null)
                {
                    return;
                }
                RankIcon.sprite = arg1;
            });

            RankName.text = Localization.Get(curscoreInfo.scoreName);

            // At the top stage, the "next" slot repeats the current stage with its scoreMax, and
            // the bar is shown full.
            if (curscoreInfo == DataAccessor.instance.scoGetData().KingScoreGet())
            {
                NextRankName.text = Localization.Get(curscoreInfo.scoreName);
                NextRankcount.text = curscoreInfo.scoreMax.ToString();
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", curscoreInfo.scoreIcon, (arg1) =>
                {
                    if (NextRankIcon == null)
                    {
                        return;
                    }
                    NextRankIcon.sprite = arg1;
                });
                CurRankSliderIcon.fillAmount = 1;
            }
            else
            {
                // The next stage is the one containing scoreMax + 1. For example, a current stage
                // spanning 1000–1999 looks up the stage holding 2000.
                string nextscoreId = DataAccessor.instance.scoGetData().ScoreSelect(curscoreInfo.scoreMax + 1);
                ScoreInfo nextinfo = DataAccessor.instance.scoGetData().ScoreGet(nextscoreId);
                if (nextinfo != null)
                {
                    NextRankName.text = Localization.Get(nextinfo.scoreName);
                    NextRankcount.text = nextinfo.scoreMin.ToString();
                    TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", nextinfo.scoreIcon, (arg1) =>
                    {
                        if (NextRankIcon == null)
                        {
                            return;
                        }
                        NextRankIcon.sprite = arg1;
                    });
                }
                CurRankSliderIcon.fillAmount = (float)(Player.instance.user.termscore - curscoreInfo.scoreMin) / (nextinfo.scoreMin - curscoreInfo.scoreMin);
            }
        }
    }

    /// <summary>
    /// Sets the tab label from the room's configured name, or from "scene_random" for the random
    /// tab. Any other id leaves the label unchanged. Only an id found in Teamdatas updates
    /// curroomid and the map icon, and the search stops at the first match.
    /// </summary>
    private void TeamTapChangeUpdate(string roomid)
    {
        RoomInfo curroominfo = DataAccessor.instance.roomGetData().GetRoomInfo(roomid);
        if (curroominfo != null)
        {
            TapName.text = Localization.Get(DataAccessor.instance.roomGetData().dtrGetRoomName(roomid));
        }else if (roomid.Equals("random"))
        {
            TapName.text = Localization.Get("scene_random");
        }
        for (int i = 0; i < Teamdatas.Count; i++)
        {
            if(roomid == Teamdatas[i].roomId)
            {
                curroomid = roomid;
                    ShowMapIcon.itemRefresh(Teamdatas[i]);
                break;
            }
        }
  
    }

    /// <summary>
    /// Always uses the first score stage from ScoreALLStage. Its name is white and the particle is
    /// shown only when that stage is the player's current one.
    /// </summary>
    private void RefreshBottomItemPart()
    {
        ScoreInfo curscoreInfo = DataAccessor.instance.scoGetData().ScoreALLStage()[0];
        StarItemName.text = Localization.Get(curscoreInfo.scoreName);
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", curscoreInfo.scoreIcon, (arg1) =>
        {
            if (StarItemIcon == null)
            {
                return;
            }
            StarItemIcon.sprite = arg1;
        });

        if(curscoreInfo.scoreId == HelperUtils.scoreIdGet())
        {
            StarItemName.color = Color.white;
            particle.SetActive(true);
        }
        else
        {
            StarItemName.color = Color.gray;
            particle.SetActive(false);
        }
        for (int i = 0; i < showlighticons.Length; i++)
        {
            // Every icon uses the same test: the first stage's id, read as an int, is not greater
            // than the player's current stage id. The icons therefore all light up or all turn
            // gray together.
            if (HelperUtils.hlpObjectToInt(curscoreInfo.scoreId) <= HelperUtils.hlpObjectToInt(HelperUtils.scoreIdGet()))
            {
                showlighticons[i].color = Color.white;
            }
            else
            {
                showlighticons[i].color = Color.gray;
            }
        }

        RefreshRankRewardItem();
    }

    /// <summary>
    /// The Lua config flag "showMaxLimitScore" decides whether the text shows the day score against
    /// maxdayscore or is cleared.
    /// </summary>
    private void RefreshUser()
    {
        bool showScore = LuaFramework.Util.CallMethodPRet<bool>("LuaConfig.GetConfigStatus", "showMaxLimitScore", null, null);
        if (showScore)
        {
            CurDayScore.text = string.Format(Localization.Get("ui_fightmod_curdayscore"), Player.instance.user.dscore, maxdayscore);
        }
        else
        {
            CurDayScore.text = string.Empty;
        }
    }

    /// <summary>
    /// Lists every score stage except the first, which RefreshBottomItemPart shows on its own. With
    /// a single stage the range is empty, and RankModItems is left as it was.
    /// </summary>
    private void RefreshRankRewardItem()
    {
        List<ScoreInfo> rankrewarditems = DataAccessor.instance.scoGetData().ScoreALLStage();
        if (rankrewarditems.GetRange(1, rankrewarditems.Count - 1).Count > 0)
        {
            RankModItems.itpRefreshItem(rankrewarditems.GetRange(1, rankrewarditems.Count - 1), "Prefab/UI/Panel/RankModItem");
        }
    }

    /// <summary>
    /// This button always opens the rank window on the "termscore" ranking, unlike openRankPanel,
    /// which picks the ranking by mode.
    /// </summary>
    public void RankBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("RankMaxWindow", new Dictionary<string, string> { { "ranktype", "termscore" } });
    }

    public void RuleBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("ContentTitleWindow", new Dictionary<string, object>() { { "content", Localization.Get("ui_rank_mod_descontent") }, { "title", Localization.Get("ui_rank_mod_titlesconent") } });
    }

    public void SingleRule()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("ContentTitleWindow", new Dictionary<string, object>() { { "content", Localization.Get("ui_sigle_mod_titlesconent") }, { "title", Localization.Get("ui_sigle_mod_descontent") } });
    }

    public void ActiveRule()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("ContentTitleWindow", new Dictionary<string, object>() { { "content", Localization.Get("ui_active_mod_titlesconent") }, { "title", Localization.Get("ui_active_mod_descontent") } });
    }

    public void BoxEvent()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("RankRewardWindow");
    }

    /// <summary>
    /// Acts only when the room-type list is non-empty and the current mode is PVE. Events arriving
    /// while another tab is selected change nothing.
    /// </summary>
    public void ActiveRefresh()
    {
        //日常活动类型排序 显示 开启的 再根据开启时间排序
        if (Player.instance.roomHandle.rtList_.Count <= 0)
        {
            return;
        }

        if (modType.Equals("PVE"))
        {
            UIManager.UIMCloseLoading(false);
            DataRoom map = DataAccessor.instance.roomGetData();
            List<RoomType> rtlsit = new List<RoomType>();
            rtlsit.AddRange(Player.instance.roomHandle.rtList_);
            // Orders room types by ascending start value. List.Sort is not stable, so rooms with
            // equal start values may appear in either order.
            rtlsit.Sort(delegate (RoomType left, RoomType right)
            {
                if (left.start < right.start)
                {
                    return -1;
                }
                else if (left.start == right.start)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            });
            
            List<RoomType> resultRtlist = new List<RoomType>();
            List<RoomType> _activeRtlist = new List<RoomType>();
            List<RoomType> _notActiverRtlist = new List<RoomType>();

            List<string> curroomids = new List<string>();
            List<string> _notActiveroomids = new List<string>();
            for (int i = 0; i < rtlsit.Count; i++)
            {
                RoomInfo curroomInfo = DataAccessor.instance.roomGetData().GetRoomInfo(rtlsit[i].id);

                // A room counts as available only if three checks pass: its level limit for this
                // mode is at or below the player's level, dtrGetCurRoomLimitType returns null, and
                // it has either no entry in the battle-count map or a count above zero. Failing
                // any of these places the room in the unavailable lists.
                if (DataAccessor.instance.roomGetData().dtrGetRoomLimitLv(rtlsit[i].id, modType) <= Player.instance.user.lv)
                {
                    if (DataAccessor.instance.roomGetData().dtrGetCurRoomLimitType(rtlsit[i].id) == null)
                    {
                        //查询该房间的剩余可用次数
                        if ((!Player.instance.activeHandle.GetBattleInLimitCountMaps.ContainsKey(rtlsit[i].id)) ||(Player.instance.activeHandle.GetBattleInLimitCountMaps[rtlsit[i].id]>0))
                        {
                            _activeRtlist.Add(rtlsit[i]);
                            curroomids.Add(rtlsit[i].id);
                        }
                        else
                        {
                            _notActiverRtlist.Add(rtlsit[i]);
                            _notActiveroomids.Add(rtlsit[i].id);
                        } 
                    }
                    else
                    {
                        _notActiverRtlist.Add(rtlsit[i]);
                        _notActiveroomids.Add(rtlsit[i].id);
                    }
                }
                else
                {
                    _notActiverRtlist.Add(rtlsit[i]);
                    _notActiveroomids.Add(rtlsit[i].id);
                }
            }
            // Available rooms come first, then unavailable ones, each group keeping the start
            // order. curroomids is built in the same order, so roomIds[i] and rtList[i] refer to
            // the same room inside RoomIdType.
            resultRtlist.AddRange(_activeRtlist);
            resultRtlist.AddRange(_notActiverRtlist);
            curroomids.AddRange(_notActiveroomids);

            RoomIdType(curroomids, fscdatas, resultRtlist);
            itemPanel2.itpRefreshItem(fscdatas, "Prefab/UI/Panel/FightSceneCardPrefab");

            // Refreshes the match-open notice along with the PVE cards.
            roomOpenNotice();
        }
    }

    /// <summary>
    /// Turns room ids into card entries based on each room's randomType. Type 2 gives one "random2"
    /// card, counted in activecount when rtList is given. Type 1 gives a "random" card with idx 0,
    /// followed by one card per scene. Type 0 rooms share a single "pk" card and each adds an entry
    /// to pkdatas. When rtList is passed, it must be index-aligned with roomIds.
    /// </summary>
    public void RoomIdType(List<string> roomIds, List<FightSceneCardUI.SceneMapInfo> datas, List<RoomType> rtList = null)
    {
        datas.Clear();
        pkdatas.Clear();
        int activecount = 0;
        List<string> scenes = new List<string>();
        DataScene sceneMap = DataAccessor.instance.sceGetData();
        if (roomIds != null)
        {
            // If the first room's type appears in the random-show config, a "random" card with idx
            // -1 is added. It sorts ahead of all other cards when sorting by idx.
            RoomInfo firstRoomInfo = DataAccessor.instance.roomGetData().GetRoomInfo(roomIds[0]);
            if (firstRoomInfo != null && DataAccessor.instance.configGetData().dtcGetRoomRandomShow().Contains(firstRoomInfo.RoomType))
            {
                datas.Add(new FightSceneCardUI.SceneMapInfo("random", "bigrandom", 0, 0, -1, firstRoomInfo.RoomType));
            }
  
            for (int i = 0; i < roomIds.Count; i++)
            {
                RoomInfo curroomInfo = DataAccessor.instance.roomGetData().GetRoomInfo(roomIds[i]);
                // Ids with no RoomInfo are skipped and produce no card.
                if (curroomInfo == null)
                {
                    continue;
                }
                scenes.Clear();
                if (curroomInfo.randomType == 2)
                {
                    if (rtList != null)
                    {
                        datas.Add(new FightSceneCardUI.SceneMapInfo(rtList[i].id, "random2", rtList[i].start, rtList[i].end, curroomInfo.RoomIdx, curroomInfo.RoomType));
                        activecount += 1;
                    }
                    else
                    {
                        datas.Add(new FightSceneCardUI.SceneMapInfo(roomIds[i], "random2", 0, 0,curroomInfo.RoomIdx, curroomInfo.RoomType));
                    }

                }
                else if (curroomInfo.randomType == 1)
                {
                    datas.Add(new FightSceneCardUI.SceneMapInfo(roomIds[i], "random",0,0, 0, curroomInfo.RoomType));
                    roomMap.dtrGetRoomScene(roomIds[i], out scenes);
                    if(rtList ==null)
                    {
                        // Without rtList, scenes are ordered by ascending mapnum before their
                        // cards are numbered.
                        scenes.Sort(delegate (string left, string right)
                        {
                            int leftmapnum = sceneMap.dtsGetInfo(left).mapnum;
                            int rightmapnum = sceneMap.dtsGetInfo(right).mapnum;
                            if (leftmapnum < rightmapnum)
                            {
                                return -1;
                            }
                            else if (leftmapnum > rightmapnum)
                            {
                                return 1;
                            }
                            else
                            {
                                return 0;
                            }
                        });
                    }
               
                    for (int j = 0; j < scenes.Count; j++)
                    {
                        // Scene cards get idx j + 1, so they follow their room's "random" card,
                        // which has idx 0.
                        datas.Add(new FightSceneCardUI.SceneMapInfo(roomIds[i], scenes[j],0,0, j + 1, curroomInfo.RoomType));
                    }
                }
                else if (curroomInfo.randomType == 0)
                {
                    // Only the first pk room creates the visible "pk" card. Its idx is activecount
                    // + 1; for example, two random2 cards counted before it give idx 3.
                    if (pkdatas.Count == 0)
                    {
                        datas.Add(new FightSceneCardUI.SceneMapInfo(roomIds[i], "pk", rtList[i].start, rtList[i].end, activecount + 1, curroomInfo.RoomType));
                    }

                    roomMap.dtrGetRoomScene(roomIds[i], out scenes);
                    // Each pk entry uses the room's first scene, with start and end taken from the
                    // matching rtList item.
                    pkdatas.Add(new FightSceneCardUI.SceneMapInfo(rtList[i].id, scenes[0], rtList[i].start, rtList[i].end, curroomInfo.RoomIdx, curroomInfo.RoomType));
                }
            }
            // Sorting by idx happens only without rtList. With rtList (PVE), the
            // available-then-unavailable order from ActiveRefresh is kept.
            if (rtList == null)
            {
                datas.Sort(delegate (FightSceneCardUI.SceneMapInfo left, FightSceneCardUI.SceneMapInfo right)
                {
                    if (left.idx < right.idx)
                    {
                        return -1;
                    }
                    else if (left.idx > right.idx)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }

            // The room handle's pkdatas is replaced only when this call found at least one pk
            // room. Otherwise its previous contents stay.
            if (pkdatas != null && pkdatas.Count > 0)
            {
                Player.instance.roomHandle.pkdatas.Clear();
                Player.instance.roomHandle.pkdatas.AddRange(pkdatas);
            }
        }
        if (rtList != null)
        {
            // In PVE, only the first "fight.mod.pve.showcout" entries are kept. For example, a
            // count of 5 with 8 entries removes indices 7, 6 and 5. Walking backward means
            // RemoveAt never shifts an entry that has not been checked yet.
            int Count = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("fight.mod.pve.showcout").configValue);
            for (int i = datas.Count-1; i >= 0; i--)
            {
                if (i >= Count)
                {
                    datas.RemoveAt(i);
                }
            }
        }
    }

    //点击排行榜打开排行榜界面
    public void openRankPanel()
    {
        // The ranking shown depends on the mode: PVE opens "comption", and every other mode opens
        // "person".
        HelperUtils.hlpPlyButtonSound();
 
        string ranktype = null;
        if (modType.Equals("PVE"))
        {
            ranktype = "comption";
        }
        else
        {
            ranktype = "person";
        }
        UIManager.UIMShowWindow("RankMaxWindow", new Dictionary<string, string> { { "ranktype", ranktype } });
    }
}
