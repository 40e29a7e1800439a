/*
 * Three types used by ranking UI lists. RankModTapItem is a pooled tab for a room: it labels
 * itself from the room table, or with the random-scene text for the "random" id, joins its
 * parent's ToggleGroup and broadcasts its room id when toggled. RankMyTopInfo carries a stage id,
 * an end time in seconds and a callback into RankMyTopItem. RankMyTopItem shows the highest stage
 * that shares the given stage's level icon, one reward slot per such stage, and a countdown to the
 * end time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using Object = System.Object;

public class RankModTapItem : ObjectCache, IPanelItem {
    public Toggle toggle;
    public Text tapname;
    private string curroomid;
    public override void objEnable() {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot) {
        toggle.isOn = false;
        curroomid = null;
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        FightSceneCardUI.SceneMapInfo data = (FightSceneCardUI.SceneMapInfo)value;
        curroomid = data.roomId;
        RoomInfo info = DataAccessor.instance.roomGetData().GetRoomInfo(curroomid);
        if (info != null)
        {
            tapname.text = Localization.Get(DataAccessor.instance.roomGetData().dtrGetRoomName(curroomid));
        }else if (data.roomId.Equals("random")) {
            tapname.text = Localization.Get("scene_random");
        }
        // Joining the parent's group keeps only one tab on at a time.
        toggle.group = this.transform.parent.GetComponent<ToggleGroup>();
    }
    public void ToggleActive()
    {
        // Sends the stored room id and false; curroomid is null while the tab sits in the pool.
        Messenger.Broadcast(GameEvents.EVT_FIGHTMOD_TEAM_TAP.ToString(), curroomid, false);
    }
}
/// <summary>
/// ranktimepoint is in seconds, since runtime multiplies it by 1000 before comparing it with server
/// time.
/// </summary>
public class RankMyTopInfo {
    public string rankid;
    public int ranktimepoint;
    public Callback showrankAllmethod;
    public RankMyTopInfo(string _rankid, int _ranktimepoint, Callback _showrankallmethod) {
        rankid = _rankid;
        ranktimepoint = _ranktimepoint;
        showrankAllmethod = _showrankallmethod;

    }
}
public class RankMyTopItem : ObjectCache, IPanelItem {
    Callback callbackmethod;
    int timepoint;
    public Image rankicon;
    public Text rankname;
    public Text ranktime;
    public GameObject[] rewardObjs;
    public Image[] rewardIcons;
    public Text[] rewardCounts;
    public GameObject[] rewardmyscoresigns;
    public override void objEnable() {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void  objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        // Stops the countdown by name, matching the string-based StartCoroutine in itemRefresh,
        // then hides the icon and every reward slot. rewardmyscoresigns must be at least as long
        // as rewardObjs.
        base.StopCoroutine("runtime");
        if (rankicon != null) {
            rankicon.enabled = false;
        }
        for (int i = 0; i < rewardObjs.Length; i++) {
            rewardObjs[i].SetActive(false);
            rewardmyscoresigns[i].SetActive(false);
        }
        
    }
    public void itemRefresh(object value) {
        RankMyTopInfo mytopinfo = (RankMyTopInfo)value;
        timepoint = mytopinfo.ranktimepoint;
        callbackmethod = mytopinfo.showrankAllmethod;
        ScoreInfo data = DataAccessor.instance.scoGetData().ScoreGet(mytopinfo.rankid);
        List < ScoreInfo > _rankInfoAll = DataAccessor.instance.scoGetData().ScoreALLStage();
        List<ScoreInfo> _curRankInfos = new List<ScoreInfo>();

        // Collects every stage whose scorelvIcon equals the given stage's and sorts them by
        // numeric id, ascending.
        if (data != null) {
            string rankIconTemp = data.scorelvIcon;
            for (int i = 0; i < _rankInfoAll.Count; i++) {
                if (rankIconTemp == _rankInfoAll[i].scorelvIcon) {
                    _curRankInfos.Add(_rankInfoAll[i]);
                }
            }
            _curRankInfos.Sort((x, y) => {
                if (HelperUtils.hlpObjectToLong(x.scoreId) < HelperUtils.hlpObjectToLong(y.scoreId)) {
                    return -1;
                }
                else {
                    return 1;
                }
            });
         
        }
        // After sorting, the last entry has the highest id and supplies the icon and name. If the
        // id is unknown or no stage matches, the icon is hidden and the name cleared.
        ScoreInfo maxdata = null;
        if (_curRankInfos.Count > 0) {
            maxdata = _curRankInfos[_curRankInfos.Count - 1];
        }
        if (maxdata != null) {
            rankicon.enabled = false;
            TankUtils.tkuGetObjectHolderRes("icon_score", maxdata.scoreIcon, (Sprite arg2) => {
                if (this == null) {
                    return;
                }
                rankicon.sprite = arg2;
                rankicon.enabled = true;
            });
            var rankname1 = Localization.Get(maxdata.scoreName);
            // Drops the last character of the localized name; for example, "ABC" becomes "AB".
            rankname.text = rankname1.Remove(rankname1.Length - 1, 1);
        }
        else {
            rankicon.enabled = false;
            rankname.text = null;
        }
        base.StopCoroutine("runtime");
        // Unity cannot start a coroutine on an inactive object, so the countdown starts only while
        // the row is active in the hierarchy.
        if (this.gameObject.activeInHierarchy) {
            base.StartCoroutine("runtime");
        }
        Sprite rewardiconsprite = null;
        // If this callback runs before the loop below, the loop sets the reward icons. If the load
        // finishes later, the callback sets them.
        TankUtils.tkuGetObjectHolderRes("icon_item", "ui_coin_more", (Sprite arg1) => {
            if (this == null) {
                return;
            }
             rewardiconsprite = arg1;
            for (int j = 0; j < rewardIcons.Length; j++) {
                rewardIcons[j].sprite = arg1;
            }
            return;
        });
        // Slot i shows stage i's scorepkReward from the sorted list and is marked when that stage
        // is the player's current one; slots past the list are hidden. With three matching stages
        // and five slots, slots 3 and 4 are hidden.
        for(int i = 0; i < rewardObjs.Length; i++) {
            if (i < _curRankInfos.Count) {
                rewardCounts[i].text = _curRankInfos[i].scorepkReward.ToString();
                rewardIcons[i].sprite = rewardiconsprite;
                rewardObjs[i].SetActive(true);
                if (HelperUtils.scoreIdGet() == _curRankInfos[i].scoreId) {
                    rewardmyscoresigns[i].SetActive(true);
                }
                else {
                    rewardmyscoresigns[i].SetActive(false);
                }
              
            }
            else {
                rewardObjs[i].SetActive(false);
            }
        }

        // Sets the row's minimum width to its grandparent's width.
        base.GetComponent<LayoutElement>().minWidth = 
            this.transform.parent.parent.GetComponent<RectTransform>().rect.width;
    }
    /// <summary>
    /// Refreshes the remaining time every 0.5 s until server time passes the end. Example:
    /// timepoint 1000 with server time 995000 gives (1000000 - 995000) / 1000 = 5 seconds.
    /// </summary>
    IEnumerator runtime() {
        while (timepoint * 1000L >= Player.instance.plyGetCurSeverTime()) {
            ranktime.text = HelperUtils.hlpGetCountDownTimeStringHM((int)((timepoint * 1000L - Player.instance.plyGetCurSeverTime()) / 1000L));
            yield return new WaitForSeconds(0.5f);
        }

    }
    /// <summary>
    /// Invokes the callback from RankMyTopInfo when one was given.
    /// </summary>
    public void RankAllBtn() {
        HelperUtils.hlpPlyButtonSound();
        if (callbackmethod != null) {
            callbackmethod();
        }
    }
}
