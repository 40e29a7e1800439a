/*
 * Shows one spending-threshold reward row. itemRefresh takes a DDRewardItemData, builds the
 * description text, sets the claim buttons from the activity's spent-amount map and done list, and
 * fills an ItemPanel with the reward entries. The claim button calls the callback carried in the
 * data, and objDisable drops that callback when the row goes back to the pool. DDRewardItemData is
 * the plain record the owning list creates for each threshold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DDRewardItem : ObjectCache, IPanelItem
{
    public ItemPanel itp;
    public Text desTx;


    public GameObject getBtnObj;
    public GameObject gettedBtnObj;
    public GameObject notgetBtnObj;

    private DDRewardItemData data;

    private int index;

    /// <summary>
    /// Copied from data.method on each refresh and cleared in objDisable, so a pooled row cannot
    /// fire the callback of its previous use.
    /// </summary>
    private Callback<string, int> curmethod;

    /// <summary>
    /// Set by RefreshBtnState from the spent-amount map and compared with data.num by GetRewardBtn.
    /// </summary>
    private int curCost;//当前消费

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        curmethod = null;
        base.objDisable(poolroot);
    }

    /// <summary>
    /// A numeric type is matched against driver, equip and item data in that order, and the first
    /// match picks the text layout. A numeric type that matches none leaves the description empty.
    /// </summary>
    public void itemRefresh(object value)
    {
        data = (DDRewardItemData)value;
        curmethod = data.method;

        string des = string.Empty;
        string str2 = Localization.Get("ui_ddreward_item_des");
        string str3 = string.Empty;
       
        HelperUtils.GetTypeName(data.type, out str3);
        str3 = Localization.Get(str3);
        DataConfig configData = DataAccessor.instance.configGetData();
        string type;
        string config = null;
        int result = 0;
        if (int.TryParse(data.type,out result))
        {
            if (DataAccessor.instance.driverGetData().driverGet(data.type) != null)
            {
                type = "driver";
                config = configData.dtcGetClientActiveConfig("cost_total", type);
                des = str3 + string.Format(Localization.Get("ui_ddreward_item_des_connect5"), data.num);
            }
            else if (DataAccessor.instance.eqpGetData().eqpGetEquip(data.type) != null)
            {
                type = "equip";
                config = configData.dtcGetClientActiveConfig("cost_total", type);
                des = str3 + string.Format(Localization.Get("ui_ddreward_item_des_connect5"), data.num);
            }
            else if (DataAccessor.instance.itmGetData().datGetItem(data.type) != null)
            {
                type = "item";
                config = configData.dtcGetClientActiveConfig("cost_total", type);
                des = str2 + string.Format(Localization.Get("ui_ddreward_item_des_connect4"), data.num)+str3;
            }
        }
        else
        {
            // A non-numeric type reads a localization key from the client active config and uses
            // its text as the format string for data.num.
            type = data.type;
            config = configData.dtcGetClientActiveConfig("cost_total", type);
            des = str2 + string.Format(Localization.Get(config), data.num) + str3;
        }
           
        
        desTx.text = des;
        // Must run after data is assigned, since RefreshBtnState reads data.id, data.type and
        // data.idx.
        RefreshBtnState();

        List<RewardBaseData> reList = new List<RewardBaseData>();
        // Reward entries come from the reward table by rewardId and are drawn with the level
        // reward prefab.
        reList = DataAccessor.instance.rwdGetData().drbGetReward(data.rewardId);
        itp.itpRefreshItem(reList, "Prefab/UI/Panel/LevelDdRewardItem");
      
    }

    public void GetRewardBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        // Claims only once the spent amount reaches the threshold; with num 500 and curCost 300
        // nothing is sent.
        if (curCost >= data.num)
        {
            if (curmethod != null)
                curmethod(data.id, data.idx);
        }
    }

    public void RefreshBtnState()
    {
        // A missing type key means nothing has been spent yet, so cost stays 0.
        Dictionary<string, int> hadCostDic = ActiveCaster.ActiveLuaWrapper.actCostRewardGetHasCostMap(data.id);
        int cost = 0;
        if (hadCostDic.ContainsKey(data.type))
        {
            cost = hadCostDic[data.type];
        }
        curCost = cost;

        List<int> rewardDic = ActiveCaster.ActiveLuaWrapper.actCostRewardGetHasDone(data.id);

        int curStateIdx = 0;

        // A zero state, or a done list too short for idx, counts as unclaimed.
        if (rewardDic != null && rewardDic.Count > 0 && data.idx < rewardDic.Count)
        {
            curStateIdx = rewardDic[data.idx];
        }

        // An unclaimed row shows the get button once curCost >= num and the not-get button before
        // that; any nonzero state shows only the claimed button.
        if (curStateIdx == 0)
        {
            if (curCost < data.num)
            {
                getBtnObj.SetActive(false);
                notgetBtnObj.SetActive(true);
            }
            else
            {
                getBtnObj.SetActive(true);
                notgetBtnObj.SetActive(false);
            }
           
             gettedBtnObj.SetActive(false);
          
        }
        else
        {
            getBtnObj.SetActive(false);
          
            gettedBtnObj.SetActive(true);
            notgetBtnObj.SetActive(false);
        }
    }
}

/// <summary>
/// One threshold row: id is the activity key passed to the callback, idx the position in the done
/// list, type the spend key, num the threshold and rewardId the reward lookup.
/// </summary>
public class DDRewardItemData
{
    public string id;
    public int idx;
    public string type;
    public int num;
    public string rewardId;
  
    public Callback<string, int> method;

    public DDRewardItemData(string id, int idx, string type, int num, string rewardId, Callback<string, int> method)
    {
        this.id = id;
        this.idx = idx;
        this.type = type;
        this.num = num;
        this.rewardId = rewardId;
      
        this.method = method;
    }
}
