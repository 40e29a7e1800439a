/*
 * Loads window definitions keyed by window id. Its lookups return null or false for unknown ids
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

//窗口信息类
public class WindowInfo
{
    public readonly string WindowId;
    public readonly string WindowName;
    public readonly int IsMax;
    public readonly string Tip;
    public readonly bool isLuaWindow;
    public WindowInfo(object jsd)
    {
        var dat = jsd as JsonObject;
        WindowId = dat["id"].ToString().Trim();
        WindowName = dat["windowname"].ToString().Trim();
        // max and isLuaWindow are parsed with int.Parse, so non-numeric text throws
        // FormatException. Only a value of 1 makes isLuaWindow true.
        IsMax = int.Parse(dat["max"].ToString().Trim());
        isLuaWindow = int.Parse(dat["isLuaWindow"].ToString().Trim()) == 1;
        Tip = dat["tip"].ToString().Trim();
    }
}

public class DataWindow : JsonDataObjBase
{
    Dictionary<string, WindowInfo> dataWindow_ = new Dictionary<string, WindowInfo>();

    public DataWindow()
    {
    }
    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach(var obj in jsd)
        {
            dataWindow_[obj.Key] = new WindowInfo(obj.Value);
        }
    }
    public WindowInfo winGetInfo(string WindowId)
    {
        WindowInfo info = null;
        if (dataWindow_.ContainsKey(WindowId)) info = dataWindow_[WindowId];
        return info;
    }
    public string winGetName(string WindowId)
    {
        string name = null;
        if (dataWindow_.ContainsKey(WindowId)) name = dataWindow_[WindowId].WindowName;
        return name;
    }
    public bool winGetIsMax(string WindowId)
    {
        bool result = false;
        // Only an IsMax of exactly 1 gives true.
        if (dataWindow_.ContainsKey(WindowId)) result = dataWindow_[WindowId].IsMax == 1 ? true : false;
        return result;
    }
    /// <summary>
    /// outtip is always a new dictionary, even when the method returns false. It is filled from the
    /// tip JSON object, and the result is true only when the window exists and its tip is
    /// non-empty.
    /// </summary>
    public bool GetTip(string WindowId,out Dictionary<string, object> outtip)
    {
        bool result = false;
        outtip = new Dictionary<string, object>();
        if (dataWindow_.ContainsKey(WindowId) && !string.IsNullOrEmpty(dataWindow_[WindowId].Tip))
        {
            result = true;
            JsonObject jsonobj = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataWindow_[WindowId].Tip);
            foreach (var kv in jsonobj)
            {
                outtip[kv.Key] = kv.Value;
            }
        }
        return result;
    }
}
