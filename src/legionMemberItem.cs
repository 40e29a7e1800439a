/*
 * Drives one pooled row of a legion member list. itemRefresh hides the row for the "NULL" type, or
 * fills it from a LegionMember: rank number, name, VIP icon, flag, military rank, activity scores
 * and online colour. buttonRefreash compares the viewer's own job with the row member's job to
 * decide which of two action buttons show, their labels and the job value each will send. Btn1 and
 * Btn2 turn those stored values into server requests or confirmation dialogs. While the row is in
 * use, jobChange handles member-update events. On the local player's row, FixedUpdate tells
 * LegionMaxWindow whether the row lies outside the scroll viewport.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Carries what itemRefresh(object) needs: a type string, where "NULL" hides the row, the member
/// record, and optionally the scroll viewport and owning window used for the self-row visibility
/// check.
/// </summary>
public class LegionMemberItemData
{
    public string type;
    public LegionMember legmdata;
    public RectTransform trans;
    public LegionMaxWindow legionMaxWindow;

    /// <summary>
    /// jobChange builds one of these with only type and member; that is enough because the typed
    /// itemRefresh overload never reads trans or legionMaxWindow.
    /// </summary>
    public LegionMemberItemData(string type, LegionMember legmdata, RectTransform trans = null, LegionMaxWindow legionMaxWindow = null)
    {
        this.type = type;
        this.legmdata = legmdata;
        this.trans = trans;
        this.legionMaxWindow = legionMaxWindow;
    }
}

/// <summary>
/// Pooled through ObjectCache, so objEnable and objDisable bracket each use of an instance; Init
/// and Release add and remove the same listener that objEnable and objDisable manage.
/// </summary>
public class LegionMemberItem : ObjectCache, IPanelItem
{
    public Text legionM_IdTx;
    public Text legionM_NameTx;
    public Image legionM_flagImg;
    public Text legionM_scoreTx;
    public Text legionM_scoreTx2;
    public Image legionM_lightBgImg;
    public Image legionM_vipIconImg;
    public Text legionM_lvNameTx;
    public Image legionM_militaryImg;
    public Text legionM_jobTx;
    public Image jobBtnImg;
    public Image onlineImg;
    public Image splitlineImg;
    public Image scoreImg;
    public Sprite scorelegionspr;
    public Sprite scorespr;

    public GameObject jobBtnObj;
    public GameObject jobBtnObj2;
    public GameObject btn1Obj;
    public GameObject btn2Obj;
    public Text btn1ObjTx;
    public Text btn2ObjTx;
    public GameObject root;
    /// <summary>
    /// Member shown by this row; null until the first non-NULL refresh, and every self-row check
    /// tests it before use.
    /// </summary>
    private LegionMember legionMemberData = null;

    /// <summary>
    /// Type string from the last itemRefresh(object); jobChange reuses it when it rebuilds the data
    /// for a changed member.
    /// </summary>
    [HideInInspector]
    public string tmptype;

    /// <summary>
    /// Zero-based position parsed from the GameObject name after '&amp;'; it is shown one higher as
    /// the rank number.
    /// </summary>
    private int idx;
    /// <summary>
    /// Id of the shown member and target of every job-change and out request; objDisable resets it
    /// to 0.
    /// </summary>
    private long guid;
    /// <summary>
    /// World position at the last visibility check; itemRefresh sets it to zero, so the first
    /// FixedUpdate after a refresh rechecks unless the row sits within 0.2 units of the origin.
    /// </summary>
    private Vector3 lastPosition;
    /// <summary>
    /// Viewport rectangle that the row's screen point is tested against.
    /// </summary>
    private RectTransform scrollRectTrans;
    private LegionMaxWindow legionMaxWindow;

    string btnStr1;
    string btnStr2;

    /// <summary>
    /// Job value each button will send, set by SetBtn1Value and SetBtn2Value; for button 2, -1
    /// means a confirmed out request and -2 means a notice with no request.
    /// </summary>
    int btnJobValue1;
    int btnJobValue2;
    /// <summary>
    /// When btn1Cb is set, Btn1's LJT_SECONDHOST branch calls it instead of checking the
    /// second-host limit itself.
    /// </summary>
    Callback btn1Cb;
    Callback btn2Cb;

    /// <summary>
    /// Re-enabling the local player's row rechecks visibility at once instead of waiting for
    /// movement, but only once a refresh has supplied the member data and the window.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        if (Player.instance.user != null && legionMemberData != null && legionMaxWindow != null && legionMemberData.id == Player.instance.user.id)
        {
            checkRankPlayerRect();
        }
    }

    /// <summary>
    /// Resets the scale to one on each reuse and subscribes jobChange for as long as the row is in
    /// use.
    /// </summary>
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
        Messenger.AddListener<LegionMember>(GameEvents.EVT_CURLEGION_MEMBER_UPDATE.ToString(), jobChange);
    }

    /// <summary>
    /// Undoes objEnable: it clears guid, shows the background and root again so that a row hidden
    /// as NULL comes back visible on reuse, and unsubscribes jobChange.
    /// </summary>
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        guid = 0;
        itemRefresh_True();
        Messenger.RemoveListener<LegionMember>(GameEvents.EVT_CURLEGION_MEMBER_UPDATE.ToString(), jobChange);
    }
    public void Init()
    {
        Messenger.AddListener<LegionMember>(GameEvents.EVT_CURLEGION_MEMBER_UPDATE.ToString(), jobChange);
    }

    public void Release()
    {
        Messenger.RemoveListener<LegionMember>(GameEvents.EVT_CURLEGION_MEMBER_UPDATE.ToString(), jobChange);
    }

    /// <summary>
    /// Only the local player's row is tracked. The check runs when the row has moved more than 0.2
    /// world units since the last check, as during a scroll, so a list that stays still costs one
    /// distance computation per step.
    /// </summary>
    public void FixedUpdate()
    {
        if (legionMemberData != null && mTrans != null && Player.instance != null && Player.instance.user != null && legionMemberData.id == Player.instance.user.id)
        {
            float dis = Vector3.Distance(mTrans.position, lastPosition);

            if (dis > 0.2)
            {
                if (legionMaxWindow != null)
                {
                    // lastPosition advances only here, so the next check waits for a further 0.2
                    // units of movement.
                    lastPosition = mTrans.position;
                    checkRankPlayerRect();
                }
            }
        }
    }

    /// <summary>
    /// Projects the row's world position to screen space through the UI camera and tests that point
    /// against the scroll viewport; setSelfObjEnable receives true when the point lies outside the
    /// viewport and false when it lies inside.
    /// </summary>
    private void checkRankPlayerRect()
    {
        if (mTrans != null && UIRoot.instance != null)
        {
            Vector2 localPos = RectTransformUtility.WorldToScreenPoint(UIRoot.instance.UICamera, mTrans.position);
            bool isScrollContains = RectTransformUtility.RectangleContainsScreenPoint(scrollRectTrans, localPos, UIRoot.instance.UICamera);
            if (legionMaxWindow != null)
            {
                legionMaxWindow.setSelfObjEnable(!isScrollContains);
            }
        }
    }

    /// <summary>
    /// A placeholder row hides its own Image and its root child while the GameObject itself stays
    /// active.
    /// </summary>
    public void itemRefresh_NULL()
    {
        // Unity's overloaded comparison makes this false once the component has been destroyed, so
        // a late call does nothing.
        if (this != null)
        {
            var img = this.gameObject.GetComponent<Image>();
            if (img != null)
            {
                img.enabled = false;
            }
            root.SetActive(false);
        }
    }

    /// <summary>
    /// Reverses itemRefresh_NULL; objDisable calls it so that pooled rows return fully visible.
    /// </summary>
    public void itemRefresh_True()
    {
        if (this != null)
        {
            var img = this.gameObject.GetComponent<Image>();
            if (img != null)
            {
                img.enabled = true;
            }
            if (root != null)
            {
                root.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Entry point from the panel. It caches the viewport and window and resets lastPosition before
    /// branching, so even NULL rows replace the references left by an earlier use.
    /// </summary>
    public void itemRefresh(object value)
    {
        LegionMemberItemData data = (LegionMemberItemData)value;
        lastPosition = Vector3.zero;
        scrollRectTrans = data.trans;
        legionMaxWindow = data.legionMaxWindow;

        this.tmptype = data.type;
        switch (this.tmptype)
        {
            case "NULL":
                itemRefresh_NULL();
                break;
            default:
                // Calls the LegionMemberItemData overload, which the compiler picks as the more
                // specific match for data's static type; this is not a recursive call to the
                // object overload.
                this.itemRefresh(data);
                break;
        }
    }

    /// <summary>
    /// Fills every visible field from datas.legmdata and sets guid first, because buttonRefreash
    /// compares guid with the local user id. It never touches scrollRectTrans or legionMaxWindow.
    /// </summary>
    public void itemRefresh(LegionMemberItemData datas)
    {
        legionMemberData = datas.legmdata;
        guid = legionMemberData.id;
        itemRefresh_True();

        // Row names carry their index after '&': a name ending in "&4" gives idx 4 and shows "5".
        // A name without '&' leaves the earlier number on screen.
        string objName = transform.name;
        string[] str = objName.Split('&');
        if (str.Length > 1)
        {
            idx = int.Parse(str[1]);
            legionM_IdTx.text = (idx + 1).ToString();
        }
        #region vip icon

        if (legionMemberData.vip > 0)
        {
            this.legionM_vipIconImg.gameObject.SetActive(true);
            legionM_vipIconImg.sprite = HelperUtils.GetVipSmallIconSprite(legionMemberData.vip);
        }
        else
        {
            this.legionM_vipIconImg.gameObject.SetActive(false);
        }
        #endregion

        legionM_NameTx.text = legionMemberData.nickname;

        // The flag and the military icon stay hidden until their load callbacks assign a sprite;
        // each callback returns early if the Image has been destroyed in the meantime.
        legionM_flagImg.enabled = false;
        legionM_lvNameTx.text = string.Format("LV.{0}", legionMemberData.lv);

        TankUtils.tkuLoadFlag(legionMemberData.country, (arg1) =>
        {
            if (legionM_flagImg == null)
            {
                return;
            }
            legionM_flagImg.sprite = arg1;
            legionM_flagImg.enabled = true;
        });
        legionM_jobTx.text = Localization.Get(HelperUtils.SwitchJobTypeKey(legionMemberData.job));
        // The button layout depends on this member's job and on the viewer's job, so it is rebuilt
        // on every refresh.
        buttonRefreash(legionMemberData.job);

        // The military rank maps to an id and the id to an icon name, both through mltGetData;
        // that name is then loaded from the "icon_military" holder.
        string milNmaeID = DataAccessor.instance.mltGetData().MilitaryIdSelect(legionMemberData.militaryrank);
        string milIconName = DataAccessor.instance.mltGetData().MilitaryIconName(milNmaeID);
        legionM_militaryImg.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", milIconName, (arg1) =>
        {
            if (legionM_militaryImg == null)
            {
                return;
            }
            legionM_militaryImg.sprite = arg1;
            legionM_militaryImg.enabled = true;
        });
        legionM_scoreTx.text = legionMemberData.wactive.ToString();
        legionM_scoreTx2.text = legionMemberData.dactive.ToString();

        // The local player's row gets the highlight background and black text, and other rows get
        // white text. Both branches set every colour because pooled rows keep the values from
        // their last use.
        if (legionMemberData.id == Player.instance.user.id)
        {
            legionM_lightBgImg.enabled = true;
            legionM_NameTx.color = Color.black;
            legionM_IdTx.color = Color.black;
            legionM_scoreTx.color = Color.black;
            legionM_scoreTx2.color = Color.black;
            legionM_jobTx.color = Color.black;
            splitlineImg.color = Color.black;
        }
        else
        {
            legionM_lightBgImg.enabled = false;
            legionM_NameTx.color = Color.white;
            legionM_IdTx.color = Color.white;
            legionM_scoreTx.color = Color.white;
            legionM_scoreTx2.color = Color.white;
            legionM_jobTx.color = Color.white;
            splitlineImg.color = Color.white;
        }

        // A state of 0 shows grey, 1 shows green and any other value shows red.
        if (legionMemberData.state == 0)
        {
            onlineImg.color = Color.gray;
        }
        else if (legionMemberData.state == 1)
        {
            onlineImg.color = Color.green;
        }
        else
        {
            onlineImg.color = Color.red;
        }
    }

    /// <summary>
    /// Decides the buttons from two inputs: the viewer's job in the current legion (hostlegionJob)
    /// and the row member's job. Button 1 raises the member's job and button 2 lowers it or removes
    /// the member. A promotion is offered only while the target job has room: secretaries below
    /// maxSecretary, second hosts below maxAdjutant, both read from the config for the current
    /// legion level. jobBtnObj is shown first and hidden again by the branches that offer nothing.
    /// </summary>
    public void buttonRefreash(int job)
    {
        int hLegLv = Player.instance.legionHandle.GetCurLeginLv();

        int curSecretaryCount = Player.instance.legionHandle.curSecretaryCount();
        int curSecondHostCount = Player.instance.legionHandle.curSecondHostCount();
        int maxScrtaryCount = DataAccessor.instance.configLegionData().GetLegionInfo(hLegLv).maxSecretary;
        int maxAdjutantCount = DataAccessor.instance.configLegionData().GetLegionInfo(hLegLv).maxAdjutant;

        string btnstr;

        if (jobBtnObj != null)
        {
            jobBtnObj.SetActive(true);
        }

        // Buttons are built only when LegionCaster.IsHostLegion accepts the current legion id;
        // otherwise the job-menu toggle is hidden.
        if (LegionCaster.IsHostLegion(Player.instance.legionHandle.GetCurLegionId()))
        {
            int hlegJob = Player.instance.legionHandle.hostlegionJob;
            // On the viewer's own row only the out button appears. A host gets -2, which Btn2
            // turns into a notice, unless the member list holds exactly one entry; everyone else,
            // including a host who is the only member, gets -1, a confirmed out request.
            if (Player.instance.user.id == guid)
            {
                if (hlegJob == (int)LegJobType.LJT_HOST && Player.instance.legionHandle.GetLegionMemberList().Count != 1)
                {
                    btnstr = Localization.Get("ui_button_legion_out");
                    SetBtn1Value(false);
                    SetBtn2Value(true, btnstr, -2);
                }
                else
                {
                    btnstr = Localization.Get("ui_button_legion_out");
                    SetBtn1Value(false);
                    SetBtn2Value(true, btnstr, -1);
                }
            }
            else
            {
                // Viewers whose job is LJT_NONE, LJT_SIGNIN or LJT_SECRETARY get no buttons on
                // other members' rows.
                switch (hlegJob)
                {
                    case (int)LegJobType.LJT_NONE:
                        if (jobBtnObj != null)
                        {
                            jobBtnObj.SetActive(false);
                        }
                        break;
                    case (int)LegJobType.LJT_SIGNIN:
                        if (jobBtnObj != null)
                        {
                            jobBtnObj.SetActive(false);
                        }
                        break;
                    case (int)LegJobType.LJT_SECRETARY:
                        if (jobBtnObj != null)
                        {
                            jobBtnObj.SetActive(false);
                        }
                        break;
                    // A second host can raise LJT_NONE rows to LJT_SIGNIN or remove them (-1),
                    // raise LJT_SIGNIN rows to LJT_SECRETARY while slots remain, and lower
                    // secretaries. It gets no buttons on LJT_HOST or LJT_SECONDHOST rows.
                    case (int)LegJobType.LJT_SECONDHOST:
                        switch (job)
                        {
                            case (int)LegJobType.LJT_NONE:
                                btnstr = Localization.Get("ui_button_job_increase");
                                SetBtn1Value(true, btnstr, (int)LegJobType.LJT_SIGNIN);
                                btnstr = Localization.Get("ui_button_job_kickout");
                                SetBtn2Value(true, btnstr, -1);

                                break;
                            case (int)LegJobType.LJT_SIGNIN:
                                // With 2 of 3 secretary slots used, an LJT_SIGNIN row gets
                                // "increase" to LJT_SECRETARY and "decrease" to LJT_NONE; at 3 of
                                // 3, button 1 is hidden and only the decrease remains.
                                if (curSecretaryCount < maxScrtaryCount)
                                {
                                    btnstr = Localization.Get("ui_button_job_increase");
                                    SetBtn1Value(true, btnstr, (int)LegJobType.LJT_SECRETARY);
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_NONE);
                                }
                                else
                                {
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn1Value(false);
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_NONE);
                                }

                                break;
                            case (int)LegJobType.LJT_SECRETARY:
                                btnstr = Localization.Get("ui_button_job_decrease");
                                SetBtn1Value(false);
                                SetBtn2Value(true, btnstr, (int)LegJobType.LJT_SIGNIN);

                                break;
                            case (int)LegJobType.LJT_HOST:
                                if (jobBtnObj != null)
                                {
                                    jobBtnObj.SetActive(false);
                                }
                                break;
                            case (int)LegJobType.LJT_SECONDHOST:
                                if (jobBtnObj != null)
                                {
                                    jobBtnObj.SetActive(false);
                                }
                                break;
                        }
                        break;
                    // The host gets the same options as a second host, plus promotion to
                    // LJT_SECONDHOST and handing over LJT_HOST.
                    case (int)LegJobType.LJT_HOST:
                        switch (job)
                        {
                            case (int)LegJobType.LJT_NONE:
                                btnstr = Localization.Get("ui_button_job_increase");
                                SetBtn1Value(true, btnstr, (int)LegJobType.LJT_SIGNIN);
                                btnstr = Localization.Get("ui_button_job_kickout");
                                SetBtn2Value(true, btnstr, -1);
                                break;
                            case (int)LegJobType.LJT_SIGNIN:
                                // Promotion to secretary comes first. When secretary slots are
                                // full but second-host slots are free, an LJT_SIGNIN row is
                                // offered LJT_SECONDHOST directly, and when both are full it is
                                // offered only the decrease.
                                if (curSecretaryCount < maxScrtaryCount)
                                {
                                    btnstr = Localization.Get("ui_button_job_increase");
                                    SetBtn1Value(true, btnstr, (int)LegJobType.LJT_SECRETARY);
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_NONE);
                                }
                                else if (curSecondHostCount < maxAdjutantCount)
                                {
                                    // If the level has any secretary slots, the jump straight to
                                    // second host goes through a confirmation dialog stored as
                                    // btn1Cb; with zero slots it is requested without one.
                                    if (maxScrtaryCount != 0)
                                    {
                                        var msg = string.Format(Localization.Get("ui_legion_change_job"));
                                        SetBtn1Value(true, Localization.Get("ui_button_job_increase"), (int)LegJobType.LJT_SECONDHOST, () =>
                                        {
                                            UIManager.UIMShowInformWindow(msg, Localization.Get("ui_makesure"), () =>
                                            {
                                                // The lambda reads the btnJobValue1 field when the
                                                // user confirms, not when the callback is built.
                                                Player.instance.legionHandle.sevLegionJobChangeRequest(guid, btnJobValue1);
                                            });
                                        });
                                    }
                                    else
                                    {
                                        SetBtn1Value(true, Localization.Get("ui_button_job_increase"), (int)LegJobType.LJT_SECONDHOST);
                                    }
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_NONE);
                                }
                                else
                                {
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn1Value(false);
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_NONE);
                                }

                                break;
                            case (int)LegJobType.LJT_SECRETARY:
                                // A secretary can rise to second host only while maxAdjutant is
                                // not reached; lowering always goes to LJT_SIGNIN.
                                if (curSecondHostCount < maxAdjutantCount)
                                {
                                    btnstr = Localization.Get("ui_button_job_increase");
                                    SetBtn1Value(true, btnstr, (int)LegJobType.LJT_SECONDHOST);
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_SIGNIN);
                                }
                                else
                                {
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn1Value(false);
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_SIGNIN);
                                }
                                break;
                            case (int)LegJobType.LJT_SECONDHOST:
                                // Raising a second host offers LJT_HOST, which Btn1 confirms
                                // first. Lowering goes to LJT_SECRETARY if a secretary slot is
                                // free and to LJT_SIGNIN otherwise.
                                btnstr = Localization.Get("ui_button_job_increase");
                                SetBtn1Value(true, btnstr, (int)LegJobType.LJT_HOST);
                                if (curSecretaryCount < maxScrtaryCount)
                                {
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_SECRETARY);
                                }
                                else
                                {
                                    btnstr = Localization.Get("ui_button_job_decrease");
                                    SetBtn2Value(true, btnstr, (int)LegJobType.LJT_SIGNIN);
                                }
                                break;
                        }
                        break;
                }
            }
        }
        else
        {
            // Outside the host legion no job actions are offered on any row.
            if (jobBtnObj != null)
            {
                jobBtnObj.SetActive(false);
            }
        }
    }

    //职位改变
    public void SetBtn1Value(bool isActive, string textContent = null, int operValue = 0, Callback cb = null)
    {
        // Hiding a button leaves its earlier text, value and callback as they were; they are
        // overwritten only when isActive is true, and then a missing cb clears btn1Cb.
        btn1Obj.SetActive(isActive);
        if (isActive)
        {
            btn1ObjTx.text = textContent;
            btnJobValue1 = operValue;
            btn1Cb = cb;
        }
    }

    public void SetBtn2Value(bool isActive, string textContent = null, int operValue = 0, Callback cb = null)
    {
        // Same contract as SetBtn1Value; btnJobValue2 may be negative, and Btn2 treats that as a
        // removal or a notice instead of a job.
        btn2Obj.SetActive(isActive);
        if (isActive)
        {
            btn2ObjTx.text = textContent;
            btnJobValue2 = operValue;
            btn2Cb = cb;
        }
    }

    /// <summary>
    /// Closes the job menu, then acts on btnJobValue1. LJT_HOST always asks for confirmation,
    /// naming the member. LJT_SECONDHOST and LJT_SECRETARY recheck the slot limit when clicked and
    /// pop up a message when full. Any other value is requested directly.
    /// </summary>
    public void Btn1()
    {

        HelperUtils.hlpPlyButtonSound();
        closeJobBtn();
        int hLegLv = Player.instance.legionHandle.GetCurLeginLv();
        if (btnJobValue1 == (int)LegJobType.LJT_HOST)
        {
            var msg = string.Format(Localization.Get("ui_legion_changejob_host"), legionMemberData.nickname);
            UIManager.UIMShowInformWindow(msg, Localization.Get("ui_makesure"), () =>
            {
                Player.instance.legionHandle.sevLegionJobChangeRequest(guid, btnJobValue1);
            });
        }
        else if (btnJobValue1 == (int)LegJobType.LJT_SECONDHOST)
        {
            // When buttonRefreash stored a confirmation callback, that callback replaces the limit
            // check here.
            if (btn1Cb == null)
            {
                int curSecondHostCount = Player.instance.legionHandle.curSecondHostCount();
                int maxAdjutantCount = DataAccessor.instance.configLegionData().GetLegionInfo(hLegLv).maxAdjutant;
                if (curSecondHostCount < maxAdjutantCount)
                {
                    Player.instance.legionHandle.sevLegionJobChangeRequest(guid, btnJobValue1);
                }
                else
                {
                    Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_secondhost_max"));
                }
            }
            else
            {
                btn1Cb();
            }
        }
        else if (btnJobValue1 == (int)LegJobType.LJT_SECRETARY)
        {
            // The count and the limit are read again here rather than taken from buttonRefreash,
            // so the check uses the counts at click time.
            int curSecretaryCount = Player.instance.legionHandle.curSecretaryCount();
            int maxScrtaryCount = DataAccessor.instance.configLegionData().GetLegionInfo(hLegLv).maxSecretary;
            if (curSecretaryCount < maxScrtaryCount)
            {
                Player.instance.legionHandle.sevLegionJobChangeRequest(guid, btnJobValue1);
            }
            else
            {
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_legion_secretary_max"));
            }
        }
        else
        {
            Player.instance.legionHandle.sevLegionJobChangeRequest(guid, btnJobValue1);
        }

    }

    /// <summary>
    /// A non-negative value is a direct job-change request. -1 asks for confirmation and then sends
    /// an out request, worded by whether guid is the local player. -2 shows only the
    /// ui_legion_host_notout notice.
    /// </summary>
    public void Btn2()
    {
        HelperUtils.hlpPlyButtonSound();
        closeJobBtn();

        if (btnJobValue2 >= 0)
        {
            Player.instance.legionHandle.sevLegionJobChangeRequest(guid, btnJobValue2);
        }
        else if (btnJobValue2 == -1)
        {
            string msg = Localization.Get("ui_legion_decide_out");
            if (guid != Player.instance.user.id)
            {
                msg = Localization.Get("ui_legion_decide_other_out");
            }
            UIManager.UIMShowInformWindow(msg, Localization.Get("ui_makesure"), () =>
            {
                Player.instance.legionHandle.sevLegionOutRequest(guid);
            });
        }
        else if (btnJobValue2 == -2)
        {
            string msg = Localization.Get("ui_legion_host_notout");
            UIManager.UIMShowInformWindow(msg, Localization.Get("ui_makesure"), null, true, false);
        }
    }

    /// <summary>
    /// Whether jobBtnObj2 is open; openJobBtn uses it to toggle.
    /// </summary>
    bool isOpen = false;
    /// <summary>
    /// Opening adds an EventTrigger to the shared childCanvasObj so that any pointer-down on it
    /// calls closeJobBtn; the object is activated only after the trigger is wired.
    /// </summary>
    public void openJobBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!isOpen)
        {
            jobBtnObj2.SetActive(true);
            isOpen = true;

            GameObject go = UIRoot.instance.childCanvasObj;

            EventTrigger eventT = go.AddComponent<EventTrigger>();
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerDown;
            entry.callback.AddListener((arg0) =>
            {
                closeJobBtn();
            });

            // A fresh list gives the new trigger exactly one entry.
            eventT.triggers = new List<EventTrigger.Entry>();
            eventT.triggers.Add(entry);
            go.SetActive(true);
        }
        else
        {
            closeJobBtn();
        }
    }

    /// <summary>
    /// Passes guid and the cached nickname to sevWatchUserRequest; it dereferences
    /// legionMemberData, so it needs an earlier non-NULL refresh.
    /// </summary>
    public void visitLegMember()
    {
        Player.instance.socHandle.sevWatchUserRequest(guid, legionMemberData.nickname, true);
    }

    /// <summary>
    /// Reverses openJobBtn by removing the trigger and deactivating the shared object; Btn1 and
    /// Btn2 also call it first, so acting on a choice closes the menu.
    /// </summary>
    public void closeJobBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        jobBtnObj2.SetActive(false);
        isOpen = false;

        GameObject go = UIRoot.instance.childCanvasObj;
        EventTrigger eventT = go.GetComponent<EventTrigger>();
        if (eventT != null)
        {
            // Destroy takes effect at the end of the frame, so the component remains on the object
            // until then.
            Destroy(eventT);
        }
        go.SetActive(false);
    }

    /// <summary>
    /// Every active row receives each member update. The row whose guid matches redraws fully with
    /// the new record and its stored type. Every other row rebuilds only its buttons, whose slot
    /// counts and viewer job are read afresh.
    /// </summary>
    public void jobChange(LegionMember leg)
    {
        if (leg.id == guid)
        {
            LegionMemberItemData data = new LegionMemberItemData(this.tmptype, leg);
            this.itemRefresh(data);
        }
        else
        {
            if (legionMemberData != null)
                buttonRefreash(legionMemberData.job);
        }
    }
}
