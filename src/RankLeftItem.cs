/*
 * Pooled entry in a list of rank categories. itemRefresh takes a DataConfig.RankType, stores its
 * type and shows its localized uiKey label. When the toggle is clicked while on, it broadcasts
 * EVT_RANK_LEFT with that type and true. objDisable clears the toggle for reuse.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using Object = System.Object;

public class RankLeftItem : ObjectCache,IPanelItem {


    [HideInInspector]
    public String rankType;
    public Text itemTx;
    public Toggle itemTog;

    protected override void OnEnable() {
        base.OnEnable();
    }
    public override void objEnable() {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot) {
        base.objDisable(poolroot);
        itemTog.isOn = false;
    }


    public void itemRefresh(object value) {
        DataConfig.RankType rawRankData = (DataConfig.RankType)value;
        rankType = rawRankData.type;
         
        itemTx.text = Localization.Get(rawRankData.uiKey);
    }

  
    public void OnClickItem() {
        if (itemTog.isOn) {
            Messenger.Broadcast<string, bool>(GameEvents.EVT_RANK_LEFT.ToString(), rankType, true);
        }
    }
}
