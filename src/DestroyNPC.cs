/*
 * Destructible NPC building that breaks when the local player, or a room member the local player
 * controls, drives into it or hits it with a bullet. The first such contact plays particles and
 * sounds, then an animation or a swap to a wrecked object, and sends a building fire request
 * through the room handle. OnDead can start the same effects, and the GameObject is removed only
 * after OnDead has run and the effect timer has fired, unless destroyHold is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class DestroyNPC : NPCControlBase {
	
	[Serializable]
	public struct DestroyParticle{
		public string particleBundleName;
		public Transform target;
		public string audioKey;
	}

	/** 碰撞后要生产的粒子*/
	public DestroyParticle[] destroyParciles;
	/** Unity动画资源*/
	public Animation destroyAnimation;
	/** Unity动画资源*/
	public Animator destroyAnimator;
	/** 销毁后显示的东西*/
	public GameObject destroyGameObject;
	/** 销毁后隐藏的东西*/
	public GameObject curGameObject;
	/** Unity动画关键帧*/
	public string animationKey;
	/** 要多久才能摧毁（对销毁粒子的持续时间）*/
	public float destroyEffectTime;
	/// <summary>
	/// When true, the building object is kept after destruction: OnDead keeps returning true and
	/// _DeadDestroy never removes it.
	/// </summary>
	public bool destroyHold;
	/** 建筑id*/
	private long buildingId;
	/** 是否发生碰撞*/
	private bool isTriggerDestroy;
	/** 动画是否已经放完*/
	private bool isAnimationFinished;
	private bool isDestroy;

	/** 建筑初始化*/
	public override void npcControlInit(RoomBuilding rmBuilding, TurretController turretControl = null) {
		buildingId = rmBuilding.id;
		base.npcControlInit(rmBuilding);
	}

	/** 检查 玩家有没有开车滚入碰撞盒*/
	private bool isPlayerEnter(long uId) {
		// True for the local user's own id, or for any room member whose controlby field equals
		// the local user id.
		bool isEneter = Player.instance.user.id == uId;
		if (!isEneter) {
			RoomUser rmUser = Player.instance.roomHandle.rmGetMember(uId);
			if (rmUser != null && rmUser.controlby == Player.instance.user.id) {
				isEneter = true;
			}
		}
		return isEneter;
	}


	/** 播放建筑动画*/
	private void playDestroyAnimaion() {
		if (destroyAnimation != null) {
			destroyAnimation.Play(animationKey);
		} else if (destroyAnimator != null) {
			destroyAnimator.Play(animationKey);
		}

		HelperUtils.setBoxCollider(this.gameObject, false);
	}

	/// <summary>
	/// 当碰撞框发生碰撞时
	/// </summary>
	/// <param name="collider">Collider.</param>
	public void OnTriggerEnter(Collider collider) {
		if (isTriggerDestroy)
		{
			return;
		}
		GameObject enterGO = collider.gameObject;
		ChassisController enterCCD = enterGO.GetComponent<ChassisController>();
		bool isPlayer = false;

		// A chassis is matched by its owner; otherwise a BulletBase on the object, or failing that
		// on one of its parents, is matched by its shooter.
		if (enterCCD != null) {
			isPlayer = isPlayerEnter(enterCCD.ownderId);
		} else {
			BulletBase bulletBase = enterGO.GetComponent<BulletBase>();
			if (bulletBase != null) {
				isPlayer = isPlayerEnter((bulletBase.GetShooterId ()));
			} else {
				bulletBase = enterGO.GetComponentInParent<BulletBase> ();
				if (bulletBase != null) {
					isPlayer = isPlayerEnter((bulletBase.GetShooterId ()));
				}
			}
		}

		if (isPlayer)
		{
			OnTriggerDestroy();
			List<RoomBullet> rmBullet = new List<RoomBullet>();
			Player.instance.roomHandle.sevRoomBuildingFireRequest(rmBullet, buildingId, string.Empty);
		}
	}

	/** 当碰撞盒受到碰撞时会执行的逻辑*/
	private void OnTriggerDestroy() {
		if (isTriggerDestroy) {
			return;
		}
		isTriggerDestroy = true;

		//销毁粒子
		for (int i = 0; i < destroyParciles.Length; i++) {
			Vector3 pos;
			if(destroyParciles[i].target != null)
			{
				pos = destroyParciles[i].target.position;
			}else{
				pos = mTrans.position;
			}
			if (!string.IsNullOrEmpty(destroyParciles[i].particleBundleName)) {
				ParticleManager.ptmAttach(destroyParciles[i].particleBundleName, pos, Vector3.zero);
			}
			//播放销毁的音效
			if (!string.IsNullOrEmpty(destroyParciles[i].audioKey) && AudioManager.instance != null)
			{
				AudioManager.instance.PlayAudioScene("sound_battle", destroyParciles[i].audioKey, gameObject.name, pos, null, destroyEffectTime);
			}
		}

		//播放动画销毁
		if (destroyAnimation != null || destroyAnimator != null) {
			playDestroyAnimaion();	
			Invoke("_DeadDestroy",destroyEffectTime);
		} else if (destroyGameObject != null) {
			if (curGameObject != null) {
				curGameObject.SetActive(false);
			}
			destroyGameObject.SetActive(true);
			Invoke("_DeadDestroy",destroyEffectTime);	
		} else {
			isAnimationFinished = true;
		}
	}

	public override bool canBeLock() { 
		return false; 
	}

	public override bool OnDead() {
		OnTriggerDestroy();
		isDestroy = true;
		// Returns true while the destroy timer is pending or destroyHold is set; for example, with
		// an animation playing it returns true, and _DeadDestroy removes the object when the timer
		// fires.
		return !isAnimationFinished || destroyHold;
	}

	/** 由npc建筑执行销毁操作*/
	private void _DeadDestroy() {
		isAnimationFinished = true;
		if (isDestroy && !destroyHold) {
			TankUtils.tkuDestroy(this.gameObject);
		}
	}
}
