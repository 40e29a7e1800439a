/*
 * Shows the player's legion screen. When the player has a host legion, or is viewing another
 * legion, tab 0 shows the main info panel and member list; when the player has no legion, tab 0
 * shows the create panel instead, and tab 1 is the legion search in both cases. open registers
 * Messenger listeners that close removes again, caches the host-legion flag and configuration
 * limits, and reads the starting tab; OpenAnimationFinished then draws the first panel. Server
 * replies arrive as events, and each handler redraws its panel from data held by
 * Player.instance.legionHandle. Sub-panels are swapped by PanelToFalse before one is shown, and
 * the fields leg, createLegionName and curCreatLeg* carry the create/edit values from the widgets
 * into SaveLegionBtn.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;


public class LegionMaxWindow : MaxWindow
{
    //---------------------------------------------
    public bool IsHaveLegion;
    //---------------------------------------------
    public GameObject Obj_createPanel;
    public GameObject Obj_createPanel1;
    public GameObject Obj_createPanel2;
    public GameObject Obj_mainPanel;
    public GameObject Obj_searchPanel;
    public GameObject Obj_donatePanel;
    public GameObject Obj_detailPanel;
    public GameObject Obj_reportPanel;
    public GameObject Obj_ResLoading;
    /// <summary>
    /// Every sub-panel that PanelToFalse hides; a panel missing from this list would stay visible
    /// when another panel is opened.
    /// </summary>
    public List<GameObject> panelList = new List<GameObject>();

    //---------------------------------------------
    public GameObject selfObj;
    public GameObject selfObjRoot;
    /// <summary>
    /// Pinned row for the player's own member entry; it is initialised in open, released in close
    /// and redrawn by refreshSelf.
    /// </summary>
    public LegionMemberItem lmi;

    public Text selfRankIdTx;
    // Item Panel
    public ItemPanel itemPanel;
    public ItemPanel itemPanel2;
    /// <summary>
    /// Current tab index, 0 for main or create and 1 for search. It stays -1 if open gets no
    /// parameters, and toggleLegion(-1) then highlights no tab and shows no panel.
    /// </summary>
    private int toggleTypeID = -1;
    /// <summary>
    /// Set to false while another legion is being viewed through openLookLegionWindow, so that
    /// returnBtn restores the player's own legion instead of closing the window.
    /// </summary>
    private bool IsReally = true;
    /// <summary>
    /// Type string handed to every LegionMemberItemData; it defaults to "active" and can be
    /// overridden by the "legmType" window parameter.
    /// </summary>
    private string legmType = "active";
    /// <summary>
    /// canShowTur and canShowTur2 let the create-tab and search-tab tutorials show at most once per
    /// opening; open clears canShowTur when the player's level already meets the create limit.
    /// </summary>
    private bool canShowTur = true;
    private bool canShowTur2 = true;


    public GameObject ScanIconListObj;      //旗帜列表

    public GameObject ChangeLegionNameObj;  //修改军团名称

    public ItemPanel legIconItemPanel;  //旗帜item

    // Create Panel
    public InputField ipf_create_name;
    public InputField ipf_create_sign;

    public Image createLegionCountryImg;
    public Image createLegionIconImg;

    public Text createNoticeTx;
    // name value
    private int curpage = 1;
    private string createLegionName = string.Empty;
    /// <summary>
    /// Icon key chosen in the create/edit panel; it starts at "1" and is replaced by
    /// GetLegIconIndex or by leg.photo in CreateLegion.
    /// </summary>
    private string curCreatLegIconIndex = "1";
    private string curCreatLegCountry = string.Empty;
    /// <summary>
    /// Join type chosen in the create/edit panel, which is also the index of the matching toggle in
    /// togs; SaveLegionBtn sets it to -1 to mark it as unchanged.
    /// </summary>
    private int curCreatLegType = 1;
    private string curCreatLegSign = string.Empty;
    private List<string> legIconList;
    /// <summary>
    /// Name held when the rename panel was opened; confirmChangeName charges and sends a request
    /// only when the edited name differs from it.
    /// </summary>
    private string lastLegionName = string.Empty;
    public GameObject createCloseBtnObj;

    public Text createTipText;
    public Image createTipMilitaryImage;
    public Button createBtn;


    // Search Panel
    public InputField ipf_search;

    // Main Panel
    public InputField ipf_sign;
    public Text legionNameTx;
    public Text legionLvTx;
    public Image legionIconImg;
    public Image legionCountryImg;
    public Text legionScoreTx;
    public Text legionCountTx;
    public Text legionType;  
    public Text legionIdTxMain;
    public Text daylegionActiveValueTx;
    public GameObject selfActiveObj;
    public Text selfAcitiveValueTx;

    public GameObject weekselfActiveObj;
    public Text weekselfAcitiveValueTx;
    public Text weekActiveValueTx;
    public Slider leAcSilder;
    public Text leAcSilderTx1;
    public GameObject optionBtnObj;
    public GameObject legRankBtnObj;
    public GameObject donateBtnObj;

    public GameObject addBtnObj;
    public Text addBtnTx;
    public GameObject titleline1Obj;
    public GameObject titleline2Obj;
    public Image legbattleBtnFg;
    public Text legbattleBtnFTx;
    public GameObject signBtnObj ;
    public GameObject searchtitle4Obj;
    public List<Image> togfg;
    public List<Image> togbg;
    public List<Text> togTx;
    public Transform lmSrTrans;
    private string toggleType;
    //
    private com.yd.server.app.crazytank.protocol.Legion leg;
    /// <summary>
    /// Id of the legion shown on the main panel; buttonRefresh compares it with the host legion to
    /// decide which buttons appear.
    /// </summary>
    private long legId;
    private string curSignContent;
    /// <summary>
    /// Filled by refreshList1_0 when the player's own entry is found, then consumed and cleared by
    /// refreshSelf.
    /// </summary>
    private LegionMemberItemData selflmid;
    /// <summary>
    /// One-based rank of the player in the sorted member list.
    /// </summary>
    private int selfrankiId;
    /// <summary>
    /// True when the window is opened with toggleId 2; OpenAnimationFinished then opens look mode,
    /// and returnBtn always closes the window.
    /// </summary>
    private bool isLook;
    private int limitMilitiy;
    private int limitLv;
    private int curMilitaryID;
    private int limitCost;
    private bool toggleSound;
    public ItemPanel reportItempanel;
    private string changeLegionNotice;
    private string searchLegionName;
    // create value
    public Toggle[] togs;
    public Text createCountryTx;
    public Text createTitleTx;
    public Text saveBtnTx;
    public Button saveBtn;
    public GameObject label1Obj;
    public GameObject label2Obj;
    public Text creatCostTx;
    public Text changeNameCostTx;
    public Image bgImg;
    public Sprite bg1;
    public Sprite bg2;
    // changename value
    public InputField changeName_ipf;
    public GameObject changeNameBtn;
    // donate panel
    public Text donatelextTx;
    public Text donaterextTx;
    public Text totaldonateValueTx;

    //legion Detail
    public Text legionDetailNameTx;
    public Image donateIconImg;
    public Text legionDetailLvTx;
    public Text legionMemberCountTx;
    public Text legionIdTx;
    public Text donateCostTx;
    public Text curdonateTx;
    public Text maxdonateTx;
    public Slider progressSlider;
    public Text curlvEquipTx;
    public Text curlvExpTx;
    public Text curlvDollarTx;
    public Text curlvScoreTx;
    public Text curlvMaxMemberTx;

    //donatelist
    public List<Image> togDonatefg;
    public List<Image> togDonatebg;
    public List<Text> togDonateTx;
    public GameObject donatelistPanelObj;
    public ItemPanel donateitempanel;
    public GameObject bottomObj;
    public Image curlegionLvImg;
    public GameObject nextlvObj;
    /// <summary>
    /// Cost of one donation step, read from config; the total shown and charged is cl multiplied by
    /// donateCount.
    /// </summary>
    private int cl;
    /// <summary>
    /// Number of donation steps, kept at 1 or more by donateCostleftBtn and capped by the player's
    /// dollars in donateCostrightBtn.
    /// </summary>
    private int donateCount = 1;
    private int toggleDonateTypeID = -1;
    private int costidx;
    private bool toggledonateSound;
    private int maxLv;
    public ItemPanel nextlvPanel;
    public Text maxTx;


    /// <summary>
    /// Only prepares state and listeners; the panels are drawn later by OpenAnimationFinished.
    /// </summary>
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        if (windowParams != null)
        {
            // A toggleId of 2 is not a tab: it means another legion is being viewed, and
            // OpenAnimationFinished routes to openLookLegionWindow.
            toggleTypeID = HelperUtils.hlpObjectToInt(windowParams["toggleId"]);
            if (toggleTypeID == 2)
            {
                isLook = true;
            }

            if (windowParams["legmType"] != null)
            {
                legmType = windowParams["legmType"].ToString();
            }
        }

        // Each listener added here has a matching RemoveListener in close. EVT_LEGIN_DONATE_UPDATE
        // has two handlers, so a donation reply redraws both the detail panel and the activity
        // figures on the main panel.
        Messenger.AddListener(GameEvents.EVT_LEGIN_COMLIST_UPDATE.ToString(), refreshList2_0);
        Messenger.AddListener(GameEvents.EVT_CURLEGION_UPDATE.ToString(), receiveMsg);
        Messenger.AddListener(GameEvents.EVT_CURLEGION_MEMBER_LIST_UPDATE.ToString(), refreshList1_0);
        Messenger.AddListener(GameEvents.EVT_LEGIN_LOOK_LEGION.ToString(), openLookLegionWindow);
        Messenger.AddListener<string>(GameEvents.EVT_CREATE_CHANGE_COUNTRY.ToString(),setCountry);
        Messenger.AddListener(GameEvents.EVT_LEGIN_DONATE_UPDATE.ToString(), detailRefreash);
        Messenger.AddListener(GameEvents.EVT_LEGIN_DONATE_UPDATE.ToString(), DonateAttributesRefresh);
        Messenger.AddListener(GameEvents.EVT_LEGIN_LEGIN_NAME_UPDATE.ToString(), CloseChangeName);
        Messenger.AddListener(GameEvents.EVT_CURLEGION_MEMBER_UPDATE_MY.ToString(), buttonRefresh);
        Messenger.AddListener(GameEvents.EVT_LEGIN_LOOK_LEGION_OVER.ToString(), receiveMsg2);
        Messenger.AddListener(GameEvents.EVT_LEGIN_JOIN_LEGION_REQ_SENDED.ToString(), StateChange);

        // The host-legion flag and these create limits are read once per opening; reqAddLegion
        // reads its own separate join limits each time it runs.
        IsHaveLegion = LegionCaster.HadHostLegionId();
        legIconList = DataAccessor.instance.configGetData().dtcGetLegionIconList();
        limitMilitiy = DataAccessor.instance.configGetData().dtcGetLegionCreatelimitMilitiy();
        limitLv = DataAccessor.instance.configGetData().dtcGetLegionCreatelimitLv();
        curMilitaryID = HelperUtils.hlpObjectToInt(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank));
        limitCost = DataAccessor.instance.configGetData().dtcGetLegionCreatelimitCost();
        maxLv = DataAccessor.instance.configLegionData().getlegionMaxLv();
        // A player who already meets the create level does not get the create-tab tutorial.
        if(Player.instance.user.lv >= limitLv)
        {
            canShowTur = false;
        }
        // Unit donation cost used by every donate method in this window.
        cl = DataAccessor.instance.configGetData().dtcGetLegionDonateCostList();
        lmi.Init();
    }

    /// <summary>
    /// Draws the first panel only after the opening animation, either look mode or the tab chosen
    /// in open.
    /// </summary>
    public override void OpenAnimationFinished()
    {
        if (isLook)
        {
            openLookLegionWindow();
        }
        else
        {
            toggleLegion(toggleTypeID);
        }

    }

    public override void close(bool playTween)
    {
        // Removes the same listener set that open added, so that no handler runs on a closed
        // window.
        base.close(playTween);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_COMLIST_UPDATE.ToString(), refreshList2_0);
        Messenger.RemoveListener(GameEvents.EVT_CURLEGION_UPDATE.ToString(), receiveMsg);
        Messenger.RemoveListener(GameEvents.EVT_CURLEGION_MEMBER_LIST_UPDATE.ToString(), refreshList1_0);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_LOOK_LEGION.ToString(), openLookLegionWindow);
        Messenger.RemoveListener<string>(GameEvents.EVT_CREATE_CHANGE_COUNTRY.ToString(), setCountry);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_DONATE_UPDATE.ToString(), detailRefreash);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_DONATE_UPDATE.ToString(), DonateAttributesRefresh);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_LEGIN_NAME_UPDATE.ToString(), CloseChangeName);
        Messenger.RemoveListener(GameEvents.EVT_CURLEGION_MEMBER_UPDATE_MY.ToString(), buttonRefresh);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_LOOK_LEGION_OVER.ToString(), receiveMsg2);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_JOIN_LEGION_REQ_SENDED.ToString(), StateChange);

        // Same recovery call that closeLookLegionWindow makes, here with false; then the pinned
        // self row is released.
        Player.instance.legionHandle.RecoveryLegion(false);
        lmi.Release();
    }

    // toggle
    public void toggleLegion(int toggleTypeID)
    {
        // Switches between tab 0 and tab 1, drawing the panel for the current IsHaveLegion state.
        // The tutorial index is looked up once and used by both tutorial calls below.
        int turId = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_looklegion.ToString());
        // The tab sound plays only when the tab actually changes, so redrawing the same tab from
        // closePanel or closeDonatePanel is silent.
        if (this.toggleTypeID != toggleTypeID)
        {
            HelperUtils.playUISound("ui_table", null);
        }

        // The selected tab hides its foreground image, shows its background and uses black text,
        // while the other tabs do the reverse; an index outside the list highlights no tab.
        for (int i = 0; i < togfg.Count; i++)
        {
            if (i == toggleTypeID)
            {
                togfg[i].enabled = false;
                togbg[i].enabled = true;
                togTx[i].color = Color.black;
            }
            else
            {
                togfg[i].enabled = true;
                togbg[i].enabled = false;
                togTx[i].color = Color.white;
            }
        }
        this.toggleTypeID = toggleTypeID;
        if (IsHaveLegion)
        {
            // This local leg is separate from the field leg, which only refreshLegionInfo and
            // detailRefreash update.
            com.yd.server.app.crazytank.protocol.Legion leg = Player.instance.legionHandle.GetCurLegin();
            switch (this.toggleTypeID)
            {
                case 0:
                    PanelToFalse();
                    Obj_mainPanel.SetActive(true);
                    // With no legion data yet, the loading cover is shown and a single info
                    // request is sent; isReq keeps a second request from being sent while it is
                    // set. The reply event calls receiveMsg, which comes back here with data
                    // present.
                    if (leg != null)
                    {
                        Obj_ResLoading.SetActive(false);
                        refreshLegionInfoAll();
                    }
                    else
                    {
                        Obj_ResLoading.SetActive(true);
                        if (!Player.instance.legionHandle.isReq)
                        {
                            Player.instance.legionHandle.isReq = true;
                            Player.instance.legionHandle.sevLegionInfoRequest(Player.instance.legionHandle.GetCurLegionId(), Player.instance.legionHandle.isLook);
                        }
                    }
                    // Clears the search input and the search list so the search tab starts empty
                    // the next time it is shown.
                    ipf_search.text = string.Empty;
                    itemPanel2.itmClean();
                    break;
                case 1:
                    PanelToFalse();
                    searchtitle4Obj.gameObject.SetActive(false);
                    Obj_searchPanel.SetActive(true);
                    // The first visit to search asks the server for suggested legions and clears
                    // fristReq, and the reply redraws through refreshList2_0. Later visits redraw
                    // the cached list at once after setting the rank type to "com".
                    if (Player.instance.legionHandle.fristReq)
                    {
                        Obj_ResLoading.SetActive(true);
                        Player.instance.legionHandle.sevLegionSuggestRequest();
                        Player.instance.legionHandle.fristReq = false;
                    }
                    else
                    {
                        LegionCaster.legRanktype = "com";
                        refreshList2_0();
                    }
                    break;
            }
        }
        else
        {
            switch (this.toggleTypeID)
            {
                case 0:
                    PanelToFalse();
                    WindowMask.enabled = true;
                    Obj_createPanel.SetActive(true);
                    // If the edit sub-panel is not already open, the intro sub-panel is shown.
                    // Below limitLv the create button is disabled and shows "LV.n" instead of the
                    // create label.
                    if (!Obj_createPanel2.activeInHierarchy)
                    {
                        Obj_createPanel1.SetActive(true);
                        WindowMask.enabled = false;
                        createTipMilitaryImage.gameObject.SetActive(false);
                        if (Player.instance.user.lv >= limitLv)
                        {
                            createTipText.text = Localization.Get("ui_create_button_create");
                        }
                        else
                        {
                            createBtn.interactable = false;
                            createTipText.text = string.Format("LV.{0}",limitLv);

                        }


                    }
                    ipf_search.text = string.Empty;
                    itemPanel2.itmClean();

                    // The create tutorial runs only for a player with host legion id 0, once per
                    // opening, and receives the level limit wrapped in a yellow colour tag.
                    if (Player.instance.legionHandle.GetHostLegionId() == 0 && canShowTur)
                    {

                        TurManger.instance.modelID = 1;
                        string limitLvStr = string.Format("<color=yellow>{0}</color>",string.Format("LV.{0}",limitLv));
                        TurManger.instance.showTurModel(turId, () =>
                        {
                            TurManger.instance.isTuring = false;
                        }, false, true, 0, limitLvStr);
                        canShowTur = false;
                    }                    
                    break;
                case 1:
                    PanelToFalse();
                    searchtitle4Obj.gameObject.SetActive(true);
                    Obj_searchPanel.SetActive(true);
                    if (Player.instance.legionHandle.fristReq)
                    {
                        Obj_ResLoading.SetActive(true);
                        Player.instance.legionHandle.sevLegionSuggestRequest();
                        Player.instance.legionHandle.fristReq = false;
                    }
                    else
                    {
                        LegionCaster.legRanktype = "com";
                        refreshList2_0();
                    }

                    // The search tutorial also needs ulegionOTime to be 0 or less and runs at most
                    // once per opening.
                    if (Player.instance.legionHandle.GetHostLegionId() == 0 && Player.instance.legionHandle.ulegionOTime <= 0 && canShowTur2)
                    {
                        TurManger.instance.modelID = 2;
                       

                        TurManger.instance.showTurModel(turId, () =>
                        {
                            TurManger.instance.isTuring = false;
                        }, false, true, 0, null, false);
                        canShowTur2 = false;
                    }
                    break;
            }
        }
    }

    // Suggest btn
    public void suggestBtn()
    {
        // Resets to page 1 so that the suggestion reply replaces the list instead of appending to
        // it.
        HelperUtils.hlpPlyButtonSound();
        curpage = 1;
        Player.instance.legionHandle.sevLegionSuggestRequest();
    }

    /// <summary>
    /// Handler for a current-legion update: it re-reads the host status, shows tab 0 and leaves
    /// look mode, so that returnBtn closes the window again.
    /// </summary>
    public void receiveMsg()
    {
        IsHaveLegion = LegionCaster.HadHostLegionId();
        toggleLegion(0);
        isLook = false;
        IsReally = true;
    }
    /// <summary>
    /// Runs when viewing another legion ends; it re-reads the host status and returns to the search
    /// tab.
    /// </summary>
    public void receiveMsg2()
    {
        IsHaveLegion = LegionCaster.HadHostLegionId();
        toggleLegion(1);
    }
    // button method
    public void refreshLegionInfoAll()
    {
        // The info must be drawn first, because refreshList1_0 reads the field leg that
        // refreshLegionInfo sets.
        refreshLegionInfo();
        refreshList1_0();
    }

    /// <summary>
    /// Requires a non-null current legion, since leg.id is read at once; toggleLegion calls this
    /// only after that check. It sets leg and legId, which DonateAttributesRefresh and
    /// buttonRefresh then rely on.
    /// </summary>
    public void refreshLegionInfo()
    {
        Obj_ResLoading.SetActive(false);
        leg = Player.instance.legionHandle.GetCurLegin();
        legId = leg.id;
        legionNameTx.text = leg.name;
        // Icon and flag load asynchronously; the callbacks check the image references because the
        // window may be gone by the time a sprite arrives.
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", leg.photo, (Sprite arg1) =>
        {
            if (legionIconImg != null)
            {
                legionIconImg.sprite = arg1;
                legionIconImg.enabled = true;
            }
        });
        TankUtils.tkuLoadFlag(leg.country, (Sprite arg1) =>
        {
            if (this == null || legionCountryImg == null)
            {
                return;
            }
            legionCountryImg.sprite = arg1;
            legionCountryImg.enabled = true;
        });
        legionIdTxMain.text = leg.id.ToString();
        // Member count is the size of the cached member list over the maxmember of the legion's
        // level, for example "18/30".
        legionCountTx.text = string.Format("{0}/{1}", Player.instance.legionHandle.GetLegionMemberList().Count, DataAccessor.instance.configLegionData().GetLegionInfo(leg.lv).maxmember);
        legionType.text = Localization.Get(HelperUtils.SwitchJoinTypeKey(leg.jointype));
        ipf_sign.text = leg.sign;
        curSignContent = leg.sign;
        DonateAttributesRefresh();
        buttonRefresh();
    }

    /// <summary>
    /// The slider shows level progress as active divided by the level's lvcost, computed in float:
    /// 300 active against an lvcost of 1200 gives 0.25 and the text "300/1200".
    /// </summary>
    public void DonateAttributesRefresh()
    {

        legionLvTx.text = string.Format("LV{0}", leg.lv);
        LegionInfo info = DataAccessor.instance.configLegionData().GetLegionInfo(leg.lv);
        daylegionActiveValueTx.text = leg.dactive.ToString();
        float curVal = HelperUtils.hlpObjectToFloat(leg.active) / HelperUtils.hlpObjectToFloat(info.lvcost);
        leAcSilder.value = curVal;
        leAcSilderTx1.text = leg.active.ToString() + "/" + info.lvcost.ToString();
        selfActiveObj.SetActive(true);
        weekselfActiveObj.SetActive(true);
        // The player's own score and the legion's weekly score are shown only outside look mode.
        // When the player's member entry is not found, both show 0.
        if (!Player.instance.legionHandle.isLooking())
        {
            com.yd.server.app.crazytank.protocol.LegionMember selfLegMem = Player.instance.legionHandle.GetSelfLegionMemberData();//根据自己的ID获取自己的军团成员数据
            if (selfLegMem != null)
            {
                selfAcitiveValueTx.text = selfLegMem.weeklegionscore.ToString();
                weekselfAcitiveValueTx.text = leg.weeklegionscore.ToString();
            }
            else
            {
                selfAcitiveValueTx.text = 0.ToString();
                weekselfAcitiveValueTx.text = 0.ToString();
            }
        }
        else
        {
            selfActiveObj.SetActive(false);
            weekselfActiveObj.SetActive(false);
        }

    }

    /// <summary>
    /// Picks the visible buttons for one of three cases: the shown legion is the host legion, it is
    /// another legion while the player has a host legion, or the player has no legion. Requires leg
    /// and legId from refreshLegionInfo.
    /// </summary>
    public void buttonRefresh()
    {
        if (IsHaveLegion)
        {
            if (LegionCaster.IsHostLegion(legId))
            {
                int myJob = Player.instance.legionHandle.hostlegionJob;
                // A job of 100 or more gets the options button, sign editing and the sign button;
                // lower jobs keep only the rank and donate buttons.
                if (myJob >= 100)
                {
                    optionBtnObj.SetActive(true);
                    legRankBtnObj.SetActive(true);
                    donateBtnObj.SetActive(true);
                    ipf_sign.interactable = true;
                    signBtnObj.SetActive(true);
                    addBtnObj.SetActive(false);
                }
                else
                {
                    optionBtnObj.SetActive(false);
                    legRankBtnObj.SetActive(true);
                    donateBtnObj.SetActive(true);
                    ipf_sign.interactable = false;
                    signBtnObj.SetActive(false);
                    addBtnObj.SetActive(false);
                }
            }
            else
            {
                optionBtnObj.SetActive(false);
                legRankBtnObj.SetActive(false);
                donateBtnObj.SetActive(false);
                ipf_sign.interactable = false;
                signBtnObj.SetActive(false);
                addBtnObj.SetActive(false);
                // With IsHaveLegion forced true by look mode, a player without any host legion can
                // still join the legion being viewed.
                if (!LegionCaster.HadHostLegionId())
                {
                    // In this branch, join type 1 shows "add" and 2 shows "apply". The no-guild
                    // branch below uses the same mapping, and reqAddLegion rejects 0.
                    if (leg.jointype == 1)
                    {
                        addBtnObj.SetActive(true);
                        addBtnTx.text = Localization.Get("ui_legion_item_add");
                    }
                    else if (leg.jointype == 2)
                    {
                        addBtnObj.SetActive(true);
                        addBtnTx.text = Localization.Get("ui_legion_item_apply");
                    }
                    else
                    {
                       addBtnObj.SetActive(false);
                    }


                    // The join button stays enabled unless joinState holds a time for this legion
                    // that is not earlier than leg.ctime: a stored 500 with ctime 800 enables it,
                    // a stored 900 disables it.
                    Button addBtnComponent = addBtnObj.GetComponent<Button>();
                    if (!Player.instance.legionHandle.joinState.ContainsKey(leg.id))
                    {
                        addBtnComponent.interactable = true;
                    }
                    else
                    {
                        if (Player.instance.legionHandle.joinState[leg.id] < leg.ctime)
                        {
                            addBtnComponent.interactable = true;
                        }
                        else
                        {
                            addBtnComponent.interactable = false;
                        }
                    }

                }
            }
        }
        else
        {
            // The same join-button rules as in look mode, with every management control hidden.
            optionBtnObj.SetActive(false);
            legRankBtnObj.SetActive(false);
            donateBtnObj.SetActive(false);
            ipf_sign.interactable = false;
            signBtnObj.SetActive(false);

            if (leg.jointype == 1)
            {
                addBtnObj.SetActive(true);
                addBtnTx.text = Localization.Get("ui_legion_item_add");
            }
            else if (leg.jointype == 2)
            {
                addBtnObj.SetActive(true);
                addBtnTx.text = Localization.Get("ui_legion_item_apply");
            }
            else
            {
                addBtnObj.SetActive(false);
            }

            Button addBtnComponent = addBtnObj.GetComponent<Button>();
            if (!Player.instance.legionHandle.joinState.ContainsKey(leg.id))
            {
                addBtnComponent.interactable = true;
            }
            else
            {
                if (Player.instance.legionHandle.joinState[leg.id] < leg.ctime)
                {
                    addBtnComponent.interactable = true;

                }
                else
                {
                    addBtnComponent.interactable = false;
                }
            }
        }
    }

    public void StateChange()
    {
        // Runs when a join request has been sent; it disables the join button only if the request
        // was for the legion on screen.
        if (leg != null)
        {
            if (leg.id == Player.instance.legionHandle.joinLegionId)
            {
                addBtnObj.GetComponent<Button>().interactable = false;
            }
        }
    }
    //请求申请加入军团
    public void reqAddLegion()
    {
        // These locals hold the join limits and shadow the fields of the same names, which hold
        // the create limits read in open.
        int limitLv = DataAccessor.instance.configGetData().dtcGetLegionJionLimitLv();
        int limitMilitiy = DataAccessor.instance.configGetData().dtcGetLegionJoinlimitMilitiy();
        int curMilitaryID = HelperUtils.hlpObjectToInt(DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank));
        // Checks run in order: level, then military rank, then whether the legion accepts joins,
        // then capacity; the first check that fails shows a message and stops.
        if (Player.instance.user.lv < limitLv)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get("ui_legion_create_limit"), limitLv));
        }
        else if (curMilitaryID < limitMilitiy)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), string.Format(Localization.Get("ui_legion_create_limit3"), limitLv));
        }
        else if (leg.jointype == 0)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_not_anyone_join"));
        }
        else
        {
            // The legion's ctime is stored before the capacity check, so it is stored even when
            // the legion turns out to be full.
            Player.instance.legionHandle.joinLegionCurTime = leg.ctime;
            // Capacity compares membernum with the maxmember for the legion's level: 30 members
            // with a maximum of 30 shows the full message.
            if (leg.membernum < DataAccessor.instance.configLegionData().GetLegionInfo(leg.lv).maxmember)
            {
                Player.instance.legionHandle.sevLegionJoinRequest((long)leg.id);
            }
            else
            {
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_member_hadmax"));
            }
        }
    }

    /// <summary>
    /// Handler for member-list updates; it reads leg.lv, so leg must already be set by
    /// refreshLegionInfo.
    /// </summary>
    public void refreshList1_0()
    {
        Obj_ResLoading.SetActive(false);
        legionCountTx.text = string.Format("{0}/{1}", Player.instance.legionHandle.GetLegionMemberList().Count, DataAccessor.instance.configLegionData().GetLegionInfo(leg.lv).maxmember);
        List<com.yd.server.app.crazytank.protocol.LegionMember> listGm = new List<com.yd.server.app.crazytank.protocol.LegionMember>();
        List<LegionMemberItemData> legionMemberIdL = new List<LegionMemberItemData>();
        listGm.AddRange(Player.instance.legionHandle.GetLegionMemberList());
        // Sorts by weekly activity in descending order, breaking ties by higher job: C (80), B
        // (50, job 100) and A (50, job 1) end up in the order C, B, A.
        listGm.Sort(delegate (com.yd.server.app.crazytank.protocol.LegionMember left, com.yd.server.app.crazytank.protocol.LegionMember right)
        {
            if (left.wactive > right.wactive)
            {
                return -1;
            }
            if (left.wactive < right.wactive)
            {
                return 1;
            }

            if (left.job > right.job)
            {
                return -1;
            }

            if (left.job < right.job)
            {
                return 1;
            }

            return 0;
        });
        if (listGm != null)
        {
            for (int i = 0; i < listGm.Count; i++)
            {
                legionMemberIdL.Add(new LegionMemberItemData(legmType, listGm[i], (RectTransform)lmSrTrans, this));
                if (listGm[i].id == Player.instance.user.id)
                {
                    // A second copy of the player's own entry is made with no parent transform,
                    // for the pinned row; the rank is the one-based position, so the top entry is
                    // rank 1.
                    selflmid = new LegionMemberItemData(legmType, listGm[i], null, null);
                    selfrankiId = i + 1;
                }

                // After the last member a "NULL" item with no data is appended, so a non-empty
                // list always gets one trailing extra row; an empty list gets none.
                if (i == listGm.Count - 1)
                {
                    legionMemberIdL.Add(new LegionMemberItemData("NULL", null, null, null));
                }

            }
        }
        itemPanel.itpRefreshItem(legionMemberIdL, "Prefab/UI/Panel/legionMemberItem");

        refreshSelf();
    }

    /// <summary>
    /// Uses selflmid once and then clears it, so a later refresh whose list lacks the player hides
    /// selfObj instead of showing a stale row.
    /// </summary>
    public void refreshSelf()
    {
        if (selflmid != null)
        {
            lmi.tmptype = selflmid.type;
            lmi.itemRefresh(selflmid);
            selfRankIdTx.text = selfrankiId.ToString();
            selflmid = null;
        }
        else
        {
            selfObj.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for suggestion and search results. GetComLegionList is called with 1, and each
    /// legion is wrapped as a "legion" item.
    /// </summary>
    public void refreshList2_0()
    {
        Obj_ResLoading.SetActive(false);
        List<com.yd.server.app.crazytank.protocol.Legion> listgg = new List<com.yd.server.app.crazytank.protocol.Legion>();
        List<LegionItemData> Legion2 = new List<LegionItemData>();

        listgg = Player.instance.legionHandle.GetComLegionList(1);
        if (listgg != null)
        {
            for (int i = 0; i < listgg.Count; i++)
            {
                Legion2.Add(new LegionItemData("legion", listgg[i]));
            }
        }

        // The bottom callback is set on every refresh, so scrolling to the end of the list calls
        // ToPanelBottom for the next page.
        itemPanel2.toBottomCallback = ToPanelBottom;
        // Page 1 replaces the items and scrolls to the top, since a vertical normalized position
        // of 1 is the top; later pages are pushed onto the end.
        if (curpage != 1)
        {
            itemPanel2.itmPushRereshItemsToEnd(Legion2);
        }
        else
        {
            itemPanel2.itpRefreshItem(Legion2, "Prefab/UI/Panel/legionItem", () =>
            {
                itemPanel2.transform.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
            });
        }


    }

    /// <summary>
    /// Reparents selfObj, keeping its world position, when a parent is given, then sets whether it
    /// is active; it does nothing if selfObj is null.
    /// </summary>
    public void setSelfObjEnable(bool isEnable, Transform parent = null)
    {
        if (selfObj != null)
        {
            if (parent != null)
            {
                selfObj.transform.SetParent(parent, true);
            }



            selfObj.SetActive(isEnable);
        }
    }

    // Main panel method
    public void legionManagerBtn()
    {
        // Opens the create panel in edit mode; CreateLegion refills the form from leg because
        // IsHaveLegion is true.
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        Obj_createPanel.SetActive(true);
        CreateLegion();
    }

    public void legionBattleBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        WindowMask.enabled = true;
        Obj_reportPanel.SetActive(true);
        // Battle reports are sorted by time with the newest first: times 300, 100 and 200 show as
        // 300, 200, 100.
        List<com.yd.server.app.crazytank.protocol.LegionBattle> listgg = new List<com.yd.server.app.crazytank.protocol.LegionBattle>();
        listgg.AddRange(Player.instance.legionHandle.GetLegionBattleList());
        listgg.Sort(delegate (com.yd.server.app.crazytank.protocol.LegionBattle left, com.yd.server.app.crazytank.protocol.LegionBattle right)
        {
            if (left.time < right.time)
            {
                return 1;
            }
            else if (left.time > right.time)
            {
                return -1;
            }

            return 0;
        });
        List<LegionBattleItemData> legionBattle = new List<LegionBattleItemData>();
        if (listgg != null)
        {
            for (int i = 0; i < listgg.Count; i++)
            {
                legionBattle.Add(new LegionBattleItemData("legionBattle", listgg[i]));
            }
        }
        reportItempanel.itpRefreshItem(legionBattle, "Prefab/UI/Panel/legionbattleItem");
    }

    public void LegionRankBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("LegionScWindow", null);
    }

    public void closeReportBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        Obj_mainPanel.SetActive(true);
    }

    public void openlegionRule()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("ContentTitleWindow", new Dictionary<string, object>()
        {
            {"content", Localization.Get("ui_legion_rule_content")},
            {"title", Localization.Get("ui_legion_rule_title")}
        });
    }

    /// <summary>
    /// Trims the typed sign through textlimit, writes the trimmed text back into the field and
    /// keeps it for changeLegionSignBtn.
    /// </summary>
    public void GetChangeLegionNoticeIpfText(string msg)
    {
        changeLegionNotice = textlimit(msg, ipf_sign, DataAccessor.instance.configGetData().dtcGetSignLeginCount());
    }

    public void changeLegionSignBtn()
    {
        // A sign request is sent only after an edit that differs from the sign last loaded;
        // clearing the value afterwards means a second press without a new edit sends nothing.
        if (changeLegionNotice != null && changeLegionNotice != curSignContent)
        {
            Player.instance.legionHandle.sevLegionSignChangeRequest(changeLegionNotice);
        }
        changeLegionNotice = null;
    }

    // Search panel method
    public void GetSearchLegionIpfText(string msg)
    {
        // Stores the raw search text; it is checked only when searchLegionBtn is pressed, and
        // ToPanelBottom reuses it for later pages.
        searchLegionName = msg;
    }

    /// <summary>
    /// An empty name shows a message instead of searching; otherwise the page size comes from
    /// config and the list is cleared before page 1 is requested.
    /// </summary>
    public void searchLegionBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        curpage = 1;
        if (!string.IsNullOrEmpty(searchLegionName))
        {
            Obj_ResLoading.SetActive(true);
            itemPanel2.pageCount = DataAccessor.instance.configGetData().dtcGetSearchLegionCount();
            itemPanel2.itmClean();
            Player.instance.legionHandle.sevLegionSearchRequest(searchLegionName, curpage);
        }
        else
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_notice_name_null"));
        }
    }

    /// <summary>
    /// Requests the next page only while one remains: with curpage 2 and totalPage 3 it asks for
    /// page 3, and at page 3 it does nothing. It always returns true.
    /// </summary>
    public bool ToPanelBottom()
    {
        if (curpage + 1 <= Player.instance.legionHandle.totalPage)
        {
            curpage += 1;
            Player.instance.legionHandle.sevLegionSearchRequest(searchLegionName, curpage);
        }
        return true;
    }

    // Create panel method
    public void CreateLegionBtn()
    {
        // Sets up the form for a new legion: editable name, the player's own country, the create
        // cost shown, and save disabled until a name is typed. CreateLegion then switches to edit
        // mode if the player already has a legion.
        HelperUtils.hlpPlyButtonSound();
        bgImg.sprite = bg1;
        createTitleTx.enabled = false;
        createCloseBtnObj.SetActive(false);
        ipf_create_name.GetComponent<Image>().enabled = true;
        ipf_create_name.interactable = true;
        curCreatLegCountry = Player.instance.user.country;
        label2Obj.SetActive(true);
        label1Obj.SetActive(false);
        creatCostTx.text = limitCost.ToString();
        saveBtn.interactable = false;
        createNoticeTx.gameObject.SetActive(true);
        createNoticeTx.text = Localization.Get("ui_legion_notice_name_null");
        changeNameBtn.SetActive(false);
        CreateLegion();
    }

    /// <summary>
    /// Shows the edit sub-panel and fills it from the curCreatLeg* fields. With isDefault true and
    /// a legion present, those fields are first reset from leg; setCountry and GetLegIconIndex pass
    /// false so that the player's new choice is kept.
    /// </summary>
    public void CreateLegion(bool isDefault = true)
    {
        PanelToFalse();
        WindowMask.enabled = true;
        Obj_createPanel.SetActive(true);
        Obj_createPanel1.SetActive(false);
        Obj_createPanel2.SetActive(true);
        if (IsHaveLegion)
        {
            if (isDefault)
            {
                createLegionName = leg.name;
                curCreatLegCountry = leg.country;
                curCreatLegIconIndex = leg.photo;
                curCreatLegType = leg.jointype;
                curCreatLegSign = leg.sign;
            }
            // In edit mode the name field is locked, since renaming goes through the separate
            // change-name panel with its own cost.
            ipf_create_name.GetComponent<Image>().enabled = false;
            ipf_create_name.interactable = false;
            changeNameBtn.SetActive(true);
            createCloseBtnObj.SetActive(true);
            bgImg.sprite = bg2;
            createTitleTx.enabled = true;
            label2Obj.SetActive(false);
            label1Obj.SetActive(true);
            saveBtn.interactable = true;
            createNoticeTx.gameObject.SetActive(false);

        }
        ipf_create_name.text = createLegionName;
        createLegionIconImg.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", curCreatLegIconIndex, (Sprite arg1) =>
        {
            if (this == null || createLegionIconImg == null)
            {
                return;
            }
            createLegionIconImg.sprite = arg1;
            createLegionIconImg.enabled = true;
        });
        createCountryTx.text = Localization.Get(curCreatLegCountry);
        TankUtils.tkuLoadFlag(curCreatLegCountry, (Sprite arg1) =>
        {
            if (this == null || createLegionCountryImg == null)
            {
                return;
            }
            createLegionCountryImg.sprite = arg1;
            createLegionCountryImg.enabled = true;
        });
        // Only the toggle whose index equals the join type is turned on here; a join type of -1
        // matches no toggle.
        for (int i = 0; i < togs.Length; i++)
        {
            if (i == curCreatLegType)
            {
                togs[i].isOn = true;
            }
        }
        ipf_create_sign.text = curCreatLegSign;
    }

    /// <summary>
    /// Limits the name by weight: each character adds the value HelperUtils.IsHanZi returns, and
    /// the text is cut before the first character that pushes the total over the limit. With a
    /// limit of 6 and a weight of 2 per character, the fourth character reaches 8, so 3 characters
    /// are kept.
    /// </summary>
    public void GetCreateLegionName(string msg)
    {
        int limit = DataAccessor.instance.configGetData().dtcGetNameLegionCount();
        int counter = 0;
        int index = 0;
        string truncationText = null;
        for (int i = 0; i < msg.Length; i++)
        {
            string word = msg[i].ToString();
            counter += HelperUtils.IsHanZi(word);
            if (counter > limit)
            {
                index = i;
                break;
            }
        }
        // A cut at index 0 cannot be told apart from no cut, so text whose first character alone
        // exceeds the limit is kept whole.
        if (index != 0)
        {
            truncationText = msg.Remove(index);
        }
        else
        {
            truncationText = msg;
        }
        ipf_create_name.text = truncationText;
        createLegionName = truncationText;
        // Save is enabled only while the name is non-empty, and the notice text is shown when it
        // is empty.
        if (!string.IsNullOrEmpty(truncationText))
        {
            createNoticeTx.enabled = false;
            saveBtn.interactable = true;
        }
        else
        {
            createNoticeTx.enabled = true;
            saveBtn.interactable = false;
        }
    }

    /// <summary>
    /// The chosen country comes back through EVT_CREATE_CHANGE_COUNTRY, which calls setCountry.
    /// </summary>
    public void ScanLegionCountryBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("SelectAreaWindow", new Dictionary<string, string>(){
            {"country", curCreatLegCountry}
        });
    }

    /// <summary>
    /// Redraws the form without resetting it from leg, so the new country is kept.
    /// </summary>
    public void setCountry(string country)
    {
        curCreatLegCountry = country;
        CreateLegion(false);
    }

    /// <summary>
    /// Each icon item gets its index, its icon key and GetLegIconIndex as the callback that
    /// receives the choice.
    /// </summary>
    public void ScanLegionIconBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        ScanIconListObj.SetActive(true);
        List<LegionIconItemData> legIconItem = new List<LegionIconItemData>();
        for (int i = 0; i < legIconList.Count; i++)
        {
            legIconItem.Add(new LegionIconItemData(i, legIconList[i], GetLegIconIndex));
        }
        legIconItemPanel.itpRefreshItem(legIconItem, "Prefab/UI/Panel/legionIconItem");

    }

    /// <summary>
    /// Keeps the chosen icon key, hides the list and redraws the form without resetting it.
    /// </summary>
    public void GetLegIconIndex(string index)
    {
        curCreatLegIconIndex = index;
        ScanIconListObj.SetActive(false);
        CreateLegion(false);
    }

    public void CloseIconList()
    {
        ScanIconListObj.SetActive(false);
    }

    /// <summary>
    /// Remembers the current name so that confirmChangeName can tell whether it was edited.
    /// </summary>
    public void ChangeLegionName()
    {
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        lastLegionName = createLegionName;
        ChangeLegionNameObj.SetActive(true);
        changeNameCostTx.text = DataAccessor.instance.configGetData().dtcGetChangeLegionCost().ToString();
        changeName_ipf.text = lastLegionName;
    }

    /// <summary>
    /// Writes the typed text straight into createLegionName; CreateLegion resets that field from
    /// leg when the form is next drawn with defaults.
    /// </summary>
    public void textChange(string msg)
    {
        changeName_ipf.text = msg;
        createLegionName = msg;
    }

    /// <summary>
    /// Checks in order: empty name, total weight over the limit, then an unchanged name, which does
    /// nothing and shows no message. The rename request is sent only inside the purchase callback
    /// of hlpBuyCoinLimit.
    /// </summary>
    public void confirmChangeName()
    {
        int limit = DataAccessor.instance.configGetData().dtcGetNameLegionCount();
        int counter = 0;
        for (int i = 0; i < createLegionName.Length; i++)
        {
            string word = createLegionName[i].ToString();
            counter += HelperUtils.IsHanZi(word);
        }
        if (!string.IsNullOrEmpty(createLegionName))
        {
            if (counter <= limit)
            {
                if (!lastLegionName.Equals(createLegionName))
                {
                    HelperUtils.hlpBuyCoinLimit(DataAccessor.instance.configGetData().dtcGetChangeLegionCost(), () =>
                    {
                        Player.instance.legionHandle.sevLegionBaseChangeRequest(createLegionName, null, null);
                    });
                }
            }
            else
            {
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_change_name_word_count_overmax"));
            }
        }
        else
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_notice_name_null"));
        }

    }

    /// <summary>
    /// Handler for the name-update reply: it reloads leg to pick up the new name, then rebuilds the
    /// form through CreateLegionBtn.
    /// </summary>
    public void CloseChangeName()
    {
        ChangeLegionNameObj.SetActive(false);
        lastLegionName = string.Empty;
        leg = Player.instance.legionHandle.GetCurLegin();
        CreateLegionBtn();
    }

    /// <summary>
    /// Receives the join-type index from the type toggles.
    /// </summary>
    public void GetLegTypeToggle(int jointype)
    {
        curCreatLegType = jointype;
    }

    /// <summary>
    /// Trims the sign in the create/edit form through textlimit and keeps the result for saving.
    /// </summary>
    public void GetChangeLegionSignIpfText(string msg)
    {
        curCreatLegSign = textlimit(msg, ipf_create_sign, DataAccessor.instance.configGetData().dtcGetSignLeginCount());
    }

    /// <summary>
    /// Stops at the first character where the running weight falls between limitCount - 1 and
    /// limitCount + 1, and keeps every character up to and including it. With a limit of 10 and a
    /// weight of 1 each, the ninth character brings the total to 9, so 9 characters are kept.
    /// </summary>
    public string textlimit(string msg, InputField ipf, int limitCount)
    {
        int counter = 0;
        int index = 0;
        string truncationText = null;
        for (int i = 0; i < msg.Length; i++)
        {
            string word = msg[i].ToString();
            counter += HelperUtils.IsHanZi(word);
            if (counter >= limitCount - 1 && counter <= limitCount + 1)//暂时特殊处理输入时出现的多余字符
            {
                index = i;
                break;
            }
        }
        // Text is kept whole when no stopping point is found, when the stop falls on the first
        // character, or when it falls on the last.
        if (index != 0)
        {
            if (index + 1 != msg.Length)
            {
                truncationText = msg.Remove(index + 1);
            }
            else
            {
                truncationText = msg;
            }
        }
        else
        {
            truncationText = msg;
        }
        ipf.text = truncationText;
        return truncationText;
    }

    /// <summary>
    /// With no legion, it creates one through a coin-limited purchase whose failure callback hides
    /// the loading cover; an empty name does nothing. With a legion, it sends only the fields that
    /// changed.
    /// </summary>
    public void SaveLegionBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!IsHaveLegion)
        {
            if (!string.IsNullOrEmpty(createLegionName))
            {
                Obj_ResLoading.SetActive(true);
                Callback failCall = () =>
                {
                    Obj_ResLoading.SetActive(false);
                };
                HelperUtils.hlpBuyCoinLimit(limitCost, () =>
                {
                    Player.instance.legionHandle.sevLegionCreateRequest(createLegionName, curCreatLegIconIndex, curCreatLegCountry, curCreatLegType, curCreatLegSign);
                },false,null,failCall);
            }
        }
        else
        {
            // Each field equal to the legion's current value becomes null, or -1 for the join
            // type, so that the request carries only the changes. These fields are read with
            // Equals, so they must be non-null; CreateLegion with defaults fills them from leg.
            if (createLegionName.Equals(leg.name))
            {
                createLegionName = null;
            }
            if (curCreatLegIconIndex.Equals(leg.photo))
            {
                curCreatLegIconIndex = null;
            }
            if (curCreatLegCountry.Equals(leg.country))
            {
                curCreatLegCountry = null;
            }
            if (curCreatLegType == leg.jointype)
            {
                curCreatLegType = -1;
            }
            if (curCreatLegSign.Equals(leg.sign))
            {
                curCreatLegSign = null;
            }
            if (createLegionName != null || curCreatLegIconIndex != null || curCreatLegCountry != null || curCreatLegType != -1 || curCreatLegSign != null)
            {
                Obj_ResLoading.SetActive(true);
                Player.instance.legionHandle.sevLegionBaseChangeRequest(createLegionName, curCreatLegIconIndex, curCreatLegCountry, curCreatLegType, curCreatLegSign);
            }
            else
            {
                PanelToFalse();
                Obj_mainPanel.SetActive(true);
                receiveMsg();
            }
        }
    }

    // Life cycle btn method
    public void closeOptionBtn()
    {
        // Returns to the main panel and redraws it through receiveMsg, which also leaves look
        // mode.
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        Obj_mainPanel.SetActive(true);
        receiveMsg();

 
    }



    // Donate panel method
    public void DonateBtn()
    {
        // Each opening starts again at one donation step.
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        WindowMask.enabled = true;
        Obj_donatePanel.SetActive(true);
        donateCount = 1;
        donateRefreash();
    }

    /// <summary>
    /// The left label shows the unit cost cl and the right label is filled with 1.
    /// </summary>
    public void donateRefreash()
    {
        donatelextTx.text = string.Format(Localization.Get("ui_legion_donate_lext"), cl);
        donaterextTx.text = string.Format(Localization.Get("ui_legion_donate_rext"), 1);
        donateShowTx();
    }
    /// <summary>
    /// Keeps the step count at 1 or more: from 1 it goes to 0, is put back to 1, and the notice is
    /// shown.
    /// </summary>
    public void donateCostleftBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        donateCount--;
        if (donateCount <= 0)
        {
            donateCount++;
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_donate_notice1"));
        }
        donateShowTx();
    }
    /// <summary>
    /// Keeps the total within the player's dollars: with cl 100, 3 steps cost 300, so a player
    /// holding 250 is put back to 2 steps and shown the notice.
    /// </summary>
    public void donateCostrightBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        donateCount++;
        long cost = donateCount * cl;
        long curDollar = Player.instance.user.dollar;
        if ((cost - curDollar) > 0)
        {
            donateCount--;
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_donate_notice2"));
        }
        donateShowTx();
    }
    /// <summary>
    /// Shows the step count and the total cost, for example 3 steps at 100 each shows 300.
    /// </summary>
    public void donateShowTx()
    {
        donateCostTx.text = donateCount.ToString();
        totaldonateValueTx.text = (donateCount * cl).ToString();
    }

    // detail panel method
    public void DetailBtn()
    {
        // Opens the detail panel over the window mask and fills it.
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        WindowMask.enabled = true;
        Obj_detailPanel.SetActive(true);
        detailRefreash();
    }
    /// <summary>
    /// Also the handler for donation replies. It reloads leg from the handle and redraws the detail
    /// figures; the progress ratio is worked out the same way as on the main panel.
    /// </summary>
    public void detailRefreash()
    {
        int maximum = maxLv;
        LegionInfo curCons = DataAccessor.instance.configLegionData().GetLegionInfo(leg.lv);
        LegionInfo nextCons;
        if (leg.lv < maximum)
        {
            nextCons = DataAccessor.instance.configLegionData().GetLegionInfo(leg.lv + 1);
        }
        else
        {
            nextCons = curCons;
        }
        leg = Player.instance.legionHandle.GetCurLegin();
        legionDetailNameTx.text = leg.name;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", leg.photo, (Sprite arg1) =>
        {
            if (this == null || donateIconImg == null)
            {
                return;
            }
            donateIconImg.sprite = arg1;
            donateIconImg.enabled = true;
        });
        legionDetailLvTx.text = string.Format("{0} {1}", Localization.Get("ui_legion_detail_lv"), string.Format(Localization.Get("ui_legion_donate_label_lv"), leg.lv));
        legionMemberCountTx.text = string.Format("{0} {1}", Localization.Get("ui_legion_donate_maxnum"), string.Format("{0}/{1}", leg.membernum, curCons.maxmember));
        legionIdTx.text = string.Format("{0} {1}", Localization.Get("ui_legion_detail_id"), leg.id);
        curdonateTx.text = leg.active.ToString();
        maxdonateTx.text = string.Format("/{0}", curCons.lvcost.ToString());
        float curVal = HelperUtils.hlpObjectToFloat(leg.active) / HelperUtils.hlpObjectToFloat(curCons.lvcost);
        progressSlider.value = curVal;
        curlvEquipTx.text = (curCons.equipadd).ToString() + "%";
        curlvExpTx.text = curCons.expadd.ToString() + "%";
        curlvDollarTx.text = curCons.dollaradd.ToString() + "%";
        curlvMaxMemberTx.text = curCons.maxmember.ToString();
        string iconName = DataAccessor.instance.configLegionData().GetLegionInfo(leg.lv).legionlvicon;
        curlegionLvImg.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legionlv", iconName, (Sprite arg1) =>
        {
            if (curlegionLvImg != null)
            {
                curlegionLvImg.sprite = arg1;
                curlegionLvImg.enabled = true;
            }
        });
        // Below the maximum level the next-level list is drawn and the max label hidden; at the
        // maximum only the max label is shown.
        if (leg.lv < maximum)
        {
            nextRefresh(maximum);
            maxTx.enabled = false;
        }
        else
        {
            maxTx.enabled = true;
        }
    }

    /// <summary>
    /// Builds the configuration for every level from 1 to max. It refreshes the list only while the
    /// panel is active, and then scrolls the page to the legion's current level.
    /// </summary>
    public void nextRefresh(int max)
    {
        List<LegionInfo> list = new List<LegionInfo>();
        for (int i = 1; i <= max; i++)
        {
            LegionInfo info = DataAccessor.instance.configLegionData().GetLegionInfo(i);
            list.Add(info);
        }
        if (nextlvPanel.gameObject.activeInHierarchy)
        {
            nextlvPanel.itpRefreshItem(list, "Prefab/UI/Panel/legionNextLvItem", () =>
             {
                 nextlvPanel.gameObject.GetComponentInParent<ScrollPageHelper>().onScrollMoveTo(leg.lv, false);
             });
        }

    }

    /// <summary>
    /// Charges cl times the step count through hlpBuyCoinLimit; inside its callback, a legion
    /// already at maxLv gets a message instead of a donate request.
    /// </summary>
    public void donateBtn2()
    {
        HelperUtils.hlpPlyButtonSound();
        int tmpValue = cl * donateCount;
        HelperUtils.hlpBuyCoinLimit(tmpValue, () =>
         {
             if (leg.lv < maxLv)
             {
                 Player.instance.legionHandle.sevLegionDonateRequest(tmpValue);
             }
             else
             {
                 Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_donate_hadmax"));
             }
         });
    }

    /// <summary>
    /// Replaces the first trigger on the window mask with a click that calls closeDonatePanel2, so
    /// that clicking outside returns to the donate panel. The mask's EventTrigger needs at least
    /// one entry for RemoveAt(0).
    /// </summary>
    public void donateListBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        WindowMask.enabled = true;
        donatelistPanelObj.SetActive(true);
        toggleDonate(0);
        EventTrigger eventTrigger = WindowMask.gameObject.GetComponent<EventTrigger>();
        eventTrigger.triggers.RemoveAt(0);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;

        entry.callback.AddListener((eventData) => { closeDonatePanel2(); });
        eventTrigger.triggers.Add(entry);
    }

    /// <summary>
    /// The first call in a session only arms the sound flag; later tab changes play the tab sound.
    /// </summary>
    public void toggleDonate(int donateTogIdx)
    {
        if (toggleDonateTypeID != donateTogIdx)
        {
            if (toggledonateSound)
            {
                HelperUtils.playUISound("ui_table", null);
            }
            else
            {
                toggledonateSound = true;
            }
        }
        toggleDonateTypeID = donateTogIdx;

        // The loop is bounded by togfg.Count but indexes the three donate lists, so those lists
        // need at least as many entries as togfg.
        for (int i = 0; i < togfg.Count; i++)
        {
            if (i == toggleDonateTypeID)
            {
                togDonatefg[i].enabled = false;
                togDonatebg[i].enabled = true;
                togDonateTx[i].color = Color.black;
            }
            else
            {
                togDonatefg[i].enabled = true;
                togDonatebg[i].enabled = false;
                togDonateTx[i].color = Color.white;
            }
        }
        List<com.yd.server.app.crazytank.protocol.LegionMember> list = Player.instance.legionHandle.GetLegionMemberList();
        List<LegionDonateItemData> lddlist = new List<LegionDonateItemData>();
        switch (toggleDonateTypeID)
        {
            // weekdonate
            case 0:
                // Tab 0 ranks members by weekly donation and tab 1 by total donation, both highest
                // first: scores 40, 90 and 10 show as 90, 40, 10.
                for (int i = 0; i < list.Count; i++)
                {
                    lddlist.Add(new LegionDonateItemData(list[i].id, "weekdonate", list[i].nickname, list[i].weekdonate));
                }
                lddlist.Sort(delegate (LegionDonateItemData left, LegionDonateItemData right)
                {
                    if (left.score > right.score)
                    {
                        return -1;
                    }
                    else if (left.score < right.score)
                    {
                        return 1;
                    }

                    return 0;
                });
                donateitempanel.itmClean();
                donateitempanel.itpRefreshItem(lddlist, "Prefab/UI/Panel/legiondonateItem");
                break;
            // donate
            case 1:
                for (int i = 0; i < list.Count; i++)
                {
                    lddlist.Add(new LegionDonateItemData(list[i].id, "donate", list[i].nickname, list[i].donate));
                }
                lddlist.Sort(delegate (LegionDonateItemData left, LegionDonateItemData right)
                {
                    if (left.score > right.score)
                    {
                        return -1;
                    }
                    else if (left.score < right.score)
                    {
                        return 1;
                    }

                    return 0;
                });
                donateitempanel.itmClean();
                donateitempanel.itpRefreshItem(lddlist, "Prefab/UI/Panel/legiondonateItem");
                break;

        }
    }
    /// <summary>
    /// Hides every panel and redraws the current tab.
    /// </summary>
    public void closeDonatePanel()
    {
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        toggleLegion(toggleTypeID);
    }

    /// <summary>
    /// Goes back to the donate panel and puts back a mask click that calls closePanel, undoing what
    /// donateListBtn set up.
    /// </summary>
    public void closeDonatePanel2()
    {
        HelperUtils.hlpPlyButtonSound();
        PanelToFalse();
        WindowMask.enabled = true;
        Obj_donatePanel.SetActive(true);
        EventTrigger eventTrigger = WindowMask.gameObject.GetComponent<EventTrigger>();
        eventTrigger.triggers.RemoveAt(0);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((eventData) => { closePanel(); });
        eventTrigger.triggers.Add(entry);

    }

    // 其他窗口调用此界面
    public void openLookLegionWindow()
    {
        // Handler for EVT_LEGIN_LOOK_LEGION and for isLook openings. It forces IsHaveLegion to
        // true so that tab 0 draws the main panel for the viewed legion, and marks the view as not
        // the player's own.
        IsHaveLegion = true;
        toggleLegion(0);
        IsReally = false;
    }

    /// <summary>
    /// Restores the real host-legion flag and asks the legion handle to recover with true, leaving
    /// look mode.
    /// </summary>
    public void closeLookLegionWindow()
    {
        IsHaveLegion = LegionCaster.HadHostLegionId();
        Player.instance.legionHandle.RecoveryLegion(true);
        IsReally = true;
    }

    //关闭窗口按钮(如果是在点击其他军团搜索出的军团就执行回退全局查看)
    public void returnBtn()
    {
        // Closes the window when it was opened for looking or when the player's own legion is
        // shown; otherwise it only leaves look mode.
        HelperUtils.hlpPlyCloseBtnSound();
        if (isLook)
        {
            UIManager.UIMCloseWindow(windowName);
        }
        else if (IsReally)       //判断如果不是搜索查看军团名字
        {
            UIManager.UIMCloseWindow(windowName);
        }
        else
        {
            closeLookLegionWindow();
        }

    }



    /// <summary>
    /// Hides every panel in panelList and turns the window mask off; callers that need the mask
    /// turn it back on afterwards.
    /// </summary>
    public void PanelToFalse()
    {
        for (int i = 0; i < panelList.Count; i++)
        {
            panelList[i].SetActive(false);
        }
        WindowMask.enabled = false;
    }

    /// <summary>
    /// Mask and close handler: it plays the tab sound, hides all panels and redraws the current
    /// tab.
    /// </summary>
    public void closePanel()
    {
        HelperUtils.playUISound("ui_table", null);
        PanelToFalse();
        toggleLegion(toggleTypeID);
    }
}
