/*
 * Builds a table of ActionInfo entries from a JSON object, one per top-level key, and reads single
 * fields of an entry by its key. Every getter uses the dictionary indexer, so an unknown key
 * throws KeyNotFoundException. getActReward parses an entry's ActionReward text again as JSON on
 * each call and returns it as a map from integer keys to string arrays.
 */
using System.Collections.Generic;


public class DataAction : JsonDataObjBase
{
    Dictionary<string, ActionInfo> dataAct_ = new Dictionary<string, ActionInfo>();

    public DataAction() { }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (var itmJsData in jsd)
        {
            dataAct_[itmJsData.Key] = new ActionInfo(itmJsData.Value);
        }
    }

    public ActionInfo actGetInfo(string ActNo)
    {
        return dataAct_[ActNo];
    }

    public string getActName(string ActNo)
    {
        return dataAct_[ActNo].ActionName;
    }
    public string getActDesp(string ActNo)
    {
        return dataAct_[ActNo].ActionDesp;
    }
    public int getActStart(string ActNo)
    {
        return dataAct_[ActNo].ActionStart;
    }
    public int getActLast(string ActNo)
    {
        return dataAct_[ActNo].ActionLast;
    }
    public int getActRewardtime(string ActNo)
    {
        return dataAct_[ActNo].ActionRewardtime;
    }
    public int getActTerms(string ActNo)
    {
        return dataAct_[ActNo].ActionTerms;
    }
    //打到总结算奖励
    public Dictionary<int, string[]> getActReward(string ActNo)
    {
        Dictionary<int, string[]> ret = new Dictionary<int, string[]>();
        SimpleJson.JsonObject fJsonRoot = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(dataAct_[ActNo].ActionReward);
        foreach (var f in fJsonRoot)
        {
            // Only "action_01" stores an array per key, so {"1":["a","b"]} gives {1:["a","b"]}.
            // Other ids wrap each value's text in a one-element array, so {"2":"x"} gives
            // {2:["x"]}. Each key must be integer text for int.Parse.
            if (ActNo == "action_01")
            {
                SimpleJson.JsonArray fJsonRoot1 = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(f.Value.ToString());
                string[] arr = new string[fJsonRoot1.Count];
                (SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(f.Value.ToString())).CopyTo(arr);
                ret.Add(int.Parse(f.Key.ToString()),arr);
            }
            else
            {
                string[] arr = new string[1];
                arr[0] = f.Value.ToString();
                ret.Add(int.Parse(f.Key.ToString()), arr);
            }
        }
        return ret;
    }
}
