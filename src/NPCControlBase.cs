/*
 * Base component for NPC buildings. On Awake it adds a child aim point. npcControlInit reads the
 * controlling user id and, when a FireControlEx is attached and the building number has equipment,
 * builds fire data from the first equipment's properties and passes it to the fire control.
 * Subclasses override the init, direction, move, death and lock hooks, whose base versions do
 * nothing and return zero, false or true.
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class NPCControlBase : MonoBehaviour {
	/** 发射武器的逻辑脚本*/
	public FireControlEx fireControl;
	/** 模型的受击点*/
	public LockPoint[] lockPoints;
	/** 血条挂载点*/
	public Transform hp_point;

	/** 发射武器的源点*/
	protected Transform lockPoint;
	protected Transform mTrans;
	/** 操控id*/
	protected long controlId;

	void Awake() {
		mTrans = transform;
		InitLockPoint();
	}

	/** 获得这个npc的逻辑发射脚本*/
	public FireControlEx getFireControl() {
		return fireControl;
	}

	/** 初始化（附加）这个组建的 发射源点*/
	protected void InitLockPoint() {
		GameObject lockRayPoint = new GameObject("lockRayPoint");
		lockPoint = lockRayPoint.transform;
		// Parenting keeps the aim point moving with the building.
		lockPoint.SetParent(mTrans);
	}

	/** 根据数据初始化npc建筑组建的状态
	 * turretControl：有炮台的的npc（如炮塔）必须要传入的控制脚本*/
	public virtual void npcControlInit(RoomBuilding rmBuilding, TurretController turretControl = null) {
		//操控的玩家id
		controlId = rmBuilding.controlby;
		string[] tmpEquips = DataAccessor.instance.npcGetData().npcGetEquips(rmBuilding.buildingno);
		//这个script相当于用来驱动fire script（fireHandle）的
		if (fireControl != null && tmpEquips.Length > 0) {
			// If init runs before Awake has created the aim point, the building's own transform is
			// used instead.
			if (lockPoint == null) {
				lockPoint = mTrans;
			}
			string tmpEquip = tmpEquips[0];
			// With exactly one fire point the aim point sits on it; with zero or several it sits
			// at the building origin.
			lockPoint.position = fireControl.firePoints.Length == 1 ? fireControl.firePoints[0].position : mTrans.position;
			FireControlEx.FireBaseData fireBaseData;
			fireBaseData = new FireControlEx.FireBaseData();
			//每次发射的数据都是依靠equipno和数值数据依据计算而得的
			fireBaseData.speed += HelperUtils.hlpGetTankPropertyDefault("ui_property_flyvelocity", tmpEquip);
			//每次开枪弹药变化——fireData.onceBullet
			fireBaseData.onceBullet += (int) HelperUtils.hlpGetTankPropertyDefault("ui_property_onebullet", tmpEquip);
			float rlC = HelperUtils.hlpGetTankPropertyDefault("ui_property_reloadclip", tmpEquip);
			//重新装弹所需要的时间——fireData.reloadTime
			fireBaseData.reloadTime += (int) (rlC != 0 ? 60/rlC : 0);
			//弹夹数量
			fireBaseData.clipCount += (int) HelperUtils.hlpGetTankPropertyDefault("ui_property_clipcount", tmpEquip);
			//这个武器开火的速率
			fireBaseData.bulletIntervalTime += HelperUtils.hlpGetTankPropertyDefault("ui_property_firerate", tmpEquip) / 1000f;
			//这个武器的装弹速度
			fireBaseData.fillTime += HelperUtils.hlpGetTankPropertyDefault("ui_property_firerate", tmpEquip) / 1000f;
			fireBaseData.maxBulletCount += (int) HelperUtils.hlpGetTankPropertyDefault("ui_property_maxbulletcount", tmpEquip);
			fireBaseData.bulletMaxDistance += HelperUtils.hlpGetTankPropertyDefault("ui_property_range", tmpEquip);
			fireBaseData.bulletAutoDestroyTime +=  HelperUtils.hlpGetTankPropertyDefault("ui_property_lockoptime", tmpEquip) / 1000f;
			fireBaseData.attackradius +=  HelperUtils.hlpGetTankPropertyDefault("ui_property_attackradius", tmpEquip);
			fireBaseData.attackangle +=  HelperUtils.hlpGetTankPropertyDefault("ui_property_attackangle", tmpEquip);
			fireBaseData.ownerEntityId = rmBuilding.id;
			fireBaseData.equipno = tmpEquip;
			// When the fire control tracks remaining bullets, leftBulletCount starts at
			// maxBulletCount.
			if (fireControl.checkLeftBullet) {
				fireBaseData.leftBulletCount = fireBaseData.maxBulletCount;
			}
			fireControl.Init(fireBaseData, true);
			//是否有炮台旋转
			if (turretControl != null) {
				turretControl.rotateSpeed = HelperUtils.hlpGetTankPropertyDefault("ui_property_turretrotation", tmpEquip);
			}
		}
	}

	/// <summary>
	/// Gets the direction of npc facing.
	/// </summary>
	/// <returns>The direction.</returns>
	public virtual Vector3 getDirection() {
		return Vector3.zero;
	}

	/** 更新移动*/
	public virtual void UpdateMove(GameAvatarControl gameAvtControl) {
	}

	/** 建筑被销毁时调用*/
	public virtual bool OnDead() {
		return false;
	}

	public virtual bool canBeLock() { return true; }
}
