/*
 * Achievement window that lists achievement quests in three bands and shows the star total. open
 * subscribes to quest updates before the first refresh and close unsubscribes, so every update
 * rebuilds the list while the window is open. refreshAchieveUI collects active, non-hidden quests
 * whose show type contains "achievement", reorders them and appends completed quests that end
 * their chain. It hands the list to the item panel, then remembers which active quests have
 * reached their target. Those remembered rows stay at the top across later refreshes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class AchievementMaxWindow : Window
{

    public ItemPanel AchieveList;
    public ItemPanel AchieveWallList;
    public  GameObject AchieveObj;
    public GameObject AchieveWallObj;
    bool canDestroy = true;
    bool isplaysoundChangeTip = true;
    List<KeyValuePair<string, int>> AchieveDatas = new List<KeyValuePair<string, int>>();

    List<KeyValuePair<string, int>> LastAchieveDatas = new List<KeyValuePair<string, int>>();
    List<string> AchieveWallDatas = new List<string>();
    /// <summary>
    /// Active achievements that had reached their target at the end of the last refresh, in their
    /// display order. The list survives between refreshes.
    /// </summary>
    List<KeyValuePair<string, int>> finishactivemap = new List<KeyValuePair<string, int>>();
    public Text StartCountText;


    void Awake()
    {

        WindowLevel = 25;
    }
    /// <summary>
    /// The window plays its hide animation when another window opens at an equal or higher level.
    /// It plays its show animation again in the ChangeShow callbacks.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {

    }

    /// <summary>
    /// 有窗口关闭时候的回调
    /// </summary>
    public override void ChangeShowEqual()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {

    }

    public override void  open(IDictionary windowParams)
    {

        Messenger.AddListener(GameEvents.EVT_QUEST_UPDATE.ToString(), refreshAchieveUI);

        base.open(windowParams);

        refreshAchieveUI();



    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_QUEST_UPDATE.ToString(), refreshAchieveUI);

        base.close(playTween);
    }
    void refreshAchieveUI()
    {

        AchieveDatas.Clear();
        List<KeyValuePair<string, int>> achievemap = new List<KeyValuePair<string, int>>();
        List<KeyValuePair<string, int>> achievemapFinish = new List<KeyValuePair<string, int>>();

        Dictionary<string, int> na = Player.instance.questHandle.GetQuestMap();
        string[] questkeys = new string[na.Count];
        na.Keys.CopyTo(questkeys, 0);
        for (int i = 0; i < (questkeys.Length); i++)
        {
            string showtype = DataAccessor.instance.questGetData().getQuestShowType(questkeys[i]);
            if (!string.IsNullOrEmpty(showtype) && showtype.Contains("achievement") && !HelperUtils.hlpGetHidQuest().Contains(questkeys[i]) && DataAccessor.instance.questGetData().datGetQuest(questkeys[i]) != null)
            {
                achievemap.Add(new KeyValuePair<string, int>(questkeys[i], na[questkeys[i]]));
            }
        }

        // Finished quests get the value -1, which AchieveItem reads as finished.
        List<string> na2 = Player.instance.questHandle.GetFinishQuestMap();

        for (int i = 0; i < (na2.Count); i++)
        {
            string showtype = DataAccessor.instance.questGetData().getQuestShowType(na2[i]);
            if (!string.IsNullOrEmpty(showtype) && showtype.Contains("achievement")&& !HelperUtils.hlpGetHidQuest().Contains(na2[i]))
            {
                // Only the last quest of a chain is listed, meaning one with no next quest or
                // whose first next quest is itself.
                if (DataAccessor.instance.questGetData().getNextQuestNo(na2[i]).Count <= 0 || DataAccessor.instance.questGetData().getNextQuestNo(na2[i])[0] == na2[i])
                {
                    achievemapFinish.Add(new KeyValuePair<string, int>(na2[i], -1));
                }
            }
        }
        // The loop walks backwards so RemoveAt(i) does not shift entries it has not visited yet. A
        // remembered quest keeps its slot if it is still active; if its first next quest is now
        // active, that successor takes the slot instead. The matched entry is removed from
        // achievemap so it appears only once, and remembered quests with no match are dropped.
        for (int i = finishactivemap.Count - 1; i >= 0; i--)
        {
            bool find = false;
            string willNewOne = null;
            if (DataAccessor.instance.questGetData().getNextQuestNo(finishactivemap[i].Key).Count > 0)
            {
                willNewOne = DataAccessor.instance.questGetData().getNextQuestNo(finishactivemap[i].Key)[0];
            }
            for (int j = achievemap.Count - 1; j >= 0; j--)
            {
                if (finishactivemap[i].Key == achievemap[j].Key || willNewOne== achievemap[j].Key)
                {
                    finishactivemap.RemoveAt(i);
                    finishactivemap.Insert(i, achievemap[j]);
                    achievemap.RemoveAt(j);
                    find = true;
                    break;
                }
            }
            if (!find)
                finishactivemap.RemoveAt(i);

        }
        AchieveDatas.AddRange(finishactivemap);
        // The remaining active quests are sorted by progress ratio, highest first. For example, 5
        // of 5 (1.0) comes before 3 of 10 (0.3).
        achievemap.Sort(delegate(KeyValuePair<string, int> left, KeyValuePair<string, int> right)
        {
            if ((float)left.Value / (DataAccessor.instance.questGetData().datGetQuest(left.Key).target) > (float)right.Value / (DataAccessor.instance.questGetData().datGetQuest(right.Key).target))
                return -1;
            else if ((float)left.Value / (DataAccessor.instance.questGetData().datGetQuest(left.Key).target) == (float)right.Value / (DataAccessor.instance.questGetData().datGetQuest(right.Key).target))
                return 0;
            else
                return 1;

        });



        // Final order: pinned rows, then sorted in-progress rows, then finished rows.
        AchieveDatas.AddRange(achievemap);
        AchieveDatas.AddRange(achievemapFinish);

        if (AchieveDatas.Count > 0)
        {
            
			AchieveList.itpRefreshItem(AchieveDatas, "Prefab/UI/Panel/AchieveItem");
        }

        // This runs after the list is shown, so a quest that reaches its target now is pinned only
        // from the next refresh on.
        for (int i = 0; i < achievemap.Count; i++)
        {
            if (achievemap[i].Value >= (DataAccessor.instance.questGetData().datGetQuest(achievemap[i].Key).target))
            {
                finishactivemap.Add(achievemap[i]);
            }
        }
        _showStartPart();
    }

    void _showStartPart()
    {
        // Shows earned achievement stars over the total available, with the earned count tinted.
        StartCountText.text = string.Format("<color=#8BD1FFFF>{0}</color>/{1}", Player.instance.questHandle.GetQuestFinishStars("achievement"), DataAccessor.instance.questGetData().GetQuestAllStars("achievement"));
    }

    public void ReturnBtn()
    {

       
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName, true);
    }
}
