/*
 * Loads tutorial steps, orders them by idx into a list, and copies steps whose ontrigger flag is
 * false into a separate dictionary keyed by turId. The idx-based getters read position idx - 1 of
 * the sorted list, so they assume idx values run 1, 2, 3 and so on without gaps. An idx of 0 or
 * below returns null or 0, and getTurIdx returns 0 for an unknown name, which fits that
 * convention. getTur has no such guard.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

//教程新手引导
public class TutorialInfo
{
    //UI天启手ID
    public readonly string turId;
    //引导位置ID
    public readonly int idx;
    //等级上限
    public readonly int triggerlv;
    //完成次数
    public readonly int cnum;
    public readonly bool ontrigger;
    public readonly string battleMod;
    public readonly List<string> turImageList = new List<string>();
    public TutorialInfo(object turJsData)
    {
        var jsd = turJsData as JsonObject;
        turId = jsd["id"].ToString();
        idx = int.Parse(jsd["idx"].ToString());
        triggerlv = int.Parse(jsd["triggerlv"].ToString());
        cnum = int.Parse(jsd["cnum"].ToString());
        // ontrigger is true when the field is 0 and false for any other value.
        ontrigger = int.Parse(jsd["ontrigger"].ToString()) == 0 ? true : false;
        battleMod = jsd["battleMod"].ToString();

        // turImage holds a JSON array, and each element's text becomes a list entry. An empty
        // field leaves the list empty.
        string str = jsd["turImage"].ToString().Trim();
        if (!String.IsNullOrEmpty(str))
        {
            JsonArray incpos = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(str);
            foreach (object obj in incpos)
            {
                turImageList.Add(obj.ToString());
            }
        }
    }
}
public class DataTutorial : JsonDataObjBase
{
    Dictionary<string, TutorialInfo> turDic_ = new Dictionary<string, TutorialInfo>();
    Dictionary<string, TutorialInfo> childturDic_ = new Dictionary<string, TutorialInfo>();

    List<TutorialInfo> tutrialList_ = new List<TutorialInfo>();

    public DataTutorial()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (var obj in jsd)
        {
            JsonObject js = obj.Value as JsonObject;
            turDic_[obj.Key] = new TutorialInfo(obj.Value);
        }
        // TurList runs only after every row is parsed, because it sorts the complete set.
        TurList();
    }
    void TurList()
    {
        Dictionary<int, TutorialInfo> turDicTemp = new Dictionary<int, TutorialInfo>();
        List<int> turListTemp = new List<int>();
        foreach (KeyValuePair<string, TutorialInfo> kvp in turDic_)
        {
            turDicTemp[kvp.Value.idx] = kvp.Value;
            turListTemp.Add(kvp.Value.idx);
            if (!kvp.Value.ontrigger)
            {
                // Dictionary.Add throws if two non-triggered steps share a turId.
                childturDic_.Add(kvp.Value.turId, kvp.Value);
            }
        }
        // Sorting the idx values ascending and reading each one back from turDicTemp builds the
        // ordered list, so idx 3, 1, 2 become the steps for 1, 2, 3.
        turListTemp.Sort();
        for (int i = 0; i < turListTemp.Count; i++)
        {
            tutrialList_.Add(turDicTemp[turListTemp[i]]);
        }
    }

    //根据UI名称，获取id
    public int getTurIdx(string Name)
    {
        int id = 0;
        // A linear scan that returns the idx of the first step in dictionary order whose turId
        // matches.
        foreach (KeyValuePair<string, TutorialInfo> kvp in turDic_)
        {
            if (kvp.Value.turId == Name)
            {
                id = kvp.Value.idx;
                break;
            }
        }
        return id;
    }

    /// <summary>
    /// 根据id获取UI名称
    /// </summary>
    public string getTurName(int idx)
    {
        if (idx > 0)
        {
            // With idx values 1 to n, idx 2 reads element 1. An idx above the count throws
            // ArgumentOutOfRangeException.
            return tutrialList_[idx - 1].turId;
        }
        return null;
    }
    /// <summary>
    /// 根据id获取触发等级
    /// </summary>
    public int getTurTriggerlv(int idx)
    {
        if (idx > 0)
        {
            return tutrialList_[idx - 1].triggerlv;
        }
        return 0;
    }
    /// <summary>
    /// 根据id获取完成数
    /// </summary>
    public int getTurCnum(int idx)
    {
        if (idx > 0)
        {
            return tutrialList_[idx - 1].cnum;
        }
        return 0;
    }
    /// <summary>
    /// 根据id获取战场模式
    /// </summary>
    public string getTurBattleMod(int idx)
    {
        if (idx > 0)
        {
            return tutrialList_[idx - 1].battleMod;
        }
        return null;
    }
    /// <summary>
    /// 根据idx获取新手引导视频列表
    /// </summary>
    public List<string> getTurImageList(int idx)
    {
        if (idx > 0)
        {
            // Returns the stored list itself, so caller changes alter the step.
            return tutrialList_[idx - 1].turImageList;
        }
        return null;
    }

    /// <summary>
    /// 获取有序的引导列表
    /// </summary>
    public List<TutorialInfo> getTurList()
    {
        // Returns the live ordered list rather than a copy.
        return tutrialList_;
    }
    /// <summary>
    /// 获取非触发的子引导字典
    /// </summary>
    public Dictionary<string, TutorialInfo> getChildTurDic()
    {
        return childturDic_;
    }

    public TutorialInfo getTur(int idx)
    {
        // There is no idx > 0 check here, so idx 0 throws.
        return tutrialList_[idx - 1];
    }
}
