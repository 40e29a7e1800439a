/*
 * Collects servers to ping and picks the quickest one. AddPingInfos splits each "host:port" entry
 * and starts a Unity Ping at once. A caller polls IsDone until every ping has finished, then calls
 * GetFastestServer. When no ping has finished, GetFastestServer picks a random server instead.
 * clear drops every entry.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class PingOperation
{
    private List<PingInfo> pingInfos = new List<PingInfo>();

    public void AddPingInfos(string[] servers)
    {
        if (servers != null && servers.Length > 0)
        {
            for (int i = 0; i < servers.Length; i++)
            {
                // Each entry must hold a port after the colon. For example, "host:7000" gives host
                // and 7000. A missing port makes the index or parse throw.
                string[] pingInfo = servers[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                AddPingInfo(pingInfo[0], int.Parse(pingInfo[1]));
            }
        }
    }

    public void AddPingInfo(string ip, int port)
    {
        PingInfo info = new PingInfo(ip, port);
        pingInfos.Add(info);
    }

    public bool IsDone()
    {
        PingInfo info = null;
        for (int i = 0; i < pingInfos.Count; i++)
        {
            info = pingInfos[i];
            if (!info.ping.isDone)
                return false;
        }
        // An empty list counts as done.
        return true;
    }

    public PingInfo GetFastestServer()
    {
        PingInfo fastestPingInfo = null;
        for (int i = 0; i < pingInfos.Count; i++)
        {
            if (!pingInfos[i].ping.isDone)
                continue;

            // Only finished pings are compared, and the smallest time wins. On a tie, the earlier
            // entry is kept.
            if (fastestPingInfo == null || pingInfos[i].ping.time < fastestPingInfo.ping.time)
            {
                fastestPingInfo = pingInfos[i];
            }
        }

        // Used when no ping has finished. An empty list still returns null.
        if (fastestPingInfo == null && pingInfos.Count > 0)
        {
            Debug.Log("can not find available server! select random one");
            System.Random rd = new System.Random();
            int r = rd.Next(pingInfos.Count);
            fastestPingInfo = pingInfos[r];
        }

        return fastestPingInfo;
    }

    public void clear()
    {
        pingInfos.Clear();
    }
}

public class PingInfo
{
    public Ping ping;
    public int port;
    public PingInfo(string ip, int port)
    {
        // The ping starts as soon as the entry is made. The port is kept for connecting, not for
        // the ping.
        ping = new Ping(ip);
        this.port = port;
    }
}
