/// <summary>
/// 定点攻击塔（攻击范围都有限定）
/// </summary>
using UnityEngine;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Tower NPC that, when the local user controls it, turns its turret toward a target and fires
/// whenever the fire control reports a UI lock; it takes targets first from the fire control's own
/// locks and then from the nearest visible, lockable entity.
/// </summary>
public class TowerAttackNPC : NPCControlBase {
	/** 控制炮塔的逻辑脚本*/
	public TurretController turretControl;
	/** 是否激活开火状态（只控制本地炮塔的发射行为）*/
	public bool activeAttack;

	private List<LockData> tmpLockDatas;

	private Vector3 tmpDir = Vector3.zero;

	/// <summary>
	/// 炮塔的当前目标transform
	/// </summary>
	public Transform targetTrans;
	/// <summary>
	/// 炮塔的当前目标avatar
	/// </summary>
	public Avatar curTargetAvt;

	void Start() {
	}

	/// <summary>
	/// Lets the tower fire, if it has a lock.
	/// </summary>
	void FixedUpdate() {
		if(turretControl == null || fireControl == null)
		{
			return;
		}

		if (activeAttack) {
			
			// A search runs only when the target is missing, dead or hidden, so a valid target is
			// kept across physics frames.
			if (targetTrans == null || curTargetAvt == null || curTargetAvt.isDead || curTargetAvt.isHideModel())
			{
				aiSearchTarget();
			}
			
			// Firing depends only on UI locks, not on whether this frame's search found a target.
			List<LockData> locks = fireControl.getUILocks();
			if (locks.Count > 0)
			{
				fireControl.fire();
			}
		}
	}

	/** 炮塔目标索引器*/
	private void aiSearchTarget()
	{
		curTargetAvt = null;
		targetTrans = null;
		if (turretControl == null)
		{
			return;
		}
		
		//从fire script中探索是否能在attack range上找到对应的物体
		tmpLockDatas = fireControl.getLocks();
		// Only the first lock is tried, and it is kept only if its entity is alive and shown.
		if (tmpLockDatas.Count > 0 ) {
			curTargetAvt = (Avatar) EntityManager.instance.getEntity(tmpLockDatas[0].entityId);
			if (curTargetAvt != null && !curTargetAvt.isDead && !curTargetAvt.isHideModel()) {
				targetTrans = tmpLockDatas[0].target;
			}
		}
		//没有找到满足条件的对象物体
		if (targetTrans == null)
		{
			//遍历，从所有avatars找出可以被锁定、能attack的avatar
			long[] tmpIds = EntityManager.instance.getAllEntities();
			List<long> lockIds = new List<long>();
			Avatar tmpAvatar = null;
			// Starting at float.MaxValue, the loop keeps the entity nearest the tower that the
			// owner can lock and the tower can see.
			float tmpDistance = float.MaxValue;
			float tmpTargetDistance = 0;
			Avatar shApt = (Avatar) EntityManager.instance.getEntity(fireControl.m_fireData.ownerEntityId);
			for (int i = 0; i < tmpIds.Length; i++) {
				Avatar targetApt = (Avatar) EntityManager.instance.getEntity(tmpIds[i]);
				if (targetApt != null && shApt.canLockByPlayer(targetApt) && targetApt.getTransform != null
					&& canSeeAvatar(targetApt)) {
					tmpTargetDistance = Vector3.Distance(mTrans.position, targetApt.getTransform.position);
					if (tmpTargetDistance < tmpDistance) {
						tmpDistance = tmpTargetDistance;
						tmpAvatar = targetApt;
					}
				} 
			}
			//成功设置了最近的attack对象
			if (tmpAvatar != null) {
				curTargetAvt = tmpAvatar;
				targetTrans = tmpAvatar.getLockBody().target;
			}
		}
		
		//没有找到对象物体
		if (targetTrans == null)
		{
			curTargetAvt = null;
		}
		
		//把transform设置给炮塔，让他转方向
		turretControl.target = targetTrans;
	}

	/** 炮塔能不能看见对应的模型*/
	private bool canSeeAvatar(Avatar avatar) {
		if (avatar != null) {
			RaycastHit hit;
			TankAvatar targetTank = null;
			bool result = false;
			float curBulletMaxDistance = fireControl != null ? fireControl.m_fireData.bulletMaxDistance : 999;
			// The ray starts at the first fire point, aims at the avatar's lastPosition and stops
			// at the bullet range; the avatar counts as visible only if the first collider hit
			// belongs to a TankAvatar with the same id.
			if (Physics.Raycast(fireControl.firePoints[0].position, avatar.lastPosition - fireControl.firePoints[0].position, out hit, curBulletMaxDistance, -5)) {
				targetTank = hit.collider.gameObject.GetComponentInParent<TankAvatar>();
				if (targetTank != null && targetTank.id == avatar.id) {
					result = true;
				}
			}
			return result;
		}

		return false;
	}

	public void TowerAttack() {
		activeAttack = true;
	}

	public override void npcControlInit(RoomBuilding rmBuilding, TurretController turretControl = null) {
		// The tower always passes its own turretControl field and ignores the argument, so the
		// base sets that turret's rotation speed.
		base.npcControlInit(rmBuilding, this.turretControl);
		//本地操作直接开启射击
		if (controlId == Player.instance.user.id) {
			this.turretControl.turretInit(mTrans.rotation);
			this.turretControl.turretSetOperateType(3);
			fireControl.lockActive(lockPoint);
			//炮塔开始攻击
			activeAttack = true;
		}
	}

	public override Vector3 getDirection() {
		// Only y is filled, with the turret angle; x and z stay 0.
		tmpDir.y = turretControl.getTurretAngle(true, false);
		return tmpDir;
	}
}
