/*
 * Sends the local tank's movement to the room server and applies server move responses to the
 * player's avatar. The send path runs only inside a room and only when the chassis, turret or
 * barrel has changed, and it returns the current server room time either way. The static response
 * path deserializes RoomMoveResponse bytes into a move point.
 */
using System.Collections.Generic;
using System.IO; 
using ProtoBuf; 
using ProtoBuf.Meta; 
using UnityEngine;
using com.yd.server.app.crazytank.protocol;
 
public class TankPlayerNet : AvatarNet
{
	/** tough发送数据的最大间隔时间*/
	public const float ValidSyncLimit = 0.1f;
	
	private float syncNextTime;
	/** 测试用坦克，同步本地发送的移动点*/
	public TankAvatar tankTest;

	public TankPlayerNet(long eId):base(eId) {} 

	/** 实时发送tank移动数据*/
	public long sevRoomMoveRequest(TankAvatar tank) {
		long currrentTime = Player.instance.roomHandle.rmGetCurSevRmTime();
		if (string.IsNullOrEmpty(Player.instance.roomHandle.roomId)) {
			return currrentTime;
		}
		if (tank.isMoved() ||
			tank.turretControl.isTurretAngleChange() ||
			tank.turretControl.isBarrelAngleChange()) {
			bool isForce = false;
			RoomMoveRequest rmMove = new RoomMoveRequest();
				//在robot 中将自己的id传进去 帮助其他人判断
			if (tank.chrGetType() == "aitank") {
				rmMove.moveid = tank.entityId;
			}
			rmMove.x = tank.getTransform.position.x;
			rmMove.y = tank.getTransform.position.y;
			rmMove.z = tank.getTransform.position.z;
			// The chassis angle is the y Euler angle of the tank's rotation.
			rmMove.chassisAngle = tank.getTransform.rotation.eulerAngles.y;
			rmMove.turretAngle = tank.turretControl.getTurretAngle();
			rmMove.gunAngle = tank.turretControl.getBarrelAngle();

			// When a test tank is attached, it receives the same position and angles as a
			// one-point path timed at the current server room time.
			if(tankTest != null)
			{
				List<RoomTank.RoomMovePoint> movelist = new List<RoomTank.RoomMovePoint>();
				RoomTank.RoomMovePoint newmove = new RoomTank.RoomMovePoint();
				newmove.lastMoveTime = currrentTime;
				newmove.x = tank.getTransform.position.x;
				newmove.y = tank.getTransform.position.y;
				newmove.z = tank.getTransform.position.z;
				newmove.chassisAngle = tank.getTransform.rotation.eulerAngles.y;
				newmove.turretAngle = tank.turretControl.getTurretAngle();
				newmove.gunAngle = tank.turretControl.getBarrelAngle();
				movelist.Add(newmove);
				tankTest.addMovePoints(movelist,false);
			}

			GameNet.instance.SvcNetSend(Commands.ROOM_MOVE_REQUEST, rmMove, 1, false, true);
		}
		return currrentTime;
	}

	/** 根据服务器情况更新这个tank的数据*/
	public static void sevRoomMoveResponse(byte[] datas) {
		
		Logger.Log("sevRoomMoveResponse");
			
		RoomMoveResponse rmMove = null;
		ProtocolSerializer serializer = new ProtocolSerializer();
		using (MemoryStream ms = new MemoryStream(datas)) {
			rmMove = serializer.Deserialize(ms, null, typeof(RoomMoveResponse)) as RoomMoveResponse;
			RoomTank.RoomMovePoint rmPoint = new RoomTank.RoomMovePoint();
			rmPoint.x = rmMove.x;
			rmPoint.y = rmMove.y;
			rmPoint.z = rmMove.z;
			rmPoint.chassisAngle = rmMove.chassisAngle;
			rmPoint.turretAngle = rmMove.turretAngle;
			// With no local avatar the response is decoded but not applied.
			if (Player.instance.avatar != null) {
				Player.instance.avatar.avtSyncMovement(rmPoint, true);
			}
		}
	}

}
