/*
 * Two plain data holders: ThreadEvent pairs a string key with a parameter list, and NotiData pairs
 * an event name with one parameter.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThreadEvent
{
    public string Key;
    public List<object> evParams = new List<object>();
    public ThreadEvent()
    {}
}

public class NotiData
{
    public string evName;
    public object evParam;
    public NotiData(string name, object param)
    {
        evName = name;
        evParam = param;
    }
}
