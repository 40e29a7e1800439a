using System;
using System.Collections.Generic;

public class UINoticePoint
{
    private static Dictionary<string, List<string>> groupkeys = new Dictionary<string, List<string>>();

    private static Dictionary<string, bool> key_boolMap = new Dictionary<string, bool>();

    /// <summary>
    /// A key is listed once per group, and EVT_NOTICE_INIT fires when it first joins a group.
    /// EVT_NOTICE_UPDATE fires when a key's state is first stored or changes. State is shared by key
    /// across groups.
    /// </summary>
    public static void NoticeMapUpdate(string key, bool ison, string group = "common")
    {
        bool newAdd = true;
        List<string> temkeys = new List<string>();
        if (groupkeys.TryGetValue(group, out temkeys) && temkeys.Contains(key))
        {
            newAdd = false;
        }

        if (newAdd)
        {
            if (!groupkeys.ContainsKey(group))
            {
                groupkeys[group] = new List<string>();
            }
            groupkeys[group].Add(key);

            Messenger.Broadcast<string, bool>(GameEvents.EVT_NOTICE_INIT.ToString(), key, ison);
        }

        // The first state stored for a key sends the update event too, so badges already enabled show it.
        if (!key_boolMap.ContainsKey(key) || key_boolMap[key] != ison)
        {
            key_boolMap[key] = ison;
            Messenger.Broadcast<string, bool>(GameEvents.EVT_NOTICE_UPDATE.ToString(), key, ison);
        }
    }

    public static bool GetNoticeState(string key)
    {
        bool value = false;
        // Unknown keys read as off.
        key_boolMap.TryGetValue(key, out value);
        return value;
    }

    /// <summary>
    /// Returns the first active key of the group in registration order. showkey is null when none
    /// is on.
    /// </summary>
    public static bool GetGroupNoticeState(string group, out string showkey)
    {
        bool bret = false;
        showkey = null;
        List<string> temkeys = new List<string>();
        if (groupkeys.TryGetValue(group, out temkeys))
        {
            for (int i = 0; i < temkeys.Count; i++)
            {
                bret = GetNoticeState(temkeys[i]);
                if (bret)
                {
                    showkey = temkeys[i];
                    break;
                }
            }
        }
        return bret;
    }
}
