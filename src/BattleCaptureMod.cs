/**
 * 这里只进行UI的修改，数据的同步告知隔离进行
 * */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Battle HUD panel for capture mode. It shows each team's capture score as a slider and
/// percentage, tank-count icons for each side, and on-screen and minimap markers for every capture
/// point. init subscribes to score and tank-count events and draws the current room state; fini
/// unsubscribes and destroys the screen markers.
/// </summary>
public class BattleCaptureMod : UIWidget {
    /// <summary>
    /// The blue arrays always show the local player's team, and the red arrays show any other
    /// nonzero team.
    /// </summary>
    public Image[] blueTankImgs;
    public Image[] redTankImgs;

    public Text areaName;

    public Text modNameObj;
    public Text blueCapturePercentObj;
    public Text redCapturePercentObj;
    public Slider blueSlider;
    public Slider redSlider;

    public CaptureMiniPoint curCapturePointObj;
    /// <summary>
    /// Score limit of the first capture point, used as the denominator for both teams' progress.
    /// </summary>
    int maxScore;

    /// <summary>
    /// Screen-space markers created in init; fini destroys each of them.
    /// </summary>
    List<GameObject> screenCapturePoints = new List<GameObject>();

    public override void init()
    {
        // fini removes these same two handlers.
        Messenger.AddListener<long, int>(GameEvents.EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED.ToString(), msgAreaTankCountChanged);
        Messenger.AddListener<long>(GameEvents.EVT_MOD_CAPTURE_SCORE_CHANGED.ToString(), msgScoreChanged);

        DataCapture curCapture = DataAccessor.instance.getData<DataCapture>("capture");
        SceneInfo scenedataasset = DataAccessor.instance.sceGetData().dtsGetInfo(Player.instance.roomHandle.sceneId);

        modNameObj.text = Localization.Get(DataAccessor.instance.roomGetData().dtrGetRoomName(Player.instance.roomHandle.roomno));
        if (scenedataasset.capturepoints != null && scenedataasset.capturepoints.Length > 0)
        {
            maxScore = curCapture.getModInfo(scenedataasset.capturepoints[0].Key).scorelimit;
            if (MiniMap.instance != null)
            {
                Vector3 offset = new Vector3(0, 1, 0);
                Vector3 scale = new Vector3(1.2f, 1.2f, 1.2f);
                GameObject tresictpre = TankUtils.tkuGetLocalObjectHolderRes<GameObject>("Prefab/UI/Panel/", "CaptureMiniPoint");

                for (int i = 0; i < scenedataasset.capturepoints.Length; i++)
                {
                    // Each capture point gets two marker copies: one placed on the minimap, and
                    // one added to the background UI layer that tracks the point's world position
                    // on screen.
                    var curobj = GameObject.Instantiate(tresictpre);
                    var current = curobj.transform;
                    MiniMap.instance.CreatePointToMinimap(current, scenedataasset.capturepoints[i].Value, string.Empty);
                    var toptiptool = curobj.GetComponent<CaptureMiniPoint>();
                    var CaptureModInfo = curCapture.getModInfo(scenedataasset.capturepoints[i].Key);
                    toptiptool.onInit(scenedataasset.capturepoints[i].Key, CaptureModInfo.name, false);


                    string roomType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);

                    var curobj2 = GameObject.Instantiate(tresictpre);
                    screenCapturePoints.Add(curobj2);
                    var scacpt = curobj2.GetComponent<CaptureMiniPoint>();
                    scacpt.onInit(scenedataasset.capturepoints[i].Key, CaptureModInfo.name, true);
                    UIManager.UIAddUI(curobj2,WindowType.WT_BG);
                    
                    var scacpttrans = curobj2.transform;
                    scacpttrans.localScale = scale;
                    UIScreenFollow3D tloc = curobj2.AddComponent<UIScreenFollow3D>();
                    tloc.moveSpeed = 50;
                    tloc.rootObj = scacpt.rootObj;
                    tloc.limitDistance = CaptureModInfo.radius;
                    tloc.maxScale = 1.1f;
                    tloc.minScale = 0.8f;
                    tloc.maxScaleDistance = 20;
                    tloc.offset = offset;
                    tloc.destPosition = scenedataasset.capturepoints[i].Value;
                    tloc.uifSetTarget(null);
                    // In a team capture battle the shared marker is re-initialized for every
                    // point, so it ends up showing the last point in the list.
                    if (Player.instance.roomHandle != null && roomType == "TEAM_CAPTURE_BATLE") {
                        curCapturePointObj.onInit(scenedataasset.capturepoints[i].Key, CaptureModInfo.name, true);
                     }
                }
            }
        }

        if (RoomCaster.isValidRoomState() && Player.instance.roomHandle.roomTeamCaptureBattle != null)
        {
            // With live room data, both scores are drawn, an area update is broadcast for each
            // capture cell, and the tank counts are set from the cells.
            msgScoreChanged(1);
            msgScoreChanged(2);
            List<RoomCapture> tcapcells = Player.instance.roomHandle.roomTeamCaptureBattle.capture;
            int colen = tcapcells.Count;
            for (int i = 0; i < colen; i++)
            {
                var CaptureModInfo = curCapture.getModInfo(tcapcells[i].id);
                Messenger.Broadcast<string, long, string,bool>(GameEvents.EVT_MOD_CAPTURE_AREA_UPDATE.ToString(), tcapcells[i].id, tcapcells[i].teamid, CaptureModInfo.name, true);
             
                // Team 1 gets the cell's red count and team 2 gets its blue count. Every cell
                // overwrites these, so the last cell's numbers stay shown.
                msgAreaTankCountChanged(1, tcapcells[i].rednum);
                msgAreaTankCountChanged(2, tcapcells[i].bluenum);
            }
        }
        else {
            // Without room data everything starts empty. The explicit zero sliders cover the case
            // where msgScoreChanged returns early because there is no battle data.
            msgAreaTankCountChanged(1, 0);
            msgAreaTankCountChanged(2, 0);
            msgScoreChanged(1);
            msgScoreChanged(2);
            blueSlider.value = 0;
            blueCapturePercentObj.text = string.Format("{0:P0}", 0);
            redSlider.value = 0;
            redCapturePercentObj.text = string.Format("{0:P0}", 0);
        }
        
        
      
    }
    public override void fini()
    {
        Logger.Log("BattleCaptureMod::fini", "red");
        Messenger.RemoveListener<long, int>(GameEvents.EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED.ToString(), msgAreaTankCountChanged);
        Messenger.RemoveListener<long>(GameEvents.EVT_MOD_CAPTURE_SCORE_CHANGED.ToString(), msgScoreChanged);
        // Only the screen markers are tracked here; null entries are skipped because those objects
        // may already be destroyed.
        for (int i=0;i<screenCapturePoints.Count;i++) {
            if (screenCapturePoints[i] != null) {
                GameObject.Destroy(screenCapturePoints[i]);
            }
        }
    }

    /// <summary>
    /// Enables the first changeCount icons on the side that teamId belongs to. For example,
    /// changeCount 2 with five icons shows icons 0 and 1. Team 0 changes nothing.
    /// </summary>
    void msgAreaTankCountChanged(long teamId, int changeCount)
    {
        long tPlrTm = Player.instance.roomHandle.RumGetPlayerTeamId();
        if (teamId == tPlrTm)
        {
            for (int i = 0; i < blueTankImgs.Length; i++)
            {
                blueTankImgs[i].enabled = (i < changeCount);
            }
        }
        else if(teamId!=0)
        {
            for (int i = 0; i < redTankImgs.Length; i++)
            {
                redTankImgs[i].enabled = (i < changeCount);
            }
        }
    }

    void msgScoreChanged(long teamId)
    {
        // Does nothing until the room has a scene and capture-battle data, so the sliders keep
        // their last values.
        if (!string.IsNullOrEmpty(Player.instance.roomHandle.sceneId) && Player.instance.roomHandle.roomTeamCaptureBattle != null)
        {
            long tPlrTm = Player.instance.roomHandle.RumGetPlayerTeamId();
            List<RoomCapture> tcells=Player.instance.roomHandle.roomTeamCaptureBattle.capture;
            int toc = tcells.Count;
            int tsc = 0;
            int tfc = 0;
            for (int i = 0; i < toc; i++)
            {
                // Totals are taken over all capture cells, whichever teamId triggered the call.
                tsc += tcells[i].bluescore;
                tfc += tcells[i].redscore;
            }
            // A player on team 1 reads the red total as their own score and the blue total as the
            // opponent's, and a player on team 2 gets the reverse. Any other team id reads the
            // blue total for both.
            int plrscore = tPlrTm == 1 ? tfc : tsc;
            int oppscore = tPlrTm == 2 ? tfc : tsc;
            if (teamId == tPlrTm)
            {
                // Progress is capped at 1 and shown as a whole percentage: 150 points against a
                // limit of 200 gives 0.75, shown as 75 percent.
                float psf = Mathf.Min(1, plrscore * 1f / maxScore);
                blueSlider.value = psf;
                blueCapturePercentObj.text = string.Format("{0:P0}", psf);
            }
            else if(teamId!=0)
            {
                float psf = Mathf.Min(1, oppscore * 1f / maxScore);
                redSlider.value = psf;
                redCapturePercentObj.text = string.Format("{0:P0}", psf);
            }
        }
    }



}
