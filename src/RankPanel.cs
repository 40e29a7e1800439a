/*
 * Runs a leaderboard window. The player picks a rank type from a left list, then a term and a
 * place tab, and the panel joins the three into a key such as "termscore_0_1". With that key it
 * reads cached rank data from socHandle or asks the server for it. Replies come back through the
 * EVT_RANK_UPDATE message to RankUpdate, which sorts the page, fills the list, the player's own
 * row and the countdown, and ignores replies for any other key. open registers the message
 * listeners and applies defaults from the window parameters, and close removes them. The
 * window-stack overrides hide and restore the panel with animator states and turn list scrolling
 * off and on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using static DataConfig;

using com.yd.server.app.crazytank.protocol;
using System;

public class RankPanel : Window
{
    private int curpage = 1;
    /// <summary>
    /// Rank type used when the window opens, unless the "ranktype" window parameter replaces it.
    /// </summary>
    private System.String defaultType = "termscore";
    /// <summary>
    /// Page number passed to score rank requests and to RankUpdate when cached data already exists.
    /// </summary>
    private int defaultpage = 1;

    /// <summary>
    /// Cleared when another window opens over this one and set again when this window is shown.
    /// </summary>
    private bool canDestroy = true;
    /// <summary>
    /// Gate for setSelfObjEnable: a locking call clears it so later plain calls are ignored, and
    /// ToggleRank or an islock2 call sets it again.
    /// </summary>
    private bool otherCan = true;

    public ItemPanel rankPanelMy;
    public ItemPanel rankleftItp;
    public ScrollRect mySr;
    public Text rankIdTx;
    public Text name;
    public Image flag;
    public GameObject selfproperty1Obj;
    public Image selfproperty1Img;
    public Text selfProperty1Tx;
    public GameObject selfproperty2Obj;
    public Image selfproperty2Img;
    public Text selfProperty2Tx;
    public Image vipImg;
    public GameObject self_1Obj;
    public GameObject self_2Obj;
    public RankInItem2[] rankInItems;
    public Text des1_1Tx;
    public Text property1Tx;
    public Text property2Tx;
    public GameObject selfObj;
    public GameObject unbattledesObj;
    public GameObject unlegiondesObj;
    public Image[] togfg;
    public Image[] togbg;
    public Text[] togTx;
    public GameObject resLoadingObj;
    public GameObject des1Obj;
    public GameObject des1ObjTx;
    public GameObject des2Obj;
    public Image scoreImg;
    public Sprite scoreSpr1;
    public Sprite scoreSpr2;

    /// <summary>
    /// rankType, rankTerm and rankPlace are the three parts of the cache key built by GetCurType;
    /// changing any of them selects different cached data.
    /// </summary>
    private System.String rankType;
    private int rankTerm;
    private int rankPlace;
    /// <summary>
    /// Nothing in this class assigns defaultTerm, so it stays 0.
    /// </summary>
    private int defaultTerm;
    private int defaultPlace;
    /// <summary>
    /// The player's own entry from the last reply; when null, the own row falls back to the
    /// player's profile or current legion.
    /// </summary>
    private Rank selfRankData = null;

    /// <summary>
    /// The player's place from the last reply; 0 means unranked, which updateMyRankInfo shows as
    /// "-". It also selects the reward entries shown in the own row.
    /// </summary>
    private int rankId = 0;
    private int totalPage = 0;
    private int curRankMinScore;
    public GameObject timepart;
    public Text timetext;
    /// <summary>
    /// End of the current rank period in milliseconds, compared with the server time from
    /// plyGetCurSeverTime.
    /// </summary>
    private long reducetimepoint;
    /// <summary>
    /// Scroll rect remembered by Part1_1 so scrollStop can toggle it; until the list is first
    /// filled it is null and scrollStop does nothing.
    /// </summary>
    private ScrollRect scr;
    /// <summary>
    /// Keeps the first type change that passes update from playing the tab sound; every later one
    /// plays it.
    /// </summary>
    private bool IsPlaySound = false;
    void Awake()
    {
        WindowLevel = 25;
    }

    /// <summary>
    /// A window of equal level opens over this one: the panel is marked as not to be destroyed,
    /// list scrolling is frozen and the hide animation plays.
    /// </summary>
    public override void ChangeOpenOtherEqual(UnityEngine.GameObject WillOpenObj = null)
    {
        canDestroy = false;
        scrollStop(false);
        GetComponent<Animator>().Play("HidMaxWindow");
    }

    /// <summary>
    /// Same as the equal-level case, except that scrolling stays enabled.
    /// </summary>
    public override void ChangeOpenOtherHigh(UnityEngine.GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play("HidMaxWindow");
    }

    public override void NochangeOpenOther(UnityEngine.GameObject WillOpenObj = null)
    {

    }

    /// <summary>
    /// This window returns to the front after an equal-level window closes, so the panel reloads
    /// the current ranks and turns scrolling back on.
    /// </summary>
    public override void ChangeShowEqual()
    {
        canDestroy = true;
        var rinArr = rankPanelMy.GetComponentsInChildren<RankItem>();
        for (int i = 0; i < rinArr.Length; i++)
        {
            rinArr[i].SelfLightBg();
        }
        // Re-reads or re-requests the ranks for the current key, so data that changed while hidden
        // is shown.
        ToggleRank();
        scrollStop(true);
        GetComponent<Animator>().Play("OpenMaxWindow");
    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        GetComponent<Animator>().Play("OpenMaxWindow");
    }

    public override void noChangeShow()
    {
        if (isTur)
        {
            isTur = false;
        }
    }

    public override void justHidden(GameObject WillOpenObj = null)
    {

    }

    public override void justShow()
    {

    }

    /// <summary>
    /// Listener for window-open messages: when "VisitMaxWindow" opens, "RankPersonWindow" is opened
    /// on top of it.
    /// </summary>
    void _openOtherWindow(string windowName)
    {
        switch (windowName)
        {
            case "VisitMaxWindow":
                UIManager.UIMShowWindow("RankPersonWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
                break;
            default:
                break;
        }
    }

    void _closeOtherWindow(string windowName)
    {
        switch (windowName)
        {
            case "VisitMaxWindow":
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Listeners are added before base.open and removed in close, so rank replies reach this panel
    /// only while it is open.
    /// </summary>
    public override void open(IDictionary windowParams)
    {
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), new Callback<string>(_openOtherWindow));
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), new Callback<string>(_closeOtherWindow));
        Messenger.AddListener(GameEvents.EVT_LEGIN_LOOK_LEGION.ToString(), new Callback(lookLegion));
        Messenger.AddListener<System.String, System.Boolean>(GameEvents.EVT_RANK_LEFT.ToString(), new Callback<String, bool>(ToggleType));
        Messenger.AddListener<System.String, System.Int32>(GameEvents.EVT_RANK_UPDATE.ToString(), new Callback<String, int>(RankUpdate));
        base.open(windowParams);

        if (windowParams != null)
        {
            if (windowParams["ranktype"] != null)
            {
                // The parameter must hold a string, or the cast throws InvalidCastException.
                defaultType = (String)windowParams["ranktype"];
            }
            if (windowParams["ranktype2"] != null)
            {
                // The parameter must hold a boxed int, or the unboxing cast throws.
                defaultPlace = (int)windowParams["ranktype2"];
            }
        }

        // None of these three calls passes update, so none of them sends a request; they only set
        // the type, place and term and the tab visuals. The list is loaded when ToggleRank runs,
        // for example from FirstOpen.
        ToggleType(defaultType);
        _TogglePlace(defaultTerm);
        _ToggleTerm(defaultPlace);
        // Built after rankType is set, so the toggle of the current type can be switched on as
        // items are created.
        RefreashLeftRankList();

    }

    public override void close(bool playTween)
    {
        // Each removal passes a new delegate for the same method on this instance; C# delegates
        // with the same target and method compare equal, so a removal matches the listener added
        // in open when it is looked up by equality.
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), new Callback<string>(_openOtherWindow));
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), new Callback<string>(_closeOtherWindow));
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_LOOK_LEGION.ToString(), new Callback(lookLegion));
        Messenger.RemoveListener<System.String, System.Boolean>(GameEvents.EVT_RANK_LEFT.ToString(), new Callback<String, bool>(ToggleType));
        Messenger.RemoveListener<System.String, System.Int32>(GameEvents.EVT_RANK_UPDATE.ToString(), new Callback<String, int>(RankUpdate));
        // The zoom tween is set again before base.close uses the window's tween setting.
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
    }

    /// <summary>
    /// Only while the tutorial flag isTur is set: earlier tutorial overlays, masks and hints are
    /// removed, then the rank tutorial step is shown. When that step finishes, its state is set to
    /// 1 and the tutorial is no longer marked as running.
    /// </summary>
    public void TurPart()
    {
        if (isTur)
        {
            int id = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_rank.ToString());
            TurManger.instance.DestoryLastCanvas();
            TurManger.instance.disEnableMask();
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryNoticeHand();
            TurManger.instance.showTurModel(id,
                       () =>
                       {
                           TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_rank.ToString(), 1);
                           TurManger.instance.isTuring = false;
                       }
                       );
        }
    }

    /// <summary>
    /// Loads the current ranks first, then starts the tutorial step on top of the filled panel.
    /// </summary>
    public void FirstOpen()
    {
        ToggleRank();
        TurPart();
    }

    /// <summary>
    /// Fills the left list from the configured rank types. Once the items exist, each toggle joins
    /// the list's ToggleGroup so only one can be on, and the item whose rankType matches the
    /// current one is switched on.
    /// </summary>
    public void RefreashLeftRankList()
    {
        List<RankType> rankTypeList = new List<RankType>(DataAccessor.instance.configGetData().dtcGetRankTypeList());
        rankleftItp.itpRefreshItem(rankTypeList, "Prefab/UI/Panel/rankIleftItem", () =>
        {
            var grArr = rankleftItp.GetComponentsInChildren<RankLeftItem>();
            for (int i = 0; i < grArr.Length; i++)
            {
                grArr[i].itemTog.group = rankleftItp.GetComponent<ToggleGroup>();
                if (grArr[i].rankType == rankType)
                {
                    grArr[i].itemTog.isOn = true;
                }
            }
        });
    }

    /// <summary>
    /// Loads the list for the current key. With cached data, the default page is drawn at once
    /// through RankUpdate. Otherwise the loading indicator is shown and a request is sent, and the
    /// reply arrives later through EVT_RANK_UPDATE. Legion requests carry no page number.
    /// </summary>
    public void ToggleRank()
    {
        otherCan = true;
        rankPanelMy.itmClean();
        // The key must be built after rankType, rankTerm and rankPlace are set, because both the
        // cache lookup and the later reply match on it.
        String curTypeStr = GetCurType();
        // 检测是否需要再次请求
        Player.instance.socHandle.CheckAgainRequest(curTypeStr, rankType);
        RankStruct rs = Player.instance.socHandle.socGetRanks(curTypeStr);
        if (rs != null)
        {
            RankUpdate(curTypeStr, defaultpage);
        }
        else
        {

            resLoadingObj.SetActive(true);
            if (!IsLegionRank())
            {
                Player.instance.socHandle.sevScoreRankRequest(rankType, rankTerm, rankPlace, defaultpage);
            }
            else
            {
                Player.instance.legionHandle.sevLegionRankRequest(rankType, rankTerm, rankPlace);
            }


        }


    }

    /// <summary>
    /// "termactive" and "legionweek" count as legion ranks. That changes the request sent, skips
    /// client-side sorting, takes the own row from legion data, hides the third place tab and loads
    /// legion icons instead of flags.
    /// </summary>
    public bool IsLegionRank()
    {
        if (rankType == "termactive")
        {
            return true;
        }
        else if (rankType == "legionweek")
        {
            return true;
        }
        return false;
    }

    public void TogglePlaceSound()
    {
        HelperUtils.playUISound("ui_table");
    }
    /// <summary>
    /// Sets the rank type. Legion types have no third place tab, so place 2 falls back to place 0
    /// without a request of its own. The headers are refreshed, and the list is loaded only when
    /// update is true.
    /// </summary>
    public void ToggleType(String type, bool update = false)
    {
        rankType = type;

        if (rankType == "termactive" || IsLegionRank())
        {
            if (rankPlace == 2)
            {
                _TogglePlace(0);
            }
        }
        SelectShowObj();
        if (update)
        {
            if (IsPlaySound)
            {
                HelperUtils.playUISound("ui_table");
            }
            else
            {
                IsPlaySound = true;
            }
            ToggleRank();
        }
    }
    /// <summary>
    /// UI entry for term tabs: stores the term and reloads the list.
    /// </summary>
    public void ToggleTerm(int term)
    {
        _ToggleTerm(term, true);
    }

    private void _ToggleTerm(int term, bool update = false)
    {
        rankTerm = term;
        if (update)
        {
            ToggleRank();
        }
    }

    /// <summary>
    /// UI entry for place tabs: reloads the list, then refreshes headers and the top-three strip,
    /// which depend on the place.
    /// </summary>
    public void TogglePlace(int place)
    {
        _TogglePlace(place, true);
        SelectShowObj();
    }

    /// <summary>
    /// Highlights the selected place tab and stores the place. The extra description text is shown
    /// only on place 0. The three tab arrays are read at the same index, so togbg and togTx need at
    /// least as many entries as togfg.
    /// </summary>
    private void _TogglePlace(int place, bool update = false)
    {
        if (place == 0)
        {
            des1ObjTx.SetActive(true);
        }
        else
        {
            des1ObjTx.SetActive(false);
        }
        for (int i = 0; i < togfg.Length; i++)
        {
            // For example, place 1 with three tabs gives tab 1 its foreground image and black
            // text, and tabs 0 and 2 their background images and white text.
            if (i == place)
            {
                togfg[i].enabled = true;
                togbg[i].enabled = false;
                togTx[i].color = Color.black;
            }
            else
            {
                togfg[i].enabled = false;
                togbg[i].enabled = true;
                togTx[i].color = Color.white;
            }
        }
        rankPlace = place;
        if (update)
        {
            ToggleRank();
        }
    }

    /// <summary>
    /// For type "termscore", term 0 and place 1 the key is "termscore_0_1". Requests, cache lookups
    /// and replies all match on this exact text.
    /// </summary>
    public String GetCurType()
    {
        return rankType + "_" + rankTerm + "_" + rankPlace;
    }

    /// <summary>
    /// Handles a rank reply for key repType and page repPage. A reply whose key differs from the
    /// current one is dropped, so a late answer for a tab the player has already left does not
    /// overwrite the list.
    /// </summary>
    private void RankUpdate(String repType, int repPage)
    {
        String curTypeStr = GetCurType();
        if (curTypeStr != repType)
        {
            return;
        }
        resLoadingObj.SetActive(false);
        RankStruct rs = Player.instance.socHandle.socGetRanks(curTypeStr);
        rankId = rs.myRankId;
        selfRankData = rs.selfdata;
        if (rs != null)
        {
            // Score rank pages are sorted again on the client, and legion pages keep the order
            // they arrived in. Whether the values are compared as integers or as floats is decided
            // by the first entry of the page.
            var thisPageDatas = rs.datas[repPage];
            if (thisPageDatas != null && thisPageDatas.Count != 0)
            {
                if (!IsLegionRank())
                {
                    if (IsIntValue(thisPageDatas[0].value))
                    {
                        RankSoft_Int(thisPageDatas);
                    }
                    else
                    {
                        RankSoft_Float(thisPageDatas);
                    }
                }
            }
            // Runs even when the page is empty, so the list is cleared and the own-row filler rule
            // in Part1_1 still applies.
            Part1_1(thisPageDatas);
        }
        RefreshTime();
        updateMyRankInfo();
    }

    /// <summary>
    /// TryParse decides the sort mode: "1200" gives true, while "12.5" or "" give false, which
    /// selects the float sort.
    /// </summary>
    public bool IsIntValue(string value)
    {
        int i = 0;
        if (Int32.TryParse(value, out i))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Sorts in place by integer value, highest first. Equal values are ordered by smaller time
    /// first, then by smaller tmp. For example, two entries of 500 with times 10 and 20 put the
    /// time-10 entry first. List.Sort is not stable, so entries equal on all three fields may swap.
    /// </summary>
    public void RankSoft_Int(List<Rank> rankData)
    {
        rankData.Sort(
                    (Rank left, Rank right) =>
                    {
                        int leftv = HelperUtils.GetValue(left.value);
                        int rightv = HelperUtils.GetValue(right.value);
                        if (leftv > rightv)
                        {
                            return -1;
                        }
                        else if (leftv < rightv)
                        {
                            return 1;
                        }
                        else
                        {
                            if (left.time < right.time)
                            {
                                return -1;
                            }
                            else if (left.time > right.time)
                            {
                                return 1;
                            }
                            else
                            {
                                if (left.tmp < right.tmp)
                                {
                                    return -1;
                                }
                                else if (left.tmp > right.tmp)
                                {
                                    return 1;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                    );
    }

    /// <summary>
    /// Same ordering as RankSoft_Int, but the values are read as floats through hlpObjectToFloat.
    /// </summary>
    public void RankSoft_Float(List<Rank> rankData)
    {
        rankData.Sort(
                   (Rank left, Rank right) =>
                   {
                       if (HelperUtils.hlpObjectToFloat(left.value) > HelperUtils.hlpObjectToFloat(right.value))
                       {
                           return -1;
                       }
                       else if (HelperUtils.hlpObjectToFloat(left.value) < HelperUtils.hlpObjectToFloat(right.value))
                       {
                           return 1;
                       }
                       else
                       {
                           if (left.time < right.time)
                           {
                               return -1;
                           }
                           else if (left.time > right.time)
                           {
                               return 1;
                           }
                           else
                           {
                               if (left.tmp < right.tmp)
                               {
                                   return -1;
                               }
                               else if (left.tmp > right.tmp)
                               {
                                   return 1;
                               }
                               else
                               {
                                   return 0;
                               }
                           }
                       }
                   }
                   );
    }

    /// <summary>
    /// Builds one list item per rank entry. Each item carries the current key, the entry wrapped
    /// with key 0, the scroll view's RectTransform and a reference back to this panel. The list is
    /// then scrolled to the top.
    /// </summary>
    public void Part1_1(List<Rank> rankdata)
    {
        mySr.verticalNormalizedPosition = 1;
        scr = mySr;
        List<RankItem.RankItemData> rankItemDataList = new List<RankItem.RankItemData>();
        if (rankdata != null)
        {
            for (int i = 0; i < rankdata.Count; i++)
            {
                RankItem.RankItemData rankItemData = new RankItem.RankItemData();
                rankItemData.type = GetCurType();
                rankItemData.data = new KeyValuePair<int, Rank>(0, rankdata[i]);
                rankItemData.trans = (RectTransform)mySr.transform;
                rankItemData.rankPanel = this;
                rankItemDataList.Add(rankItemData);


                if (i == rankdata.Count - 1)
                {
                    // After the last entry, an extra entry typed "NULL" is added when there is no
                    // own data, or when the player is ranked at least five places above the page's
                    // end. With 20 entries, rankId 15 adds it and rankId 16 does not; rankId 0
                    // adds it only when own data is missing.
                    if (selfRankData == null || (rankId != 0 && rankId <= rankdata.Count - 5))
                    {
                        rankItemData.type = "NULL";
                        rankItemDataList.Add(rankItemData);
                    }

                }
            }
        }
        rankPanelMy.itpRefreshItem(rankItemDataList, "Prefab/UI/Panel/rankItem");

    }

    /// <summary>
    /// Hides both description blocks, then decides again what to show. The top-three strip appears
    /// only for "termscore" and "termactive" on place 0, and is read from the term-1 key, such as
    /// "termscore_1_0". It needs at least three entries on page 1. Headers and description text
    /// come from the rank type's config keys.
    /// </summary>
    public void SelectShowObj()
    {
        des1Obj.SetActive(false);
        des2Obj.SetActive(false);
        if (rankType == "termscore" || rankType == "termactive")
        {
            RankStruct rs2 = Player.instance.socHandle.socGetRanks(rankType + "_1_" + rankPlace);
            if (rs2 != null && rs2.datas[1].Count >= 3 && rankPlace == 0)
            {
                des2Obj.SetActive(true);
                Des1_2(rs2);
            }
        }
        // Legion ranks have no third place tab, which matches ToggleType moving place 2 back to 0.
        togbg[2].gameObject.SetActive(IsLegionRank() ? false : true);
        RankType rt = DataAccessor.instance.configGetData().dtcGetRankTypeData(rankType);
        PropertyLocalization(rt.uiKey2, rt.uiKey3);
        Des1_1(rt.uiKey1);
    }

    /// <summary>
    /// Sets the two column headers from localization keys, and hides a header's text when its key
    /// is null or empty. For "termscore" and legion ranks, the second header is shown only on place
    /// 0.
    /// </summary>
    public void PropertyLocalization(string uiKey1 = null, string uikey2 = null)
    {
        if (!string.IsNullOrEmpty(uiKey1))
        {
            property1Tx.transform.parent.gameObject.SetActive(true);
            property1Tx.text = Localization.Get(uiKey1);
        }
        else
        {
            property1Tx.enabled = false;
        }
        if (!string.IsNullOrEmpty(uikey2))
        {
            property2Tx.enabled = true;
            property2Tx.text = Localization.Get(uikey2);
        }
        else
        {
            property2Tx.enabled = false;
        }
        if (rankType == "termscore" || IsLegionRank())
        {
            if (rankPlace != 0)
            {
                property2Tx.enabled = false;
            }
        }
    }

    /// <summary>
    /// Shows the description block with localized text only when a key is given, and hides it
    /// otherwise.
    /// </summary>
    public void Des1_1(string uikey)
    {
        if (!string.IsNullOrEmpty(uikey))
        {
            des1Obj.SetActive(true);
            des1_1Tx.text = Localization.Get(uikey);
        }
        else
        {
            des1Obj.SetActive(false);
        }
    }
    /// <summary>
    /// Sorts the cached page 1 in place, then fills each top-three slot from the entry at the same
    /// position. Page 1 therefore needs at least as many entries as there are slots; SelectShowObj
    /// checks for three.
    /// </summary>
    public void Des1_2(RankStruct rs)
    {
        RankSoft_Int(rs.datas[1]);
        for (int i = 0; i < rankInItems.Length; i++)
        {
            Rank rank = rs.datas[1][i];
            rankInItems[i].itemRefresh(rank.country, rank.name, rank.value);
        }
    }

    /// <summary>
    /// Fills the player's own row. Name, country and VIP come from the player's own rank entry if
    /// the reply had one. Otherwise they come from the player profile, or for legion ranks from the
    /// current legion, whose photo value is used as the icon key and whose VIP is 0.
    /// </summary>
    public void updateMyRankInfo()
    {
        unlegiondesObj.SetActive(false);
        self_1Obj.SetActive(true);
        self_2Obj.SetActive(false);
        String curTypeStr = GetCurType();
        RankStruct rs2 = Player.instance.socHandle.socGetRanks(curTypeStr);
        selfRankData = rs2.selfdata;
        if (selfRankData != null)
        {
            name.text = selfRankData.name;
        }
        else
        {

            if (!IsLegionRank())
            {
                name.text = Player.instance.plyGetName();
            }
            else
            {
                Legion lm = Player.instance.legionHandle.GetCurLegin();
                if (lm != null)
                {
                    name.text = lm.name;
                }
            }

        }

        String country = null;
        int vip = 0;
        if (selfRankData != null)
        {
            country = selfRankData.country;
            vip = selfRankData.vip;
        }
        else
        {
            if (!IsLegionRank())
            {
                country = Player.instance.user.country;
                vip = Player.instance.user.vip;
            }
            else
            {
                Legion lm = Player.instance.legionHandle.GetCurLegin();
                if (lm != null)
                {
                    country = lm.photo;
                    vip = 0;
                }
            }
        }
        if (!IsLegionRank())
        {
            TankUtils.tkuLoadFlag(country, (arg1) =>
            {
                // The flag loads asynchronously and may finish after the window is destroyed; a
                // destroyed Unity object compares equal to null, so the callback stops there.
                if (this == null || flag == null)
                {
                    return;
                }
                flag.sprite = arg1;
                flag.enabled = true;
            });
        }
        else
        {
            // A legion photo of "0" is loaded as icon "1".
            if (country == "0")
            {
                country = "1";
            }

            TankUtils.tkuGetObjectHolderRes<Sprite>(EnumUIObjectHolderType.icon_legion.ToString(), country, (arg1) =>
            {
                if (flag != null)
                {
                    flag.sprite = arg1;
                    flag.enabled = true;
                }
            });
        }

        if (vip > 0)
        {
            vipImg.gameObject.SetActive(true);
            vipImg.sprite = HelperUtils.GetVipSmallIconSprite(vip);

        }
        else
        {
            vipImg.gameObject.SetActive(false);
        }

        if (IsLegionRank())
        {
            if (selfRankData != null)
            {
                rankIdTx.text = rs2.myRankId.ToString();
                int score = 0;
                score = HelperUtils.GetValue(rs2.selfdata.value);

                selfProperty1Tx.text = score.ToString();
                // The text after the first dot of the legion value is shown as the second
                // property; for example "1500.12" shows "12". A value without a dot makes the
                // index [1] throw.
                selfProperty2Tx.text = rs2.selfdata.value.Split('.')[1].ToString();
            }
            else
            {
                Legion lm = Player.instance.legionHandle.GetCurLegin();
                if (lm != null)
                {
                    int rankData = rs2.myRankId;
                    // Legion member without an own entry: myRankId 0 means unranked, shown as "-"
                    // with a value of 0. The second property is always the legion level.
                    if (rankData == 0)
                    {
                        rankIdTx.text = "-";
                        selfProperty1Tx.text = "0";
                    }
                    else
                    {
                        rankIdTx.text = rankData.ToString();
                        selfProperty1Tx.text = rs2.myRankValue.ToString();
                    }

                    selfProperty2Tx.text = lm.lv.ToString();
                }
                else
                {
                    // The player has no legion, so the unranked-legion description replaces the
                    // normal own row.
                    unlegiondesObj.SetActive(true);
                    self_1Obj.SetActive(false);
                    self_2Obj.SetActive(true);
                }
            }
        }
        else
        {
            if (rs2.myRankId == 0)
            {
                rankIdTx.text = "-";
                if (rankType == "termscore")
                {
                    // For an unranked "termscore" player, the minimum score of score entry "10001"
                    // is shown instead of 0.
                    selfProperty1Tx.text = DataAccessor.instance.scoGetData().ScoreGet("10001").scoreMin + "";
                }
                else
                {
                    selfProperty1Tx.text = "0";
                }
            }
            else
            {
                rankIdTx.text = rs2.myRankId.ToString();
                int score = 0;
                score = HelperUtils.GetValue(rs2.myRankValue);

                selfProperty1Tx.text = score.ToString();
            }
        }

        RankType rt = DataAccessor.instance.configGetData().dtcGetRankTypeData(rankType);
        // Only types whose config has uiKey3 show the icon and reward. Among them, "termscore" and
        // legion ranks fill both; types without uiKey3 hide them.
        if (!string.IsNullOrEmpty(rt.uiKey3))
        {
            if (rankType == "termscore" || IsLegionRank())
            {
                SelfProperty1Img();
                SelfProperty2();
            }
        }
        else
        {
            selfproperty1Img.enabled = false;
            SelfProperty2State(false);
        }
    }

    /// <summary>
    /// Picks the own row's icon. For "termscore", a player whose own score reaches the king score
    /// minimum and whose calllv is above 0 gets the gold cup; every other case gets the score-stage
    /// icon. For legion ranks, the icon comes from the "lgoldcup" reward of the current place, and
    /// it is hidden when there is no such reward.
    /// </summary>
    public void SelfProperty1Img()
    {
        RankStruct rs2 = Player.instance.socHandle.socGetRanks(GetCurType());
        string property1Path = null;
        string property1Key = null;
        if (rankType == "termscore")
        {
            if (rs2.selfdata != null)
            {
                ScoreInfo si = DataAccessor.instance.scoGetData().KingScoreGet();
                if (HelperUtils.GetValue(rs2.selfdata.value) >= si.scoreMin)
                {
                    if (rs2.selfdata.calllv > 0)
                    {
                        property1Path = "icon_item";
                        property1Key = "ui_goldcup";
                    }
                    else
                    {
                        ShowRankStage(out property1Path, out property1Key);
                    }
                }
                else
                {
                    ShowRankStage(out property1Path, out property1Key);
                }
            }
            else
            {
                ShowRankStage(out property1Path, out property1Key);
            }

            TankUtils.tkuGetObjectHolderRes<Sprite>(property1Path, property1Key, (arg1) =>
            {
                if (selfproperty1Img == null)
                {
                    return;
                }
                selfproperty1Img.sprite = arg1;
                selfproperty1Img.enabled = true;
            }
             );

        }
        else if (IsLegionRank())
        {
            string rsid = DataAccessor.instance.configGetData().dtcGetLegionRankBaseRewardData(rankType, rankId);
            List<RewardBaseData> rbdlist = DataAccessor.instance.rwdGetData().drbGetReward(rsid);
            string des = string.Empty;
            string resPath = string.Empty;
            string resKey = EnumUIObjectHolderType.icon_item.ToString();
            // When several "lgoldcup" entries exist, the last one found decides the icon.
            for (int i = 0; i < rbdlist.Count; i++)
            {
                if (rbdlist[i].type == "lgoldcup")
                {
                    HelperUtils.GetUnKnowIdResourceAndDes(rbdlist[i].type, rbdlist[i].count, rbdlist[i].lift, out resKey, out resPath, out des);
                }

            }
            if (!string.IsNullOrEmpty(des))
            {
                string desStr = des.Remove(0, 1);
                TankUtils.tkuGetObjectHolderRes<Sprite>(resKey, resPath, (arg1) =>
                    {
                        if (selfproperty1Img == null)
                        {
                            return;
                        }
                        selfproperty1Img.sprite = arg1;
                        selfproperty1Img.enabled = true;
                    }
                );
            }
            else
            {
                selfproperty1Img.enabled = false;
            }
        }
        else
        {
            selfproperty1Img.enabled = false;
        }
    }
    /// <summary>
    /// Shows the "crystal" reward of the player's current place, only when an own entry exists and
    /// place 0 is selected. The reward set comes from the score or the legion reward table. Its
    /// description is shown without its first character, and its icon loads asynchronously. In
    /// every other case the reward icon and text are hidden.
    /// </summary>
    public void SelfProperty2()
    {
        RankStruct rs2 = Player.instance.socHandle.socGetRanks(GetCurType());
        if (rs2.selfdata != null && rankPlace == 0)
        {
            string rsid = string.Empty;
            List<RewardBaseData> rbdlist = new List<RewardBaseData>();
            if (!IsLegionRank())
            {
                rsid = DataAccessor.instance.configGetData().dtcGetRankBaseRewardData(rankType, rankId);
            }
            else
            {
                rsid = DataAccessor.instance.configGetData().dtcGetLegionRankBaseRewardData(rankType, rankId);
            }
            rbdlist = DataAccessor.instance.rwdGetData().drbGetReward(rsid);
            if (rbdlist != null && rbdlist.Count > 0)
            {
                string des = string.Empty;
                string resPath = string.Empty;
                string resKey = EnumUIObjectHolderType.icon_item.ToString();
                for (int i = 0; i < rbdlist.Count; i++)
                {
                    if (rbdlist[i].type == "crystal")
                    {
                        HelperUtils.GetUnKnowIdResourceAndDes(rbdlist[i].type, rbdlist[i].count, rbdlist[i].lift, out resKey, out resPath, out des);
                    }
                }
                if (!string.IsNullOrEmpty(des))
                {
                    string desStr = des.Remove(0, 1);
                    selfProperty2Tx.enabled = true;
                    selfProperty2Tx.text = desStr;
                    TankUtils.tkuGetObjectHolderRes<Sprite>(resKey, resPath, (arg1) =>
                        {
                            if (vipImg == null)
                            {
                                return;
                            }
                            selfproperty2Img.sprite = arg1;
                            selfproperty2Img.enabled = true;
                        }
                     );
                }
                else
                {
                    SelfProperty2State(false);
                }
            }
            else
            {
                SelfProperty2State(false);
            }
        }
        else
        {
            SelfProperty2State(false);
        }
    }

    /// <summary>
    /// Hides both own-row icons but leaves the reward text visible.
    /// </summary>
    public void SelfProperty22()
    {
        selfproperty1Img.enabled = false;
        selfproperty2Img.enabled = false;
        selfProperty2Tx.enabled = true;
    }

    /// <summary>
    /// Turns the reward icon and its text on or off together.
    /// </summary>
    public void SelfProperty2State(bool isEnable)
    {
        selfproperty2Img.enabled = isEnable;
        selfProperty2Tx.enabled = isEnable;
    }
    /// <summary>
    /// Returns the score-stage icon as a holder type and key. The stage comes from the own entry's
    /// score, or from the player's term score when there is no own entry, mapped by ScoreSelect.
    /// </summary>
    public void ShowRankStage(out String property1Path, out string property1Key)
    {
        RankStruct rs2 = Player.instance.socHandle.socGetRanks(GetCurType());
        String scoerrank = null;
        if (rs2.selfdata != null)
        {
            scoerrank = DataAccessor.instance.scoGetData().ScoreSelect(HelperUtils.GetValue(rs2.selfdata.value));

        }
        else
        {
            scoerrank = DataAccessor.instance.scoGetData().ScoreSelect(Player.instance.user.termscore);
        }
        ScoreInfo si = DataAccessor.instance.scoGetData().ScoreGet(scoerrank);
        property1Path = EnumUIObjectHolderType.icon_score.ToString();
        property1Key = si.scoreIcon;
    }

    public void returnButton()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }

    /// <summary>
    /// Optionally moves selfObj under a new parent, keeping its world position. A call with islock
    /// sets the state and blocks later plain calls. For example, (true, null, true) shows it and
    /// blocks; a later (false) is ignored; (false, null, false, true) unblocks and hides it.
    /// </summary>
    public void setSelfObjEnable(bool isEnable, Transform parent = null, bool islock = false, bool islock2 = false)
    {
        if (this.selfObj != null)
        {
            if (parent != null)
            {
                this.selfObj.transform.SetParent(parent, true);
            }
            if (islock)
            {
                this.selfObj.SetActive(isEnable);
                otherCan = false;
            }
            if (islock2)
            {
                otherCan = true;
            }
            if (otherCan)
            {
                this.selfObj.SetActive(isEnable);
            }
        }
    }

    ///<summary>
    ///倒计时刷新
    ///</summary>
    private void RefreshTime()
    {
        StopCoroutine("reducetime");
        var curRankStruct = Player.instance.socHandle.socGetRanks(GetCurType());
        if (curRankStruct != null && curRankStruct.endTime > 0)
        {
            // endTime is in seconds and is cast to long before the multiply, because a value near
            // 1,700,000,000 times 1000 would overflow int.
            reducetimepoint = (long)curRankStruct.endTime * 1000;
            timepart.gameObject.SetActive(true);
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine("reducetime");
            }
        }
        else
        {
            timepart.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Writes the remaining time once right away, then once a second until the end time passes;
    /// after that it shows 0. Integer division truncates, so 10,500 ms remaining shows as 10
    /// seconds.
    /// </summary>
    IEnumerator reducetime()
    {
        int times = (int)((reducetimepoint - Player.instance.plyGetCurSeverTime()) / 1000);
        if (times >= 0)
        {
            timetext.text = HelperUtils.hlpGetCountDownTimeStringMDHMS(times);
        }
        else
        {
            timetext.text = HelperUtils.hlpGetCountDownTimeStringMDHMS(0);
        }
        while (reducetimepoint - Player.instance.plyGetCurSeverTime() > 0)
        {
            times = (int)((reducetimepoint - Player.instance.plyGetCurSeverTime()) / 1000);

            timetext.text = HelperUtils.hlpGetCountDownTimeStringMDHMS(times);
            yield return new WaitForSeconds(1);
        }
        timetext.text = HelperUtils.hlpGetCountDownTimeStringMDHMS(0);

    }

    /// <summary>
    /// Turns the list's scroll rect on or off; before Part1_1 has run, scr is null and the call
    /// does nothing.
    /// </summary>
    public void scrollStop(bool isEnable)
    {

        if (scr != null)
        {
            scr.enabled = isEnable;

        }
    }

    public void lookLegion()
    {
    }
    /// <summary>
    /// Sets the legion handle's first-request flag, then opens the legion window with toggleId 1.
    /// </summary>
    public void openLegionWindow()
    {
        Player.instance.legionHandle.fristReq = true;
        UIManager.UIMShowWindow("LegionMaxWindow", new Dictionary<string, int>() { { "toggleId", 1 } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, false, false, null);
    }

    /// <summary>
    /// Opens the previous-term ranking for the current type and place.
    /// </summary>
    public void openLastTermRankWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("LastRankTermWindow", new Dictionary<string, object>() { { "type", rankType }, { "place", rankPlace } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
    }

}
