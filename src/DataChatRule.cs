/*
 * Loads chat rules keyed by each top-level JSON key and returns them as a list sorted by their id
 * field.
 */
using System.Collections.Generic;
public class ChatRuleInfo
{
    public readonly string chatRuleId;
    public readonly string chatRuleLangKey;

    public ChatRuleInfo(object itmJsData)
    {
        SimpleJson.JsonObject jo = itmJsData as SimpleJson.JsonObject;
        chatRuleId = jo["id"].ToString();
        chatRuleLangKey = jo["name"].ToString();
        
    }

}
public class DataChatRule : JsonDataObjBase
{


    //id-->ChatRuleInfo
    private Dictionary<string, ChatRuleInfo> _ChatRuleDic = new Dictionary<string, ChatRuleInfo>();
    public DataChatRule() { }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> kvp in jsd)
            _ChatRuleDic[kvp.Key] = new ChatRuleInfo(kvp.Value);
    }

    /// <summary>
    /// Each rule's chatRuleId is collected and sorted with the default string comparer, so the
    /// order is textual, not numeric: "10" sorts before "9". Each sorted id is then looked up as a
    /// dictionary key. This requires every rule's "id" field to equal its top-level key, otherwise
    /// the lookup throws KeyNotFoundException.
    /// </summary>
    public List<ChatRuleInfo> GetChatRuleInfoSortList()
    {
        List<ChatRuleInfo> _ChatRuleInfoSortList = new List<ChatRuleInfo>();
        List<string> _KeyList = new List<string>();

        List<ChatRuleInfo> _TempValueList = new List<ChatRuleInfo>();
        foreach (KeyValuePair<string, ChatRuleInfo> kvp in _ChatRuleDic)
            _TempValueList.Add(kvp.Value);

        for (int i = 0; i < _TempValueList.Count; i++)
        {
            _KeyList.Add(_TempValueList[i].chatRuleId);
        }

        _KeyList.Sort();

        for (int i = 0; i < _KeyList.Count; i++)
        {
            _ChatRuleInfoSortList.Add(_ChatRuleDic[_KeyList[i]]);
        }

        return _ChatRuleInfoSortList;
    }
}
