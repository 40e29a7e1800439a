/*
 * Shows one tier of the rank reward list: the tier icon, a goal text visible only for tiers above
 * the player's, and a nested ItemPanel of rewards. itemRefresh stores rewardStrList before calling
 * ChildItemRefresh. ChildItemRefresh expands each reward string into RewardBaseData entries and
 * passes them to itemPanel, which builds RankRewardChildItem cells.
 */
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RankRewardParentItem : ObjectCache, IPanelItem
{
    public Image itemIconImg;
    public Text itemDesTx;
    RankRewardParentItemData itemdata;
    public ItemPanel itemPanel;
    List<string> rewardStrList;
    public struct RankRewardParentItemData
    {
        public string rankId;
        public List<string> rewardStrList;
        public RankRewardParentItemData(string rankId, List<string> rewardStrList)
        {
            this.rankId = rankId;
            this.rewardStrList = rewardStrList;
        }
    }

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }
    public void itemRefresh(object value)
    {
        RankRewardParentItemData item = (RankRewardParentItemData)value;
        itemdata = item;
        rewardStrList = item.rewardStrList;
        // Tier ids are numeric and offset by 10000. For example, rankId "10005" with termlv 3
        // gives 2, so the goal text shows; with termlv 5 it gives 0, so the text is hidden. A
        // non-numeric id makes int.Parse throw.
        int level = int.Parse(item.rankId) - 10000 - Player.instance.user.termlv ;
        if (level >= 1)
        {
            itemDesTx.enabled = true;
            itemDesTx.text = Localization.Get("ui_rank_reward_goal");
        }
        else
        {
            itemDesTx.enabled = false;
            itemDesTx.text = Localization.Get("ui_rank_reward_has_goal");
        
        }
        ScoreInfo scoreinfo = DataAccessor.instance.scoGetData().ScoreGet(item.rankId);
        itemIconImg.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", scoreinfo.scoreIcon, (arg1) =>
        {
            // This skips the sprite assignment if the row was destroyed before the icon loaded.
            if (this == null)
                return;

            itemIconImg.sprite = arg1;
            itemIconImg.enabled = true;
        });
        ChildItemRefresh();
    }
    public void ChildItemRefresh()
    {
        List<RewardBaseData> rewardData = new List<RewardBaseData>();
        for (int i = 0; i < rewardStrList.Count; i++)
        {
            // One reward string can produce several rewards, and AddRange flattens them in list
            // order.
            rewardData.AddRange(DataAccessor.instance.rwdGetData().drbGetReward(rewardStrList[i]));
        }
        itemPanel.itpRefreshItem(rewardData, "Prefab/UI/Panel/RankRewardChildItem", () =>
        {
            var tempDetailItems = itemPanel.GetComponentsInChildren<RankRewardChildItem>();
        });
    }
}
