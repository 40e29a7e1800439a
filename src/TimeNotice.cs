/*
 * Schedules and fires timed notices for equipment, drivers, activities, matches, power
 * regeneration, gold cups and the daily reset. Each update handler runs on its game event or from
 * InitData. It reads player data and passes an event key, an item id and a due time to
 * SetTimeNotice, which stores them in DataMaps and rebuilds a sorted list of distinct due times.
 * The RunTime coroutine polls that list every ReduceTime seconds against server time. When the
 * earliest time passes, OverTimeMethod broadcasts each due entry under its event key with its item
 * id and runs the matching follow-up in TimeOverCallBackMaps.
 */
using com.yd.server.app.crazytank.protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TimeNotice : MonoBehaviour
{
    /// <summary>
    /// Maps event key to item id to due time, and due times are compared with plyGetCurSeverTime.
    /// Most handlers scale their times by 1000L before storing them. A value of 0 marks an entry
    /// that OverTimeMethod has already fired.
    /// </summary>
    private Dictionary<string, Dictionary<string, long>> DataMaps = new Dictionary<string, Dictionary<string, long>>();

    [HideInInspector]
    public float ReduceTime = 1;

    private static TimeNotice instance_ = null;

    public static TimeNotice instance
    {
        get { return instance_; }
    }

    /// <summary>
    /// Distinct positive due times taken from DataMaps, in ascending order; RunTime consumes the
    /// list from the front.
    /// </summary>
    private List<long> TimenoticeMap = new List<long>();
    /// <summary>
    /// Set when a power update arrives; powerrequest keeps sending requests until this is true.
    /// </summary>
    private bool ispowerresponse = false;

    /// <summary>
    /// True while powerrequest is looping, so PowerTimeOver does not start a second loop.
    /// </summary>
    private bool isstarrun = false;
    // Use this for initialization

    void Awake()
    {
        instance_ = this;
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), equiptimeupdate);
        Messenger.AddListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), powertimeUpdate);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_CLIENT.ToString(), activeupdate);
        Messenger.AddListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), ActMatchListUpdate);
        Messenger.AddListener(GameEvents.EVT_DRV_UPDATE.ToString(), drivertimeupdate);
        Messenger.AddListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), goldcupupdate);
        Messenger.AddListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), lgoldcupupdate);
    }

    bool issendSever = false;
  
    /// <summary>
    /// Schedules every kind of notice from current player data. SysTimeUpdate is called only here,
    /// so the daily reset notice starts from this call.
    /// </summary>
    public void InitData()
    {
        equiptimeupdate();
        activeupdate();
        powertimeUpdate();
        ActMatchListUpdate();
        drivertimeupdate();
        SysTimeUpdate();
        goldcupupdate();
        lgoldcupupdate();
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), equiptimeupdate);
        Messenger.RemoveListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), powertimeUpdate);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_CLIENT.ToString(), activeupdate);
        Messenger.RemoveListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), ActMatchListUpdate);
        Messenger.RemoveListener(GameEvents.EVT_DRV_UPDATE.ToString(), drivertimeupdate);
        Messenger.RemoveListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), goldcupupdate);
        Messenger.RemoveListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), lgoldcupupdate);
        // RunTime was started by name, so it has to be stopped by name.
        StopCoroutine("RunTime");
    }
    private void powertimeUpdate()
    {
        ispowerresponse = true;

        var maxPower = Player.instance.user.powerlimit;
    
        // The power due time is the update time plus the interval from HelperUtils, scaled by
        // 1000. Nothing is scheduled while power is at its limit.
        var times = Player.instance.powerHandle.PorGetPowerUpdateTime();
        var fetchTimes = HelperUtils.GetPowerBetweenTime();

        if (Player.instance.powerHandle.PorGetPower() < maxPower)
        {
            SetTimeNotice("PowerTime", "powertime", (times + fetchTimes) * 1000L);
        }
    }

    private void equiptimeupdate()
    {
        // lefttime schedules an ownership-expiry notice for each equip. The second loop schedules
        // level-up notices, using the equip's uptime when it is set and otherwise each part's
        // uptime, keyed by part id.
        for(int i=0;i<Player.instance.eqcHandle.eqcGetEquips().Length;i++)
        {
            if (Player.instance.eqcHandle.eqcGetEquips()[i].lefttime > 0)
            {
                SetTimeNotice(GameEvents.EVT_TIME_NOTICE_EQUIP_OWN_OVER.ToString(), Player.instance.eqcHandle.eqcGetEquips()[i].equipno, Player.instance.eqcHandle.eqcGetEquips()[i].lefttime * 1000L);
               
            }
        }


        for (int i = 0; i < Player.instance.eqcHandle.eqcGetEquips().Length; i++)
        {
            if (Player.instance.eqcHandle.eqcGetEquips()[i].uptime > 0)
            {
                SetTimeNotice(GameEvents.EVT_TIME_NOTICE_EQUIP_LVUP_OVER.ToString(), Player.instance.eqcHandle.eqcGetEquips()[i].equipno, Player.instance.eqcHandle.eqcGetEquips()[i].uptime * 1000L);

            }
            else if (Player.instance.eqcHandle.eqcGetEquips()[i].part.Count >0 )
            {
                for (int j = 0; j < Player.instance.eqcHandle.eqcGetEquips()[i].part.Count; j++)
                {
                    SetTimeNotice(GameEvents.EVT_TIME_NOTICE_EQUIP_LVUP_OVER.ToString(), Player.instance.eqcHandle.eqcGetEquips()[i].part[j].id, Player.instance.eqcHandle.eqcGetEquips()[i].part[j].uptime * 1000L);

                }

            }
        }

    }

    private void drivertimeupdate()
    {
        for (int i = 0; i < Player.instance.drcHandle.drcGetDrivers().Length; i++)
        {
            if (Player.instance.drcHandle.drcGetDrivers()[i].lvtime > 0)
            {
                SetTimeNotice(GameEvents.EVT_TIME_NOTICE_DRIVER_LVUP_OVER.ToString(), Player.instance.drcHandle.drcGetDrivers()[i].id, Player.instance.drcHandle.drcGetDrivers()[i].lvtime * 1000L);
            }
        }
    }
    private void activeupdate()
    {
        List<ClientActive> ActList = Player.instance.activeHandle.curActives;
        for (int i = 0; i < ActList.Count; i++)
        {
            // An activity that has not started yet gets a start notice. One that has started and
            // still has a positive end time ahead gets an end notice. Both checks compare
            // milliseconds against server time.
            if (ActList[i].start*1000L - Player.instance.plyGetCurSeverTime() > 0)
            {
                SetTimeNotice(GameEvents.EVT_TIME_NOTICE_ACTIVE_START.ToString(), ActList[i].id, ActList[i].start * 1000L);
            }

            if (ActList[i].start * 1000L - Player.instance.plyGetCurSeverTime() <= 0 && ActList[i].endtime * 1000L - Player.instance.plyGetCurSeverTime() > 0 && ActList[i].endtime > 0)
            {
                SetTimeNotice(GameEvents.EVT_TIME_NOTICE_ACTIVE_OVER.ToString(), ActList[i].id, ActList[i].endtime * 1000L);
            }
        }
    }
    private void SysTimeUpdate()
    {
        // Due time is 24 hours from now, as milliseconds since the Unix epoch in UTC.
        DateTime day = DateTime.UtcNow.AddDays(1);
        TimeSpan ts1 = day - new DateTime(1970, 1, 1);
        SetTimeNotice(GameEvents.EVT_TIME_NOTICE_SYSTEM_TIME_OVER.ToString(), "system_time", Convert.ToInt64(ts1.TotalSeconds) * 1000);
    }
    //根据服务器发过来的红点数据来处理对应的活动开始和结束的倒计时操作
    private void ActMatchListUpdate()
    {
        // Cleared on each room-list update so that MatchActiveOver can set it again.
        issendSever = false;
        List<RoomType> RedActList = Player.instance.roomHandle.rtList_;
        for (int i = 0; i < RedActList.Count; i++)
        {
            RoomInfo vo = DataAccessor.instance.roomGetData().GetRoomInfo(RedActList[i].id);
            if (vo == null) continue;
            if (vo.RoomType.Contains("PVE"))
            {
                var roomid = RedActList[i].id;
                // pk1, pk2 and pk3 share the pkmatchbattle activity entry.
                if (RedActList[i].id == "pk1" || RedActList[i].id == "pk2" || RedActList[i].id == "pk3")
                {
                    roomid = "pkmatchbattle";
                }
                var activeInfo = DataAccessor.instance.activeGetData().actGetActiveInfo(roomid);
                long cutime = 0;
                if (activeInfo != null)
                {
                    // start and end are stored without scaling, unlike in the other handlers.
                    // Notices are set only for PVE rooms that have an activity entry.
                    SetTimeNotice(GameEvents.EVT_TIME_NOTICE_MATCH_ACTIVE_START.ToString(), RedActList[i].id, RedActList[i].start);
                    SetTimeNotice(GameEvents.EVT_TIME_NOTICE_MATCH_ACTIVE_OVER.ToString(), RedActList[i].id, RedActList[i].end);
                }
            }
        }
    }
    private void lgoldcupupdate()
    {
        if (Player.instance.user.lgoldcuptime > 0) 
        SetTimeNotice(GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString(), "lgoldcup", Player.instance.user.lgoldcuptime * 1000L);
    }

    private void goldcupupdate()
    {
        if (Player.instance.user.goldcuptime > 0)
            SetTimeNotice(GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString(), "goldcup", Player.instance.user.goldcuptime * 1000L);
    }

    private void SetTimeNotice(string SendMsgKey, string itemno, long newtimepoint)
    {

     

        // Polling stops while DataMaps and the list change. It restarts at the end only if the
        // object is active in the hierarchy, because a coroutine cannot start on an inactive
        // object.
        StopCoroutine("RunTime");
        if (DataMaps.ContainsKey(SendMsgKey))
        {
            if (DataMaps[SendMsgKey].ContainsKey(itemno))
            {
                // A non-positive time never adds or overwrites an entry, so a 0 left by
                // OverTimeMethod stays until a positive time replaces it.
                if (newtimepoint <= 0)
                {
                }
                else if (newtimepoint > 0)
                {
                    DataMaps[SendMsgKey][itemno] = newtimepoint;
                }
            }
            else
            {
                if (newtimepoint > 0)
                {
                    DataMaps[SendMsgKey][itemno] = newtimepoint;
                }
            }

            if (DataMaps[SendMsgKey].Count == 0)
            {
                DataMaps.Remove(SendMsgKey);
            }
        }
        else
        {
            if (newtimepoint > 0)
            {
                DataMaps[SendMsgKey] = new Dictionary<string, long> { { itemno, newtimepoint } };
            }
        }

        // The list is rebuilt from scratch, with each positive time included once. Example:
        // entries at 5000, 3000 and 5000 give [3000, 5000].
        TimenoticeMap.Clear();
        string[] keys = new string[DataMaps.Count];
        DataMaps.Keys.CopyTo(keys, 0);

        for (int i = 0; i < keys.Length; i++)
        {
            string[] keys1 = new string[DataMaps[keys[i]].Count];
            DataMaps[keys[i]].Keys.CopyTo(keys1, 0);

            for (int j = 0; j < keys1.Length; j++)
            {
                if (DataMaps[keys[i]][keys1[j]] > 0)
                {
                    if (TimenoticeMap.Count > 0)
                    {
                        if (!TimenoticeMap.Contains(DataMaps[keys[i]][keys1[j]]))
                        {
                            TimenoticeMap.Add(DataMaps[keys[i]][keys1[j]]);
                        }
                    }
                    else
                    {
                        TimenoticeMap = new List<long> { DataMaps[keys[i]][keys1[j]] };
                    }
                }
            }
        }




        for (int i = 0; i < TimenoticeMap.Count; i++)
        {
            TimenoticeMap.Sort();
        }



        if (gameObject.activeInHierarchy)
        {
            StartCoroutine("RunTime");
        }
    }

    private IEnumerator RunTime()
    {
        while (TimenoticeMap.Count > 0)
        {
            // Only the head is checked. Later times that have already passed are removed on the
            // following ticks, and OverTimeMethod skips the entries it has already zeroed.
            if (TimenoticeMap[0] > 0)
            {
                if(TimenoticeMap[0] - Player.instance.plyGetCurSeverTime() <= 0)
                {
                    TimenoticeMap.RemoveAt(0);
                    // Follow-ups that call SetTimeNotice, such as the daily reset, stop this
                    // coroutine and start a new one over the rebuilt list.
                    OverTimeMethod();
                }

            }
            else
            {
                TimenoticeMap.RemoveAt(0);
            }
            
            yield return new WaitForSeconds(ReduceTime);
        }
        yield return null;
    }

    /// <summary>
    /// Rebroadcasts every due entry, optionally for one event key only. Unlike OverTimeMethod, it
    /// neither zeroes entries nor skips those at 0, so each call repeats the broadcasts and
    /// follow-ups for entries that are still due.
    /// </summary>
    public void IsHasOverTimeObj(string resendmsgkey = null)
    {
        OveredTimeMethod(resendmsgkey);
    }

    private void OveredTimeMethod(string resendmsgkey)
    {
        string[] keys = new string[DataMaps.Count];
        DataMaps.Keys.CopyTo(keys, 0);

        for (int i = 0; i < keys.Length; i++)
        {
            string[] keys1 = new string[DataMaps[keys[i]].Count];
            DataMaps[keys[i]].Keys.CopyTo(keys1, 0);
            for (int j = 0; j < keys1.Length; j++)
            {
                
                if (DataMaps[keys[i]][keys1[j]] - Player.instance.plyGetCurSeverTime() <= 0)
                {
                    if (resendmsgkey == null || resendmsgkey == keys[i])
                    {
                        Messenger.Broadcast<string>(keys[i], keys1[j], false);
                        TimeOverCallBackMaps(keys[i], keys1[j]);
                    }
                }
            }
        }
    }
    private void OverTimeMethod()
    {
        // Keys are copied to arrays first because follow-ups may call SetTimeNotice and change
        // DataMaps during the loop, and changing a dictionary while enumerating it throws.
        string[] keys = new string[DataMaps.Count];
        DataMaps.Keys.CopyTo(keys, 0);

        for (int i = 0; i < keys.Length; i++)
        {
            string[] keys1 = new string[DataMaps[keys[i]].Count];
            DataMaps[keys[i]].Keys.CopyTo(keys1, 0);
            for (int j = 0; j < keys1.Length; j++)
            {
                if (DataMaps[keys[i]][keys1[j]]>0 && DataMaps[keys[i]][keys1[j]] - Player.instance.plyGetCurSeverTime() <= 0)
                {
                    // Zeroing marks an entry as fired so OverTimeMethod will not send it again; it comes
                    // first, so a next time that the callback sets through SetTimeNotice is kept.
                    DataMaps[keys[i]][keys1[j]]=0;
                    Messenger.Broadcast<string>(keys[i], keys1[j], false);
                    TimeOverCallBackMaps(keys[i], keys1[j]);
                }
            }
        }
    }

    

    /// <summary>
    /// Runs the follow-up for each event key after the broadcast; several keys lead to empty
    /// handlers. The power key clears ispowerresponse before it starts the request loop.
    /// </summary>
    private void TimeOverCallBackMaps(string msgkey, string msgvalue)
    {
        if (msgkey == GameEvents.EVT_TIME_NOTICE_EQUIP_LVUP_OVER.ToString())
        {
            EquipLvUpOver(msgvalue);
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_EQUIP_OWN_OVER.ToString())
        {
            EquipTimeOver(msgvalue);
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_ACTIVE_START.ToString())
        {
            ActiveTimeStart();
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_ACTIVE_OVER.ToString())
        {
            ActiveTimeOver();
        }
        if (msgkey == "PowerTime")
        {
            ispowerresponse = false;
            PowerTimeOver();
        }

        if (msgkey == GameEvents.EVT_TIME_NOTICE_MATCH_ACTIVE_START.ToString())
        {
            MatchActiveStar(msgvalue);
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_MATCH_ACTIVE_OVER.ToString())
        {
            MatchActiveOver(msgvalue);
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_SYSTEM_TIME_OVER.ToString())
        {
            SysDayTimeOver();
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_DRIVER_LVUP_OVER.ToString())
        {
            DriverTimeOver(msgvalue);
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString())
        {
            GoldCupTimeOver();
        }
        if (msgkey == GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString())
        {
            LgoldCupTimeOver();
        }
    }
    private void EquipTimeOver(string equipno)
    {
        // The expiry window is shown only over GaragePanel or FormTeamWindow, and only when
        // TurManger.instance.isTuring is false, showing is allowed, and the equip exists with used
        // above 0.
        GameObject obj = UIManager.UIMGetCurrentTopUI(false);
        if (obj != null)
        {
            if (obj.name == "GaragePanel" || obj.name == "FormTeamWindow")
            {
                if (!TurManger.instance.isTuring && Player.instance.canshowovertimewindow == true)
                {
                    Equip info = Player.instance.eqcHandle.eqcGetEquip(equipno);
                    if (info != null && info.used > 0)
                    {
                        UIManager.UIMShowWindow(
                            "EquipOverTimeWindow",
                            null,
                            WindowType.WT_WINDOW,
                            TweenType.ZOOM,
                            false,
                             true,
                            true,
                            0);
                    }
                }
            }
        }

    }
    private void SysDayTimeOver()
    {
        // Once now reaches loginday, it requests the activity config list, moves loginday one day
        // ahead and schedules the next notice. That positive time overwrites the 0 left by
        // OverTimeMethod.
        if (Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds) >= Convert.ToInt64((Player.instance.loginday - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds))
        {
            Player.instance.activeHandle.actActiveCfgListRequest();
            Player.instance.loginday = DateTime.UtcNow.AddDays(1);
            SetTimeNotice(GameEvents.EVT_TIME_NOTICE_SYSTEM_TIME_OVER.ToString(), "system_time", Convert.ToInt64((Player.instance.loginday - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds) * 1000);
        }
    }
    private void EquipLvUpOver(string equipno)
    {
     
    }
    private void DriverTimeOver(string driverid)
    {
       
    }
    private void GoldCupTimeOver()
    {

    }
    private void LgoldCupTimeOver()
    {

    }

    private void ActiveTimeOver()
    {
        Player.instance.activeHandle.ActiveOverMethod();
    }

    private void ActiveTimeStart()
    {

        Player.instance.activeHandle.ActiveStartMethod();
       
    }

    private void PowerTimeOver()
    {
        // No new request loop starts if one is already running or the object is inactive.
        if (!isstarrun && gameObject.activeInHierarchy)
        {
          
            StartCoroutine("powerrequest");
        }
    }

    /// <summary>
    /// Sends an automatic power request every 2 seconds until powertimeUpdate sets ispowerresponse,
    /// which also schedules the next power notice.
    /// </summary>
    IEnumerator powerrequest()
    {
        while (!ispowerresponse)
        {
            isstarrun = true;
            Player.instance.powerHandle.PorGetAutoPowerRequest();
            yield return new WaitForSeconds(2);
        }
        isstarrun = false;
    }

    private void MatchActiveStar(string starid)
    {
        
        
       
    }

    private void MatchActiveOver(string overid)
    {
        // Only sets issendSever; ActMatchListUpdate clears it again.
        if (!issendSever)
        {
            issendSever = true;
        }
    }

}
