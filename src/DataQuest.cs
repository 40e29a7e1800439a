/*
 * Loads quest definitions from a JSON object keyed by quest number into QuestInfo records and
 * answers lookups about them. jsdInit must run first: it fills the quest dictionary, then copies
 * the user-level quests marked "lvup" into a separate list sorted by ascending order. Most
 * per-quest getters index the dictionary directly and throw on an unknown number. datGetQuest,
 * getQuestShowType and questGetRewardKey instead fall back to null or an empty string. Follow-up
 * quests are stored as JSON array text and decoded on each getNextQuestNo call, which
 * GetQuestAllStars uses to find the last quest of each chain when summing stars.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

public class DataQuest : JsonDataObjBase
{
    /// <summary>
    /// The TARGET_STYPE_ values are matched against a quest's show type, and the TARGET_TYPE_
    /// values against its quest type.
    /// </summary>
    public const string TARGET_STYPE_ACHIEVE = "achievement";
    public const string TARGET_STYPE_DAILY = "daily";
    public const string TARGET_STYPE_DAILY_LONG = "daily_long";
    public const string TARGET_STYPE_MAIN = "main";
    public const string TARGET_TYPE_GCION = "getcoin";
    public const string TARGET_TYPE_GDD = "getdd";
    public const string TARGET_TYPE_ULF = "unlockfurniture";
    public const string TARGET_TYPE_ULC = "unlockclothes";
    public const string TARGET_TYPE_USLV = "userlv";
    public const string TARGET_TYPE_BBLV = "babylv";
    
    /// <summary>
    /// Every loaded quest keyed by quest number; a repeated key in the input replaces the earlier
    /// entry.
    /// </summary>
    private Dictionary<string,QuestInfo> dataItems_ = new Dictionary<string, QuestInfo>();
    /// <summary>
    /// User-level quests whose special field is "lvup", sorted by ascending order; filled only by
    /// jsdInit.
    /// </summary>
    private List<QuestInfo> limitLvList = new List<QuestInfo>();
    
    public DataQuest()
    {

    }
    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> pitem in jsd)
        {
            dataItems_[pitem.Key] = new QuestInfo(pitem.Value);
        }
        // This pass runs over the finished dictionary, so only the surviving entry of a repeated
        // key can enter the level list.
        foreach (KeyValuePair<string,QuestInfo> pitem in dataItems_)
        {
            if (pitem.Value.questType.Equals(TARGET_TYPE_USLV) && pitem.Value.special.Equals("lvup"))
            {
                limitLvList.Add(pitem.Value);
            }
        }
        // Ascending by order, e.g. orders 5, 2, 9 become 2, 5, 9; List.Sort is not stable, so
        // quests with equal order have no fixed relative position.
        limitLvList.Sort((x, y) =>
        {
            if (x.order > y.order)
            {
                return 1;
            }
            else if (x.order < y.order)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
    }

    public List<QuestInfo> getQuestLv()
    {
        // A copy is returned so callers can change the list without disturbing the sorted one; the
        // QuestInfo objects themselves are shared.
        List<QuestInfo> lstResult = new List<QuestInfo>();
        lstResult.AddRange(limitLvList);
        return lstResult;
    }

    public List<QuestInfo> datGetAllQuest()
    {
        List<QuestInfo> lstResult = new List<QuestInfo>();
        // Keys are copied out first and the result follows the dictionary's enumeration order,
        // which callers should not rely on.
        string[] keyList = new string[dataItems_.Count];
        dataItems_.Keys.CopyTo(keyList, 0);
        for (int idx = 0; idx < keyList.Length; ++idx)
        {
            lstResult.Add(dataItems_[keyList[idx]]);
        }
        return lstResult;
    }


    public QuestInfo datGetQuest(string questno)
    {
        QuestInfo result = null;
        // Returns null for an unknown quest number instead of throwing like the plain getters.
        if (dataItems_.ContainsKey(questno))
        {
            result = dataItems_[questno];
        }
        return result;
    }

    public string getForwardQuestNo(string questno)
    {
        // Throws KeyNotFoundException when questno is not loaded.
        return dataItems_[questno].forwardQuestNo;
    }

    public List<string> getNextQuestNo(string questno)
    {
        List<string> nextQuests = new List<string>();
        // An empty or null follow-up field yields an empty list.
        if (!string.IsNullOrEmpty(dataItems_[questno].nextQuestNo))
        {
            // nextQuestNo holds JSON array text, e.g. ["q2","q3"] gives the list q2, q3; it is
            // parsed again on every call.
            JsonArray listNextQuestNo = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataItems_[questno].nextQuestNo);
            for (int idx = 0; idx < listNextQuestNo.Count; ++idx)
            {
                nextQuests.Add(listNextQuestNo[idx].ToString());
            }
        }
        return nextQuests;
    }

    public string getQuestName(string questno)
    {
        return dataItems_[questno].questNameKey;
    }

    public int getOrder(string questno)
    {
        return dataItems_[questno].order;
    }

    public int getQuestStar(string questno)
    {
        return dataItems_[questno].questStar;
    }

    public string getQuestShowType(string questno)
    {
        QuestInfo dataItemOut = null;
        // Unknown numbers are logged as errors and yield an empty string, so isCommonQuest and
        // isAchievementQuest return false for them instead of throwing.
        if (dataItems_.TryGetValue(questno, out dataItemOut))
        {
            return dataItemOut.questShowtype;
        }
        else
        {
            Debug.LogErrorFormat("[BUG] Client miss questno {0}", questno);
            return string.Empty;
        }
        
    }

    public bool isCommonQuest(string questno)
    {
        string showType = getQuestShowType(questno);
        // Substring test: both "daily" and "daily_long" count as common, while "main" must match
        // exactly.
        return showType.Contains(TARGET_STYPE_DAILY) 
            || showType == TARGET_STYPE_MAIN;
    }

    public bool isAchievementQuest(string questno)
    {
        string showType = getQuestShowType(questno);
        return showType.Contains(TARGET_STYPE_ACHIEVE);
    }

    /// <summary>
    /// Sums questStar over quests whose show type equals questtype exactly and that end their
    /// chain, leaving out hidden quests.
    /// </summary>
    public int GetQuestAllStars(string questtype = TARGET_STYPE_ACHIEVE)
    {
        var nQuestStarSum = 0;

        //! Get all quest no
        string[] keyList = new string[dataItems_.Keys.Count];
        dataItems_.Keys.CopyTo(keyList, 0);
        for (int idx = 0; idx < keyList.Length; ++idx)
        {
            if (dataItems_[keyList[idx]].questShowtype == questtype)
            {
                // A quest ends its chain when it has no follow-up, its first follow-up is not a
                // loaded quest, or that follow-up is itself; e.g. with A leading to B and B having
                // none, only B's stars are added. Only the first follow-up is examined.
                if ((getNextQuestNo(keyList[idx]).Count == 0)
                    || (!dataItems_.ContainsKey(getNextQuestNo(keyList[idx])[0]))
                    || (getNextQuestNo(keyList[idx])[0] == keyList[idx]))
                {
                    // Quests listed as hidden by HelperUtils are left out of the total.
                    var lstQuestHid = HelperUtils.hlpGetHidQuest();
                    if (!lstQuestHid.Contains(keyList[idx]))
                    {
                        nQuestStarSum += dataItems_[keyList[idx]].questStar;
                    }
                }
            }
        }
        return nQuestStarSum;
    }

    /// <summary>
    /// Get first reward id 
    /// </summary>
    public string questGetRewardKey(string questno)
    {
        // Yields an empty string for an unknown quest or an empty award array, and null when the
        // first award entry is not a string.
        string result = string.Empty;
        QuestInfo dataItemOut = null;
        if (dataItems_.TryGetValue(questno, out dataItemOut))
        {
            if (dataItemOut.questAward != null && dataItemOut.questAward.Length > 0)
            {
                result = dataItemOut.questAward[0] as string;
            }
        }
        return result;
    }

    /// <summary>
    /// Parses a JSON array of objects that map keys to integers, e.g. [{"a":3},{"b":1}] gives two
    /// dictionaries; empty objects are dropped and int.Parse throws on a non-integer value.
    /// </summary>
    private List<Dictionary<string,int>> _dqtGetAchievementTarget(string questFactor)
    {
        JsonArray ja = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(questFactor);
        List<Dictionary<string, int>> listAwardItem = new List<Dictionary<string, int>>();
        for (int index = 0; index < ja.Count; ++index)
        {
            var itemAward = new Dictionary<string, int>();
            foreach (KeyValuePair<string, object> pitem in (JsonObject)ja[index])
            {
                itemAward.Add(pitem.Key.ToString(), 
                    int.Parse(pitem.Value.ToString()));
            }
            if (itemAward.Count > 0)
            {
                listAwardItem.Add(itemAward);
            }
        }
        return listAwardItem;
    }

    /// <summary>
    /// Same parsing for a single JSON object, giving at most one dictionary, e.g. {"a":3,"b":1}
    /// gives one entry with two keys and {} gives an empty list.
    /// </summary>
    private List<Dictionary<string,int>> _dqtGetCommonTarget(string questFactor)
    {
        JsonObject jo = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(questFactor);
       List<Dictionary<string, int>> listAwardItem = new List<Dictionary<string, int>>();
       var itemAward = new Dictionary<string, int>();
       foreach (KeyValuePair<string, object> pitem in jo)
       {
           itemAward.Add(pitem.Key.ToString(), 
               int.Parse(pitem.Value.ToString()));
       }
        if (itemAward.Count > 0)
       {
           listAwardItem.Add(itemAward);
       }
        return listAwardItem;
    }

    /// <summary>
    /// These three getters index the dictionary directly and throw for an unknown number.
    /// </summary>
    public string getDescribeKey(string itemNo)
    {
        return dataItems_[itemNo].questDescribe;
    }

    public string getIcon(string itemNo)
    {
        return dataItems_[itemNo].questIcon;
    }

    public string getGotoWindow(string itemNo)
    {
        return dataItems_[itemNo].gotowindow;
    }
}
