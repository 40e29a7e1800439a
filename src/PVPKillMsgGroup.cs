/*
 * Shows a short stack of battle notices for kills and buff pickups. Allied names are drawn in cyan
 * and enemy names in red. Awake subscribes to the kill and buff events, and OnDestroy
 * unsubscribes. Each notice is taken from ObjectCachePool, told its group through msgGroup, and
 * added to msgItems_. When the list already holds maxCount items, the oldest gets playFinished.
 * The list shrinks only through OnMsgUIPop or the Clear in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// pvp消息通知
/// </summary>
public class PVPKillMsgGroup : MonoBehaviour
{
    public GameObject pvpMsgPrefab;
	
	public GameObject pvpKillMsgPrefab;

	private Transform mTrans_;
	
	public int maxCount = 3;
	
	/// <summary>
	/// Ordered oldest first, since new items are appended and index 0 is the one finished when the
	/// stack is full.
	/// </summary>
	private List<PvpMessageItem> msgItems_ = new List<PvpMessageItem>();

	private void Awake()
	{
		mTrans_ = transform;

        // Both handlers stay subscribed until OnDestroy removes them.
        Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), analyzeRMKillMsg);
		Messenger.AddListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), getBuff); 
    }

	private void OnDestroy()
	{
		msgItems_.Clear();
		Messenger.RemoveListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), getBuff);
		Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), analyzeRMKillMsg);
    }

	// Update is called once per frame
	void Update()
	{

	}

	public void OnMsgUIPop(PvpMessageItem ui)
	{
		msgItems_.Remove(ui);
	}

	private void pvpMsgPush(string msg, int userlv = -1)
	{
		if(msgItems_.Count>=maxCount)
		{
			// The oldest item is asked to finish but stays in the list until OnMsgUIPop removes
			// it, so the count can briefly exceed maxCount.
			msgItems_[0].playFinished();
		}
		GameObject msgobj = ObjectCachePool.instance.ocpNew(pvpMsgPrefab.name, pvpMsgPrefab, mTrans_, Vector3.zero);
		PvpMessageItem msgItem = msgobj.GetComponent<PvpMessageItem>();
		msgItem.msgGroup = (this);
		msgItems_.Add(msgItem);
		msgItem.content.text = msg;

		// worldPositionStays is false, so the item keeps its local layout under this group.
		msgobj.transform.SetParent(mTrans_, false);
	}

	private void pvpKillMsgPush(string Killername, string killedname, int killerlv = -1, int killedlv = -1)
	{
		if (msgItems_.Count >= maxCount)
		{
			msgItems_[0].playFinished();
		}
		GameObject msgobj = ObjectCachePool.instance.ocpNew(pvpKillMsgPrefab.name, pvpKillMsgPrefab, mTrans_, Vector3.zero);
		PvpMessageItem msgItem = msgobj.GetComponent<PvpMessageItem>();
		msgItem.msgGroup = (this);
		msgItems_.Add(msgItem);
		msgItem.killer.text = Killername;
		msgItem.killed.text = killedname;

		msgobj.transform.SetParent(mTrans_, false);
	}

	/// <summary>
	///获取buff通知
	/// </summary>
	/// <param name="buffdate"></param>
	/// <param name="showMsg"></param>
	private void getBuff(BuffData buffdate, bool showMsg)
	{
		// A showMsg of false suppresses the notice entirely.
		if (!showMsg)
		{
			return;
		}
		string buffname = null;
		if (!string.IsNullOrEmpty(buffdate.itemno))
		{
			buffname = Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(buffdate.itemno));
			// When the localized text equals the raw name key, no notice is shown.
			if (buffname == DataAccessor.instance.itmGetData().datGetItemName(buffdate.itemno))
			{
				return;
			}
		}
		else
		{
			// The born-protection buff is never announced.
			if (buffdate.buffid == "buff_born_protect")
			{
				return;
			}
			buffname = Localization.Get(DataAccessor.instance.bufGetData().buffGetBuffName(buffdate.buffid));
			if (buffname == DataAccessor.instance.bufGetData().buffGetBuffName(buffdate.buffid))
			{
				return;
			}
		}

		if (Player.instance.user.id == buffdate.tankid)
		{
			pvpMsgPush(string.Format(Localization.Get("ui_room_msg_get"), string.Format("<color=#00ffffff>{0}</color>", Localization.Get("ui_self")), buffname), Player.instance.user.lv);
		}
		else
		{
			RoomUser getUser = null;
			// Buffs for tank ids not in the room's user list are dropped without a notice.
			if (Player.instance.roomHandle.users.TryGetValue(buffdate.tankid, out getUser))
			{
				pvpMsgPush(string.Format(Localization.Get("ui_room_msg_get"), GetNameColorButSelf( getUser.id), buffname), getUser.lv);
			}
		}
	}

	/// <summary>
	/// 玩家离开
	/// </summary>
	private void leaveResponse(RoomUser leaveUser)
	{
		pvpMsgPush(string.Format(Localization.Get("ui_room_msg_leave"), GetNameColorButSelf(leaveUser.id)), leaveUser.lv);
	}

	/// <summary>
	/// 玩家进入战场通知
	/// </summary>
	/// <param name="enterTank"></param>
	/// <param name="controby"></param>
	private void msgEnterBattle(RoomTank enterTank, long controby)
	{
		if (enterTank.id != Player.instance.user.id)
		{
			RoomUser enterUser = null;
			if (Player.instance.roomHandle.users.TryGetValue(enterTank.id, out enterUser))
			{
				pvpMsgPush(string.Format(Localization.Get("ui_room_msg_enter"), GetNameColorButSelf(enterUser.id)), enterUser.lv);
			}
		}
	}

	private RoomUser GetCurRoomUserButSelf(long userid)
	{
		RoomUser tempuser = null;
		Player.instance.roomHandle.users.TryGetValue(userid,out tempuser);
		return tempuser;
	}

	private string GetNameColorButSelf(long roomuserid)
	{
		string tempnameccolor = null;
		// Anyone on the local player's team, including the player, gets cyan; everyone else gets
		// red.
		if (RoomCaster.instance.getMemberTeamId(roomuserid) == RoomCaster.instance.getMemberTeamId(Player.instance.user.id))
		{
			tempnameccolor = string.Format("<color=#00ffffff>{0}</color>", RoomCaster.instance.getMemberName(roomuserid));
		}
		else
		{
			tempnameccolor = string.Format("<color=#ff0000>{0}</color>", RoomCaster.instance.getMemberName(roomuserid));
		}

		return tempnameccolor;
	}

    public void analyzeRMKillMsg(RMKillMsg rmkillMsg)
    {
        //自杀
        if (rmkillMsg.killerId == 0)
        {
            // A killerId of 0 is a suicide, so the victim's name fills both the killer and killed
            // slots.
            if (rmkillMsg.killedId != Player.instance.user.id)
            {
                string Killername = GetNameColorButSelf(rmkillMsg.killedId);

                int killerlv = RoomCaster.instance.getMemberLv(rmkillMsg.killedId);

                pvpKillMsgPush(Killername, Killername, killerlv, killerlv);
            }
            else
            {
                pvpKillMsgPush(string.Format("<color=#00ffffff>{0}</color>", Localization.Get("ui_self")),string.Format("<color=#00ffffff>{0}</color>", Localization.Get("ui_self")), Player.instance.user.lv,Player.instance.user.lv);
            }

        }//自己杀的
        else if (rmkillMsg.killerId == Player.instance.user.id)
        {
            // The local player as killer is shown in green; the victim gets team coloring.
            pvpKillMsgPush(string.Format("<color=#00ff00ff>{0}</color>", Localization.Get("ui_self")), GetNameColorButSelf(rmkillMsg.killedId), Player.instance.user.lv, RoomCaster.instance.getMemberLv(rmkillMsg.killedId));
        }//自己被杀的 killer
        else if (rmkillMsg.killedId == Player.instance.user.id)
        {
            // The local player as victim is shown in green; the killer gets team coloring.
            pvpKillMsgPush(GetNameColorButSelf(rmkillMsg.killerId), string.Format("<color=#00ff00ff>{0}</color>", Localization.Get("ui_self")),  GetCurRoomUserButSelf(rmkillMsg.killedId).lv, Player.instance.user.lv);
        }//其他的打架信息
        else
        {
            // A kill between two other players, with both names team-colored.
            string killername = GetNameColorButSelf(rmkillMsg.killerId);
            string killedname = GetNameColorButSelf(rmkillMsg.killedId);
            int killerlv = RoomCaster.instance.getMemberLv(rmkillMsg.killerId);
            int killedlv = RoomCaster.instance.getMemberLv(rmkillMsg.killedId);
            pvpKillMsgPush(killername, killedname, killerlv, killedlv);
        }
    }

}
