/*
 * Shows the end-of-battle results screen and animates the player's gains, step by step. open reads
 * the pre-battle experience, level, MVP and rank values passed in, finds the local player's
 * RoomUser, and then shows either the record page or the per-mode result page. The record page
 * runs a coroutine chain that is driven by the isContinue, canLvUp and close flags: an optional
 * military promotion panel, experience-ring fills for each level gained, an optional level-up
 * reward panel, and then startDataAni, which counts up rewards and reveals the stat rows one by
 * one. The quit buttons write IsGoGar, release the model camera and leave the room.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class FightingResultWindow : Window {

    public RawImage modelImg;

    public GameObject resultObj;
    public GameObject recordObj;

    public string curPlayMode;
    /// <summary>
    /// Experience and level from before the battle, taken from the data passed to open; the
    /// level-up loop compares them with the member's values from after the battle.
    /// </summary>
    private long curExp;
    private long curLv;
    /// <summary>
    /// Starts as the MVP id passed to open; RefreshRankOtherTeam replaces it when the other team's
    /// top contributor beats mvpIdContribute.
    /// </summary>
    private long mvpUserID = 0L;
    private int aceIdKill;
    private float mvpIdContribute = 0f;
    private long aceUserID = 0L;
    private UnityEngine.UI.Image tmpMvp;
    private UnityEngine.UI.Image tmpAce;
    private int curteamscore = 0;
    private int selftotalDps = 0;

    /// <summary>
    /// failColor and grayColor hold the same grey; draws use victoryColor or plain white, not
    /// failColor.
    /// </summary>
    private Color32 victoryColor = Color.white;
    private Color32 failColor = new Color32(0x90,0x90,0x90,0xff);
    private Color32 redColor = new Color32(0xE9,0x24,0x41,0xff);
    private Color32 greenColor = new Color32(0x00,0xAF,0x43,0xff);
    private Color32 yellowColor = new Color32(0xFA,0xED,0x6D,0xff);
    private Color32 grayColor = new Color32(0x90,0x90,0x90,0xff);

    private List<string> rewardList;
    /// <summary>
    /// Rewards copied from the local player's RoomReward in _continueButton, with fields the server
    /// left unset forced to 0; a null reward zeroes all of them.
    /// </summary>
    private float rewardCoin = 0f;
    private float rewardExp = 0f;
    private float rewardDD = 0f;
    private float rewardLeSc = 0f;
    private float rewardScore = 0f;
    private float rewardOil = 0f;
    private bool isQuestComplete = false;

    public Text victorydefeatTx;
    public Text victorydefeatTx2;
    public Image victorydefeatImg;
    public Text resultmodeTx;
    public Text playerTeam;
    public Text enemyTeam;

    public Transform rankResultRoot;
    public GameObject rankRootObj;
    public Transform rankResultRoot3;
    public Transform rankResultRoot4;
    public ItemPanel content1;
    public ItemPanel content2;

    public MutiCircleSlider expSircleSlider;

    public TextSP coinTx;
    public TextSP ddTx;
    public TextSP LegionScoreTx;
    public TextSP gettedExpTx;
    public TextSP getRankScoreTx2;
    public TextSP curRankScoreTx;
    public TextSP curExpScoreTx;
    public TextSP lvTx;

    public Image coinImage;
    public Image ddImage;
    public Image legionImage;
    public Image expImage;
    public Image getRankScoreImg2;
    public Image lvRankImg;
    public GameObject boxObj;

    public GameObject continueSelectObj;

    public GameObject content1Obj;
    public GameObject content2Obj;

    private List<com.yd.server.app.crazytank.protocol.RoomUser> self_data;
    private List<com.yd.server.app.crazytank.protocol.RoomUser> other_datas;
    private List<com.yd.server.app.crazytank.protocol.RoomUser> all_datas;
    /// <summary>
    /// Starts as an empty RoomUser, so the stat and reward reads still have an object if the player
    /// is not found in the room list; _continueButton later replaces it with the member from
    /// rmGetMember.
    /// </summary>
    private RoomUser selfdata_ = new RoomUser();

    private long curMaxLvexp;
    /// <summary>
    /// Experience needed for the level the loop is on; after the loop, both fields hold the need of
    /// the last level reached, which Invoke_Particle and getexpAni use as the denominator.
    /// </summary>
    private long nextMaxLvexp;
    private long lastMaxLvexp;

    //unchanged data
    private int hitrate; 
    private int killingMax;
    private int criticalCount;
    private int assistCount;

    /// <summary>
    /// Experience carried into the new level after a level-up; set on the last loop pass and drawn
    /// by Invoke_Particle.
    /// </summary>
    private long addexp;
    private long upRank;
    private bool closeRankPart = false;
    private bool closeMilitaryPart = false;

    private bool isTeamBattle = false;

    public Camera modelCamera;
    public UIAvatar modelAvatar;

    /// <summary>
    /// Returning true reports the cancel trigger as handled, so the window runs no cancel action of
    /// its own.
    /// </summary>
    public override bool onCancelTriggerFunc()
    {
        return true;
    }

    public GameObject lvLockObj;
    public ItemPanel lvrewardItp;
 
    public GameObject uilvupeffectObj;
    public GameObject uilvupeffectObj2;

    public ResultDataItem[] rditms;

    public Text  continueTx;

    public bool isLvUp = false;

    public GameObject victoryPart;

    public GameObject continueObj;
    public GameObject lvLockcontinueObj;

    /// <summary>
    /// Guard so the record-page coroutine chain starts only once per window, even if continueButton
    /// is called again.
    /// </summary>
    private bool isContinue = false;

    public GameObject militaryObj;
    public Text   militaryName;
    public Image  militaryIcon;

    private TweenVector3 positionTw ;
    private TweenVector3 scaleTw;

    private bool isRankLvupFinished;


    public Transform expCenterTarget;
    public Transform rankLvupFinishedTarget;





    /// <summary>
    /// Tween runners for the rank-up badge; Init(this) in onPlayRankLvupMove must run before
    /// StartTween.
    /// </summary>
    private MTweenRunner<TweenVector3> rankLvupPosAnimation = new MTweenRunner<TweenVector3>();
    private MTweenRunner<TweenVector3> rankLvupScaleAnimation = new MTweenRunner<TweenVector3>();

    public Text lvTitleTx;
    public GameObject shareBtnObj;
    public GameObject resultGarBtnObj;

    public GameObject totalObj;
    public GameObject scoreObj;

    public Text victoryTx;
    public Image victoryIcon;

    public Slider rankScoreSldier;
    public Slider rankScoreSldier2;
    public Image expImg;

    public ImageSP expImg1;
    public ImageSP expImg2;
    public TextSP rankName;
    public TextSP getRankScoreTx;

    public GameObject homeBtnGroupObj;

    

    /// <summary>
    /// Reads curExp, mvpId, lv, teamscore and upRank from the BattlePanelToResultData that its
    /// openers give as windowParams["data"] (the window opens under the name BattleResultWindow).
    /// </summary>
    public override void open(IDictionary windowParams)
    {
        // base.open must run first so the window is set up before any field or child object is
        // used.
        base.open(windowParams);

        ZalrizoManager.ActivateOffersUI(true);
        // The cast throws if "data" is missing or holds another type; every opener must pass a
        // BattlePanelToResultData.
        BattlePanelToResultData data = (BattlePanelToResultData)windowParams["data"];
        curExp = data.curexp;
        mvpUserID = data.mvpid;
        curLv = data.lv;
        curteamscore = data.teamscore;
        upRank = data.upRank;
        // curPlayMode selects the branch in Page2Refresh and decides whether resultDataAni may
        // show WinRewardWindow.
        curPlayMode = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
        List<RoomUser> datas = Player.instance.roomHandle.RumGetPopUser(0,true);
        // Must run before ToggleTab, since the record page reads selfdata_ straight away.
        this.getSelfData(datas);
        // Only room type "TEAM" counts as a team battle; this switches the screen from the
        // experience ring to rank-score display.
        isTeamBattle = (DataAccessor.instance.roomGetData().GetRoomInfo(Player.instance.roomHandle.roomno).RoomType == "TEAM");
        //record
        if (isTur)
        {
            ToggleTab("Page1");

        }
        else
        {
            ToggleTab("Page2");
        }
    }

    public void Page2Refresh()
    {
        // Scene info supplies the first capture point, whose mod gives the score limit for the
        // capture percentages.
        SceneInfo sceneInfo = DataAccessor.instance.sceGetData().dtsGetInfo(Player.instance.roomHandle.sceneId);
        // The current badge position is kept so each branch can set only the y value to -60 and
        // leave x unchanged.
        Vector2 prevPos2 = ((RectTransform)victorydefeatImg.transform).anchoredPosition;
        string sceName = DataAccessor.instance.sceGetData().dtsGetInfo(Player.instance.roomHandle.sceneId).name;
        string roomName = DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno);

        // Mode names not listed below leave the result page as it was; FREE_ROB_BATLE hides the
        // badge and uses the second text.
        switch (curPlayMode)
        {
            case "TEAM_CAPTURE_BATLE":

                long myteamId = Player.instance.roomHandle.RumGetPlayerTeamId();
                
                // Each capture point keeps blue and red scores, and the team totals are their
                // sums; for example, blue 30 and 20 with red 25 and 15 give blue 50 and red 40.
                List<RoomCapture> capturesx = (Player.instance.roomHandle.roomTeamCaptureBattle.capture);
                int capturenum = capturesx.Count;
                int bscore = 0;
                int rscore = 0;
                
                for(int cpx = 0; cpx < capturenum; ++cpx)
                {
                    bscore += capturesx[cpx].bluescore;
                    rscore += capturesx[cpx].redscore;
                }

                // Team id 1 owns the red total; id 2 makes red the other side's score. With the
                // totals above, team 1 scores 40 against 50 and loses.
                int curSelfScore = myteamId == 1 ? rscore : bscore;
                int curOtherScore = myteamId == 2 ? rscore : bscore;
                               
                ((RectTransform)victorydefeatImg.transform).anchoredPosition = new Vector2(prevPos2.x, -60f);
                victorydefeatImg.enabled = true;
                victorydefeatTx.color = Color.black;
                if (curSelfScore > curOtherScore)
                {
                    victorydefeatTx.text = Localization.Get("ui_success",false);
                    victorydefeatImg.color = victoryColor;
                }
                else if (curSelfScore < curOtherScore)
                {
                    victorydefeatTx.text = Localization.Get("ui_fail",false);
                    victorydefeatImg.color = failColor;
                }
                else
                {
                    victorydefeatTx.text = Localization.Get("ui_draw",false);
                    victorydefeatImg.color = Color.white;
                }

                DataCapture dataCap = DataAccessor.instance.getData<DataCapture>("capture");
                float limitScore = dataCap.getModInfo(sceneInfo.capturepoints[0].Key).scorelimit;
                // Shown as a whole-number percentage of the first capture point's score limit,
                // capped at 100 per cent; a limit of 100 with a score of 40 shows about 40%.
                playerTeam.text = string.Format("{0:P0}", Mathf.Min(1,curSelfScore*1f/limitScore));
                enemyTeam.text = string.Format("{0:P0}", Mathf.Min(1, curOtherScore*1f / limitScore));

                resultmodeTx.text = string.Format("{0}-{1}", Localization.Get(roomName),Localization.Get(sceName));
                rankRootObj.SetActive(true);
                StartCoroutine(RefreshRankTeamResult());
                break;
            case "TEAM_BATLE":
                // The "legionteamfreebattle" room decides the result by winTeam (0 draw, 1 win,
                // any other value loss) rather than by comparing usScore and themScore.
                if (!Player.instance.roomHandle.roomno.Equals("legionteamfreebattle"))
                {
                    victorydefeatTx.color = Color.black;
                    ((RectTransform)victorydefeatImg.transform).anchoredPosition = new Vector2(prevPos2.x, -60f);
                    victorydefeatImg.enabled = true;
                    if (Player.instance.roomHandle.usScore > Player.instance.roomHandle.themScore)
                    {
                        victorydefeatTx.text = Localization.Get("ui_success",false);
                        victorydefeatImg.color = victoryColor;
                    }
                    else if (Player.instance.roomHandle.usScore < Player.instance.roomHandle.themScore)
                    {
                        victorydefeatTx.text = Localization.Get("ui_fail",false);
                        victorydefeatImg.color = failColor;
                    }
                    else
                    {
                        victorydefeatTx.text = Localization.Get("ui_draw",false);
                        victorydefeatImg.color = Color.white;
                    }
                }
                else
                {
                    long winTeamLeg = Player.instance.roomHandle.winTeam;
                    victorydefeatImg.enabled = true;
                    ((RectTransform)victorydefeatImg.transform).anchoredPosition = new Vector2(prevPos2.x, -60f);
                    if (winTeamLeg == 0)
                    {
                        victorydefeatTx.text = Localization.Get("ui_draw",false);
                        victorydefeatImg.color = Color.white;
                    }
                    else if (winTeamLeg == 1)
                    {
                        victorydefeatTx.text = Localization.Get("ui_success",false);
                        victorydefeatImg.color = victoryColor;
                    }
                    else
                    {
                        victorydefeatTx.text = Localization.Get("ui_fail",false);
                        victorydefeatImg.color = failColor;
                    }
                }
                playerTeam.text = Player.instance.roomHandle.usScore.ToString();
                enemyTeam.text = Player.instance.roomHandle.themScore.ToString();
                resultmodeTx.text = string.Format("{0}-{1}", Localization.Get(roomName), Localization.Get(sceName));
                rankRootObj.SetActive(true);
                StartCoroutine(RefreshRankTeamResult());

                break;
            case "FREE_ROB_BATLE":
                victorydefeatTx.enabled = false;
                victorydefeatTx2.enabled = true;
                victorydefeatImg.enabled = false;
                victorydefeatTx2.color = Color.white;
                victorydefeatTx2.text = Localization.Get("ui_battle_type_rob",false);
                // The rob mode uses its own result panel under rankResultRoot instead of the two
                // team rank lists.
                FreePickResultWindow fpw = FreePickResultWindow.loadWindow(rankResultRoot, "result");
                fpw.refreshResult(-1,false, 0);
                Transform frs = fpw.itemPanel.transform.parent.parent.transform;
                ((RectTransform)frs).offsetMax = new Vector2(0f, -20f);
                break;
            case "FREE_BATLE":
                long winTeam = Player.instance.roomHandle.winTeam;
                victorydefeatImg.enabled = true;
                ((RectTransform)victorydefeatImg.transform).anchoredPosition = new Vector2(prevPos2.x, -60f);

                rankRootObj.SetActive(true);
                // The free mode fills both lists with refreshResult(-1, true, …) and sets the
                // badge text only after a frame, from curTmpVictory.
                StartCoroutine(RefreshRankTeamResult2());

                break;
            case "PK_FREE_BATLE":
                int curSelfScore5f = Player.instance.roomHandle.usScore;
                int curOtherScore5f = Player.instance.roomHandle.themScore;
                victorydefeatImg.enabled = true;
                ((RectTransform)victorydefeatImg.transform).anchoredPosition = new Vector2(prevPos2.x, -60f);
                victorydefeatTx.color = Color.black;
                // When the pop list holds exactly one user, the player is shown as winner whatever
                // the scores are.
                if (Player.instance.roomHandle.RumGetPopUser(0, true).Count != 1)
                {
                    if (curSelfScore5f > curOtherScore5f)
                    {
                        victorydefeatTx.text = Localization.Get("ui_success",false);
                        victorydefeatImg.color = victoryColor;
                    }
                    else if (curSelfScore5f < curOtherScore5f)
                    {
                        victorydefeatTx.text = Localization.Get("ui_fail",false);
                        victorydefeatImg.color = failColor;
                    }
                    else
                    {
                        victorydefeatTx.text = Localization.Get("ui_draw",false);
                        victorydefeatImg.color = Color.white;
                    }
                }
                else
                {
                    victorydefeatTx.text = Localization.Get("ui_success",false);
                    victorydefeatImg.color = victoryColor;
                }

                playerTeam.text = Player.instance.roomHandle.usScore.ToString();
                enemyTeam.text = Player.instance.roomHandle.themScore.ToString();
                resultmodeTx.text = string.Format("{0}-{1}", Localization.Get(roomName),Localization.Get(sceName));
                rankRootObj.SetActive(true);
                StartCoroutine(RefreshRankTeamResult());
                break;
        }
    }


    /// <summary>
    /// Fills the two side-by-side rank lists; the first argument to refreshResult picks 0 for the
    /// left list and 1 for the right. All the work happens before the yield, so it is done during
    /// the StartCoroutine call.
    /// </summary>
    private IEnumerator RefreshRankTeamResult()
    {
        CommonRankResultWindow crrw = CommonRankResultWindow.loadWindow(rankResultRoot3, "result");
        Transform ts0crrw = crrw.transform;
        ((RectTransform)ts0crrw).offsetMax = new Vector2(-5f, -5f);
        ((RectTransform)ts0crrw).offsetMin = new Vector2(5f, 0f);

        Transform ts = crrw.itemPanel.gameObject.transform.parent.gameObject.transform;
        ((RectTransform)ts).offsetMax = new Vector2(-7f, -50f);
        ((RectTransform)ts).offsetMin = new Vector2(7f, 0f);

        // The split line is hidden only on the left list.
        crrw.spliteLineImg.enabled = false;

        crrw.refreshResult(0, false, 0);

        CommonRankResultWindow crrw2 = CommonRankResultWindow.loadWindow(rankResultRoot4, "result");
        Transform ts0crrw2 = crrw2.transform;
        ((RectTransform)ts0crrw2).offsetMax = new Vector2(-5f, -5f);
        ((RectTransform)ts0crrw2).offsetMin = new Vector2(5f, 0f);

        Transform ts2 = crrw2.itemPanel.gameObject.transform.parent.gameObject.transform;
        ((RectTransform)ts2).offsetMax = new Vector2(-7f, -50f);
        ((RectTransform)ts2).offsetMin = new Vector2(7f, 0f);

        crrw2.refreshResult(1, false, 0);

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Same layout as RefreshRankTeamResult but with refreshResult(-1, true, 0/1); after one frame
    /// it sets the badge from curTmpVictory. States other than victory or failure leave the badge
    /// text as it was.
    /// </summary>
    private IEnumerator RefreshRankTeamResult2()
    {
        CommonRankResultWindow crrw = CommonRankResultWindow.loadWindow(rankResultRoot3, "result");
        Transform ts0crrw = crrw.transform;
        ((RectTransform)ts0crrw).offsetMax = new Vector2(-5f, -5f);
        ((RectTransform)ts0crrw).offsetMin = new Vector2(5f, 0f);

        Transform ts = crrw.itemPanel.gameObject.transform.parent.gameObject.transform;
        ((RectTransform)ts).offsetMax = new Vector2(-7f, -50f);
        ((RectTransform)ts).offsetMin = new Vector2(7f, 0f);

        crrw.spliteLineImg.enabled = false;

        crrw.refreshResult(-1, true, 0);

        CommonRankResultWindow crrw2 = CommonRankResultWindow.loadWindow(rankResultRoot4, "result");
        Transform ts0crrw2 = crrw2.transform;
        ((RectTransform)ts0crrw2).offsetMax = new Vector2(-5f, -5f);
        ((RectTransform)ts0crrw2).offsetMin = new Vector2(5f, 0f);

        Transform ts2 = crrw2.itemPanel.gameObject.transform.parent.gameObject.transform;
        ((RectTransform)ts2).offsetMax = new Vector2(-7f, -50f);
        ((RectTransform)ts2).offsetMin = new Vector2(7f, 0f);

        crrw2.refreshResult(-1, true, 1);

        yield return new WaitForEndOfFrame();

        switch (Player.instance.roomHandle.curTmpVictory) {
            case RoomCaster.VictoryState.VS_VICTORY:
                victorydefeatTx.text = Localization.Get("ui_success");
                victorydefeatImg.color = victoryColor;
                break;

            case RoomCaster.VictoryState.VS_FAILED:
                victorydefeatTx.text = Localization.Get("ui_fail");
                victorydefeatImg.color = failColor;
                break;
        }
    }

    /// <summary>
    /// Builds the other team's list in content2, with the MVP and ace marks on the matching rows.
    /// </summary>
    private IEnumerator RefreshRankOtherTeam()
    {
        // Waiting for the end of the frame lets the layout size content1Obj before its height is
        // read.
        yield return new WaitForEndOfFrame();

        float t1 = content1Obj.GetComponent<RectTransform>().rect.height;
        float t2 = content1.GetComponent<VerticalLayoutGroup>().spacing;

        // Four rows share the height minus three gaps; a height of 400 with spacing 8 gives (400 -
        // 24) / 4 = 94 per row.
        float Onehight = (t1 - 3 * t2) / 4;

        if (other_datas == null)
        {
            other_datas = Player.instance.roomHandle.RumGetPopUser(Player.instance.roomHandle.RumGetOtherTeamId(),true);
        }
        
        int count = other_datas.Count;
        if (count > 0)
        {
            // Sorting by contribute, highest first, puts the candidate for MVP at index 0.
            other_datas.Sort((RoomUser left, RoomUser right) =>
            {
                if (left.contribute > right.contribute)
                {
                    return -1;
                }
                if (left.contribute < right.contribute)
                {
                    return 1;
                }
                return (0);
            });

            if (other_datas[0].contribute > mvpIdContribute)
            {
                mvpUserID = other_datas[0].id;
            }

            // Sorting again by kills, with contribute breaking ties, puts the ace candidate first,
            // and this order is the one the rows show.
            other_datas.Sort((RoomUser left, RoomUser right) =>
            {
                if (left.kill > right.kill)
                {
                    return -1;
                }
                if (left.kill < right.kill)
                {
                    return 1;
                }
                if (left.contribute > right.contribute)
                {
                    return -1;
                }
                if (left.contribute < right.contribute)
                {
                    return 1;
                }
                return (0);
            });

            if (other_datas[0].kill > aceIdKill)
            {
                aceUserID = other_datas[0].id;
            }

            List<FightingResultItemData> itemDatas = new List<FightingResultItemData>();


            int peopleMax = DataAccessor.instance.sceGetData().dtsGetPeople(Player.instance.roomHandle.sceneId);

            // Each side gets half the scene's player count in rows; with 10 people there are 5
            // rows. Missing players become empty placeholders, except in PK_FREE_BATLE, where the
            // list stays short.
            int dif = peopleMax / 2;
            for (int i = 0; i < dif; i++)
            {
                if (i < count)
                    itemDatas.Add(new FightingResultItemData(i, other_datas[i], false, false, false, false));
                else {
                    if(curPlayMode != "PK_FREE_BATLE")
                        itemDatas.Add(new FightingResultItemData(i, null, true, false, false, false));
                }

            }

            // The callback sets each row to the measured row height and keeps the MVP and ace
            // image components of the matching rows, which are enabled after the refresh.
            content2.itpRefreshItem(itemDatas, "Prefab/UI/Panel/FightingResultItem2", new Callback(() => {
                for (int i = 0; i < content2.transform.childCount; i++)
                {
                    FightingResultItem fir = content2.transform.GetChild(i).GetComponent<FightingResultItem>();
                    fir.GetComponent<LayoutElement>().preferredHeight = Onehight;
                    if (fir.rudata.id == mvpUserID)
                    {
                        tmpMvp = fir.mvpImage;
                    }
                    if (fir.rudata.id == aceUserID)
                    {
                        tmpAce = fir.aceImage;
                    }
                }
            }), -1, false, false);

            tmpMvp.enabled = true;
            tmpAce.enabled = true;
        }
    }

    /// <summary>
    /// Loads a single rank panel into rankResultRoot, inset 60 on the sides and 25 at the top, with
    /// no split line.
    /// </summary>
    private void RefreshAllRank() {
        CommonRankResultWindow crrw = CommonRankResultWindow.loadWindow(rankResultRoot, "result");
        Transform ts = crrw.transform;
        ((RectTransform)ts).offsetMax = new Vector2(-60f, -25f);
        ((RectTransform)ts).offsetMin = new Vector2(60f, 0f);
        crrw.spliteLineImg.enabled = false;

    }

    public void ToggleTab(string tabString)
    {

        switch (tabString)
        {
            // The record page also starts the continue flow; continueButton sets the same two
            // objects again.
            case "Page1":
                resultObj.SetActive(false);
                recordObj.SetActive(true);

                continueButton();

                break;

            case "Page2":
                resultObj.SetActive(true);
                recordObj.SetActive(false);
                // The result page is rebuilt from room data on each switch to it.
                Page2Refresh();
                break;
        }


    }

    public override void close(bool playTween)
    {
        // The playTween argument is ignored, so the window always closes without its tween;
        // ActivateOffersUI(false) undoes the call made in open.
        base.close(false);
        ZalrizoManager.ActivateOffersUI(false);
    }

    /// <summary>
    /// Finds the local user by id. If no entry matches, selfdata_ keeps its earlier value. When one
    /// matches, exp, termscore and termlv are overwritten with the values from roomHandle.rod.
    /// </summary>
    public void getSelfData(List<RoomUser> _datas)
    {
        for (int i = 0; i < _datas.Count; i++)
        {
            if (Player.instance.user.id == _datas[i].id)
            {
                selfdata_ = _datas[i];

                selfdata_.exp = Player.instance.roomHandle.rod.exp;
                selfdata_.termscore = Player.instance.roomHandle.rod.teamscore;
                selfdata_.termlv = Player.instance.roomHandle.rod.termlv;

                break;
            }
        }
    }

    public void QuitGame()
    {
        HelperUtils.hlpPlyButtonSound();

        // IsGoGar tells the room flow where to go after leaving: 0 here, and 1, 2 or 3 from the
        // onClickGo buttons.
        Player.instance.teamHandle.IsGoGar = 0;
        _QuitGame();
    }

    private void _QuitGame()
    {
        // The model camera is released before the leave request.
        modelClean();

        long userId = Player.instance.user.id;
        Player.instance.roomHandle.rmMemberLeave(userId, true);
    }

    public void LvContinueBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        closeLvUnlock();
    }

    /// <summary>
    /// The record page is shown on every call, but the guard lets the coroutine chain start only
    /// once.
    /// </summary>
    public void continueButton()
    {

        resultObj.SetActive(false);
        recordObj.SetActive(true);

        if (!isContinue)
        {
            isContinue = true;
            StartCoroutine(_continueButton());
        }

    }

    /// <summary>
    /// Plays the rank-up badge animation. The scale tween is set to 0.2s, then changed to 0.15s
    /// before it starts about 2s in, after the rank-up sound at 1s. The move to expCenterTarget
    /// starts 1.4s after that.
    /// </summary>
    public IEnumerator onPlayRankLvupMove()
    {
        this.rankLvupPosAnimation.Init(this);
        this.rankLvupScaleAnimation.Init(this);
        this.scaleTw.targetVector3 = this.expCenterTarget.localScale;
        this.scaleTw.duration = 0.2f;
        this.positionTw.AddOnChangedCallback(new UnityEngine.Events.UnityAction<Vector3, float>(this.onPositionChanged));
        this.scaleTw.AddOnChangedCallback(new UnityEngine.Events.UnityAction<Vector3, float>(this.onScaleChanged));

        yield return new WaitForSeconds(1f);
        HelperUtils.playUISound("ui_rank_lvup",null);
        yield return new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(0.5f);
        this.scaleTw.duration = 0.15f;

        this.rankLvupScaleAnimation.StartTween(this.scaleTw);
        this.positionTw.targetVector3 = this.expCenterTarget.localPosition;
        this.positionTw.duration = 0.1f;
        this.positionTw.AddOnChangedCallback(new UnityEngine.Events.UnityAction<Vector3, float>(this.onPositionChanged));
        this.scaleTw.AddOnChangedCallback(new UnityEngine.Events.UnityAction<Vector3, float>(this.onScaleChanged));

        yield return new WaitForSeconds(1.4f);

        this.rankLvupPosAnimation.StartTween(this.positionTw); 
    }

    /// <summary>
    /// When the move finishes, all callbacks are removed from both tweens, so each later run must
    /// register them again, as onRankLvupFinishedClick does.
    /// </summary>
    public void onPositionChanged(Vector3 pos, float percent)
    {
        if (percent == 1)
        {
            this.positionTw.RemoveAllCallback();
            this.scaleTw.RemoveAllCallback();
        }
    }

    /// <summary>
    /// Plays the second rank-up sound once the scale tween reaches its end.
    /// </summary>
    public void onScaleChanged(Vector3 scale, float percent)
    {
        if (percent == 1)
        {
            HelperUtils.playUISound("ui_rank_lvup2",null);
        }
    }

    /// <summary>
    /// Sends the badge to rankLvupFinishedTarget over 0.15s; the scale tween runs again toward its
    /// last target.
    /// </summary>
    public void onRankLvupFinishedClick()
    {
        isRankLvupFinished = true;
        this.positionTw.AddOnChangedCallback(new UnityEngine.Events.UnityAction<Vector3, float>(this.onPositionChanged));
        this.scaleTw.AddOnChangedCallback(new UnityEngine.Events.UnityAction<Vector3, float>(this.onScaleChanged));

        this.scaleTw.duration = 0.15f;
        this.positionTw.targetVector3 = this.rankLvupFinishedTarget.localPosition;
        this.positionTw.duration = 0.15f;

        this.rankLvupPosAnimation.StartTween(this.positionTw);
        this.rankLvupScaleAnimation.StartTween(this.scaleTw);
    }

    private IEnumerator _continueButton()
    {
        HelperUtils.hlpPlyButtonSound();
        // Gives the avatar camera its render texture before the panels that show the model.
        InitModel();
        // Each stat is copied only when the server marked it as set; otherwise the field keeps its
        // earlier value, which is 0 on a new window.
        if (selfdata_.hitrateSpecified)
        {
            hitrate = selfdata_.hitrate;
        }
        if (selfdata_.assistSpecified)
        {
            assistCount = selfdata_.assist;
        }
        if (selfdata_.maxkillingSpecified)
        {
            killingMax = selfdata_.maxkilling;
        }
        if (selfdata_.criticalingSpecified)
        {
            criticalCount = selfdata_.criticaling;
        }
        RoomReward rr = selfdata_.reward;
        if (rr != null)
        {
            // Fields the server did not set are forced to 0 so that the values copied below never
            // come from stale data.
            if (!rr.tdollarSpecified)
            {
                rr.tdollar = 0;
            }
            if (!rr.tcrystalSpecified)
            {
                rr.tcrystal = 0;
            }

            if (!rr.tpowerSpecified)
            {
                rr.tpower = 0;
            }

            if (!rr.tscoreSpecified)
            {
                rr.tscore = 0;
            }

            if (!rr.texpSpecified)
            {
                rr.texp = 0;
            }

            if (!rr.activeSpecified)
            {
                rr.active = 0;
            }

            rewardScore = rr.tscore;
            rewardCoin = rr.tdollar;
            rewardDD = rr.tcrystal;
            rewardOil = rr.tpower;
            rewardExp = rr.texp;
            rewardLeSc = rr.active;
        }
        else
        {
            rewardScore = 0;
            rewardCoin = 0;
            rewardDD = 0;
            rewardOil = 0;
            rewardExp = 0;
            rewardLeSc = 0;
        }

        lvTx.text = curLv.ToString();

        // The flag is cleared first so the promotion panel shows only once; the chain then waits
        // until CloseMilitaryPart sets closeMilitaryPart.
        if (Player.instance.roomHandle.upMilitary)
        {
            Player.instance.roomHandle.upMilitary = false;

            militaryObj.SetActive(true);
            string MilitaryId = DataAccessor.instance.mltGetData().MilitaryIdSelect(selfdata_.militaryrank);
            string militaryIconName = DataAccessor.instance.mltGetData().MilitaryIconName(MilitaryId);
            militaryName.text = Localization.Get(DataAccessor.instance.mltGetData().MilitaryGet(MilitaryId).militaryName);
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", militaryIconName,
                (arg1) =>
                {
                    // The sprite loads asynchronously, so the icon may already be destroyed when
                    // the callback runs.
                    if (militaryIcon == null)
                    {
                        return;
                    }
                    militaryIcon.sprite = arg1;
                }, false);

            yield return new WaitForSeconds(1f);
            HelperUtils.playUISound("ui_rank_lvup", null);
            yield return new WaitForSeconds(1.8f);
            HelperUtils.playUISound("ui_rank_lvup2", null);
            while (!closeMilitaryPart)
            {
                yield return new WaitForEndOfFrame();
            }

            militaryObj.SetActive(false);
        }

        expSircleSlider.gameObject.SetActive(true);
        string curRankId = HelperUtils.scoreIdGet(selfdata_.termlv);
        ScoreInfo myscoreInfo = DataAccessor.instance.scoGetData().ScoreGet(curRankId);
        // Team battles show the rank tier name and icon instead of the level number and experience
        // images.
        if (isTeamBattle)
        {
            expImg.enabled = false;
            expImg1.enabled = false;
            expImg2.enabled = false;

            rankName.enabled = true;
            rankName.text = Localization.Get(myscoreInfo.scoreName);
            lvTx.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", myscoreInfo.scoreIcon,
               (arg1) =>
               {
                    lvRankImg.sprite = arg1;
                   lvRankImg.enabled = true;
               }, false);
        }

        continueTx.text = Localization.Get("ui_result_buttton_continue");

        long[] values = new long[2];
        bool canLvUp = false;
        long totalLvExp = 0;
        // From here selfdata_ is the member after the battle, so selfdata_.lv is the new level and
        // curLv the old one. If the new level is lower, the loop is skipped and canLvUp stays
        // false.
        selfdata_ = Player.instance.roomHandle.rmGetMember(Player.instance.user.id);
        if (selfdata_.lv >= curLv)
        {
            int dif = (int)(selfdata_.lv - curLv);
            // Level lookups are capped one below the configured maximum level.
            int maxlv = DataAccessor.instance.configGetData().dtcGetUserMaxLevel() - 1;
            for (int i = 0; i <= dif; i++)
            {
                // totalLvExp adds up each level's need. On the last pass, totalLvExp minus
                // lastMaxLvexp is the experience spent on the levels that were crossed.
                nextMaxLvexp = DataAccessor.instance.configGetData().dtcGetUserLevelUpExp((int)Mathf.Min(curLv + i, maxlv));
                totalLvExp = totalLvExp+nextMaxLvexp;

                lastMaxLvexp = nextMaxLvexp;
                // No level gained: the ring fills from curExp by rewardExp; for example, 300 and
                // 150 out of a need of 1000 run [0.3, 0.15].
                if (dif == 0)
                {
                    values[0] = this.curExp;
                    values[1] = (long)this.rewardExp;
                    canLvUp = false;

                    if (!isTeamBattle)
                    {
                        SetFillEXPImageSP((double)nextMaxLvexp, values);
                    }

                    HelperUtils.playUISound("ui_result_slider",null);

                    while (expSircleSlider.isRunning)
                    {
                        yield return new WaitForEndOfFrame();
                    }

                    yield return new WaitForSeconds(0.5f);

                }
                else
                {
                    values[0] = 0;
                    values[1] = 1;
                    canLvUp = true;
                    if (i == 0)
                    {
                        // The first level-up pass fills from the current experience to the end of
                        // the old level; for example, 800 of 1000 runs [800, 200].
                        values[0] = this.curExp;
                        values[1] = DataAccessor.instance.configGetData().dtcGetUserLevelUpExp((int)Mathf.Min(curLv, maxlv)) - values[0];
                    }
                    if (i == dif)
                    {
                        // Leftover experience in the new level. For example, from level 5 with 800
                        // exp, a reward of 500 and needs of 1000 (level 5) and 1200 (level 6): 800
                        // + 500 - (2200 - 1200) = 300.
                        addexp = curExp + (long)rewardExp - (totalLvExp - lastMaxLvexp);
                    }
                    // Every pass except the last animates and plays the level-up sound; the last
                    // level's partial fill is left to Invoke_Particle.
                    if (i != dif)
                    {
                        if (!isTeamBattle)
                        {
                            SetFillEXPImageSP((double)nextMaxLvexp, values);
                        }
                        HelperUtils.playUISound("ui_result_slider",null);

                        while (expSircleSlider.isRunning)
                        {
                            yield return new WaitForEndOfFrame();
                        }

                        HelperUtils.playUISound("ui_user_lvup",null);
                    }
                }
            }
        }

        // startDataAni is reached either straight from here or, after a level-up, through
        // Invoke_Particle, openLvUnLock and closeLvUnlock.
        if (canLvUp)
        {
            uilvupeffectObj.SetActive(true);
            uilvupeffectObj2.SetActive(true);
            StartCoroutine(Invoke_Particle());
        }
        else
        {
            startDataAni();
        }

        // Gives the continue control the selection so keyboard or controller input can act on it.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(continueSelectObj);
        yield return new WaitForEndOfFrame();
    }

    public void CloseRankPart()
    {
        closeRankPart = true;
    }

    public void CloseMilitaryPart()
    {
        closeMilitaryPart = true;
    }

    public IEnumerator Invoke_Particle()
    {
        long[] values2 = new long[2];
        values2[0] = 0;
        values2[1] = addexp;
        // Shows the new level before the ring fills with the leftover experience, measured against
        // the last level's need.
        lvTx.text = selfdata_.lv.ToString();
        yield return new WaitForSeconds(1f);
        if (!isTeamBattle)
        {
            SetFillEXPImageSP((double)nextMaxLvexp, values2);
        }
        HelperUtils.playUISound("ui_result_slider",null);

        while (expSircleSlider.isRunning)
        {
            yield return new WaitForEndOfFrame();
        }

        // The unlock panel shows after the fill ends; its continue button calls closeLvUnlock.
        lvLockObj.SetActive(true);
        StartCoroutine(openLvUnLock());

    }


    /// <summary>
    /// 减法圆读总参数，当前百分比序列
    /// </summary>
    public void SetFillEXPImageSP(double total, long[] percent = null)
    {
        // Each value is divided by total and negative fractions are dropped; a total of 0 leaves
        // the slider reset. The last flag asks for special handling when the final fraction is
        // 0.02 or less.
        expSircleSlider.Reset();
        if (total != 0)
        {
            List<double> curvalue = new List<double>();

            for (int i = 0; i < percent.Length; i++)
            {
                double curpercent = (double)percent[i] / total;
                if (curpercent >= 0)
                {
                    curvalue.Add(curpercent);
                }
            }

            expSircleSlider.Run(curvalue.ToArray(), true, curvalue[curvalue.Count - 1] <= 0.02f);
        }
    }

    /// <summary>
    /// Works the same way as SetFillEXPImageSP and drives the same slider.
    /// </summary>
    public void SetFillRankScoreImageSP(double total, long[] percent = null)
    {
        expSircleSlider.Reset();
        if (total != 0)
        {
            List<double> curvalue = new List<double>();

            for (int i = 0; i < percent.Length; i++)
            {
                double curpercent = (double)percent[i] / total;
                if (curpercent >= 0)
                {
                    curvalue.Add(curpercent);
                }
            }

            expSircleSlider.Run(curvalue.ToArray(), true, curvalue[curvalue.Count - 1] <= 0.02f);
        }
    }

    private void InitModel()
    {
        // Once the avatar is built, every transform under it is moved to layer 14.
        modelAvatar.SetCallBack(() => {
            Transform[] bodytParts = modelAvatar.GetComponentsInChildren<Transform>();
            for (int i = 0; i < bodytParts.Length; i++)
            {
                ((Transform)bodytParts[i]).gameObject.layer = 14;
            }
        });
        modelAvatar.avtResetEquip();

        // A 1024x1024 texture with a 24-bit depth buffer; the camera renders into it and the raw
        // image shows it in the UI.
        RenderTexture rt = new RenderTexture(1024, 1024, 24);
        this.modelImg.texture = rt;
        this.modelCamera.targetTexture = rt;

    }

    /// <summary>
    /// 清楚摄像机render
    /// </summary>
    private void modelClean()
    {
        // After the first call the target texture is null, so a second call does nothing.
        if (modelCamera != null && modelCamera.targetTexture != null)
        {
            modelCamera.targetTexture = null;
            GameObject.Destroy(modelCamera.gameObject);
        }
    }

    public IEnumerator openLvUnLock()
    {
        isLvUp = true;
        // The title shows the new level, formatted into the localized text.
        this.lvTitleTx.text = string.Format(Localization.Get("ui_fight_result_lvupto"), (long)selfdata_.lv);
        string[] strs = DataAccessor.instance.configGetData().dtcGetLevelUpReward();
        if (selfdata_.lv >= 2)
        {
            // Rewards are indexed from level 2, so level 2 uses entry 0; level 1 shows no reward
            // list.
            string rewardKey = strs[selfdata_.lv - 2];

            List<RewardBaseData> rewardDatas = new List<RewardBaseData>();
            rewardDatas = DataAccessor.instance.rwdGetData().drbGetReward(rewardKey);
            List<ResultRwData> rrd = new List<ResultRwData>();
            for (int i = 0; i < rewardDatas.Count; i++)
            {
                rrd.Add(new ResultRwData(null, rewardDatas[i], 3));
            }

            lvrewardItp.itpRefreshItem(rrd, "Prefab/UI/Panel/resultrwItem", null, -1, false, false);
            yield return new WaitForSeconds(0.5f);
        }

        HelperUtils.playUISound("ui_message_pop",null);
        yield return new WaitForSeconds(1);

        // The continue button appears only after the reward list and the sound have finished.
        lvLockcontinueObj.SetActive(true);
    }

    public void closeLvUnlock()
    {
        lvLockcontinueObj.SetActive(false);
        lvLockObj.SetActive(false);
        this.isLvUp = false;
        continueTx.text = Localization.Get("ui_result_buttton_continue");
        // Clearing isLvUp and restoring the button text comes before the reward count-up starts.
        startDataAni();
    }

    public void startDataAni()
    {
        totalObj.SetActive(true);
        scoreObj.SetActive(true);
        victoryPart.SetActive(true);
        // Draw also uses victoryColor; any other state hides the victory badge.
        switch (Player.instance.roomHandle.curTmpVictory)
        {
            case RoomCaster.VictoryState.VS_VICTORY:
                victoryPart.transform.GetChild(0).GetComponent<Image>().color = victoryColor;
                victoryTx.text = Localization.Get("ui_success");
                victoryTx.color = Color.black;
                break;

            case RoomCaster.VictoryState.VS_FAILED:
                victoryPart.transform.GetChild(0).GetComponent<Image>().color = failColor;
                victoryTx.text = Localization.Get("ui_fail");
                victoryTx.color = Color.black;
                break;
            case RoomCaster.VictoryState.VS_DRAW:
                victoryPart.transform.GetChild(0).GetComponent<Image>().color = victoryColor;
                victoryTx.text = Localization.Get("ui_draw");
                victoryTx.color = Color.black;
                break;
            default:
                victoryPart.SetActive(false);
                break;

        }
        // Zero rewards hide both the number and its icon; non-zero ones count up with a "+"
        // prefix.
        if (rewardCoin != 0)
        {
            coinTx.setStartToGoalValue2((int)rewardCoin, 0, 1f, "#ffffffff","+");
        }
        else
        {
            coinTx.enabled = false;
            coinImage.enabled = false;
        }
        if (rewardDD != 0)
        {
            ddTx.setStartToGoalValue2((int)rewardDD, 0, 1f, "#ffffffff", "+");
        }
        else
        {
            ddTx.enabled = false;
            ddImage.enabled = false;
        }


        if (rewardLeSc != 0)
        {
            LegionScoreTx.setStartToGoalValue2((int)rewardLeSc, 0, 1f, "#ffffffff", "+");
        }
        else
        {
            legionImage.enabled = false;
            LegionScoreTx.enabled = false;
        }

        if (isTeamBattle)
        {
            string curRankId = HelperUtils.scoreIdGet(selfdata_.termlv);
            
            ScoreInfo myscoreInfo = DataAccessor.instance.scoGetData().ScoreGet(curRankId);

            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", myscoreInfo.scoreIcon,
               (arg1) => {
                   getRankScoreImg2.sprite = arg1;
                   getRankScoreImg2.enabled = true;
               }, false);
            // Positive rank score gets a "+" prefix; zero or negative values get none.
            if (rewardScore > 0)
            {
                getRankScoreTx2.setStartToGoalValue2((int)rewardScore, 0, 1f, "#ffffffff", "+");
            }
            else
            {
                getRankScoreTx2.setStartToGoalValue2((int)rewardScore, 0, 1f, "#ffffffff", string.Empty);
            }
        }
        else
        {
            getRankScoreImg2.enabled = false;
            getRankScoreTx2.enabled = false;
        }
        getexpAni();

        //Data


        List<ResultData> rd = new List<ResultData>();
        rd.Add(new ResultData("ui_room_rank_killbekilled", string.Format("{0}/{1}", selfdata_.kill, selfdata_.killed), string.Empty));
        // Dividing by deaths plus one avoids dividing by zero; 6 kills and 2 deaths give 6 / 3 =
        // 2.00.
        rd.Add(new ResultData("ui_room_rank_kda", (selfdata_.kill / (float)(selfdata_.killed + 1)).ToString("f2"), string.Empty));
        rd.Add(new ResultData("ui_result_criticalCount", criticalCount.ToString(), string.Empty));
        rd.Add(new ResultData("ui_result_killingMax", killingMax.ToString(), string.Empty));
        rd.Add(new ResultData("ui_result_assistCount", assistCount.ToString(), string.Empty));
        StartCoroutine(resultDataAni(rd));

    }
    /// <summary>
    /// 经验值处理
    /// </summary>
    public void getexpAni()
    {
        if (rewardExp != 0)
        {
            HelperUtils.playUISound("ui_result_exp",null);
            gettedExpTx.setStartToGoalValue2((int)rewardExp, 0, 1f, "#ffffffff", "+");
        }
        else
        {
            expImage.enabled = false;
            gettedExpTx.enabled = false;
        }

        // Team battles show progress inside the current rank tier; other modes show experience
        // over the last level's need.
        if (isTeamBattle)
        {
            int maxValue = 0;
            int totValue = 0;
            float curValue = 0;
            float curPoint = 0;
            float curR = 0;
            string curRankId = HelperUtils.scoreIdGet(selfdata_.termlv);
            ScoreInfo myinfo = DataAccessor.instance.scoGetData().ScoreGet(curRankId);
            int usRank = HelperUtils.hlpObjectToInt(curRankId);
            curValue = (selfdata_.termscore - myinfo.scoreMin) * 1f;
            maxValue = myinfo.scoreMax;
            totValue = myinfo.scoreMax - myinfo.scoreMin;
            ScoreInfo kingavtInfo = DataAccessor.instance.scoGetData().KingScoreGet();
            int kingId = HelperUtils.hlpObjectToInt(kingavtInfo.scoreId);
            // Below the top (king) tier the bar ends at the next tier's minimum, so a minimum of
            // 1000, a next minimum of 1500 and a score of 1200 give 200 / 500 = 0.4 and
            // "1200/1500".
            if (usRank < kingId)
            {
                ScoreInfo sinfo = DataAccessor.instance.scoGetData().ScoreGet((usRank + 1).ToString());
                maxValue = sinfo.scoreMin;
                totValue = sinfo.scoreMin - myinfo.scoreMin;
            }
            rankScoreSldier.gameObject.SetActive(true);
            rankScoreSldier.value = (selfdata_.termscore - myinfo.scoreMin) * 1f / (totValue * 1f);
            curRankScoreTx.text = string.Format("{0}/{1}", selfdata_.termscore, maxValue);
            // Zero counts as a gain, shown green as "+0".
            if (rewardScore >= 0)
            {
                getRankScoreTx.text = string.Format("+{0}", rewardScore.ToString());
                getRankScoreTx.color = greenColor;
            }
            else
            {
                getRankScoreTx.text = string.Format("{0}", rewardScore.ToString());
                getRankScoreTx.color = redColor;
            }
        }
        else
        {
            curExpScoreTx.text = string.Format("{0}/{1}", selfdata_.exp, lastMaxLvexp);
        }
    }

    public IEnumerator resultDataAni(List<ResultData> rd)
    {
        int i = 0;
        // Fills one stat row every 0.5s; rows without data are cleared with an empty ResultData.
        while (i < rditms.Length)
        {
            if (i < rd.Count)
            {
                rditms[i].itemRefresh((object)rd[i]);
            }
            else
            {
                rditms[i].itemRefresh(new ResultData(null, string.Empty, string.Empty));
            }
            yield return new WaitForSeconds(0.5f);
            i++;
        }

        Dictionary<string, int> dic = DataAccessor.instance.configGetData().dtcGetAllWindowState();
        // WinRewardWindow is offered only when its window state is set to 1 and the mode is a team
        // or capture battle. The chain polls every 0.1s until isShowWinReward is cleared.
        if (dic != null && dic.ContainsKey("WinRewardWindow") && dic["WinRewardWindow"] == 1)
        {
            if (curPlayMode.Equals("TEAM_BATLE") || curPlayMode.Equals("TEAM_CAPTURE_BATLE"))
            {
                if (Player.instance.roomHandle.isShowWinReward)
                {
                    UIManager.UIMShowWindow("WinRewardWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0);                    
                }
                while (Player.instance.roomHandle.isShowWinReward)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }        

        this.continueObj.SetActive(true);


        bool isGuided = TurManger.instance.getLastTutorialGUID() != 0 && !TurManger.instance.isIgnoreTutorial();
        // During a tutorial, or when reviewstate is not 0, the share, garage, home and box
        // controls stay hidden.
        if (isGuided || TankLoader.instance.ptConfig.reviewstate != 0)
        {
            this.shareBtnObj.SetActive(false);
            this.resultGarBtnObj.SetActive(false);
            this.homeBtnGroupObj.SetActive(false);
            this.boxObj.SetActive(false);
        }
        else
        {
            this.shareBtnObj.SetActive(true);
            this.resultGarBtnObj.SetActive(true);
            this.homeBtnGroupObj.SetActive(true);
            this.boxObj.SetActive(true);
        }
    }

    public void onClickShare()
    {
        string shareImgURL = DataAccessor.instance.configGetData().dtcGetAppShareImgURL();
        string shareTitle = Localization.Get("ui_share_title");
        string shareDesc = Localization.Get("ui_share_desc");
        // The server request is sent only when the share callback reports success.
        SocialManager.instance.curActive.sfShare(shareTitle, shareDesc, (result) => {
            if (result)
            {
                Player.instance.socHandle.sevPlatFormShareRequest();
            }
        });
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();

        // Loads "ResultScene" once the open tween has finished.
        Application.LoadLevel("ResultScene");
    }

    public void AddContentBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        string str = "ShowRewardAddCountWindow";
        UIManager.UIMShowWindow(str, null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true);
    }

    public void onClickGoGar()
    {
        // 1, 2 and 3 tell the room flow where to go after leaving; QuitGame uses 0.
        Player.instance.teamHandle.IsGoGar = 1;
        _QuitGame();
    }

    public void onClickGoTe()
    {
        Player.instance.teamHandle.IsGoGar = 2;
        _QuitGame();
    }

    public void onClickGoDr()
    {
        Player.instance.teamHandle.IsGoGar = 3;
        _QuitGame();
    }
}
