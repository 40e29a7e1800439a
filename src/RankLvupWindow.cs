/*
 * Window that plays a rank-up animation for the rank id in its parameters. open loads the stage
 * icon and, once the icon arrives, starts the animation coroutine unless one is already running;
 * Start also starts it if none is running. The coroutine fades the icon in, shrinks it with a
 * tween whose change callback applies the scale, and then reveals the rank name. Closing hands off
 * to the tutorial with the localized name of the player's current rank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class RankLvupWindow : Window {

    public Image rankLvupImg;
    public GameObject rankLvupImgParticle;
    public Text rankName1;

    private TweenVector3 positionTw;
    private TweenVector3 scaleTw;
    private MTweenRunner<TweenVector3> rankLvupPosAnimation = new MTweenRunner<TweenVector3>();
    private MTweenRunner<TweenVector3> rankLvupScaleAnimation = new MTweenRunner<TweenVector3>();
    private bool isRankLvupFinished;
    private Coroutine rankLvupRoutine;

    /// <summary>
    /// Timeline: the icon is hidden at once, a sound plays after 1 s, the fade-in runs over 0.5 s
    /// from 1.5 s, the shrink to 80% runs over 0.15 s from 2 s, and the name appears at 3.4 s.
    /// </summary>
    public IEnumerator onPlayRankLvupMove() {
        rankLvupImg.CrossFadeAlpha(0.0f, 0, true);
        rankLvupPosAnimation.Init(this);
        rankLvupScaleAnimation.Init(this);

        // This callback is added on every run; open and Start start only one run between them.
        scaleTw.AddOnChangedCallback(onScaleChanged);

        yield return new WaitForSeconds(1);
        HelperUtils.playUISound("ui_rank_lvup");
       
        yield return new WaitForSeconds(0.5f);
     
        rankLvupImg.CrossFadeAlpha(255f, 0.5f, true);
        yield return new WaitForSeconds(0.5f);
        Vector3 curScale = rankLvupImg.transform.localScale;
        scaleTw.startVector3 = curScale;
        scaleTw.targetVector3 = curScale * 0.8f;
        scaleTw.duration = 0.15f;
        rankLvupScaleAnimation.StartTween(scaleTw);

        yield return new WaitForSeconds(1.4f);
        rankName1.enabled = true;
    }

    /// <summary>
    /// Applies each tweened scale; the second sound plays when the tween reports completion
    /// (percent 1).
    /// </summary>
    public void onScaleChanged(Vector3 scale, float percent) {
        rankLvupImg.transform.localScale = scale;
        if (percent == 1) {
            HelperUtils.playUISound("ui_rank_lvup2");
        }
    }

    public void onClickClose() {
        UIManager.UIMCloseWindow("RankLvupWindow", false, false);
        int blueIdx = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_rank2.ToString());
        String rankId = HelperUtils.scoreIdGet();
        ScoreInfo info = DataAccessor.instance.scoGetData().ScoreGet(rankId);
        TurManger.instance.modelID = 1;
        String rankName = Localization.Get(info.scoreName);
        TurManger.instance.showTurModel(blueIdx, () => {
            TurManger.instance.isTuring = false;
        }, false, true, 0, rankName);
    }

    public override void open(IDictionary windowParams) {
        base.open(windowParams);
        // Stops any run left from an earlier open, so the new icon restarts the animation from the
        // beginning.
        if (rankLvupRoutine != null) {
            StopCoroutine(rankLvupRoutine);
            rankLvupRoutine = null;
        }
        String rankId = windowParams["rankId"].ToString();
        ScoreInfo info = DataAccessor.instance.scoGetData().ScoreGet(rankId);
        TankUtils.tkuGetObjectHolderRes("icon_score", info.scoreIcon, (Sprite arg1) => {
            if (rankLvupImg != null) {
                rankLvupImg.sprite = arg1;
                if (rankLvupRoutine == null) {
                    rankLvupRoutine = StartCoroutine(onPlayRankLvupMove());
                }
            }
        },false);
    }

    void Start() {
        if (rankLvupRoutine == null) {
            rankLvupRoutine = StartCoroutine(onPlayRankLvupMove());
        }
    }
}
