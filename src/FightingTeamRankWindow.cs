/*
 * Shows the in-battle rank panel for the current room. onInit reads the room's battle type and
 * scene, sizes the window and loads one or two result panels. onOpen then activates the window and
 * starts onRefresh. onRefresh redraws the scores and panels for the mode, then schedules itself
 * again one second later through Invoke, so the panel updates on a timer until OnDisable cancels
 * it. Kill, enter and rank-update events only raise isDirty, while the self-revive event closes
 * the window; FormTeamData bundles one team slot's user data.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using com.yd.server.app.crazytank.protocol;

/// <summary>
/// One team slot: the user type, the social-profile and queue-user records, an isNull flag for the
/// slot, and an optional skin id that stays null unless passed.
/// </summary>
public struct FormTeamData
{
    public string usType;
    public SocialUserData fbData;
    public QueueUser usData;
    public bool isNull;
    public string skinId;

    public FormTeamData(string userType, SocialUserData fbData, QueueUser usData, bool isNull, string skinId = null)
    {
        this.usType = userType;
        this.fbData = fbData;
        this.usData = usData;
        this.isNull = isNull;
        this.skinId = skinId;
    }
}

public class FightingTeamRankWindow : MonoBehaviour
{
    public Text       usScoreTx;
    public Text       themScoreTx;

    public string curPlayMode;

    public Text resultTitleObj;
    public Text resultTitleObj2;
    public Transform rankRoot;      
    public Transform rankRoot3;      
    public Transform rankRoot4;      

    public GameObject rankrootObj;
    public Transform windowTrans;
    public GameObject slitline;

    private long mvpId = 0;
    private int  aceIdKill = 0;
    private float mvpIdContribute = 0;
    private long aceId = 0;

    private int roomUserMaxCount = 0;

    private BaseRankWindow baseRankWindow;

    private BaseRankWindow baseRankWindow2;
    /// <summary>
    /// Raised by each battle event handler and cleared at the end of every onRefresh pass; the
    /// redraw itself runs on the one-second timer whatever its value.
    /// </summary>
    private bool isDirty = false;
    private float nextUpdateTime = 0;


    private static Dictionary<string, int> aim = new Dictionary<string, int>()
    {
        {"TEAM_BATLE",1},
        {"TEAM_BATLE_SINGLE",1},
        {"TEAM_BATLE_5",1},
        {"INFNITE",1},
        {"DEAD_MATCH",1},
        {"FREE_ROB_BATLE",1},
        {"TEAM_CAPTURE_BATLE",1},
        {"HIDE_BATLE",1},
        {"GEMS_COLLECT",1},
        {"BOSS",1},
    };

    private static Dictionary<string, int> ain = new Dictionary<string, int>()
    {
        {"TEAM_BATLE",1},
        {"TEAM_BATLE_SINGLE",1},
        {"TEAM_BATLE_5",1},
        {"INFNITE",1},
        {"DEAD_MATCH",1},
        {"FREE_ROB_BATLE",1},
        {"TEAM_CAPTURE_BATLE",1},
        {"HIDE_BATLE",1},
        {"GEMS_COLLECT",1},
        {"BOSS",1},
    };

    /// <summary>
    /// onRefresh relies on the curPlayMode and panels set here. Team modes get the wide 900×385
    /// layout with a divider and one panel per team, under rankRoot3 and rankRoot4. Free modes get
    /// a single panel under rankRoot. A mode not listed loads no panel, and onRefresh has no case
    /// for it either.
    /// </summary>
    public void onInit()
    {
        this.roomUserMaxCount = DataAccessor.instance.sceGetData().dtsGetPeople(Player.instance.roomHandle.sceneId);

        this.curPlayMode = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);

        SceneInfo sceInfo = DataAccessor.instance.sceGetData().dtsGetInfo(Player.instance.roomHandle.sceneId);
        switch(curPlayMode)
        {
            case "TEAM_CAPTURE_BATLE":
            case "TEAM_BATLE":
                ((RectTransform)windowTrans).sizeDelta = new UnityEngine.Vector2(900, 385);
                slitline.SetActive(true);
                // The title is the localized room name, a dash, then the localized scene name.
                resultTitleObj.text = string.Format("{0}-{1}", Localization.Get(DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno), false), Localization.Get(sceInfo.name, false));


                rankrootObj.SetActive(true);
                this.baseRankWindow = CommonRankResultWindow.loadWindow(rankRoot3, "fighting");
                this.baseRankWindow2 = CommonRankResultWindow.loadWindow(rankRoot4, "fighting");
                break;
            case "FREE_BATLE":
                resultTitleObj.text = string.Format("{0}-{1}", Localization.Get(DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno), false), Localization.Get(sceInfo.name, false));
                this.baseRankWindow = CommonRankResultWindow.loadWindow(rankRoot, "fighting");
                break;
            case "FREE_ROB_BATLE":
                resultTitleObj.text = Localization.Get("ui_rank_rob_title", false);
                this.baseRankWindow = FreePickResultWindow.loadWindow(rankRoot, "fighting");
                break;
        }
    }

    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable, so every enable adds one
    /// handler per event.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener<RoomTank>(GameEvents.EVT_BATTLE_REVIVE_SELF.ToString(), selfTankRevive);
        Messenger.AddListener<RoomTank, long>(GameEvents.EVT_BATTLE_ENTER.ToString(), roominupdate);
        Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), killupdate);
        Messenger.AddListener(GameEvents.EVT_BATTLE_RANK_UPDATE.ToString(), ContributeUpdate);  
    }

    void OnDisable()
    {
        Messenger.RemoveListener<RoomTank>(GameEvents.EVT_BATTLE_REVIVE_SELF.ToString(), selfTankRevive);
        Messenger.RemoveListener<RoomTank, long>(GameEvents.EVT_BATTLE_ENTER.ToString(), roominupdate);
        Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), killupdate);
        Messenger.RemoveListener(GameEvents.EVT_BATTLE_RANK_UPDATE.ToString(), ContributeUpdate);
        // Stops the pending onRefresh so the one-second loop ends while the window is hidden;
        // onOpen starts it again.
        base.CancelInvoke();
    }

    public void onOpen()
    {
        // Activating first fires OnEnable, which hooks the battle events before the first refresh
        // draws.
        this.gameObject.SetActive(true);

        onRefresh();
    }

    /// <summary>
    /// 玩家取消当前选择，退出
    /// </summary>
    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(false, true, false);
    }

    void selfTankRevive(RoomTank TankInfo)
    {
        // The player's own tank has revived, so the rank window is closed.
        UIManager.UIMCloseWindow(false, true, false);
    }

    void killupdate(RMKillMsg rmkillMsg)
    {
        this.isDirty = true;
    }

    /// <summary>
    /// battle贡献度数改变
    /// </summary>
    void ContributeUpdate()
    {
        this.isDirty = true;
    }



    /// <summary>
    /// 刷新房间内的坦克信息
    /// </summary>
    /// <param name="roomintank"></param>
    /// <param name="usetankuserid"></param>
    public void roominupdate(RoomTank roomintank, long usetankuserid)
    {
        this.isDirty = true;
    }

    void onRefresh()
    {
        switch (this.curPlayMode)
        {
            case "FREE_ROB_BATLE":
                // Free modes have a single panel, refreshed with -1 as its first argument.
                this.baseRankWindow.refreshResult(-1, false, 0);
                break;
            case "TEAM_CAPTURE_BATLE":
                // While the room state is invalid this pass draws nothing, but the next refresh is
                // still scheduled at the end.
                if (!RoomCaster.isValidRoomState()) { break; }
                // The blue and red scores are summed over every capture point, then mapped to
                // sides by team id: team 1 reads red as its own score and blue as the enemy's,
                // team 2 the reverse. For example, points scoring (blue 30, red 50) and (blue 20,
                // red 10) give blue 50 and red 60, so a team-1 player sees 60 against 50.
                long team_mid = Player.instance.roomHandle.RumGetPlayerTeamId();

                List<RoomCapture> capture1 = Player.instance.roomHandle.roomTeamCaptureBattle.capture;
                int capCount1 = capture1.Count;
                int blueScore = 0, redScore = 0;
                for (int i = 0; i < capCount1; i++)
                {
                    blueScore += capture1[i].bluescore;
                    redScore += capture1[i].redscore;
                }
                int player_u_score = team_mid == 1 ? redScore : blueScore;
                int player_them_score = team_mid == 2 ? redScore : blueScore;

                var dataCapture = DataAccessor.instance.getData<DataCapture>("capture");

                var sceneInfo = DataAccessor.instance.sceGetData().dtsGetInfo(Player.instance.roomHandle.sceneId);

                // Only the first capture point's mode supplies the score limit; with no capture
                // points the score texts keep their previous values.
                if (sceneInfo.capturepoints != null && sceneInfo.capturepoints.Length > 0)
                {
                    var mod = dataCapture.getModInfo(sceneInfo.capturepoints[0].Key);
                    var scorelimit = mod.scorelimit;
                    // Shown as a whole-number percentage of the limit, capped at 100%: 150 of a
                    // 200 limit gives 0.75, shown as 75%, and 250 gives 1.0, shown as 100%.
                    this.usScoreTx.text = string.Format("{0:P0}", Mathf.Min(1f, (float)player_u_score / (float)scorelimit));
                    this.themScoreTx.text = string.Format("{0:P0}", Mathf.Min(1f, (float)player_them_score / (float)scorelimit));
                }
                
                // Each outcome, win, loss or tie, passes 0 to the first team panel and 1 to the
                // second.
                if (player_u_score > player_them_score)
                {
                    this.baseRankWindow.refreshResult(0, false, 0);
                    this.baseRankWindow2.refreshResult(1, false, 0);
                }
                else if (player_u_score < player_them_score)
                {
                    this.baseRankWindow.refreshResult(0, false, 0);
                    this.baseRankWindow2.refreshResult(1, false, 0);
                }
                else
                {
                    this.baseRankWindow.refreshResult(0, false, 0);
                    this.baseRankWindow2.refreshResult(1, false, 0);
                }
                break;
            case "TEAM_BATLE":
                // Team battle shows the room's running team scores as plain integers rather than
                // percentages of a limit.
                this.usScoreTx.text = Player.instance.roomHandle.usScore.ToString();
                this.themScoreTx.text = Player.instance.roomHandle.themScore.ToString();

                if (Player.instance.roomHandle.usScore > Player.instance.roomHandle.themScore)
                {
                    this.baseRankWindow.refreshResult(0, false, 0);
                    this.baseRankWindow2.refreshResult(1, false, 0);
                }
                else if (Player.instance.roomHandle.usScore < Player.instance.roomHandle.themScore)
                {
                    this.baseRankWindow.refreshResult(0, false, 0);
                    this.baseRankWindow2.refreshResult(1, false, 0);
                }
                else
                {
                    this.baseRankWindow.refreshResult(0, false, 0);
                    this.baseRankWindow2.refreshResult(1, false, 0);
                }
                break;
            case "FREE_BATLE":
                this.baseRankWindow.refreshResult(-1, false, 0);
                break;
        }

        isDirty = false;
        // Invoke finds the method by name, so renaming onRefresh would stop the loop. The call
        // sits after the switch, so every mode reschedules, even one that drew nothing.
        base.Invoke("onRefresh", 1f);
    }
}
