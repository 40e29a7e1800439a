/*
 * Singleton that owns at most one local offline room. onInit registers OfflinePackage handlers for
 * the team-mate and room-out commands, and onFini unregisters them and cleans the room. A
 * team-mate request builds a LocalRoomBase subclass by reflection, onUpdate keeps it while its own
 * onUpdate returns true, and a room-out request tears it down and replays a room-out broadcast
 * locally.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class GameRoom {
	private GameRoom(){
		roomTypes["TUTORIAL_FB"] = typeof(TutorialTrainningRoom);
		roomTypes["TEAM_BATLE"] = typeof(PVETeamBattleRoom);
	}
	
	private static GameRoom instance_ = null;
	public static GameRoom instance
	{
		get{
			if (instance_ == null)
			{
				instance_ = new GameRoom();
			}
			return instance_;
		}
	}
	
	public LocalRoomBase roombase;
	private Dictionary<string, Type> roomTypes = new Dictionary<string, Type>();
	
	private Equip[] testEquips;
	
	public bool isTutorialBattle;
	
	public void onInit() {
		
		// 注册离线网络包行为
		OfflinePackage.instance.registerEvent(Commands.ROOM_TEAM_MATE_REQUEST, offlineRoomTeamMateRequest);
		
		OfflinePackage.instance.registerEvent(Commands.ROOM_OUT_REQUEST, offlineRoomOutRequest);
		
	}
	
	public void onFini() {
		
		OfflinePackage.instance.unregisterEvent(Commands.ROOM_TEAM_MATE_REQUEST);

		OfflinePackage.instance.unregisterEvent(Commands.ROOM_OUT_REQUEST);
		
		onCleanRoom();
	}
	
	public void onUpdate() {
		// A missing room or an onUpdate result of false both lead to onCleanRoom, which does
		// nothing when no room exists.
		if (roombase != null && roombase.onUpdate()) {
			
		} else {
			onCleanRoom();
		}
	}
	
	private void onCleanRoom() {
		if (roombase != null) {
			roombase.onFini();
			roombase = null;
		}
	}
	/** 当发生离线创建加入待解决的房间时的回调*/
	private void offlineRoomTeamMateRequest(object requestObj) {
		// A room already in progress makes the request a no-op, so repeated requests never create
		// a second room.
		if (roombase != null) {
			return;
		}
		Debug.Log("OfflinePackage.enterTutorialScene = " + OfflinePackage.enterLocalRoomId);
		string battleType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(OfflinePackage.enterLocalRoomId);
		//创建开始房间的逻辑。并且注册网络行为，完成了初始化步骤
		if (battleType == "TUTORIAL_FB") {
			isTutorialBattle = true;
			MateTeamRequest mateTeamRequest = (MateTeamRequest) requestObj;
			//从设定的room中根据字符创建对应的房间
			Type tmpType = roomTypes[battleType];
			// Each registered type needs a public parameterless constructor, because
			// GetConstructor is called with an empty type array.
			ConstructorInfo ci = tmpType.GetConstructor(new Type[]{});
			roombase = (LocalRoomBase) ci.Invoke(new object[]{});
			roombase.onInit();
		} else {
			isTutorialBattle = false;
			MateTeamRequest mateTeamRequest = (MateTeamRequest) requestObj;
			Type tmpType = roomTypes["TEAM_BATLE"];
			ConstructorInfo ci = tmpType.GetConstructor(new Type[]{});
			roombase = (LocalRoomBase) ci.Invoke(new object[]{});
			roombase.onInit();
		}
	}
	
	/** 当离线离开组队时执行的回调*/
	private void offlineRoomOutRequest(object requestObj) {

		//离线数据，清除场景数据
		AvatarSpawn.sCleanFSMNode();
		onCleanRoom();
		//构造离开房间的广播
		RoomOutBroadcast rmOutBc = new RoomOutBroadcast();
		rmOutBc.roomid = Player.instance.roomHandle.roomId;
		rmOutBc.userid = Player.instance.user.id;
		// The broadcast is serialized and passed to the normal receive callback, so listeners
		// react as if the server had sent it.
		byte[] datas = GameNet.instance.SvcSerializeData(rmOutBc);
		//在本地模拟接收广播
		GameNet.SvcReceiveMsgCallback(Commands.ROOM_OUT_BROADCAST, datas);
	}
}
