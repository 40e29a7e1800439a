/*
 * Sends an NPC building's position and facing to the room server, but only inside a room and only
 * when either value differs from the last one sent; every call returns the current server room
 * time.
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class BuildingNet : AvatarNet
{
	/** tough发送数据的最大间隔时间*/
	public const float ValidSyncLimit = 0.1f;
	
	private float syncNextTime;
	/** 测试用坦克*/
	public TankAvatar tankTest;

	private Vector3 lastPos;
	public Vector3 lastDir;

	public BuildingNet(long eId):base(eId) {}
	
	/** 实时发送建筑移动数据*/
	public long sevRoomMoveRequest(NPCBuilding npcBuilding) {
		long currrentTime = Player.instance.roomHandle.rmGetCurSevRmTime();
		if (string.IsNullOrEmpty(Player.instance.roomHandle.roomId)) {
			return currrentTime;
		}
		Vector3 pos = npcBuilding.get_position ();
		Vector3 dir = npcBuilding.get_direction ();
		// lastPos and lastDir start at Vector3.zero, so a first call for a building at the origin
		// with a zero direction sends nothing.
		if (lastPos != pos || dir != lastDir) {
			bool isForce = false;
			RoomBuildingMoveRequest rmMove = new RoomBuildingMoveRequest ();
			rmMove.buildingid = npcBuilding.entityId;
			rmMove.starttime = currrentTime;
			rmMove.x = pos.x;
			rmMove.y = pos.y;
			rmMove.z = pos.z;
			// Only the y component of the direction is sent, as the angle.
			rmMove.angle = dir.y;

			lastPos = pos;
			lastDir = dir;

			GameNet.instance.SvcNetSend (Commands.ROOM_BUILDING_MOVE_REQUEST, rmMove, 1, false, true);
		}
		return currrentTime;
	}
}
