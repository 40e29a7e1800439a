/*
 * Pooled row of a leaderboard list. itemRefresh receives a RankItemData and stores its scroll
 * rect, owning panel and underscore-separated type string. It then either hides the row for the
 * "NULL" type, or fills the rank number, name, flag or legion icon, VIP badge, value and up to two
 * reward or stage icons from a Rank entry and the config tables. The row's display index comes
 * from the number after '&' in its GameObject name. While a row holds data, FixedUpdate reports
 * through setSelfObjEnable whether the player's own row lies inside the scroll rect, re-testing
 * only after the row moves. objDisable returns colors and visibility to defaults for reuse.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class RankItem : ObjectCache,IPanelItem {
    public Text rankId;
    public Text name;
    public Image flag;
    public Image lightBg;
    public GameObject thisObj;

    public Image vipImg;
    public Image splitline;

    public GameObject property1Obj;
    public Image property1Img;
    public Text property1Tx;

    public GameObject property2Obj;
    public Image property2Img;
    public Text property2Tx;

    public Image RankIdImg;
    /// <summary>
    /// Sprites shown in place of the number text for display ranks 1, 2 and 3; see RankId123.
    /// </summary>
    public Sprite RankId1Sp;
    public Sprite RankId2Sp;
    public Sprite RankId3Sp;

    
    protected override void OnEnable() {
        
        base.OnEnable();
    }
    public override void objEnable() {
       
        base.objEnable();
        // Restores unit scale each time the pool hands the row out, whatever scale it held before.
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot) {
        base.objDisable(poolroot);
        // Undoes what itemRefresh_NULL hid, so a recycled row starts visible; the null checks
        // below let this run even when widgets are unassigned.
        itemRefresh_True();
        rankData_ = null;

        if (lightBg != null) {
            lightBg.enabled = false;

        }
        if (name != null) {
            name.color = Color.white;
        }
        if (rankId != null) {
            rankId.color = Color.white;
        }   
        if (property1Tx != null) {
            property1Tx.color = Color.white;
        }
        if (property2Tx != null) {
            property2Tx.color = Color.white;
        }
   

        if (splitline != null) {
            splitline.color = Color.white;
        }
        if (property1Img != null) {
            property1Img.enabled = false;
        }
        if (property2Img != null) {
            property2Img.enabled = false;
        }
        // Clearing rankPanel stops FixedUpdate from calling the panel while the row is pooled;
        // zeroing lastPosition makes the next movement check fire.
        rankPanel = null;
        lastPosition = Vector3.zero;
    }
    private string[] objName;
    private Rank rankData_;
    private int idx;
    private string itemType;

    /// <summary>
    /// World position at the last visibility test; FixedUpdate re-tests only when the row has moved
    /// more than 0.2 units from it.
    /// </summary>
    private Vector3 lastPosition = Vector3.zero;
    private RectTransform scrollRectTrans;
    private RankPanel rankPanel;
    /// <summary>
    /// Payload for itemRefresh. type is an underscore-separated string whose first part is the rank
    /// type, trans is the rectangle used for the visibility test, and data.Value is the entry
    /// shown; data.Key is not read here.
    /// </summary>
    public struct RankItemData {
        public string type;
        public RectTransform trans;
        public KeyValuePair<int, Rank> data;
        public RankPanel rankPanel;
    }
    /// <summary>
    /// Runs only while a panel is assigned. For the player's own row it re-tests visibility after
    /// movement; in every other case it calls the panel with true and false each physics step.
    /// </summary>
    public void FixedUpdate() {
        if (rankPanel != null) {
            if (rankData_ != null && mTrans != null && Player.instance != null && Player.instance.user != null) {
                if (IsShow()) {
                    // Example: a row at y=5 that scrolls to y=5.3 has moved 0.3, which is above
                    // 0.2, so it is re-tested and 5.3 becomes the new reference.
                    float distance = Vector3.Distance(mTrans.position, lastPosition);
                    if (distance > 0.2 && rankPanel != null) {
                        lastPosition = mTrans.position;
                        checkRankPlayerRect();
                    }
                }
                else {
                    rankPanel.setSelfObjEnable((true), scrollRectTrans, (false));
                }
            }
            else {
                rankPanel.setSelfObjEnable((true), scrollRectTrans, (false));
            }
        }

      
    }

    /// <summary>
    /// The own row gets the highlight background and black text; any other row is set back to white
    /// text with no highlight, which clears highlighting a pooled row may carry from earlier use.
    /// </summary>
    public void SelfLightBg() {
        if (IsShow()) {
            lightBg.enabled = true;
            name.color = Color.black;
            rankId.color = Color.black;
            property1Tx.color = Color.black;
            property2Tx.color = Color.black;
            splitline.color = Color.black;
        }
        else {
            lightBg.enabled = false;
            name.color = Color.white;
            rankId.color = Color.white;
            property1Tx.color = Color.white;
            property2Tx.color = Color.white;
            splitline.color = Color.white;
        }
    }
    /// <summary>
    /// True only for the player's own row. For legion rank types it compares the entry guid with
    /// the host legion id, otherwise with the user id. Returns false before data is assigned.
    /// </summary>
    public bool IsShow() {
        if (rankData_ != null) {
            if (HelperUtils.IsLegionRank(itemType.Split('_')[0])) {
                return rankData_.guid == Player.instance.legionHandle.GetHostLegionId();
            }
            return rankData_.guid == Player.instance.user.id;
        }
        return false;
    }

    /// <summary>
    /// Projects the row's position through the UI camera and checks it against the scroll rect.
    /// Inside, the panel gets false and true; outside, true, false and an extra true.
    /// </summary>
    private void checkRankPlayerRect()
    {
        if (mTrans != null && UIRoot.instance != null)
        {
            Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(UIRoot.instance.UICamera, mTrans.position);
            bool flag = RectTransformUtility.RectangleContainsScreenPoint(scrollRectTrans, screenPoint, UIRoot.instance.UICamera);
            if (flag)
            {
                rankPanel.setSelfObjEnable((!flag), scrollRectTrans, (true));
            }
            else
            {
                rankPanel.setSelfObjEnable((true), scrollRectTrans, (false), (true));
            }
        }
    }



    /// <summary>
    /// Stores the context first so the branches below and later FixedUpdate calls use the new panel
    /// and type; resetting lastPosition forces a fresh visibility test.
    /// </summary>
    public void itemRefresh(object value) {
        RankItemData itemdata = (RankItemData)value;
        lastPosition = Vector3.zero;
        scrollRectTrans = itemdata.trans;
        rankPanel = itemdata.rankPanel;
        itemType = itemdata.type;
        switch (itemdata.type)
        {
            // "NULL" marks a slot with no entry; data.Value is not read in that case.
            case "NULL":
                itemRefresh_NULL();
                break;
            default:
                itemRefresh_Default(itemdata.data.Value);
                break;
        }
    }
    public void itemRefresh_Default(Rank datas) {

        rankData_ = datas;
        thisObj.SetActive(true);

        // types[0] is the rank type. types[1] is read below when the config row has uiKey3, and
        // types[2] inside Property1Img and Property2.
        String[] types = itemType.Split('_');
        string type = types[0];
        // The GameObject name carries a zero-based position after '&'. For example, a name ending
        // in "&4" gives idx 5, the rank shown. int.Parse throws if that part is missing or not
        // numeric.
        objName = transform.name.Split('&');
        idx = int.Parse(objName[1])+1;
        rankId.text = idx.ToString();
        RankId123();

        name.text = datas.name;
        if (!HelperUtils.IsLegionRank(type)) {
            TankUtils.tkuLoadFlag(datas.country, (Sprite arg1) => {
                if (flag == null) {
                    return;
                }
                flag.sprite = arg1;
                flag.enabled = true;
            });
        }
        else {
            // Legion entries with country "0" use the "1" icon, and the change is written back to
            // the Rank object itself.
            if (datas.country == "0") {
                datas.country = "1";
            }

            TankUtils.tkuGetObjectHolderRes("icon_legion".ToString(), datas.country, (Sprite arg1) => {
                if (flag != null) {
                    flag.sprite = arg1;
                    flag.enabled = true;
                }
            },false);
        }

       

        if (datas.vip > 0) {
            vipImg.gameObject.SetActive(true);
            vipImg.sprite = HelperUtils.GetVipSmallIconSprite(datas.vip);
        }
        else {
            vipImg.gameObject.SetActive(false);
        }

        property1Tx.text = HelperUtils.GetValue(rankData_.value).ToString();

        DataConfig.RankType rankType = DataAccessor.instance.configGetData().dtcGetRankTypeData(type);
  
        // Property icons are filled only when the rank config has uiKey3 and types[1] is not "1",
        // and then only for "termscore" and legion ranks. Other types in this branch leave the
        // property widgets as they were.
        if (!string.IsNullOrEmpty(rankType.uiKey3) && types[1] != "1"){
            if (type == "termscore" || HelperUtils.IsLegionRank(type)) {
                Property1Img();
                Property2();
            }
        }else{
            property1Img.enabled = false;
            property2Img.enabled = false;
            property2Tx.enabled = false;
        }
            // Runs last so that highlight colors override the defaults for the player's own row.
            SelfLightBg();
      

    }
    /// <summary>
    /// Ranks 1 to 3 replace the number text with the matching RankId sprite; every other rank shows
    /// the number and hides the image.
    /// </summary>
    public void RankId123() {
        if (idx == 1) {
            RankIdImg.enabled = true;
            rankId.enabled = false;
            RankIdImg.sprite = RankId1Sp;
        } else if(idx == 2) {
            RankIdImg.enabled = true;
            rankId.enabled = false;
            RankIdImg.sprite = RankId2Sp;
        } else if(idx == 3) {
            RankIdImg.enabled = true;
            rankId.enabled = false;
            RankIdImg.sprite = RankId3Sp;
        }else{
            rankId.enabled = true;
            RankIdImg.enabled = false;
        }
    }

    /// <summary>
    /// Chooses the first property icon for the row. termscore rows show a cup or stage icon. Legion
    /// rows show an lgoldcup reward icon when types[2] parses to 0. All other cases hide the image.
    /// </summary>
    public void Property1Img() {
        String[] types = itemType.Split('_');
        string type = types[0];
        String property1Path = null;
        String property1Key = null;
        if (type == "termscore") {
            ScoreInfo kingData = DataAccessor.instance.scoGetData().KingScoreGet();
            // At or above the king score minimum, a positive calllv shows the gold cup item icon.
            // Otherwise, and below the minimum, the icon comes from the score stage matching the
            // value.
            if (HelperUtils.GetValue(rankData_.value) >= kingData.scoreMin) {
                if (rankData_.calllv > 0) {
                    property1Path = "icon_item";
                    property1Key = "ui_goldcup";
                }
                else {
                    ShowRankStage(out property1Path, out property1Key);
                }
            }else {
                ShowRankStage(out property1Path, out property1Key);
            }
            TankUtils.tkuGetObjectHolderRes(property1Path, property1Key, (Sprite arg1) => {
                if (property1Img == null) {
                    return;
                }
                property1Img.sprite = arg1;
                property1Img.enabled = true;
            },false);
        } else if(HelperUtils.IsLegionRank(type) && int.Parse(types[2]) == 0){

            // Looks up the reward id for legion rank position idx and expands it into reward
            // entries. Each "lgoldcup" match overwrites the previous one, so the last entry's
            // icon, key and description are kept.
            String legionRankReward = DataAccessor.instance.configGetData().dtcGetLegionRankBaseRewardData(type, idx);
            List<RewardBaseData> legionRankReawrd = DataAccessor.instance.rwdGetData().drbGetReward(legionRankReward);
            string desc = string.Empty;
            string key = string.Empty;
            string icon = "icon_item";
            for (int i = 0; i < legionRankReawrd.Count; i++) {
                if (legionRankReawrd[i].type == "lgoldcup") {
                    HelperUtils.GetUnKnowIdResourceAndDes(legionRankReawrd[i].type,legionRankReawrd[i].count,legionRankReawrd[i].lift,out icon, out key, out desc);
                }
            }

            // An empty description means no lgoldcup reward was found, so the image is hidden.
            if (!string.IsNullOrEmpty(desc)) {
               string reward = desc.Remove(0, 1);
                TankUtils.tkuGetObjectHolderRes(icon, key, (Sprite arg1) => {
                    if (property1Img == null) {
                        return;
                    }
                    property1Img.sprite = arg1;
                    property1Img.enabled = true;
                },false);
            }
            else {
                property1Img.enabled = false;
            }
           
        }
        else {
            property1Img.enabled = false;
        }
    }
    /// <summary>
    /// When types[2] parses to 0, shows the crystal reward for this rank position from the normal
    /// or the legion reward table, chosen by rank type; the last "crystal" entry wins. Otherwise
    /// the text and image are hidden.
    /// </summary>
    public  void Property2() {

        String[] types = itemType.Split('_');
        string type = types[0];
        if (int.Parse(types[2]) == 0) {
            string rankReward = string.Empty;
            List<RewardBaseData> rankRewardData = new List<RewardBaseData>();
            if (!HelperUtils.IsLegionRank(type))
            {
                rankReward = DataAccessor.instance.configGetData().dtcGetRankBaseRewardData(type, idx);
            }
            else
            {
                rankReward = DataAccessor.instance.configGetData().dtcGetLegionRankBaseRewardData(type, idx);
            }
            rankRewardData = DataAccessor.instance.rwdGetData().drbGetReward(rankReward);
            string desc = string.Empty;
            string key = string.Empty;
            string icon = "icon_item";
            for (int i = 0; i < rankRewardData.Count; i++) {
                if(rankRewardData[i].type == "crystal") {
                    HelperUtils.GetUnKnowIdResourceAndDes(rankRewardData[i].type, rankRewardData[i].count,rankRewardData[i].lift, out icon, out key, out desc);
                }
            }

            if (!string.IsNullOrEmpty(desc)) {
                // The first character of the description is dropped, and the rest is shown as the
                // count text.
                string rewardCount = desc.Remove(0, 1);
                property2Tx.enabled = true;
                property2Tx.text = rewardCount;
                TankUtils.tkuGetObjectHolderRes(icon, key, (Sprite arg1) => {
                    if (property2Img == null) {
                        return;
                    }
                    property2Img.sprite = arg1;
                    property2Img.enabled = true;
                },false);
            }
            else {
                Property2State(false);
            }
        }
        else {
            Property2State(false);
        }
    }

    /// <summary>
    /// Hides both property images and leaves only the second property text visible.
    /// </summary>
    public void Property22() {
        property1Img.enabled = false;
        property2Img.enabled = false;
        property2Tx.enabled = true;
    }

    /// <summary>
    /// Shows or hides the second property's text and image together.
    /// </summary>
    public void Property2State(bool isEnable) {
        property2Tx.enabled = isEnable;
        property2Img.enabled = isEnable;
    }
    

    /// <summary>
    /// Always yields the "icon_score" path. The key stays empty unless data is set and the stage
    /// that ScoreSelect picks for the row's value has a ScoreInfo; then its scoreIcon is used.
    /// </summary>
    public void ShowRankStage(out String property1Path, out String property1Key) {
        String Fstage = string.Empty;
        property1Path = "icon_score";
        property1Key = string.Empty;
        if (rankData_ != null) {
            Fstage = DataAccessor.instance.scoGetData().ScoreSelect(HelperUtils.GetValue(rankData_.value));
            ScoreInfo rankInfo = DataAccessor.instance.scoGetData().ScoreGet(Fstage);
            if (rankInfo != null) {
                property1Key = rankInfo.scoreIcon;
            }
        }
    }

    /// <summary>
    /// Hides the row content and its own background Image, leaving an empty slot; itemRefresh_True
    /// reverses this.
    /// </summary>
    public void itemRefresh_NULL()
    {
        if (base.gameObject != null)
        {
            Image background = base.gameObject.GetComponent<Image>();
            if (background != null)
            {
                background.enabled = false;
            }
        }
        thisObj.SetActive(false);
    }
    public void itemRefresh_True()
    {
        if (base.gameObject != null)
        {
            Image background = base.gameObject.GetComponent<Image>();
            if (background != null)
            {
                background.enabled = true;
            }
        }
        if (thisObj != null)
        {
            thisObj.SetActive(true);
        }
    }
    /// <summary>
    /// Plays the button sound on every click, but sends a watch request only for non-legion rows
    /// that belong to another player, passing that player's guid and name.
    /// </summary>
    public void svcWatchRanker()
    {
        HelperUtils.hlpPlyButtonSound();
        string type = itemType.Split('_')[0];
        if (!HelperUtils.IsLegionRank(type) && rankData_.guid != Player.instance.user.id)
        {
            Player.instance.socHandle.sevWatchUserRequest(rankData_.guid, rankData_.name);
        }
    }
}
