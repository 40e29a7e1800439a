/*
 * Defines activity type constants and two handlers that keep per-activity state from server
 * messages. ActiveCostGetReward rebuilds an activity's record on each actUpdateActive from the
 * optioninfo JSON. It drops that record on actPushActive when the activity is outside its time
 * window, and serves cost counts and claimed reward indexes to callers. ActiveFestivalbuyTime
 * stores, on each push of a running activity, the shop numbers that activity covers. It later uses
 * those records and the current time to decide whether an activity-limited shop item can be
 * bought.
 */
using System.Collections.Generic;
using UnityEngine;

#region Active配置类
/// <summary>
/// 功能主要是配置ActiveNo的数据解析
/// </summary>
public class ActiveConfig
{
    // 购买指定商品，获得额外商品（例如礼券赠送）
    public const string ACT_TYPE_FESTIVALBUY_TIME = "festivalbuy_time";

    // 累计充值
    public const string ACT_TYPE_COST_TOTAL = "cost_total";

    // 坦克优惠活动
    public const string ACT_TYPE_DISCOUNT_LVUP = "discount_lvup";

    public ActiveConfig()
    {

    }
}
#endregion

#region GetReward
public class ActiveCostGetReward : GameActiveBase
{
    /// <summary>
    /// The struct holds references to a map and a list, so copies of it share the same collections.
    /// </summary>
    public struct ACTCostGetRewardData
    {
        public Dictionary<string, int> HasCostMap;
        public List<int> hasrewardsign;
    }

    Dictionary<string, ACTCostGetRewardData> _actCostGetRewardMap = new Dictionary<string, ACTCostGetRewardData>();

    public ActiveCostGetReward()
    {

    }

    public override void onInit()
    {

    }

    public override void onFini()
    {

    }

    //服务器推送的活动信息
    public override void actPushActive(ActiveInfo activeInfo, com.yd.server.app.crazytank.protocol.ClientActive clientActive)
    {
        if (clientActive == null || activeInfo == null)
        {
            return;
        }
        //是否是及时刷新的活动
        bool _flushTimelyBol = GameActiveBase.isActivePlaying(clientActive.start, clientActive.endtime);
        // A push for an activity that is not running removes its stored progress, while a running
        // activity keeps its entry unchanged.
        if (_flushTimelyBol == false)
        {
            _actCostGetRewardMap.Remove(activeInfo.id);
        }
    }

    public override void actUpdateActive(com.yd.server.app.crazytank.protocol.Active active)
    {
        if (active == null)
        {
            return;
        }

        // A fresh record is built on every update, so each update replaces earlier progress
        // entirely. An empty optioninfo or "{}" stores empty collections.
        ACTCostGetRewardData _getRewardData;
        _getRewardData = new ACTCostGetRewardData();
        _getRewardData.HasCostMap = new Dictionary<string, int>();
        _getRewardData.hasrewardsign = new List<int>();
        if (!string.IsNullOrEmpty(active.optioninfo) && active.optioninfo != "{}")
        {
            var jsonActObj = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(active.optioninfo);

            if (jsonActObj.ContainsKey("cost"))
            {
                // cost is re-parsed from its text as a nested object, so {"cost":{"a":3}} gives
                // HasCostMap the entry a mapped to 3.
                var actionid = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(jsonActObj["cost"].ToString());

                string[] actionkeys = new string[actionid.Count];
                actionid.Keys.CopyTo(actionkeys, 0);

                for (int k = 0; k < actionkeys.Length; k++)
                {
                    _getRewardData.HasCostMap[actionkeys[k]] = HelperUtils.hlpObjectToInt(actionid[actionkeys[k]]);
                }
            }

            if (jsonActObj.ContainsKey("rewards"))
            {
                // Reward entries with empty text are skipped and the rest are converted to int, so
                // [1,2] gives hasrewardsign the values 1 and 2.
                var hasdone = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(jsonActObj["rewards"].ToString());

                for (int k = 0; k < hasdone.Count; k++)
                {
                    if (!string.IsNullOrEmpty(hasdone[k].ToString()))
                    {
                        _getRewardData.hasrewardsign.Add(HelperUtils.hlpObjectToInt(hasdone[k]));
                    }

                }
            }
        }

        List<DDRewardItemData> rewards = DataAccessor.instance.activeGetData().getConditionReward(active.activeno);
        // Only the first condition reward's type is used, so the activity needs at least one
        // condition reward for rewards[0] to exist.
        string acttype = rewards[0].type;

        if (Player.instance.activeHandle.isNoticeActiveCost(active.activeno, acttype)) //推送角标
        {
            UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActivecostNotice, true, "common");          
        }
       
        // Stores the record under activeno once the notice check has run.
        _actCostGetRewardMap[active.activeno] = _getRewardData;
    }

    public Dictionary<string, int> actCostRewardGetHasCostMap(string activeno)
    {
        // Returns a copy of the cost map that skips empty keys. An unknown activeno gives an empty
        // map.
        Dictionary<string, int> hasCostMap = new Dictionary<string, int>();

        if (_actCostGetRewardMap.ContainsKey(activeno))
        {
            var tmphasCostMap = _actCostGetRewardMap[activeno].HasCostMap;
            string[] hascostkeys = new string[tmphasCostMap.Count];
            tmphasCostMap.Keys.CopyTo(hascostkeys, 0);

            for (int k = 0; k < hascostkeys.Length; k++)
            {
                if (!string.IsNullOrEmpty(hascostkeys[k]))
                {
                    hasCostMap[hascostkeys[k]] = tmphasCostMap[hascostkeys[k]];
                }

            }

        }
        return hasCostMap;
    }

    //已领取的条目奖励
    public List<int> actCostRewardGetHasDone(string activeno)
    {
        List<int> hasdone = new List<int>();

        if (_actCostGetRewardMap.ContainsKey(activeno))
        {
            // Returns the stored list itself, so caller changes reach the stored record. An
            // unknown activeno gives a new empty list.
            hasdone = _actCostGetRewardMap[activeno].hasrewardsign;
        }
        return hasdone;
    }
}
#endregion

#region 登录活动促销
public class ActiveFestivalbuyTime : GameActiveBase
{
    public struct ACTFestivalbuyTimeData
    {
        public string[] shopsno;

        public com.yd.server.app.crazytank.protocol.ClientActive clientActive;
    }

    Dictionary<string, ACTFestivalbuyTimeData> _actFestivalbuyTimeMap = new Dictionary<string, ACTFestivalbuyTimeData>();

    public ActiveFestivalbuyTime()
    {

    }

    public override void onInit()
    {
        // Clears all recorded activities when the handler is initialised.
        _actFestivalbuyTimeMap.Clear();
    }

    public override void onFini()
    {

    }

    public override void actPushActive(ActiveInfo activeInfo, com.yd.server.app.crazytank.protocol.ClientActive clientActive)
    {
        // Only running activities are recorded, and this class never removes a record. Because
        // records can outlive their activity, actCanBuyFestivalbuyTime checks the time window
        // again.
        if (GameActiveBase.isActivePlaying(clientActive.start, clientActive.endtime))
        {
            ACTFestivalbuyTimeData beginData = new ACTFestivalbuyTimeData();
            beginData.clientActive = clientActive;

            // extr is read as a JSON array of shop numbers.
            string[] shopsno = HelperUtils.hlpGetStringArrayFromJson(activeInfo.extr);
            
            beginData.shopsno = shopsno;

            _actFestivalbuyTimeMap[activeInfo.id] = beginData;

            Logger.Log(string.Format("[Push Active] Festivalbuy Time id = {0}", activeInfo.id), "white");
        }
    }

    public override void actUpdateActive(com.yd.server.app.crazytank.protocol.Active active)
    {

    }

    public bool actCanBuyFestivalbuyTime(string shopno)
    {
        DataShop dataShop = DataAccessor.instance.getData<DataShop>("shop");

        // Items without the activity limit are always purchasable. An activity-limited item is
        // purchasable only while some recorded activity lists its shop number and is still
        // running. datGetActiveLimit throws for an unknown shop number.
        if (dataShop.datGetActiveLimit(shopno))  //是属于活动礼包
        {
            // Loops over a copy of the stored values instead of the dictionary itself.
            List<ACTFestivalbuyTimeData> actFestivalbuy = new List<ACTFestivalbuyTimeData>(_actFestivalbuyTimeMap.Values);
            var temp_actFestivalbuy_count = actFestivalbuy.Count;
            ACTFestivalbuyTimeData temp_actFestivalbuy;
            for (int i = 0; i < temp_actFestivalbuy_count; i++)
            {
                temp_actFestivalbuy = actFestivalbuy[i];
                if (System.Array.IndexOf(temp_actFestivalbuy.shopsno, shopno) != -1 && GameActiveBase.isActivePlaying(temp_actFestivalbuy.clientActive.start, temp_actFestivalbuy.clientActive.endtime))
                {
                    //购买的礼包是限时优惠礼包
                    return true;
                }
            }
            return false;
        }

        return true;
    }

}
#endregion
