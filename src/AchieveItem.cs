/*
 * Draws one achievement row from a quest key and a progress value, where a negative value marks a
 * finished quest. itemRefresh resets the three state buttons and draws the quest's maximum stars
 * and the earned ones. It then picks the in-progress, claimable or finished look, fills the
 * description with a progress string and loads the rewards. FinishQuest claims the reward for the
 * stored key. objDisable clears that key and the upgrade stars before the item returns to the
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AchieveItem : ObjectCache, IPanelItem
{
    public Text AchieveName;
    public Image AchieveImage;
    public Sprite AchieveNoneSprite;
    public Text AchieveDes;
    public ItemPanel AchieveReward;
    public GameObject DoingBtn;
    public GameObject CanGetBtn;
    public GameObject FinishBtn;
    public GameObject[] stars;
    public GameObject[] UpStars;

    int AchieveTag;
    /// <summary>
    /// Key of the quest shown. While it is null or empty, FinishQuest only plays the sound.
    /// </summary>
    string AchieveNo;

    List<RewardBaseData> rewardDatas = new List<RewardBaseData>();
    public override void objEnable()
    {
        base.objEnable();

        mTrans.localScale =Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {

        AchieveNo =null;
        AchieveTag = 0;
        rewardDatas.Clear();
        // Upgrade stars are hidden here because itemRefresh only resets the ones within the next
        // quest's maximum star count.
        for (int i = 0; i < UpStars.Length; i++)
        {
            UpStars[i].SetActive(false);
        }
        base.objDisable(poolroot);
    }
    public void itemRefresh(object value)
    {
        KeyValuePair<string, int> WillItem = (KeyValuePair<string, int>)value;

        if (!string.IsNullOrEmpty(WillItem.Key))
        {
            AchieveNo = WillItem.Key;
            DoingBtn.SetActive(false);
            CanGetBtn.SetActive(false);
            FinishBtn.SetActive(false);
            rewardDatas.Clear();
            QuestInfo quest = DataAccessor.instance.questGetData().datGetQuest(WillItem.Key);
            // An unknown quest returns after the buttons are hidden, so the row has no state
            // button and keeps its old text.
            if (quest == null)
                return;
            AchieveTag = quest.target;

            string currentTagStr;

            // stars and UpStars are indexed together, so UpStars needs at least as many entries as
            // stars.
            for (int i = 0; i < stars.Length; i++)
            {
                if (i < quest.questMaxStar)
                {
                    stars[i].SetActive(true);
                    UpStars[i].SetActive(false);
                }
                else
                {
                    stars[i].SetActive(false);
                }
            }
            if (WillItem.Value >= 0)//未完成的
            {
                // While the quest is in progress, one star fewer than questStar is lit. With
                // questStar 3, indexes 0 and 1 light up.
                for (int i = 0; i < quest.questMaxStar; i++)
                {
                    if (i < quest.questStar-1)
                    {
                        UpStars[i].SetActive(true);
                    }
                    else
                    {
                        UpStars[i].SetActive(false);
                    }
                }
                currentTagStr = string.Format("{0}/{1}", WillItem.Value, AchieveTag);
                // Progress at or above the target shows the claimable button and the gold name
                // tint also used for finished rows. For example, 12 of 10 shows "12/10".
                if (WillItem.Value < AchieveTag)
                {
                    DoingBtn.SetActive(true);
                    AchieveImage.sprite = AchieveNoneSprite;
                    AchieveName.color = Color.white;
                }
                else
                {
                    CanGetBtn.SetActive(true);
                    AchieveImage.sprite = AchieveNoneSprite;
                    AchieveName.color = new Color(246f / 255f, 193f / 255f, 60f / 255f);
                }

            }
            else//已完成的
            {
                for (int i = 0; i < quest.questMaxStar; i++)
                {
                    if (i < quest.questStar)
                    {
                        UpStars[i].SetActive(true);
                    }
                    else
                    {
                        UpStars[i].SetActive(false);
                    }
                }
                // Finished rows show the target on both sides, such as "10/10", and load the
                // quest's own icon instead of the placeholder sprite.
                currentTagStr =  string.Format("{0}/{1}",AchieveTag, AchieveTag);
                FinishBtn.SetActive(true);
                AchieveImage.sprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_achieve/", quest.questIcon);
                AchieveName.color = new Color(246f / 255f, 193f / 255f, 60f / 255f);
            }

            

            // The localized description is a format string whose {0} receives the progress text.
            AchieveDes.text = string.Format(Localization.Get(quest.questDescribe,false), currentTagStr);

            rewardDatas = DataAccessor.instance.rwdGetData().drbGetReward(DataAccessor.instance.questGetData().questGetRewardKey(WillItem.Key));

            // If the reward list is empty, the reward panel keeps whatever it showed before.
            if (rewardDatas.Count > 0)
            {

                AchieveReward.itpRefreshItem(rewardDatas, "Prefab/UI/Panel/QuestRewardItem");
            }


            AchieveName.text = Localization.Get(quest.questNameKey, false);

        }
        else
        {
            AchieveNo = null;
        }
    }

    public void FinishQuest()
    {
        HelperUtils.playUISound("ui_achieveitem");
        if (!string.IsNullOrEmpty(AchieveNo))
            Player.instance.questHandle.qstGetQuestRewardRequest(AchieveNo);
    }
}
