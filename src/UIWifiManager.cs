/*
 * Keeps a list of WIFI indicators and pushes each one the ping state of the server type it was
 * registered with. The push runs at once and then every refreshTime seconds. Registering refreshes
 * the icon immediately and ignores an id already listed; removing drops the first entry with that
 * id. The static Instance points at whichever instance woke last.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 用来管理所有需要管理网速的图标
/// </summary>
public class UIWifiManager : MonoBehaviour
{
    public static UIWifiManager Instance;

    public float refreshTime = 1.0f; //刷新的频率


    private struct WifiUpdate
    {
        public WIFI owner;
        public ServerType serverType;
    }

    private List<WifiUpdate> GetMsgMaps = new List<WifiUpdate>();


    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // refreshTime is read only here, so changing it after Start does not change the repeat
        // rate.
        InvokeRepeating("sendMsgToObj", 0, refreshTime);
    }

    private void OnDestroy()
    {
        GetMsgMaps.Clear();
        CancelInvoke();
    }


    public void AddGameObjMsg(ServerType curservertype, WIFI GetMsgObj)
    {
        for (int i = 0; i < GetMsgMaps.Count; i++)
        {
            if (GetMsgMaps[i].owner.wifiId == GetMsgObj.wifiId)
                return;
        }
        GetMsgObj.wifiRefresh(GameNet.instance.getPingState(curservertype));
        WifiUpdate updateInfo = new WifiUpdate();
        updateInfo.owner = GetMsgObj;
        updateInfo.serverType = curservertype;
        GetMsgMaps.Add(updateInfo);
    }

    public void DesGameObjMsg(long wifiId)
    {
        for (int i = 0; i < GetMsgMaps.Count; i++)
        {
            if (GetMsgMaps[i].owner.wifiId == wifiId)
            {
                GetMsgMaps.RemoveAt(i);
                break;
            }
        }
    }

    //定时刷新下显示状态
    void sendMsgToObj()
    {
        WIFI tempWifi;
        for (int i = 0; i < GetMsgMaps.Count; i++)
        {
            tempWifi = GetMsgMaps[i].owner;
            // Null owners are skipped but stay in the list until DesGameObjMsg removes them by id.
            if (tempWifi != null)
                tempWifi.wifiRefresh(GameNet.instance.getPingState(GetMsgMaps[i].serverType));
        }
    }
}
