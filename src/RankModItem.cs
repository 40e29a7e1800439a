/*
 * Pooled row in the list of score stages. itemRefresh compares the row's ScoreInfo with the
 * player's current stage id: the current stage gets white name text and the particle, and other
 * stages get gray text. Every light icon is white when this stage's id, read as an integer, is at
 * or below the current one, and gray otherwise. The row also shows the stage's minimum score and
 * loads its icon; BoxEvent opens the reward window.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using Object = System.Object;

public class RankModItem : ObjectCache, IPanelItem {

    public Text rankcount;
    public Text rankname;
    public Image Rankicon;
    public GameObject IsHereObj;
    public Image[] showlighticons;
    public GameObject particle;
    private ScoreInfo curdata;
   public override void objEnable() {

        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot) {
        curdata = null;
        base.objDisable(poolroot);
    }
    public void itemRefresh(object value)
    {
        string curscoreid = HelperUtils.scoreIdGet();
        curdata = (ScoreInfo)value;
      
        if (curdata != null) {

            IsHereObj.SetActive(false);
            rankname.text = Localization.Get(curdata.scoreName);

            if (curdata.scoreId == curscoreid) {
                rankname.color = Color.white;
                particle.SetActive(true);
            }
            else {
                rankname.color = Color.gray;
                particle.SetActive(false);
            }

            for(int i = 0; i < showlighticons.Length; i++) {
                // For example, current id 5 lights the rows with ids 1 to 5 and grays id 6 onward.
                if (HelperUtils.hlpObjectToInt(curdata.scoreId) <= HelperUtils.hlpObjectToInt(curscoreid)) {
                    showlighticons[i].color = Color.white;
                }
                else {
                    showlighticons[i].color = Color.gray;
                }
            }

            rankcount.text = curdata.scoreMin.ToString();
            TankUtils.tkuGetObjectHolderRes("icon_score", curdata.scoreIcon, (Sprite arg1) => {
                if (Rankicon == null) {
                    return;
                }
                Rankicon.sprite = arg1;
            });
        }
    }
    public void BoxEvent()
    {
        HelperUtils.hlpPlyButtonSound();
         UIManager.UIMShowWindow("RankRewardWindow", null,
                WindowType.WT_WINDOW, TweenType.ZOOM, false);
    }
}
