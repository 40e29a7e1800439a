/*
 * A pooled list item that shows one quest: its description, its progress or claim state, and the
 * icon and count of its first reward. itemRefresh receives a KeyValuePair of quest key and
 * progress value. A negative value shows the Fg overlay, a value below the quest target shows a
 * progress bar, and any other value shows the claim button. FinishQuest sends a reward request for
 * the stored quest key.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LuaFramework;

public class FightQuestItem : ObjectCache, IPanelItem
{
    public Image iconImg;
    public Text Count;
    public Text Des;
    public GameObject SliderPart;
    public Slider QuestSlider;
    public Text QuestSliderText;
    public GameObject FinishSign;
    public GameObject GetRewardbtn;
    public GameObject Border;
    public GameObject Fg;
    private string ActiveType;
    private int QuestTag;
    private string questno;
    private List<RewardBaseData> rewardDatas = new List<RewardBaseData>();
    public override void objInit(string key)
    {
        base.objInit(key);
        // objInit also runs objEnable, so first-time setup gets the same layout refresh and scale
        // reset as reuse from the pool.
        objEnable();
    }

    public override void objEnable()
    {
        base.objEnable();
        HelperUtils.hlpUILayoutGroupEnable(gameObject);
        // The scale is reset to 1 each time the item is enabled from the pool.
        mTrans.localScale = new Vector3(1, 1, 1);
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        // The value must be a KeyValuePair<string, int> of quest key and progress, or the cast
        // throws.
        var item = (KeyValuePair<string, int>)(value);
        questno = item.Key;
        // All state widgets are hidden first because a pooled item may still show a previous
        // quest's state.
        SliderPart.SetActive(false);
        GetRewardbtn.SetActive(false);
        FinishSign.SetActive(false);
        Border.SetActive(false);
        Fg.SetActive(false);
        rewardDatas.Clear();
        QuestInfo tarinfo = DataAccessor.instance.questGetData().datGetQuest(item.Key);
        // For an unknown quest, every widget stays hidden, but questno is already set, so
        // FinishQuest can still send it.
        if (tarinfo == null)
        {
            return;
        }

        ActiveType = tarinfo.questType;
        Des.text = Localization.Get(tarinfo.questDescribe);
        if (item.Value < 0)
        {
            Fg.SetActive(true);
        }
        else
        {
            QuestTag = tarinfo.target;
            //情况一：未达到
            if (item.Value < QuestTag)
            {
                Border.SetActive(true);
                SliderPart.SetActive(true);
                QuestSliderText.text = string.Format("{0}/{1}", item.Value, QuestTag);
                // For example, progress 3 with a target of 10 shows "3/10" and a slider value of
                // 0.3. The float cast avoids integer division.
                QuestSlider.value = item.Value / (float)QuestTag;
            }
            else
            {
                // Progress at or above the target shows only the claim button.
                GetRewardbtn.SetActive(true);
            }
        }

        // Rewards come from the quest's reward key, and only the first reward is displayed.
        rewardDatas = DataAccessor.instance.rwdGetData().drbGetReward(DataAccessor.instance.questGetData().questGetRewardKey(item.Key));

        if (rewardDatas.Count > 0)
        {
            // Shows the count with a "×" prefix, such as "×5".
            Count.text = (string.Format(string.Format("×{0}", rewardDatas[0].count)));
            string reward = rewardDatas[0].type;
            string icon;
            //同步CoinChange
            if (reward.Equals("crystal"))
            {
                icon = "ui_jewe";
            }
            else if (reward.Equals("medal"))
            {
                icon = "icon_4734";
            }
            else if (reward.Equals("chestkey"))
            {
                icon = "ui_chest_key";
            }
            else if (reward.Equals("exp"))
            {
                icon = "icon_exp";
            }
            else if (reward.Equals("power"))
            {
                icon = "ui_oil";
            }
            else if (reward.Equals("dollar"))
            {
                icon = "ui_coin_more";
            }
            else if (HelperUtils.hlpGetItemType(reward).Equals("itm_type_in_consume")
                || HelperUtils.hlpGetItemType(reward).Equals("itm_type_user_consume")
                || HelperUtils.hlpGetItemType(reward).Equals("itm_type_out_consume"))
            {
                // Consumable item types take their icon from the item table. Any other reward
                // falls through to the equipment table.
                icon = DataAccessor.instance.itmGetData().datGetItemIcon(reward);
            }
            else
            {
                icon = DataAccessor.instance.eqpGetData().eqpGetEquip(reward).icon;
            }

            // The icon stays hidden until the async sprite callback sets the new one, so a
            // previous quest's icon is not shown meanwhile.
            iconImg.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", icon, (arg1) =>
            {
                if (iconImg == null)
                {
                    return;
                }
                iconImg.sprite = arg1;
                iconImg.enabled = true;
            });
        }
    }

    /// <summary>
    /// No request is sent when questno is null or empty.
    /// </summary>
    public void FinishQuest()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!string.IsNullOrEmpty(questno))
        {
            Player.instance.questHandle.qstGetQuestRewardRequest(questno);
        }
    }
}
