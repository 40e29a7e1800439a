/*
 * Shows the player's daily quests in a fixed array of quest slots and redraws them on each quest
 * update event. Opening subscribes UIRefresh to that event before the base open, and closing
 * unsubscribes it. UIRefresh collects in-progress daily quests, puts the ones that reached their
 * target first, appends finished daily quests, and feeds each entry to the slot at the same index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using QEventRecord;
using com.yd.server.app.crazytank.protocol;


public class FightQuestWindow : Window
{

    private bool isCanGotoModWindow;
    public FightQuestItem[] fightquestitems;
    public Text fightDes;



    public FightQuestWindow()
    {

    }

    public override void open(IDictionary windowParams)
    {

        Messenger.AddListener(GameEvents.EVT_QUEST_UPDATE.ToString(), UIRefresh);
        base.open(windowParams);

        // windowParams must hold a bool under "GoToModWindow"; a missing key or a non-bool value
        // makes this unboxing cast throw.
        isCanGotoModWindow = (bool)windowParams["GoToModWindow"];
        UIRefresh();
    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_QUEST_UPDATE.ToString(), UIRefresh);
        base.close(playTween);
    }

    public override void justShow()
    {

    }

    public override void justHidden(GameObject WillOpenObj = null)
    {

    }

    public void UIRefresh()
    {
        List<KeyValuePair<string, int>> saveData = new List<KeyValuePair<string, int>>();
        Dictionary<string, int> playerQuest = Player.instance.questHandle.GetQuestMap();
        List<string> playerFinishQuest = Player.instance.questHandle.GetFinishQuestMap();
        string[] keyvalues = new string[playerQuest.Count];
        playerQuest.Keys.CopyTo(keyvalues, 0);
        string currkey = null;
        for (int i = 0; i < keyvalues.Length; i++)
        {
            currkey = keyvalues[i];
            string type = DataAccessor.instance.questGetData().getQuestShowType(currkey);
            // Quests with no quest data are skipped, which also keeps the sort below from reading
            // a null lookup.
            if (DataAccessor.instance.questGetData().datGetQuest(currkey) == null)
            {
                continue;
            }
            // A null or empty show type excludes the quest, as does a type without "daily".
            if (!string.IsNullOrEmpty(type) && type.Contains("daily"))
            {
                saveData.Add(new KeyValuePair<string, int>(currkey, playerQuest[currkey]));
            }
        }
        // Quests whose progress reached the target sort ahead of those that have not: 5 of target
        // 5 comes before 2 of 5. Two reached or two unreached quests compare equal, and List.Sort
        // does not keep their order.
        saveData.Sort(delegate (KeyValuePair<string, int> left, KeyValuePair<string, int> right) 
        {
            if (left.Value >= DataAccessor.instance.questGetData().datGetQuest(left.Key).target && right.Value < DataAccessor.instance.questGetData().datGetQuest(right.Key).target)
            {
                return -1;
            }
            if (right.Value >= DataAccessor.instance.questGetData().datGetQuest(right.Key).target && left.Value < DataAccessor.instance.questGetData().datGetQuest(left.Key).target)
            {
                return 1;
            }
            return 0;
        });
        for (int i = 0; i < playerFinishQuest.Count; i++)
        {
            string type = DataAccessor.instance.questGetData().getQuestShowType(playerFinishQuest[i]);
            if (!string.IsNullOrEmpty(type) && type.Contains("daily"))
            {
                // Finished quests go after every in-progress one and carry -1 in place of a
                // progress count.
                saveData.Add(new KeyValuePair<string, int>(playerFinishQuest[i], -1));
            }
        }
        for (int i = 0; i < saveData.Count; i++)
        {
            // Slot i gets entry i; slots past the entry count keep what they last showed.
            fightquestitems[i].itemRefresh(saveData[i]);
        }
        fightDes.text = Localization.Get("ui_fight_quest_updatetime", false);
    }

    public void Return()
    {
        HelperUtils.hlpPlyButtonSound();
        // A press while another window sits on top does nothing.
        if (UIManager.UIMGetCurrentTopUI(true).name == "FightQuestWindow")
        {
            UIManager.UIMCloseWindow(windowName, true, false);
        }
    }




}
