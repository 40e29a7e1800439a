/*
 * Simulates a battle-room server on the client for offline play. It answers the player's room
 * requests locally: it builds each reply or broadcast as a protocol object, serializes it, and
 * feeds it back through GameNet.SvcReceiveMsgCallback as if a server had sent it. onInit registers
 * five request handlers, creates the Room, swaps the player's online items for the scene's fight
 * items, and sends a DistributeRoomResponse; onFini unregisters the same handlers, and onResult
 * restores the saved items. The shared state is the room's parallel user and tank lists, the timed
 * buff list, per-shooter fire statistics and the backups of temporarily swapped turrets. onUpdate
 * must be polled to expire buffs and restore the stats they changed.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public abstract class LocalRoomBase
{
	/// <summary>
	/// One active timed buff on one tank. guid is the tank id, and oldValue is the stat value read
	/// just before the buff was applied, which onUpdate writes back when buff.endtime passes.
	/// </summary>
	protected class LocalRoomBuff
	{
		public long guid;
		public RoomTank.RoomBuff buff;
		public float oldValue;
	}

	/// <summary>
	/// Value type: a copy read from battleStatisticsMap must be stored back into the map, or
	/// changes to the counters are lost. bulletsHits maps a bullet id to the shooter's attack at
	/// fire time, so the hit handler can look up the damage later.
	/// </summary>
	protected struct LocalBattleStatistics
	{
		public int fireCount;
		public int hitCount;

		public Dictionary<string, int> bulletsHits;
	}

	protected Room room;
	/// <summary>
	/// Shared by onUpdate (expiry), offlineResetTankProperty (reapply), offlineUseItem (add or
	/// refresh) and offlineRoomBornRequest (drop on respawn).
	/// </summary>
	protected List<LocalRoomBuff> allBuffs = new List<LocalRoomBuff>();

	//机器人换装备
	protected Dictionary<long, NpcCreate.SimpleEquipInfo> replaceEquipBackUp = new Dictionary<long, NpcCreate.SimpleEquipInfo>();
	//掉落
	private static string[] killDropMap = new string[] { };
	//战斗统计
	protected Dictionary<long, LocalBattleStatistics> battleStatisticsMap = new Dictionary<long, LocalBattleStatistics>();

	protected string sceneName;

	protected int maxPeopleCount;
	/// <summary>
	/// Last id handed to a generated bot; offineCreateRoomUser increments it.
	/// </summary>
	protected long offlineId;

	protected abstract string getRoomType();
	protected abstract void onKill(long killer, long killed);
	/// <summary>
	/// Player items saved in onInit while the offline fight items are logged in; onResult logs them
	/// back in.
	/// </summary>
	protected Item[] onlineItems;
	private static long roomGobalId;

	/// <summary>
	/// Requires onInit to have run so onlineItems is set; AddRange would throw on null, and the
	/// field is cleared at the end, so a second call without a new onInit fails.
	/// </summary>
	protected virtual void onResult()
	{
		Player.instance.itmHandle.gameLogout();//先踢出战局物品

		List<Item> items = new List<Item>();
		items.AddRange(onlineItems);
		Player.instance.itmHandle.gameLogin(items, null);
		onlineItems = null;
	}

	/// <summary>
	/// Order matters: handlers are registered before the DistributeRoomResponse is delivered, so
	/// the room-in request the client sends in reaction to it finds offlineRoomInRequest.
	/// </summary>
	public virtual void onInit()
	{
		//注册事件
		OfflinePackage.instance.registerEvent(Commands.RoomInRequestId, offlineRoomInRequest);
		OfflinePackage.instance.registerEvent(Commands.RoomHitRequestId, offlineRoomHitRequest);
		OfflinePackage.instance.registerEvent(Commands.RoomUseItemRequestId, offlineRoomUseItemRequest);
		OfflinePackage.instance.registerEvent(Commands.RoomTriggerRequestId, offlineRoomTriggerRequest);
		OfflinePackage.instance.registerEvent(Commands.RoomFireRequestId, offlineRoomFireRequest);

		room = new Room();
		room.type = OfflinePackage.enterLocalRoomId;
		room.id = (Time.realtimeSinceStartup + (roomGobalId += 1)).ToString();    //这样就有唯一的roomid了
		DistributeRoomResponse drr = new DistributeRoomResponse();
		List<string> scenes = new List<string>();
		Debug.Log("room.type = " + room.type);
		DataAccessor.instance.roomGetData().dtrGetRoomScene(room.type, out scenes);
		drr.roomid = room.id;
		drr.server = 1;
		drr.type = room.type;
		// A non-empty OfflinePackage.focusSceneId forces the scene. Otherwise a random entry from
		// the room type's scene list is used, which needs at least one scene or Range(0, 0)
		// indexes an empty list.
		drr.scene = string.IsNullOrEmpty(OfflinePackage.focusSceneId) ? scenes[UnityEngine.Random.Range(0, scenes.Count)] : OfflinePackage.focusSceneId;
		sceneName = drr.scene;

		room.endtime = (long)Time.time + DataAccessor.instance.roomGetData().dtrGetRoomTime(room.type) * 1000;
		// maxPeopleCount drives how many users and tanks offlineRoomInCreator builds and how they
		// are split between spawn points.
		maxPeopleCount = DataAccessor.instance.sceGetData().dtsGetPeople(sceneName);

		// 机甲备份

		onlineItems = Player.instance.itmHandle.itmGetItems();
		Player.instance.itmHandle.gameLogout();//先踢出在线物品
		PveSceneInfo pveScene = DataAccessor.instance.pveSceneGetData().getPveScene(drr.scene);
		string fhtItemStr = pveScene != null ? pveScene.fightItems : string.Empty;
		// A scene without PVE data passes an empty config string, giving an empty fight-item list.
		object items = offlineItemInit(fhtItemStr);
		Player.instance.itmHandle.gameLogin(items, fhtItemStr);

		byte[] data = GameNet.instance.SvcSerializeData(drr);
		GameNet.SvcReceiveMsgCallback(Commands.DistributeRoomResponseId, data);
	}

	public virtual void onFini()
	{
		OfflinePackage.instance.unregisterEvent(Commands.RoomInRequestId);
		OfflinePackage.instance.unregisterEvent(Commands.RoomHitRequestId);
		OfflinePackage.instance.unregisterEvent(Commands.RoomUseItemRequestId);
		OfflinePackage.instance.unregisterEvent(Commands.RoomTriggerRequestId);
		OfflinePackage.instance.unregisterEvent(Commands.RoomFireRequestId);
	}
	/// <summary>
	/// Polled each frame. It collects every expired buff into one delete broadcast and one move
	/// broadcast of partial tanks that carry only the restored stats. It returns true in every
	/// case.
	/// </summary>
	public virtual bool onUpdate()
	{
		if (allBuffs.Count > 0)
		{
			RoomDelBuffBroadcast rdbb = new RoomDelBuffBroadcast();
			RoomMoveBroadcast rmb = new RoomMoveBroadcast();
			// The index advances only when nothing is removed, because RemoveAt shifts the next
			// buff into slot i.
			for (int i = 0; i < allBuffs.Count;)
			{
				if (HelperUtils.hlpGetMilliseconds() >= allBuffs[i].buff.endtime)
				{
					RoomTank rmr = new RoomTank();
					rmr.id = allBuffs[i].guid;
					// rm is the live tank in room.tank, while rmr is a fresh partial copy for the
					// broadcast. Both receive the restored value.
					RoomTank rm = getRoomTank(rmr.id);

					RoomDelBuffBroadcast.DelBuff delb = new RoomDelBuffBroadcast.DelBuff();
					delb.buffid = allBuffs[i].buff.buffid;
					delb.targetid = allBuffs[i].guid;

					rdbb.delBuffs.Add(delb);

					BuffInfo bi = DataAccessor.instance.bufGetData().buffGet(delb.buffid);
					switch (bi.effectKey)
					{
						// ADD_HP has nothing to restore; only its removal is announced.
						case "ADD_HP":
							break;
						case "ADD_HARM":
							rmr.attack = allBuffs[i].oldValue;
							rm.attack = rmr.attack;
							break;
						case "ADD_ARM":
							rmr.armor = allBuffs[i].oldValue;
							rm.armor = rmr.armor;
							break;
						case "ADD_SPD":
							rmr.speed = allBuffs[i].oldValue;
							rm.speed = rmr.speed;
							break;
					}
					allBuffs.RemoveAt(i);

					rmb.tanks.Add(rmr);
				}
				else
				{
					i++;
				}
			}

			if (rmb.tanks.Count > 0)
			{
				// The stat restore is sent before the buff removal broadcast.
				byte[] data2 = GameNet.instance.SvcSerializeData(rmb);
				GameNet.SvcReceiveMsgCallback(Commands.RoomMoveBroadcastId, data2);
			}

			if (rdbb.delBuffs.Count > 0)
			{
				byte[] data1 = GameNet.instance.SvcSerializeData(rdbb);
				GameNet.SvcReceiveMsgCallback(Commands.RoomDelBuffBroadcastId, data1);
			}
		}

		return true;
	}

	// 物品初始化
	protected object offlineItemInit(string fhtItemStr)
	{
		List<Item> items = new List<Item>();
		List<ItemCaster.TakenItem> takenItems = new List<ItemCaster.TakenItem>();
		Player.instance.itmHandle.itmParserTakeItemConfig(fhtItemStr, takenItems, true);
		for (int i = 0; i < takenItems.Count; i++)
		{
			Item item = new Item();
			item.expiry = 0;
			item.guid = Player.instance.user.id;
			item.itemno = DataAccessor.instance.shopGetData().datGetItemno(takenItems[i].shopno);
			item.total = 1;
			item.id = string.Format("itemid_{0}", item.itemno);
			items.Add(item);
		}
		return items;
	}
	/// <summary>
	/// Linear search of room.tank by id; returns null when no tank matches.
	/// </summary>
	protected RoomTank getRoomTank(long id)
	{
		for (int i = 0; i < room.tank.Count; i++)
		{
			if (room.tank[i].id == id)
			{
				return room.tank[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Finds the index in room.tank and returns the user at the same index, so room.user and
	/// room.tank must stay parallel: every caller adds a user and its tank at the same position.
	/// </summary>
	protected RoomUser getRoomUser(long id)
	{
		for (int i = 0; i < room.tank.Count; i++)
		{
			if (room.tank[i].id == id)
			{
				return room.user[i];
			}
		}
		return null;
	}
	/// <summary>
	/// The player entry copies identity from Player.instance.user. A bot gets the next offlineId,
	/// skipping the player's id: with offlineId 4 and user.id 5, the first increment gives 5, which
	/// matches, so a second gives 6. Both kinds start with zero counters and team 0.
	/// </summary>
	protected RoomUser offineCreateRoomUser(bool isPlayer)
	{
		/// 玩家类型
		RoomUser roomuser = new RoomUser();
		User user = Player.instance.user;
		roomuser.lv = user.lv;

		if (isPlayer)
		{
			// 玩家
			roomuser.country = user.country;
			roomuser.id = user.id;
			roomuser.name = Player.instance.plyGetName();
			roomuser.photo = user.photo;
		}
		else
		{
			roomuser.country = "UnKnow";
			roomuser.controlby = user.id;
			roomuser.id = (++offlineId) == user.id ? ++offlineId : offlineId;
			roomuser.photo = string.Format("ui_head_default_0{0}", UnityEngine.Random.Range(0, 8)); //随机头像
			roomuser.name = Localization.Get("ui_robot_name", false);
		}
		roomuser.kill = 0;
		roomuser.assist = 0;
		roomuser.killed = 0;
		roomuser.die = 0;
		roomuser.exp = 0;
		roomuser.harm = 0;
		roomuser.help = 0;
		roomuser.reward = null;
		roomuser.teamid = 0;

		return roomuser;
	}
	/// <summary>
	/// Hook for subclasses, called after a spawned bot's tank is added to the room and before its
	/// position is set.
	/// </summary>
	public virtual void offlineOtherTankCreated(RoomTank tank)
	{
	}

	/// <summary>
	/// 抽离线PVE人数构造
	/// </summary>
	/// <param name="pveNpcId"></param>
	/// <param name="teamId"></param>
	/// <param name="position"></param>
	/// <param name="rotation"></param>
	/// <param name="callback">预留 未来多个机器人进场有用</param>
	/// <param name="autoSearchPostion">自动搜索坐标</param>
	/// <returns></returns>
	public long offlineOtherTankEnterWorld(string pveNpcId, long teamId, Vector3 position, Vector3 rotation, Callback<long> callback = null,bool autoSearchPostion=false)
	{
		RoomUser ru = offineCreateRoomUser(false);
		room.user.Add(ru);

		RoomTank tank = NpcCreate.tankCreate(ru.id, DataAccessor.instance.pveNpcGetData().npcGet(pveNpcId), null);
		// Stats are finalised through offlineResetTankProperty, like every other tank creation
		// path.
		offlineResetTankProperty(tank);
		room.tank.Add(tank);

		ru.turretno = tank.turretEquipno;
		ru.chassisno = tank.chassisEquipno;

		offlineOtherTankCreated(tank);

		// With autoSearchPostion, neither teamid nor a move point is set here, so the user keeps
		// team 0 from offineCreateRoomUser.
		if (autoSearchPostion)
		{
			// 由服务器端驱动
		}
		else
		{
			ru.teamid = teamId;
			RoomTank.RoomMovePoint rmpp = new RoomTank.RoomMovePoint();
			rmpp.turretAngle = 0;
			rmpp.chassisAngle = rotation.y;
			rmpp.gunAngle = 0;

			rmpp.x = position.x;
			rmpp.y = position.y;
			rmpp.z = position.z;

			tank.movePoint.Add(rmpp);
		}

		if (callback != null) callback(ru.id);

		Player.instance.roomHandle.sevClientTankEnterRoomInBroadcast(ru, tank);

		return ru.id;
	}

	/// <summary>
	/// 离线战局初始化
	/// </summary>
	protected virtual void offlineRoomInCreator()
	{
		for (int i = 0; i < maxPeopleCount; i++)
		{
			//机器人显示
			RoomUser ru = offineCreateRoomUser(i == 0);
			room.user.Add(ru);
			//v1.1 优化pve离线坦克
			RoomTank rt = NpcCreate.tankCreate(ru.id, (i == 0 ? DataAccessor.instance.pveNpcGetData().npcGet("pve_tank_1") : DataAccessor.instance.pveNpcGetData().npcGet("pve_tank_2")), null);
			ru.turretno = rt.turretEquipno;
			ru.chassisno = rt.chassisEquipno;

			offlineResetTankProperty(rt);
			room.tank.Add(rt);
		}
		SceneInfo.PositionInfo[] bluepoint = DataAccessor.instance.sceGetData().dtsGetInfo(sceneName).bluepoint;
		SceneInfo.PositionInfo[] redpoint = DataAccessor.instance.sceGetData().dtsGetInfo(sceneName).redpoint;
		// The scene's point arrays must hold at least tempteam blue points and maxPeopleCount
		// minus tempteam red points, or indexing throws.
		int tempteam = maxPeopleCount / 2;
		string battleType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(room.type);
		switch (battleType)
		{
			case "TEAM_BATLE":
				for (int i = 0; i < maxPeopleCount; i++)
				{
					if (i < tempteam)
					{
						room.user[i].teamid = 1;
						RoomTank.RoomMovePoint rmp1 = new RoomTank.RoomMovePoint();
						rmp1.turretAngle = 0;
						rmp1.chassisAngle = bluepoint[i].rotation.y;
						rmp1.gunAngle = 0;

						rmp1.x = bluepoint[i].position.x;
						rmp1.y = bluepoint[i].position.y;
						rmp1.z = bluepoint[i].position.z;

						room.tank[i].movePoint.Add(rmp1);
					}
					else
					{
						room.user[i].teamid = 2;
						RoomTank.RoomMovePoint rmp1 = new RoomTank.RoomMovePoint();
						rmp1.turretAngle = 0;
						rmp1.chassisAngle = redpoint[i - tempteam].rotation.y;
						rmp1.gunAngle = 0;

						rmp1.x = redpoint[i - tempteam].position.x;
						rmp1.y = redpoint[i - tempteam].position.y;
						rmp1.z = redpoint[i - tempteam].position.z;
						room.tank[i].movePoint.Add(rmp1);
					}
				}


				break;
			default:
				for (int j = 0; j < maxPeopleCount; j++)
				{
					room.user[j].teamid = 0;
					RoomTank.RoomMovePoint rmp2 = new RoomTank.RoomMovePoint();
					rmp2.turretAngle = 0;
					rmp2.gunAngle = 0;
					// Outside team battle, every user is team 0. With maxPeopleCount 1, tempteam
					// is 0 and bluepoint[0] is used. With 4, indices 2 and 3 reuse bluepoint[0]
					// and bluepoint[1], so the first half's spawn points are shared.
					if (tempteam == 0 || j < tempteam)
					{
						rmp2.chassisAngle = bluepoint[j].rotation.y;
						rmp2.x = bluepoint[j].position.x;
						rmp2.y = bluepoint[j].position.y;
						rmp2.z = bluepoint[j].position.z;
					}
					else
					{
						rmp2.chassisAngle = bluepoint[j - tempteam].rotation.y;
						rmp2.x = bluepoint[j - tempteam].position.x;
						rmp2.y = bluepoint[j - tempteam].position.y;
						rmp2.z = bluepoint[j - tempteam].position.z;
					}


					room.tank[j].movePoint.Add(rmp2);
				}
				break;
		}
	}
	/// <summary>
	/// resp.room holds a reference to room, so the users and tanks added by offlineRoomInCreator
	/// are included because serialization happens after it. Calling this a second time appends
	/// another full set of users and tanks.
	/// </summary>
	private void offlineRoomInRequest(object requestObj)
	{
		RoomInRequest req = (RoomInRequest)requestObj;
		RoomInResponse resp = new RoomInResponse();
		resp.roomservertime = (long)Time.time;
		resp.room = room;
		offlineRoomInCreator();

		byte[] data = GameNet.instance.SvcSerializeData(resp);
		GameNet.SvcReceiveMsgCallback(Commands.RoomInResponseId, data);


	}
	protected void offlineRoomMove(RoomTank tank)
	{
		RoomMoveBroadcast resp = new RoomMoveBroadcast();
		resp.tanks.Add(tank);
		byte[] data1 = GameNet.instance.SvcSerializeData(resp);
		GameNet.SvcReceiveMsgCallback(Commands.RoomMoveBroadcastId, data1);
	}
	/// <summary>
	/// Serializes whatever result object the subclass passes and delivers it as a room-over
	/// response.
	/// </summary>
	protected void offlineRoomOverRequest(object ror)
	{
		byte[] data = GameNet.instance.SvcSerializeData(ror);
		GameNet.SvcReceiveMsgCallback(Commands.RoomOverResponseId, data);
	}
	protected void offlineRoomBornNowRequest(object rrr)
	{
		offlineRoomBornRequest(Player.instance.user.id);
	}
	/// <summary>
	/// Only a dead tank is respawned: any tank with health above 0 returns at once. The tank must
	/// exist in room.tank, since rt is dereferenced without a null check.
	/// </summary>
	protected void offlineRoomBornRequest(long id)
	{
		RoomTank rt = getRoomTank(id);

		// 不能是重生状态
		// v1.1 到这里血量至少大于0
		if (rt.curHealthpoint > 0)
			return;

		NpcCreate.tankCreate(id, null, rt);
		// The tank is rebuilt from its own data and then set to full health; its own buffs are
		// dropped before its stats are reset.
		rt.curHealthpoint = (int)rt.healthpoint;
		allBuffs.RemoveAll(b => b.guid == id);
		offlineResetTankProperty(rt);


		RoomUser ru = getRoomUser(id);
		SceneInfo.PositionInfo[] bluepoint = DataAccessor.instance.sceGetData().dtsGetInfo(sceneName).bluepoint;
		SceneInfo.PositionInfo[] redpoint = DataAccessor.instance.sceGetData().dtsGetInfo(sceneName).redpoint;
		int tempteam = maxPeopleCount / 2;
		string battleType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(room.type);

		RoomTank.RoomMovePoint rmp1 = new RoomTank.RoomMovePoint();

		switch (battleType)
		{
			// A team-1 tank respawns at a random blue point and any other team at a random red
			// point, always with zero angles. Other battle types pick a random blue point.
			case "TEAM_BATLE":
				if (ru.teamid == 1)
				{
					rmp1.turretAngle = 0;
					rmp1.chassisAngle = 0;
					rmp1.gunAngle = 0;
					int rdm = UnityEngine.Random.Range(0, bluepoint.Length);

					rmp1.x = bluepoint[rdm].position.x;
					rmp1.y = bluepoint[rdm].position.y;
					rmp1.z = bluepoint[rdm].position.z;

					rt.movePoint.Add(rmp1);
				}
				else
				{
					rmp1.turretAngle = 0;
					rmp1.chassisAngle = 0;
					rmp1.gunAngle = 0;
					int rdm = UnityEngine.Random.Range(0, redpoint.Length);

					rmp1.x = redpoint[rdm].position.x;
					rmp1.y = redpoint[rdm].position.y;
					rmp1.z = redpoint[rdm].position.z;

					rt.movePoint.Add(rmp1);
				}

				break;
			default:
				rmp1.turretAngle = 0;
				rmp1.chassisAngle = 0;
				rmp1.gunAngle = 0;
				int rdm1 = UnityEngine.Random.Range(0, bluepoint.Length);
				rmp1.x = bluepoint[rdm1].position.x;
				rmp1.y = bluepoint[rdm1].position.y;
				rmp1.z = bluepoint[rdm1].position.z;

				rt.movePoint.Add(rmp1);
				break;
		}

		RoomBornBroadcast rebb = new RoomBornBroadcast();
		rebb.tank.Add(rt);
		byte[] data1 = GameNet.instance.SvcSerializeData(rebb);
		GameNet.SvcReceiveMsgCallback(Commands.RoomBornBroadcastId, data1);
	}

	protected virtual void offlineRoomGotTrigger(long guid)
	{
	}

	/// <summary>
	/// The trigger is removed from room.trigger before its effect is applied, so a repeat request
	/// with the same id finds nothing and returns. Unknown ids are ignored.
	/// </summary>
	protected void offlineRoomTriggerRequest(object rtr)
	{
		RoomTriggerRequest roomTriggerReq = (RoomTriggerRequest)rtr;
		int triggerIndex = -1;
		for (int i = 0; i < room.trigger.Count; i++)
		{
			if (room.trigger[i].id == roomTriggerReq.id)
			{
				triggerIndex = i;
				break;
			}
		}
		if (triggerIndex < 0)
			return;
		RoomTrigger trigger = room.trigger[triggerIndex];
		room.trigger.RemoveAt(triggerIndex);
		string itemType = HelperUtils.hlpGetItemType(trigger.itemno);
		if (ClientConfig.ITM_TYPE_EQUIPS.Contains(itemType))
		{
			offlineUseTmpEquip(trigger.itemno, roomTriggerReq.guid);
		}
		else
		{
			offlineUseItem(trigger.itemno, roomTriggerReq.guid);
		}
		offlineRoomGotTrigger(roomTriggerReq.guid);
		RoomTriggerOverBroadcast resp = new RoomTriggerOverBroadcast();
		resp.guid = roomTriggerReq.guid;
		resp.itemno = trigger.itemno;
		resp.id.Add(trigger.id);
		byte[] retData = GameNet.instance.SvcSerializeData(resp);
		// 可以把臨時數據傳給后台了
		GameNet.SvcReceiveMsgCallback(Commands.RoomTriggerOverBroadcast, retData);
	}

	/// <summary>
	/// 离线战斗场景换装这函数会影响到击杀结果，所以换装的话一定要单独处理和记录击杀结果，离线结果才是对的
	/// </summary>
	/// <param name="itemno"></param>
	/// <param name="guid"></param>
	protected virtual void offlineUseTmpEquip(string itemno, long guid)
	{
		RoomTank targetTank = getRoomTank(guid);
		if (!replaceEquipBackUp.ContainsKey(guid))
		{
			NpcCreate.SimpleEquipInfo backup;
			backup = new NpcCreate.SimpleEquipInfo();
			backup.itemno = targetTank.turretEquipno;
			backup.lv = targetTank.turretLv;
			backup.star = 1;
			replaceEquipBackUp[guid] = backup;
		}

		Equip[] equips = new Equip[3];
		equips[0] = new Equip();
		equips[0].equipno = targetTank.chassisEquipno;
		equips[0].lv = 1;
		equips[0].star = 1;
		EquipInfo ei = DataAccessor.instance.eqpGetData().eqpGetEquip(targetTank.chassisEquipno);
		for (int j = 0; j < ei.parts.Length; j++)
		{
			EquipPart ep = new EquipPart();
			ep.id = ei.parts[j].ToString();
			ep.lv = equips[0].lv;
			equips[0].part.Add(ep);
		}

		equips[1] = new Equip();
		equips[1].equipno = itemno;
		equips[1].lv = 1;
		equips[1].star = 1;
		ei = DataAccessor.instance.eqpGetData().eqpGetEquip(itemno);
		for (int j = 0; j < ei.parts.Length; j++)
		{
			EquipPart ep = new EquipPart();
			ep.id = ei.parts[j].ToString();
			ep.lv = equips[1].lv;
			equips[1].part.Add(ep);
		}

		equips[2] = new Equip();
		equips[2].equipno = targetTank.paintEquipno;
		equips[2].lv = 1;
		equips[2].star = 1;
		ei = DataAccessor.instance.eqpGetData().eqpGetEquip(targetTank.paintEquipno);
		for (int j = 0; j < ei.parts.Length; j++)
		{
			EquipPart ep = new EquipPart();
			ep.id = ei.parts[j].ToString();
			ep.lv = equips[2].lv;
			equips[2].part.Add(ep);
		}
		NpcCreate.tankSetEquip(equips, ref targetTank);
		// Buffs are reapplied after tankSetEquip recomputes the stats, so active buffs stay in
		// effect on the new equipment.
		offlineResetTankProperty(targetTank);
		RoomEquipBroadcast resp = new RoomEquipBroadcast();
		resp.tank = targetTank;
		byte[] data = GameNet.instance.SvcSerializeData(resp);
		GameNet.SvcReceiveMsgCallback(Commands.RoomEquipBroadcastId, data);
	}
	/// <summary>
	/// Sends a notice with a 2000 ms warning at once; the coroutine then creates the actual trigger
	/// after that delay.
	/// </summary>
	protected void offlineRoomCreateTriggerRequest(string itemno, Vector3 position)
	{
		RoomTriggerNotice roomNt = new RoomTriggerNotice();
		roomNt.positions.Add(HelperUtils.hlpV3ToRoomV3(position));
		roomNt.time = 2000;

		GameManager.instance.StartCoroutine(offlineRoomCreateTriggerBroadcast(itemno, position, roomNt.time));

		byte[] data3 = GameNet.instance.SvcSerializeData(roomNt);
		GameNet.SvcReceiveMsgCallback(Commands.RoomTriggerNoticeId, data3);

	}

	/// <summary>
	/// delayTime is in milliseconds, e.g. 2000 waits 2 s. The trigger expires 30 s after Time.time
	/// and is added to room.trigger so offlineRoomTriggerRequest can find it by its id.
	/// </summary>
	protected IEnumerator offlineRoomCreateTriggerBroadcast(string itemno, Vector3 position, float delayTime)
	{
		yield return new WaitForSeconds(delayTime / 1000f);
		RoomTrigger rmTrigger = new RoomTrigger();
		rmTrigger.id = string.Format("{0}_{1}", Time.time, UnityEngine.Random.Range(0, 999999));
		rmTrigger.endtime = (long)(Time.time + 30);
		rmTrigger.itemno = itemno;
		rmTrigger.position = HelperUtils.hlpV3ToRoomV3(position);

		RoomTriggerNewBroadcast rtnb = new RoomTriggerNewBroadcast();
		rtnb.trigger = rmTrigger;
		room.trigger.Add(rmTrigger);

		byte[] datas = GameNet.instance.SvcSerializeData(rtnb);
		GameNet.SvcReceiveMsgCallback(Commands.RoomTriggerNewBroadcastId, datas);
	}
	//ADD_HARM功能还原
	protected virtual int calcLeftHealthDamage(RoomTank targetTank, int srcAttack)
	{
		return Mathf.Max(0, targetTank.curHealthpoint - srcAttack);
	}

	//开火
	private void offlineRoomFireRequest(object requestObj)
	{
		RoomFireRequest rfr = (RoomFireRequest)requestObj;
		offlineTankFire(rfr.fireid, rfr.bullets);
	}
	/// <summary>
	/// Records one shot and stores the tank's current attack for every bullet id, so a later buff
	/// change does not alter damage already in flight. Ammo is only spent while the tank has a
	/// swapped turret: dec comes from the turret's oncebullet at index turretLv - 1, so turretLv
	/// must be at least 1.
	/// </summary>
	protected virtual void offlineTankFire(long guid, List<RoomBullet> bullets)
	{		
			RoomTank targetTank = getRoomTank(guid);
			EquipInfo ei = DataAccessor.instance.eqpGetData().eqpGetEquip(targetTank.turretEquipno);
			int dec = HelperUtils.hlpObjectToInt(ei.oncebullet[targetTank.turretLv - 1]);
			LocalBattleStatistics bs;
			// TryGetValue leaves bs at its default (zero counts, null dictionary) for a first
			// shot, which the null check below handles.
			battleStatisticsMap.TryGetValue(guid, out bs);
			bs.fireCount += 1;
			if (bs.bulletsHits == null)
			{
				bs.bulletsHits = new Dictionary<string, int>();
			}
			for (int i = 0; i < bullets.Count; i++)
			{
				bs.bulletsHits[bullets[i].id] = (int)targetTank.attack;
			}
			battleStatisticsMap[guid] = bs;
			if (replaceEquipBackUp.ContainsKey(guid))
			{
				targetTank.bullet = Mathf.Max(0, targetTank.bullet - dec);
				// When the swapped turret runs dry, the tank is rebuilt with its current chassis
				// and paint at their max star plus the backed-up turret, then its buffs are
				// reapplied and the change is broadcast.
				if (targetTank.bullet == 0)
				{
					NpcCreate.SimpleEquipInfo backup;
					if (replaceEquipBackUp.TryGetValue(targetTank.id, out backup))
					{
						NpcCreate.SimpleEquipInfo chassis = new NpcCreate.SimpleEquipInfo();
						chassis.itemno = targetTank.chassisEquipno;
						chassis.lv = targetTank.chassisLv;
						chassis.star = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(chassis.itemno).maxstar);
						NpcCreate.SimpleEquipInfo turret = backup;
						NpcCreate.SimpleEquipInfo paint = new NpcCreate.SimpleEquipInfo();
						paint.itemno = targetTank.paintEquipno;
						paint.lv = targetTank.paintLv;
						paint.star = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(paint.itemno).maxstar);
						targetTank = NpcCreate.tankCreate(targetTank.id, chassis, turret, paint, targetTank);
						offlineResetTankProperty(targetTank);
						RoomEquipBroadcast resp = new RoomEquipBroadcast();
						resp.tank = targetTank;
						byte[] data = GameNet.instance.SvcSerializeData(resp);
						GameNet.SvcReceiveMsgCallback(Commands.RoomEquipBroadcastId, data);
					}
				}
			}
	}
	/// <summary>
	/// hitid 0 stands for the player. The shooter must already have an entry in battleStatisticsMap
	/// and the bullet id must be in its bulletsHits, or the indexers throw; offlineTankFire creates
	/// both.
	/// </summary>
	private void offlineRoomHitRequest(object requestObj)
	{
		RoomHitRequest rhr = (RoomHitRequest)requestObj;
		RoomHitBroadcast rhb = new RoomHitBroadcast();
		RoomMoveBroadcast rmb = new RoomMoveBroadcast();
		rhb.bulletid = rhr.bulletid;
		rhb.shotpoint = rhr.shotpoint;
		long guid = (rhr.hitid == 0) ? Player.instance.user.id : rhr.hitid;
		RoomTank targetTank = getRoomTank(guid);
		LocalBattleStatistics bs = battleStatisticsMap[guid];
		RoomKilledBroadcast rkb = new RoomKilledBroadcast();
		for (int i = 0; i < rhr.targetid.Count; i++)
		{
			long id = rhr.targetid[i];
			// Target id 0 is skipped; any other id must be a tank in the room.
			if (id == 0)
				continue;
			RoomTank killedRt = getRoomTank(id);
			RoomUser killerRu = getRoomUser(guid);
			RoomUser killedRu = getRoomUser(id);
			// The recorded damage is read for every target and taken out of the map after the loop.
			int hitdec = bs.bulletsHits[rhr.bulletid];
			int leftHealth = calcLeftHealthDamage(killedRt, hitdec);
			RoomHitBroadcast.HitBroadcastParam hbp = new RoomHitBroadcast.HitBroadcastParam();
			hbp.targetid = id;
			hbp.harm = hitdec;
			hbp.targethp = leftHealth;
			killedRt.curHealthpoint = leftHealth;

			rhb.hitBroadcasts.Add(hbp);


			RoomTank rt1 = new RoomTank();
			rt1.id = id;
			rt1.curHealthpoint = leftHealth;
			rmb.tanks.Add(rt1);

			bs.hitCount += 1;
			killerRu.killblood += hitdec;
			killerRu.killbloodSpecified = true;
			killedRu.harm += hitdec;
			// A kill clears the killed tank's turret backup, so a temporary turret is not restored
			// for it later.
			if (leftHealth <= 0)
			{
				RoomKilledBroadcast.KilledParam kp = new RoomKilledBroadcast.KilledParam();
				kp.killed = killedRu;
				kp.killer = killerRu;
				kp.killerscore = 1;

				killerRu.kill += 1;
				killedRu.killed += 1;


				rkb.killeds.Add(kp);

				replaceEquipBackUp.Remove(killedRu.id);

				//离线经济处理
				onKill(killerRu.id, killedRu.id);

				//离线掉落
				Entity localEntity = EntityManager.instance.getEntity(killedRu.id);
				Vector3 deathEntityPos = Vector3.zero;
				if (localEntity != null)
				{
					deathEntityPos = localEntity.lastPosition;
				}
				// A drop is only created when the drop table has entries, using a random one at
				// the victim's last known position (the origin if its entity is gone), after 500
				// ms.
				if (killDropMap.Length > 0)
				{
					string dropItem = killDropMap[UnityEngine.Random.Range(0, killDropMap.Length)];
					GameManager.instance.StartCoroutine(offlineRoomCreateTriggerBroadcast(dropItem, deathEntityPos, 500));
				}

			}

		}
		bs.bulletsHits.Remove(rhr.bulletid);
		battleStatisticsMap[guid] = bs;

		// Broadcasts go out in the order hit, health update, kills, and each only when it has
		// entries.
		if (rhb.hitBroadcasts.Count > 0)
		{
			byte[] data1 = GameNet.instance.SvcSerializeData(rhb);
			GameNet.SvcReceiveMsgCallback(Commands.RoomHitBroadcastId, data1);
		}
		if (rmb.tanks.Count > 0)
		{
			byte[] data2 = GameNet.instance.SvcSerializeData(rmb);
			GameNet.SvcReceiveMsgCallback(Commands.RoomMoveBroadcastId, data2);
		}
		if (rkb.killeds.Count > 0)
		{
			byte[] data3 = GameNet.instance.SvcSerializeData(rkb);
			GameNet.SvcReceiveMsgCallback(Commands.RoomKilledBroadcastId, data3);
		}
	}

	/// <summary>
	/// 将来所有更新坦克属性的操作, 应该收口到这里，这样buff才是最新的
	/// </summary>
	/// <param name="rmTank"></param>
	protected virtual void offlineResetTankProperty(RoomTank rmTank)
	{
	
		for (int i = 0; i < allBuffs.Count; i++)
		{
		
			if (rmTank.id != allBuffs[i].guid)
				continue;

			BuffInfo bi = DataAccessor.instance.bufGetData().buffGet(allBuffs[i].buff.buffid);

			LocalRoomBuff localBuff = allBuffs[i];
			switch (bi.effectKey)
			{
				case "ADD_HARM":
					localBuff.oldValue = rmTank.attack;
					if (bi.mode == "N")
					{
						rmTank.attack = rmTank.attack + HelperUtils.hlpObjectToInt(bi.value);
					}
					else
					{
						rmTank.attack = rmTank.attack + rmTank.attack * (HelperUtils.hlpObjectToInt(bi.value) / 1000f);
					}
					break;
				case "ADD_ARM":
					localBuff.oldValue = rmTank.armor;

					if (bi.mode == "N")
					{
						rmTank.armor = rmTank.armor + HelperUtils.hlpObjectToInt(bi.value);
					}
					else
					{
						rmTank.armor = rmTank.armor + rmTank.armor * (HelperUtils.hlpObjectToInt(bi.value) / 1000f);
					}
					break;
				case "ADD_SPD":
					localBuff.oldValue = rmTank.speed;

					if (bi.mode == "N")
					{
						rmTank.speed = rmTank.speed + HelperUtils.hlpObjectToInt(bi.value);
					}
					else
					{
						rmTank.speed = rmTank.speed + rmTank.speed * (HelperUtils.hlpObjectToInt(bi.value) / 1000f);
					}
					break;
			}
		}
	}

	/// <summary>
	/// Returns true with the existing buff for this buff id and tank. Otherwise it returns false
	/// with a new empty LocalRoomBuff, so the out value is never null.
	/// </summary>
	private bool offlineGetBuff(string buffId, long userId, out LocalRoomBuff localRoomBuff)
	{
		localRoomBuff = null;
		for (int i = 0; i < allBuffs.Count; i++)
		{
			if (allBuffs[i].buff.buffid == buffId && allBuffs[i].guid == userId)
			{
				localRoomBuff = allBuffs[i];
				break;
			}
		}
		bool ret = localRoomBuff != null;
		if (!ret) localRoomBuff = new LocalRoomBuff();
		return ret;
	}
	/// <summary>
	/// Applies each buff listed for the item. A buff the tank does not have yet changes the live
	/// tank and is added to allBuffs; one it already has only gets a new end time, so effects do
	/// not stack. The move broadcast carries partial tanks whose Specified flags mark the changed
	/// fields.
	/// </summary>
	private void offlineUseItem(string itemNo, long tankId)
	{
		ItemInfo bi = DataAccessor.instance.itmGetData().datGetItem(itemNo);

		// 获取基础信息
		string[] buffStrs = DataAccessor.instance.itmGetData().datGetBuffs(itemNo);

		RoomMoveBroadcast resp = new RoomMoveBroadcast();
		for (int i = 0; i < buffStrs.Length; i++)
		{
			BuffInfo bc = DataAccessor.instance.bufGetData().buffGet(buffStrs[i]);

			RoomTank rmTank = new RoomTank();
			rmTank.id = tankId;

			//恢复旧值注意逻辑处理
			RoomTank csTank = getRoomTank(rmTank.id);

			LocalRoomBuff localRoomBuff;
			bool ret = offlineGetBuff(buffStrs[i], rmTank.id, out localRoomBuff);
			if (!ret)
			{
				// 创建buff
				RoomTank.RoomBuff rb = new RoomTank.RoomBuff();
				switch (bc.effectKey)
				{
					case "ADD_HP":
						localRoomBuff.oldValue = csTank.curHealthpoint;
						if (bc.mode == "N")
						{
							// Healing is capped at max health: with healthpoint 1000 and
							// curHealthpoint 900, value 300 gives min(1000, 1200) = 1000. In
							// per-mille mode, value 250 on 500 current health adds 250, giving
							// 750.
							rmTank.curHealthpoint = Mathf.Min((int)csTank.healthpoint, csTank.curHealthpoint + HelperUtils.hlpObjectToInt(bc.value));
						}
						else
						{
							rmTank.curHealthpoint = Mathf.Min((int)csTank.healthpoint, csTank.curHealthpoint + (int)(csTank.healthpoint * (HelperUtils.hlpObjectToInt(bc.value) / 1000f)));
						}
						csTank.curHealthpoint = rmTank.curHealthpoint;
						rmTank.curHealthpointSpecified = true;
						break;
					case "ADD_HARM":
						localRoomBuff.oldValue = csTank.attack;
						if (bc.mode == "N")
						{
							rmTank.attack = csTank.attack + HelperUtils.hlpObjectToInt(bc.value);
						}
						else
						{
							rmTank.attack = csTank.attack + (csTank.attack * (HelperUtils.hlpObjectToInt(bc.value) / 1000f));
						}
						csTank.attack = rmTank.attack;
						rmTank.attackSpecified = true;
						break;
					case "ADD_ARM":
						localRoomBuff.oldValue = csTank.armor;
						if (bc.mode == "N")
						{
							rmTank.armor = csTank.armor + HelperUtils.hlpObjectToInt(bc.value);
						}
						else
						{
							rmTank.armor = csTank.armor + csTank.armor * (HelperUtils.hlpObjectToInt(bc.value) / 1000f);
						}
						csTank.armor = rmTank.armor;
						rmTank.armorSpecified = true;
						break;
					case "ADD_SPD":
						localRoomBuff.oldValue = csTank.speed;
						if (bc.mode == "N")
						{
							rmTank.speed = csTank.speed + HelperUtils.hlpObjectToInt(bc.value);
						}
						else
						{
							rmTank.speed = csTank.speed + csTank.speed * (HelperUtils.hlpObjectToInt(bc.value) / 1000f);
						}
						csTank.speed = rmTank.speed;
						rmTank.speedSpecified = true;
						break;
				}

				localRoomBuff.guid = tankId;
				// 执行代理功能
				rb.buffid = buffStrs[i];
				rb.endtime = HelperUtils.hlpGetMilliseconds() + bc.duration;
				localRoomBuff.buff = rb;

				// 加到Tank对象上
				allBuffs.Add(localRoomBuff);
				rmTank.buffs.Add(rb);
			}
			else
			{
				localRoomBuff.buff.endtime = HelperUtils.hlpGetMilliseconds() + bc.duration;
				rmTank.buffs.Add(localRoomBuff.buff);
			}
			resp.tanks.Add(rmTank);

			RoomAddBuffBroadcast bar = new RoomAddBuffBroadcast();
			bar.buffid = buffStrs[i];
			bar.endtime = localRoomBuff.buff.endtime;
			// cdtime is the item's cooldown counted from now, separate from the buff's own end
			// time.
			bar.cdtime = HelperUtils.hlpGetMilliseconds() + bi.cdTime;
			bar.itemno = itemNo;
			bar.tankid = rmTank.id;

			byte[] data = GameNet.instance.SvcSerializeData(bar);
			GameNet.SvcReceiveMsgCallback(Commands.RoomAddBuffBroadcastId, data);

		}
		if (resp.tanks.Count > 0)
		{
			byte[] data = GameNet.instance.SvcSerializeData(resp);
			GameNet.SvcReceiveMsgCallback(Commands.RoomMoveBroadcastId, data);
		}
	}

	/// <summary>
	/// Unknown or empty item ids return without a response. Otherwise the response reports the
	/// stack reduced by one and clamped at 0.
	/// </summary>
	private void offlineRoomUseItemRequest(object requireObj)
	{
		RoomUseItemRequest roomUseItemReq = (RoomUseItemRequest)requireObj;
		Item csItem = Player.instance.itmHandle.itmGetItemById(roomUseItemReq.itemid);
		string itemNo = string.Empty;
		if (csItem != null)
		{
			itemNo = csItem.itemno;
		}
		if (string.IsNullOrEmpty(itemNo))
		{
			return;
		}

		// 先删除物品
		RoomUseItemResponse resp = new RoomUseItemResponse();
		Item item = new Item();
		item.expiry = csItem.expiry;
		item.id = csItem.id;
		item.guid = csItem.guid;
		item.itemno = csItem.itemno;
		item.total = csItem.total;
		item.total = Mathf.Max(0, item.total - 1);
		resp.item.Add(item);
		byte[] data2 = GameNet.instance.SvcSerializeData(resp);
		GameNet.SvcReceiveMsgCallback(Commands.RoomUseItemResponseId, data2);

		bool isEquitpsItemno = ClientConfig.ITM_TYPE_EQUIPS.Contains(HelperUtils.hlpGetItemType(itemNo));

		//! 战斗场景换装
		switch (itemNo)
		{
			// This item number is replaced by "2601" and always handled as an equipment swap,
			// whatever its own type.
			case "4013":
				itemNo = "2601";
				isEquitpsItemno = true;
                break;
		}

		// 机甲换装
		if (isEquitpsItemno)
		{
			// Item use through this request always targets the player's own tank.
			offlineUseTmpEquip(itemNo, Player.instance.user.id);
		}
		else
		{
			offlineUseItem(itemNo, Player.instance.user.id);
		}
	}
}
