/*
 * Shows the state of the next match from the server's room type list: a countdown to its start, or
 * an in-progress marker while it runs. actMatchUpdate runs at Start and on every room list update.
 * It picks the room, refreshes its ad icon, publishes whether the room is open and restarts the
 * actMatchTimeUpdate coroutine when needed. The coroutine updates the display and, when a
 * countdown ends, calls actMatchUpdate again or requests a new list. time_ and isdoingactive are
 * shared between the two.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine.UI;
using System;

public class ActiveMatch : MonoBehaviour
{
    /// <summary>
    /// Seconds between coroutine ticks. It is 0.5 only before the first tick of a start countdown,
    /// 1 while counting, and 10 after a list request.
    /// </summary>
    float waittime = 1;
    public AdIconContent adpart;
    public GameObject activematchnoticeicon;
    public GameObject activeMatchisonobj;
    public GameObject activeMatchTimeobj;
    public Text activeMatchTime;
    bool hasMatchOpen = false;
    /// <summary>
    /// Server time in milliseconds of the next boundary: the room's start while waiting, or its end
    /// while the room is open.
    /// </summary>
    long time_;
    bool isdoingactive = false;
    private void Awake()
    {
        Messenger.AddListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), actMatchUpdate);
    }
    // Use this for initialization
    void Start()
    {


        actMatchUpdate();
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), actMatchUpdate);
    }
    void actMatchUpdate()
    {
        hasMatchOpen = false;
        DataRoom data = DataAccessor.instance.roomGetData();
        List<RoomType> rooms = new List<RoomType>(Player.instance.roomHandle.rtList_);
        rooms.Sort(delegate(RoomType x, RoomType y)
           {
               if (x.start < y.start)
                   return -1;
               if (x.start == y.start) return 0;

               return 1;
           });

        // The increment sets i to Count, so only index 0, the earliest-starting room, is examined.
        for (int i = 0; i < rooms.Count; i = rooms.Count)
        {
            RoomInfo info = DataAccessor.instance.roomGetData().GetRoomInfo(rooms[i].id);
            if (info != null && info.RoomType.Contains("PVE"))
            {
                string actval = rooms[i].id;
                // pk1, pk2 and pk3 share one ad entry, which is looked up as "pkmatchbattle".
                if (rooms[i].id == "pk1" || rooms[i].id == "pk2" || rooms[i].id == "pk3")
                {
                    actval = "pkmatchbattle";
                }
                AdInfo ainfo = DataAccessor.instance.adGetData().adGetAdInfoBymatchId(actval);
                if (ainfo != null)
                {
                    adpart.uiRefresh(ainfo.id, 0);

                    if (rooms[i].start - Player.instance.plyGetCurSeverTime() > 0)
                    {
                        isdoingactive = false;
                        time_ = rooms[i].start;
                    }
                    else
                    {
                        hasMatchOpen = true;
                        isdoingactive = true;
                        time_ = rooms[i].end;
                    }

                }

            }
        }

        activematchnoticeicon.SetActive(hasMatchOpen);

        Player.instance.roomHandle.RoomIsOpen = hasMatchOpen;
        Messenger.Broadcast(GameEvents.EVT_ROOM_OPEN_NOTICE.ToString(), false);

        // If waittime is above 0.5 and a boundary is still ahead, the running coroutine is stopped
        // so it restarts with the new time_. A waittime of 0.5 means a fresh countdown's first
        // tick is still pending.
        if (waittime > 0.5f && time_ - Player.instance.plyGetCurSeverTime() > 0)//说明时间改变了， 只有减少了才会回到服务器请求后的时候才会重新计算
        {
            StopCoroutine("actMatchTimeUpdate");
            isruningactivemathchtime = false;
        }

        if (!isruningactivemathchtime)
        {
            if (!isdoingactive)
            {
                waittime = 0.5f;
            }
            StopCoroutine("actMatchTimeUpdate");
            // Unity does not start coroutines on an inactive object. In that case the flag stays
            // false until a later update.
            if (this.gameObject.activeInHierarchy)

                StartCoroutine("actMatchTimeUpdate");
        }
    }
    bool isruningactivemathchtime;
    IEnumerator actMatchTimeUpdate()
    {

        isruningactivemathchtime = true;
        int timeleft = 0;
        bool islocalunstarttimeoverpoint = false;
        while (true)
        {
            yield return new WaitForSeconds(waittime);
            // Converts the milliseconds left to whole seconds, floored at 0. For example, 125400
            // ms left gives 125.
            timeleft = Mathf.Max((int)((time_ - Player.instance.plyGetCurSeverTime()) / 1000), 0);
            if (isdoingactive)
            {
                islocalunstarttimeoverpoint = false;
                if (!activeMatchisonobj.activeSelf)
                {
                    activeMatchTimeobj.SetActive(false);
                    activeMatchisonobj.SetActive(true);
                }

                if (timeleft > 0)
                {
                    waittime = 1f;
                  
                }
                else
                {
                    // Once the open match's end is reached, a new list is requested every 10
                    // seconds until the room data changes.
                    Player.instance.roomHandle.sevRoomTypeListRequest();
                    waittime = 10f;
                }
            }
            else
            {
                waittime = 1f;
                if (!activeMatchTimeobj.activeSelf)
                {
                    activeMatchTimeobj.SetActive(true);
                    activeMatchisonobj.SetActive(false);
                }
                activeMatchTime.text = HelperUtils.hlpGetCountDownTimeStringDHMS(timeleft, false);
                // The flag lets the end of a countdown trigger only one actMatchUpdate. It is
                // cleared once the match shows as open.
                if (timeleft <= 0 && !islocalunstarttimeoverpoint)
                {
                    islocalunstarttimeoverpoint = true;
                    actMatchUpdate();
                }
                    
            }
        }
    }
}
