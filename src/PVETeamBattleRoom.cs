/*
 * Offline team battle room. Init sets the end time 100000 past the current server room time and
 * registers the born-now handler. Each update ends the room once that time is reached, and
 * otherwise respawns killed tanks whose delay has elapsed. Kills queue a respawn entry timed from
 * room config. The result gives the local player fixed exp and crystal bonuses and names them MVP.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;

public class PVETeamBattleRoom : LocalRoomBase
{
    private bool isStart = false;

    struct ReBornData
    {
        public long id;
        public float rebornTime;
    }

    List<ReBornData> rebornMap = new List<ReBornData>();

    #region override
    protected override string getRoomType()
    {
        return "TEAM_BATLE";
    }

    protected override void onResult()
    {
        RoomOverBroadcast parameters = new RoomOverBroadcast();
        RoomUser user = getRoomUser(Player.instance.user.id);
        // The player's current totals plus 100 and 1000 are written as the new values.
        user.exp = Player.instance.user.exp + 100;
        user.crystal = Player.instance.user.crystal + 1000;
        parameters.users.Add(user);
        parameters.roomid = room.id;
        parameters.mvp = Player.instance.user.id;
        offlineRoomOverRequest(parameters);
        base.onResult();
    }

    protected override void onKill(long killer, long killed)
    {
        /// 倒计时重生敌人
        DataRoom dr = DataAccessor.instance.getData<DataRoom> ("room");
        RoomInfo roomInfo = dr.GetRoomInfo(room.type);
        ReBornData rbData = new ReBornData();
        rbData.id = killed;
        // reborntime is in milliseconds. For example, 5000 schedules the respawn 5 seconds after
        // now.
        rbData.rebornTime = Time.time + (roomInfo.reborntime/1000.0f);
        rebornMap.Add(rbData);
    }

    public override void onInit()
    {
        base.onInit();
        room.endtime = Player.instance.roomHandle.rmGetCurSevRmTime() + 100000;
        OfflinePackage.instance.registerEvent(Commands.CMD_ROOM_BORNNOW_REQUEST, offlineRoomBornNowRequest);
        isStart = true;
    }

    public override void onFini()
    {
        base.onFini();
        OfflinePackage.instance.unregisterEvent(Commands.CMD_ROOM_BORNNOW_REQUEST);
    }

    public override bool onUpdate()
    {
        base.onUpdate();

        if(isStart)
        {
            // Returns false once onResult has run, skipping the respawn pass for this update.
            if (Player.instance.roomHandle.rmGetCurSevRmTime() >= this.room.endtime)
            {
                this.onResult();
                return false;
            }
        }
        // 重生
        int index = 0;
        // The index advances only when nothing is removed, because RemoveAt shifts the next entry
        // into the same slot.
        while(index < rebornMap.Count)
        {
            if(Time.time >= rebornMap[index].rebornTime)
            {
                this.offlineRoomBornRequest(rebornMap[index].id);
                rebornMap.RemoveAt(index);
            }
            else
            {
                index ++;
            }
        }
        return true;
    }
    #endregion

}
