/*
 * Drives a computer-controlled tank in a battle room. While AI mode is on and its NavMeshAgent is
 * enabled, it steers the agent, picks and locks targets, fires, and reports its pose to the
 * server; otherwise it falls back to the base tank update. Listeners registered in Awake feed in
 * damage, item-drop and stop/resume events, which update shared fields: the hate list, the drop
 * list, hpPercent and the aiCanMove/aiLockTarget/aiCanAttack flags. FixedUpdate joins these each
 * physics tick: it lets the FSM caster check its conditions, searches again when the target is
 * lost, chooses a destination (scripted point, target, dropped item or random path node), then
 * drives the tracks, fires, and sends move requests no more than once per 200 ms. The FSM caster
 * is built in tnkEquipPaperdollUpdate, and its triggers set the three flags or a move-to point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 机器人对象
/// </summary>
public class AITankPlayer : TankAvatar, CFSM.ICFSM {

	/// <summary>
	/// Pairs a room trigger id with the world position of a dropped item. Entries live in
	/// dropItemMap: msgTriggerAdd adds them, and msgTriggerRemove or checkPickItem (once reached)
	/// takes them out.
	/// </summary>
	private struct DropInfo {
		public string triggerId;
		public Vector3 pos;
	}

	//指定巡逻点开始搜索目标的距离
	private const float stopDistance = 3f;
	/// <summary>
	/// Created in entInitNetDefine and used by FixedUpdate to send move requests.
	/// </summary>
	private TankPlayerNet netHandle_;
	public float fireIntervalTime = 2.2f;
	/// <summary>
	/// Pose last sent to the server. FixedUpdate compares the current pose with this value and the
	/// three last* angles to decide whether a move request is due.
	/// </summary>
	private Vector3 lastSendPosition = Vector3.zero;
	private CFSM.FSMCaster fsmCaster_;
	public uint bulletTickId;
	private bool hasTarget_;
	/// <summary>
	/// Millisecond timestamp of the last move request, used to keep sends at least 200 ms apart.
	/// </summary>
	private long lastMoveTime;

	private float lastChassisRotationY;
	private float lastTurretAngle;
	private float lastGunAngle;

	//自己的尺寸大小
	private float bodySize;
	/// <summary>
	/// Child object created once in tnkEquipPaperdollUpdate, at the body's left edge.
	/// </summary>
	private Transform leftTrackRayCaster;

	private Transform rightTrackRayCaster;
	/// <summary>
	/// Turret transform handed to fireHandle.lockActive whenever AI is active.
	/// </summary>
	private Transform lockRoot;

	[System.Serializable]
	public enum THINKINGSTATE {
		TS_Serach,
		TS_MoveToTarget,
		TS_Back,
	}

	[System.Serializable]
	public enum NavState {
		STOP,
		MOVE,
	}

	public NavState curNavState = NavState.STOP;
	public Transform targetTrans = null;
	public Avatar curTargetAvt = null;
	protected NavMeshAgent mNavAgent = null;
	/// <summary>
	/// When true, FixedUpdate picks a new destination on its next wander check without waiting out
	/// the 2 second timer. delayResetPosition sets it after a respawn.
	/// </summary>
	public bool bStopPathFinding = false;
	/// <summary>
	/// Seconds counted while the target is unseen or the tank is vigilant. Once past 2, a new
	/// destination is chosen and the count restarts.
	/// </summary>
	public float mFindTime = 0;
	/// <summary>
	/// Last destination applied by UpdateAgentTarget. While the tank may move, FixedUpdate writes
	/// it back to the agent every tick.
	/// </summary>
	public Vector3 mTargetPosition = Vector3.zero;
	public float mMoveSpeed = 0.8f;
	public bool mAIEnable = false;
	private bool mAIInit = false;
	/// <summary>
	/// Current health as a fraction of max, updated in msgDamage. Every FSM condition function
	/// returns it.
	/// </summary>
	private float hpPercent = 1f;
	public AITankPlayer testTank = null;
	/// <summary>
	/// When not empty, FixedUpdate sends the agent to focusSupperTriggerPos instead of wandering.
	/// isMoveToSupperTrigger makes sure that destination is set once, not every tick.
	/// </summary>
	public string focusSupperTriggerId = null;
	public Vector3 focusSupperTriggerPos = Vector3.zero;
	public bool isMoveToSupperTrigger = false;
	protected float baseOffset = -1f; 

	/// <summary>
	/// Capability flags. FSM triggers set them, or the global AI config does when the tank has no
	/// FSM data; msgAIStop clears all three.
	/// </summary>
	private bool aiCanMove = false;
	private bool aiCanAttack = false;
	private bool aiLockTarget = false;
	//紧张状态
	private float vigilanceHpPercent = 0.3f;
	/// <summary>
	/// Time.time until which a low-health tank counts as vigilant, set to 4 s after a qualifying
	/// hit.
	/// </summary>
	private float vigilanceLeaveTime = 0f;

	/// <summary>
	/// Damage added up per attacker id, so fast repeated hits accumulate instead of overwriting
	/// each other.
	/// </summary>
	private Dictionary<long, int> damageMap_ = new Dictionary<long, int>();
	/// <summary>
	/// Ids of attackers, added in msgDamage. aiSearchTarget prunes dead entries, sorts them nearest
	/// first and prefers them as targets.
	/// </summary>
	public List<long> hateList_ = new List<long>();

	void Awake() {
		Messenger.AddListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), new Callback<BuffData, bool>(tnkAddBuff));
		Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), new Callback<long>(msgBattleOver));
		Messenger.AddListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(), new Callback<long, string>(tnkRemoveBuff));
		Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), new Callback<RMKillMsg>(msgBattleKill));
		Messenger.AddListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), new Callback<string>(msgBulletHit));
		Messenger.AddListener<long, int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(), new Callback<long, int>(msgTankLevelup));
		Messenger.AddListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), new Callback<long, long, int, int, bool>(msgDamage));

		// Trigger listeners are only added in tutorial battles. OnDestroy repeats this lookup so
		// that removal matches registration.
		string battleType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(OfflinePackage.enterLocalRoomId);
		if (battleType == "TUTORIAL_FB") {
			Messenger.AddListener<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(), new Callback<string>(msgTriggerRemove));
			Messenger.AddListener<com.yd.server.app.crazytank.protocol.RoomTrigger>(GameEvents.EVT_BATTLE_TRIGGER_ADD.ToString(), new Callback<com.yd.server.app.crazytank.protocol.RoomTrigger>(msgTriggerAdd));
		}
		Messenger.AddListener<bool>(GameEvents.EVT_AI_STOP.ToString(), new Callback<bool>(msgAIStop));
		Messenger.AddListener<bool>(GameEvents.EVT_AI_FOCUS_STOP.ToString(), new Callback<bool>(msgFocusStop));
		chmOnAwake();
		InitLockPoint();
	}

	void OnDestroy() {
		Messenger.RemoveListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), new Callback<BuffData, bool>(tnkAddBuff));
		Messenger.RemoveListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(), new Callback<long, string>(tnkRemoveBuff));
		Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), new Callback<long>(msgBattleOver));
		Messenger.RemoveListener<long, int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(), new Callback<long, int>(msgTankLevelup));
		Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), new Callback<RMKillMsg>(msgBattleKill));
		Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), new Callback<string>(msgBulletHit));
		Messenger.RemoveListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), new Callback<long, long, int, int, bool>(msgDamage));
		string battleType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(OfflinePackage.enterLocalRoomId);
		if (battleType == "TUTORIAL_FB") {
			Messenger.RemoveListener<com.yd.server.app.crazytank.protocol.RoomTrigger>(GameEvents.EVT_BATTLE_TRIGGER_ADD.ToString(), new Callback<com.yd.server.app.crazytank.protocol.RoomTrigger>(msgTriggerAdd));
			Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(), new Callback<string>(msgTriggerRemove));
		}
		Messenger.RemoveListener<bool>(GameEvents.EVT_AI_STOP.ToString(), new Callback<bool>(msgAIStop));
		Messenger.RemoveListener<bool>(GameEvents.EVT_AI_FOCUS_STOP.ToString(), new Callback<bool>(msgFocusStop));
		chmOnDestroy();
	}

	//ai模式
	public override void activeAI(bool isSwitch = false) {
		// A second call is a no-op while AI is on, so FSMOnEnter can call this on every state
		// entry without reconfiguring the agent.
		if (mAIEnable) {
			return;
		}

		// The agent is added once and reused. disableAI destroys it, and msgAIStop checks for it
		// before AI can be turned back on.
		if (mNavAgent == null) {
			mNavAgent = gameObject.AddComponent<NavMeshAgent>();
		}

		mNavAgent.obstacleAvoidanceType  = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		mNavAgent.radius = SettingUtil.aiNavAgentRadius;
		mNavAgent.height = 0.5f;
		mNavAgent.speed = roomTank.speed;
		mNavAgent.autoBraking = true;
		// With the default isSwitch false the agent stays disabled, so the AI branch of
		// FixedUpdate stays idle until something enables the agent, for example
		// delayResetPosition.
		mNavAgent.enabled = isSwitch;
		mAIEnable = true;
		if (turretControl != null) {
			turretControl.turretSetOperateType(TurretControl.OperateType.AI);
		}
		if (fireHandle != null && lockRoot != null) {
			fireHandle.lockActive(lockRoot);
		}
	}

	//禁用AI
	public override void disableAI() {
		// Destroying the agent also stops msgAIStop(false) from turning AI back on, because that
		// path needs mNavAgent to be non-null.
		mAIEnable = false;
		if (turretControl != null) {
			turretControl.turretSetOperateType(TurretControl.OperateType.PLAYER);
		}
		GameObject.Destroy(mNavAgent);
		mNavAgent = null;
		if (fireHandle != null) {
			fireHandle.lockDisable();
		}
	}

	void Start() {
		chmOnStart();
	}

	/// <summary>
	/// 是否处于紧张状态
	/// 自身血低，被攻击，有目标攻击自己
	/// </summary>
	/// <returns><c>true</c>, if vigilance was ised, <c>false</c> otherwise.</returns>
	private bool isVigilance() {
		// Both conditions must hold. Example: hpPercent 0.25 with a hit at t=10 stays vigilant
		// until t=14; hpPercent 0.4 is never vigilant.
		return hpPercent <= vigilanceHpPercent && Time.time <= vigilanceLeaveTime;
	}

	/// <summary>
	/// Avatar类型
	/// </summary>
	/// <returns>The type.</returns>
	public override string chrGetType() {
		return "aitank";
	}

	protected override void FixedUpdate() {

		// focusStop freezes the tank completely, including the base update.
		if (focusStop || !Player.instance.roomHandle.isStart) {
			return;
		}

		if (mAIEnable && isNavAgentValid()) {
			// The FSM may fire triggers here that change mAIEnable or the flags, which is why they
			// are checked again right after.
			fsmCheck();
			if (isDead || !mAIEnable || turretControl == null || chassisControl == null) {
				return;
			}

			if (canControl_) {
				// With an empty hate list this runs every tick, but aiSearchTarget limits itself
				// through nextSerachTime.
				if (targetTrans == null || !canLockByPlayer(curTargetAvt, false) || hateList_.Count == 0) {
					aiSearchTarget();
					aiMoveResume();
				}
				
				if (!string.IsNullOrEmpty(focusSupperTriggerId)) {
					// Once the scripted destination is set, isMoveToSupperTrigger blocks repeats.
					// FSM_TRIGGER_MOVE and FSM_TRIGGER_MOVE_TO reset it.
					if (aiCanMove && !isMoveToSupperTrigger && mNavAgent != null && mNavAgent.isActiveAndEnabled) {
						isMoveToSupperTrigger = true;
						aiMoveResume();
						UpdateAgentTarget(focusSupperTriggerPos, 0.4f);
					}
				} else {
					if (aiCanMove) {
						// Angle between the hull's facing and the direction to the destination,
						// with height ignored.
						Vector3 moveDir = mNavAgent.destination - mTrans.position;
						float directionAngle = Vector3.Angle(HelperUtils.hlpVector3IgnoreY(mTrans.forward), HelperUtils.hlpVector3IgnoreY(moveDir));

						// When the agent has stopped and the destination is more than 45° off, the
						// hull turns in place toward it instead of driving.
						if (mNavAgent.velocity.magnitude == 0 && Mathf.Abs(directionAngle) > 45f && moveDir.magnitude > 0.001f) {
							getTransform.rotation = Quaternion.Slerp(getTransform.rotation, Quaternion.LookRotation(moveDir), Time.deltaTime);
						} else {
							aiMoveResume();
							// Speed scales with alignment: full at 0°, half at 90°, zero at 180°.
							// Example: speed 4 at 60° gives 4 × (1 − 60/180) ≈ 2.67.
							float moveModifier = Mathf.Max(0f, 1f - (float)directionAngle / 180f);
							mNavAgent.speed = roomTank.speed * moveModifier;
						}

						bool isV = isVigilance();
						// While the target is unseen, or the tank is vigilant, a new destination
						// is chosen every 2 s, or at once when bStopPathFinding is set.
						if (!canSeeTarget() || isV) {
							mFindTime += Time.deltaTime;
							if (mFindTime > 2.0f || bStopPathFinding) {
								bStopPathFinding = false;

								// A vigilant tank does not chase. It heads for a random path node
								// instead, but only if it is not already on a path and nodes
								// exist.
								if (targetTrans != null && !isV) {
									if (isNavAgentValid() && targetTrans != null) {
										UpdateAgentTarget(targetTrans.position, stopDistance);
									}
								} else {
									//没设置路点，也无需自己巡逻
									if (!IsPathFinding() && PathNode.GetNodeCount() > 0) {
										UpdateAgentTarget(GetRandomPosition(), stopDistance);
									}
								}

								aiMoveResume();
								mFindTime = 0.0f;
							}
						}

						// Writing mTargetPosition back every tick keeps the destination chosen by
						// UpdateAgentTarget, which may be a dropped item.
						mNavAgent.destination = mTargetPosition;
					}
				}
			}


			//平滑移动
			float fBodyRotAngle = 0f;
			float fWheelDir = 0f;
			Vector3 vForward = lastTickPos - getTransform.position;
			curVelocityxxxxxxxxxxxxxx = mNavAgent.velocity.magnitude;
			if (mNavAgent.velocity.magnitude > 0) {
				// The sign of forward·velocity tells forward motion from reverse. At zero velocity
				// the track direction passed is −1, and the idle flag is true.
				fBodyRotAngle = Vector3.Dot(getTransform.forward, mNavAgent.velocity);
			}
			
			chassisControl.TrackAndWheelUpdate(0f, fBodyRotAngle > 0 ? 1 : -1, roomTank.speed, roomTank.chassisrotation, Time.deltaTime, mNavAgent.velocity.magnitude <= 0.01f);
			lastTickPos = getTransform.position;

			if (aiCanAttack) {
				// This reduces to lastSeeTarget, or holding a super weapon after
				// holdSupperWenponTime. So a super-weapon tank fires without sight once its 10
				// second hold has passed.
				if ((isSupperWeapon && Time.time >= holdSupperWenponTime) || (isSupperWeapon && lastSeeTarget) || (!isSupperWeapon && lastSeeTarget)) {
					updateFireTarget();
				}
			}

			float curChassisRotationY = getTransform.rotation.eulerAngles.y;
			float curTurretAngle = HelperUtils.hlpRemedyAngle(turretControl.getTurretAngle(false, true));
			float curGunAngle = HelperUtils.hlpRemedyAngle(turretControl.getBarrelAngle(false));

			// Thresholds are 0.01° for the three angles and 0.001 units for x and z. Height
			// changes alone never trigger a send.
			bool changed = Mathf.Abs(lastChassisRotationY - curChassisRotationY) > 0.01f;
			changed |= Mathf.Abs(lastTurretAngle - curTurretAngle) > 0.01f;
			changed |= Mathf.Abs(lastGunAngle - curGunAngle) > 0.01f;
			changed |= Mathf.Abs(lastSendPosition.x - getTransform.position.x) > 0.001f;
			changed |= Mathf.Abs(lastSendPosition.z - getTransform.position.z) > 0.001f;

			if (changed) {
				moved = true;
				long now = HelperUtils.hlpGetMilliseconds();
				// The last-sent values change only when a request goes out, so small changes add
				// up until the next send. Example: a change 150 ms after a send is held, and a
				// tick at 220 ms sends it.
				if ((now - lastMoveTime) >= 200) {
					if (testTank != null) {
						netHandle_.tankTest = testTank;
					}
					netHandle_.sevRoomMoveRequest(this);
					lastMoveTime = now;
					lastGunAngle = curGunAngle;
					lastTurretAngle = curTurretAngle;
					lastSendPosition = getTransform.position;
					lastChassisRotationY = curChassisRotationY;
				}
			}
		} else {
			base.FixedUpdate();
		}
	}

	protected override void onDead() {
		base.onDead();
		// Stops and disables the agent so it cannot move the dead tank, then clears targeting, the
		// scripted point and super-weapon state.
		if (isNavAgentValid()) {
			mNavAgent.Stop();
			mNavAgent.enabled = false;
			curNavState = NavState.STOP;
		}
		lastSeeTarget = false;
		lastIsPickItem = false;
        // The hate list is kept through death unless the local user's level is still under
        // new-player protection.
        if (DataAccessor.instance.configGetData().dtcIsNewProtect(Player.instance.user.lv))
        {
            hateList_.Clear();
        }
		targetTrans = null;
		curTargetAvt = null;
		focusSupperTriggerId = null;
		isMoveToSupperTrigger = false;
		isSupperWeapon = false;
		// Zeroing these throttles lets the first search and sight check after respawn run at once.
		nextSerachTime = 0;
		nextSeeTime = 0;
		holdSupperWenponTime = 0;
	}

	protected override void msgDamage(long tankid, long sourceId, int damage, int targetcurhp, bool critical) {
		base.msgDamage(tankid, sourceId, damage, targetcurhp , critical);
		// Only hits on this AI tank with nonzero damage are handled, and only while AI is on.
		if (mAIEnable && tankid == tnkGetUserId() && damage != 0) {
			//火神炮激光类攻击太快，需要累加伤害判断紧张状态
			int damagin = 0;
			if (damageMap_.TryGetValue(sourceId, out damagin)) {
				damagin += damage;
			} else {
				damagin = damage;
			}
			damageMap_[sourceId] = damagin;
			// Example: 300 current of 1000 max gives 0.3, which counts as low health, since
			// isVigilance uses <=.
			hpPercent = (float)targetcurhp / (float)roomTank.healthpoint;
			
			//设置紧张状态
			com.yd.server.app.crazytank.protocol.RoomTank rmTank = Player.instance.roomHandle.rmGetTank(sourceId);
			// The vigilance window opens only when the attacker has more health than this tank and
			// hpPercent is below 0.3.
			if (rmTank != null && rmTank.curHealthpoint > targetcurhp && hpPercent < vigilanceHpPercent) {
				vigilanceLeaveTime = Time.time + 4f;
			}

			if (!hateList_.Contains(sourceId)) {
				hateList_.Add(sourceId);
			}

			// Pulling the next search 0.3 s earlier, stopping, and searching at once lets the tank
			// react to the attacker sooner.
			nextSerachTime -= 0.3f;
			if (isNavAgentValid()) {
				aiMoveStop();
			}
			aiSearchTarget();
		}
	}

	public override void tkpResetPosition() {
		// The agent is disabled during the reset. delayResetPosition enables it again 0.5 s after
		// the reset finishes.
		if (mAIEnable) {
			mAIInit = false;
			if (mNavAgent != null) {
				mNavAgent.enabled = false;
			}
		}
		base.tkpResetPosition();
	}

	protected override void tkResetPositionFinished() {
		StartCoroutine(delayResetPosition());
	}

	IEnumerator delayResetPosition() {
		// After the delay an AI tank enables its agent again and forces a new destination through
		// bStopPathFinding. A non-AI tank finishes the base reset instead.
		yield return new WaitForSeconds(0.5f);

		if (mAIEnable) {
			if (mNavAgent != null) {
				mNavAgent.enabled = true;
			}
			bStopPathFinding = true;
			mAIInit = true;
		} else {
			base.tkResetPositionFinished();
		}
	}

	private float fireRadomTime_ = 1f;
	private void updateFireTarget() {
		// Firing is attempted only on odd frames, which halves the fire calls.
		if (Time.frameCount % 2 == 0) {
			return;
		}
		if (turretControl == null) {
			return;
		}

		tnkPlyFireTarget();
		lastFireTime_ = 0f;
	}

	float nextSeeTime = 0f;
	public bool lastSeeTarget = false;
	public bool showSeeTrack = false;
	public GameObject seeTarget = null;
	private bool canSeeTarget() {
		// Between checks the cached result is returned. Checks run every 1 s on low quality,
		// otherwise every 0.2 s.
		if (Time.realtimeSinceStartup < nextSeeTime) {
			return lastSeeTarget;
		}

		if (SettingUtil.GetQualityLow()) {
			nextSeeTime = Time.realtimeSinceStartup + 1f;
		} else {
			nextSeeTime = Time.realtimeSinceStartup + 0.2f;
		}
		
		if (targetTrans != null && turretControl != null && chassisControl != null) {
			bool isSee = false;
			
			Vector3 firePos = fireHandle.getLockTransPoint().position;
			Vector3 targetD = HelperUtils.hlpVector3IgnoreY(targetTrans.position - firePos);

			float targetDistance = Vector3.Distance(targetTrans.position, firePos);
			float angle = Vector3.Angle(turretControl.getForward(), targetD);
			if (showSeeTrack) {
				Debug.Log("targetDistance = " + targetDistance + " angle = " + angle);
				Debug.DrawRay(firePos, targetD, Color.red);
			}
			if (targetDistance < 999f) {
				//角度太大，也没必要射线检测
				if (targetDistance <= stopDistance || (targetDistance > 3f && angle < 40f)) {
					// The ray is cast only for targets within stopDistance, or farther ones less
					// than 40° off the turret's forward direction. Any other case resumes movement
					// and reports not seen.
					RaycastHit hit;
					TankAvatar tnk = null;
					seeTarget = null;
					// The ray is as long as the bullet's maximum range, or 999 when there is no
					// fire handle.
					float distance = fireHandle != null ? fireHandle.m_fireData.bulletMaxDistance : 999f;
					if (Physics.Raycast(firePos, targetD, out hit, distance, -5)) {
						if (showSeeTrack) {
							Debug.DrawLine(firePos, hit.point, Color.blue);
						}
						seeTarget = hit.collider.gameObject;
						Avatar avt = hit.collider.gameObject.GetComponentInParent<Avatar>();
						if (avt != null) {
							string avtType = avt.chrGetType();
							// A tank counts as seen only when it is the current target and still
							// lockable. An npc hit counts as seen whatever its identity.
							if (avtType == "tank" || avtType == "aitank") {
								tnk = (TankAvatar)avt;
								if (curTargetAvt != null && canLockByPlayer(tnk, false)) {
									isSee = tnk.entityId == curTargetAvt.entityId;
								}
							} else if (avtType == "npc") {
								isSee = true;
							}
						}
						if (isNavAgentValid()) {
							// The tank stops when it sees the target closer than 3 m, and
							// otherwise keeps moving.
							if (isSee && hit.distance < stopDistance && isSee) {
								aiMoveStop();
							} else {
								aiMoveResume();
							}
						}
					} else {
						//没看到玩家，开启巡逻
						aiMoveResume();
					}
				} else {
					aiMoveResume();
				}
			}
			lastSeeTarget = isSee;
			return isSee;
		} else {
			lastSeeTarget = false;
			return false;
		}
	}

	private bool isNavAgentValid() {
		return mAIEnable && mNavAgent != null && mNavAgent.isActiveAndEnabled;
	}

	public bool IsPathFinding() {
		// True while the remaining path is longer than the agent's stopping distance.
		return mNavAgent != null && mNavAgent.remainingDistance > mNavAgent.stoppingDistance;
	}

	protected void UpdateAgentTarget(Vector3 TargetPos) {
		// When the agent is missing or disabled, nothing changes, including mTargetPosition.
		if (mNavAgent != null && mNavAgent.isActiveAndEnabled) {
			mNavAgent.destination = TargetPos;
			mTargetPosition = TargetPos;
		}
	}

	protected void UpdateAgentTarget(Vector3 Target, float StopRadius) {
		if (mNavAgent != null) {
			// Picking up items comes first. When checkPickItem has picked an item, the requested
			// target is dropped and mTargetPosition (now the item) is applied again.
			if (!checkPickItem()) {
				mNavAgent.stoppingDistance = StopRadius;
				UpdateAgentTarget(Target);
			} else {
				aiMoveResume();
				UpdateAgentTarget(mTargetPosition);
			}
		}
	}

	List<DropInfo> dropItemMap = new List<DropInfo>();
	float checkPickTime = 0f;
	public bool lastIsPickItem = false;
	private bool checkPickItem() {
		bool lastPickState = lastIsPickItem;

		// Rechecked at most once every 3 seconds; between checks the previous pick decision in
		// lastIsPickItem is returned unchanged while items remain.
		if (dropItemMap.Count > 0 && Time.time > checkPickTime) {
			checkPickTime = Time.time + 3f;
			// Sorts farthest first, so the loop below, walking from the end, meets the nearest
			// item first. Example: items at 8, 4 and 0.3 m; 0.3 is removed as reached, the loop
			// stops at 4, and 4 < 5 sends the agent there.
			dropItemMap.Sort(delegate(DropInfo left, DropInfo right) {
				float dis = Vector3.Distance(mTrans.position, left.pos);
				float dis1 = Vector3.Distance(mTrans.position, right.pos);
				if (dis < dis1) {
					return 1;
				} else if (dis > dis1) {
					return -1;
				} else {
					return 0;
				}
			});

			//移除已拾取的道具，即计算计算出来的路点小于0.5m
			DropInfo item = new DropInfo();
			float itemDistance = 0f;
			// Stops at the first item not yet reached, leaving item and itemDistance describing
			// it.
			for (int i = dropItemMap.Count - 1; i >= 0; i--) {
				item = dropItemMap[i];
				itemDistance = Vector3.Distance(item.pos, mTrans.position);
				if (itemDistance < 0.5f) {
					dropItemMap.RemoveAt(i);
				} else {
					break;
				}
			}

			//小于5m，停止目标搜索，优先拾取道具
			if (dropItemMap.Count > 0 && itemDistance < 5f) {
				// If every item was removed, the count is 0 and the pick state turns false.
				if (showSeeTrack) {
					UnityEngine.Debug.Log("go to pick item");
				}
				// A stopping distance of zero makes the agent drive right onto the item.
				mNavAgent.stoppingDistance = 0f;
				UpdateAgentTarget(item.pos);
				lastPickState = true;
			} else {
				lastPickState = false;
			}
		}

		if (dropItemMap.Count == 0) {
			lastPickState = false;
		}
		lastIsPickItem = lastPickState;
		return lastPickState;
	}

	/// <summary>
	/// 随机取一个路点
	/// </summary>
	/// <returns>The random position.</returns>
	private Vector3 GetRandomPosition() {
		List<Vector3> pathNodes = PathNode.GetAllNodes();
		// Random.Range with int arguments excludes the upper bound, so any node can be picked.
		// Callers check the node count first.
		return pathNodes[UnityEngine.Random.Range(0, pathNodes.Count)];
	}

	public override void onInit<T>(T initData) {
		curNavState = NavState.STOP;
		// Control and targeting are reset around the base init, so a reused tank starts at full
		// health with no target.
		canControl_ = true;
		base.onInit<T>(initData);
		targetTrans = null;
		curTargetAvt = null;
		hpPercent = 1f;
	}

	private bool isValidSupperWeapon() {
		com.yd.server.app.crazytank.protocol.RoomTank rmTank = Player.instance.roomHandle.rmGetTank(entityId);
		// The turret equipment number is parsed as an int, and values above 2500 count as a super
		// weapon.
		return int.Parse(rmTank.turretEquipno) > 2500;
	}

	public float holdSupperWenponTime = 0f;
	public bool isSupperWeapon = false;

	public override void chrUpdatePaperdoll() {
		if (isDead) {
			return;
		}
		// Checked on every paperdoll refresh while alive. A super weapon starts a 10 second hold,
		// after which FixedUpdate fires without needing sight.
		if (isValidSupperWeapon()) {
			isSupperWeapon = true;
			holdSupperWenponTime = Time.time + 10f;
		} else {
			holdSupperWenponTime = 0f;
			isSupperWeapon = false;
		}
		base.chrUpdatePaperdoll();
	}

	public override void tnkEquipPaperdollUpdate() {
		// Unity overloads == for destroyed objects, so this returns early once the component has
		// been destroyed.
		if (this == null) {
			return;
		}

		base.tnkEquipPaperdollUpdate();
		// Model 2 is used as the body and model 1 as the turret; the turret becomes lockRoot
		// below.
		GameObject body = chmGetPaperdollHandle().spdGetModel(2);
		GameObject turret = chmGetPaperdollHandle().spdGetModel(1);
		Transform cameraTrans = body.transform.FindChild("CameraTarget");
		turretControl.turretSetOperateType(mAIEnable ? TurretControl.OperateType.AI : TurretControl.OperateType.PLAYER);
		
		Vector3 sizeBox = body.GetComponentInChildren<BoxCollider>().size;
		bodySize = sizeBox.z * 0.065f;

		//碰撞射线检测器
		if (leftTrackRayCaster == null) {
			GameObject leftRayObj = new GameObject("leftTrackRay");
			leftTrackRayCaster = leftRayObj.transform;
			leftTrackRayCaster.SetParent(body.transform, false);
			// Placed at half the collider width on each side, one eighth of its height up. The
			// right one mirrors it.
			leftTrackRayCaster.localPosition = new Vector3(-sizeBox.x / 2f, sizeBox.y / 8f, 0);
		}
		if (rightTrackRayCaster == null) {
			GameObject rightRayObj = new GameObject("rightTrackRay");
			rightTrackRayCaster = rightRayObj.transform;
			rightTrackRayCaster.SetParent(body.transform, false);
			rightTrackRayCaster.localPosition = new Vector3(sizeBox.x / 2f, sizeBox.y / 8f, 0);
		}
		lockRoot = turret.transform;

		tnkPhysicsState(true);

		//主动刷新锁定目标点
		if (mAIEnable) {
			fireHandle.lockActive(lockRoot);
		}

		// The FSM is built once. Without FSM data the flags come from the global AI config; with
		// data they stay as they are until triggers set them.
		if (fsmCaster_ == null) {
			fsmCaster_ = new CFSM.FSMCaster(this);
			CFSM.FSMNode[] aiData = AvatarSpawn.sGetFSMNode(entityId);
			fsmCaster_.fsmInit(aiData);
			if (aiData == null) {
				bool aiValid = DataAccessor.instance.configGetData().dtcGetAIEnable();
				aiCanMove = aiValid;
				aiLockTarget = aiValid;
				aiCanAttack = aiValid;
			}
		}

		// A tank with no scripted point picks up the first trigger already in the room, fed
		// through msgTriggerAdd so it is tracked and possibly headed for.
		if (string.IsNullOrEmpty(focusSupperTriggerId) && Player.instance.roomHandle.triggers.Count > 0) {
			string[] keys = new string[Player.instance.roomHandle.triggers.Count];
			Player.instance.roomHandle.triggers.Keys.CopyTo(keys, 0);
			com.yd.server.app.crazytank.protocol.RoomTrigger rmTrigger = Player.instance.roomHandle.triggers[keys[0]];
			msgTriggerAdd(rmTrigger);
		}
		curTankState = TankState.TS_BATTLE;
	}

	bool focusStop = false;
	private void msgFocusStop(bool isStop) {
		// Besides the AI stop, this also halts the whole FixedUpdate through focusStop.
		focusStop = isStop;
		msgAIStop(isStop);
	}

	private void msgAIStop(bool isStop) {
		if (isStop) {
			aiCanMove = false;
			aiLockTarget = false;
			aiCanAttack = false;
			if (isNavAgentValid()) {
				mNavAgent.Stop();
				curNavState = NavState.STOP;
			}
			// Stopping clears mAIEnable; resuming gives it back to a tank this client drives (the
			// nav agent is there from activeAI until disableAI).
			mAIEnable = false;
			curTargetAvt = null;
			targetTrans = null;
		} else {
			// Resuming turns AI back on only where an agent exists. The flags come from the global
			// config, not from the FSM.
			mAIEnable = mNavAgent != null;
			bool aiValid = DataAccessor.instance.configGetData().dtcGetAIEnable();
			aiCanMove = aiValid;
			aiLockTarget = aiValid;
			aiCanAttack = aiValid;
		}
	}

	public override void tnkPhysicsState(bool canControl) {
		// Also toggles the turret and the agent. Losing control stops the agent and plays the idle
		// animation.
		canControl_ = canControl;
		if (turretControl != null) {
			turretControl.setValidControl(canControl);
		}

		if (isNavAgentValid()) {
			if (canControl) {
				mNavAgent.Resume();
			} else {
				aiMoveStop();
			}
		}

		if (chassisControl != null && !canControl) {
			chassisControl.PlayIdleAnimation();
		}
	}

	protected override void entInitNetDefine() {
		netHandle_ = new TankPlayerNet(entityId);
	}

	public override bool isAI() {
		return true;
	}

	public void tnkPlyFireTarget() {
		if (fireHandle != null) {
			fireHandle.fire();
		}
	}

	private void aiMoveStop() {
		if (mNavAgent != null && mNavAgent.isActiveAndEnabled) {
			mNavAgent.Stop();
		}
	}

	private void aiMoveResume() {
		if (isNavAgentValid()) {
			mNavAgent.Resume();
			curNavState = NavState.MOVE;
		}
	}

	public long diffFireTime;
	public long lastFireTime;

	private List<Vector3> tmpItemDropList = new List<Vector3>();
	private List<LockData> tmpLockDatas = null;

	public int lockTypexxxxxxxxxx;

	private float nextSerachTime = 0f;
	private void aiSearchTarget() {
		//不允许锁定目标
		if (!aiLockTarget) {
			return;
		}

		// Searches run every 2 s on low quality, otherwise every 0.5 s.
		if (Time.realtimeSinceStartup < nextSerachTime) {
			return;
		}

		if (SettingUtil.GetQualityLow()) {
			nextSerachTime = Time.realtimeSinceStartup + 2f;
		} else {
			nextSerachTime = Time.realtimeSinceStartup + 0.5f;
		}

		// Without a turret, the target is cleared and the search ends.
		if (turretControl == null && getTransform != null) {
			curTargetAvt = null;
			targetTrans = null;
			return;
		}

		Avatar bestTarget = null;
		Transform bestLockTrans = null;

		//看放血率是否起作用
        int giveUpRate = DataAccessor.instance.configGetData().dtcGetAITargetGiveUpPlayerPercent(Player.instance.user.lv);
		// Rolls 1–100 against the configured percent. Example: a rate of 30 gives a 30% chance
		// that this search skips player tanks in the first two tiers.
		bool newBieAccident = UnityEngine.Random.Range(1, 101) <= giveUpRate;
		tmpLockDatas = fireHandle.getLocks();
		// First tier: with no attackers, the fire handle's first lock is taken, unless it is a
		// protected or skipped player tank, or cannot be locked.
		if (tmpLockDatas.Count >= 1 && hateList_.Count == 0) {
			Entity ent = EntityManager.instance.getEntity(tmpLockDatas[0].entityId);
			com.yd.server.app.crazytank.protocol.RoomUser rmUser = Player.instance.roomHandle.rmGetMember(tmpLockDatas[0].entityId);
			if (ent != null && rmUser != null) {
				Avatar avtTemp = (Avatar)ent;
				//玩家
				if (avtTemp.chrGetType() == "tank" && (DataAccessor.instance.configGetData().dtcIsNewProtect(rmUser.lv) || newBieAccident)) {	
					//不锁定新人玩家
				} else if (canLockByPlayer(avtTemp, false)) {
					bestTarget = avtTemp;
					bestLockTrans = bestTarget.getLockBody().target;
					lockTypexxxxxxxxxx = 1;
				}
			}
		} else {
			//清除无效的仇恨目标
			for (int i = 0; i < hateList_.Count; ) {
				// Removes dead or missing entities. The index moves on only when an entry is kept.
				Entity hateEntity = EntityManager.instance.getEntity(hateList_[i]);
				if (hateEntity == null || hateEntity.isDead || hateEntity.getTransform == null) {
					hateList_.RemoveAt(i);
				} else {
					i++;
				}
			}
	
			//计算最近的仇恨目标
			if (hateList_.Count > 0) {
				//最近距离排序
				hateList_.Sort(delegate(long left, long right) {
					// Sorts nearest first, so the loop below takes the closest valid attacker.
					Entity l = EntityManager.instance.getEntity(left);
					Entity r = EntityManager.instance.getEntity(right);
					float dis = Vector3.Distance(mTrans.position, l.getTransform.position);
					float dis1 = Vector3.Distance(mTrans.position, r.getTransform.position);
					if (dis > dis1) {
						return 1;
					} else if (dis < dis1) {
						return -1;
					} else {
						return 0;
					}
				});

				// In tutorial battles the hate list never picks the target, and the nearest-entity
				// search below decides.
				if (!GameRoom.instance.isTutorialBattle) {
					for (int i = 0; i < hateList_.Count; i++) {
						Entity hateEntity = EntityManager.instance.getEntity(hateList_[i]);
						com.yd.server.app.crazytank.protocol.RoomUser rmUser = Player.instance.roomHandle.rmGetMember(hateList_[i]);
						if (hateEntity == null || rmUser == null) {
							continue;
						}
						Avatar avt = (Avatar)hateEntity;
						//新人保护期，仇恨对戏自动放弃
						if (avt.chrGetType() == "tank" && (DataAccessor.instance.configGetData().dtcIsNewProtect(rmUser.lv) || newBieAccident)) {
							continue;
						}
						bestTarget = avt;
						bestLockTrans = bestTarget.getLockBody().target;
						break;
					}
				}
			}
		}
		
		//对方打不到可以选择躲避AI和距离小于打击点的玩家和载具
		if (bestLockTrans == null) {
			// Last tier: the nearest lockable room member. Outside tutorials it skips protected
			// player tanks, but the random give-up roll does not apply here.
			long[] entities = EntityManager.instance.getAllEntities();
			List<long> tmpItemDropList = new List<long>();
			Avatar nearestAvatar = null;
			float nearestDistance = float.MaxValue;
			float dis = 0f;
			//长得远还隐身的，加权重
			for (int i = 0; i < entities.Length; i++) {
				Entity ent = EntityManager.instance.getEntity(entities[i]);
				com.yd.server.app.crazytank.protocol.RoomUser rmUser = Player.instance.roomHandle.rmGetMember(entities[i]);
				if (ent == null || rmUser == null) {
					continue;
				}
				Avatar avt = (Avatar)ent;
				if (avt != null && avt.getTransform != null) {
					if (GameRoom.instance.isTutorialBattle || (avt.chrGetType() != "tank" || !DataAccessor.instance.configGetData().dtcIsNewProtect(rmUser.lv))) {
						if (canLockByPlayer(avt, false)) {
							dis = Vector3.Distance(getTransform.position, avt.getTransform.position);
							if (dis < nearestDistance) {
								nearestDistance = dis;
								nearestAvatar = avt;
							}
						}
					}
				}
			}
			
			if (nearestAvatar != null) {
				bestTarget = nearestAvatar;
				bestLockTrans = nearestAvatar.getLockBody().target;
				lockTypexxxxxxxxxx = 3;
			}
		}

		// Written even when nothing was found, which clears both the target and the turret's aim.
		curTargetAvt = bestTarget;
		targetTrans = bestLockTrans;
		turretControl.target = targetTrans;
	}

	private void msgTriggerAdd(com.yd.server.app.crazytank.protocol.RoomTrigger rmTrigger) {
		string itemType = HelperUtils.hlpGetItemType(rmTrigger.itemno);
		Vector3 pos = HelperUtils.hlpRoomV3ToV3(rmTrigger.position);
		DropInfo dropItem = new DropInfo();
		dropItem.triggerId = rmTrigger.id;
		dropItem.pos = pos;
		dropItemMap.Add(dropItem);

		// An item dropped within 6 m becomes the destination at once.
		if (Vector3.Distance(mTrans.position, pos) < 6f) {
			UpdateAgentTarget(pos);
		}
	}

	private void msgTriggerRemove(string triggerId) {
		// Only the first entry with a matching id is removed.
		for (int i = 0; i < dropItemMap.Count; i++) {
			if (dropItemMap[i].triggerId == triggerId) {
				dropItemMap.RemoveAt(i);
				break;
			}
		}
	}

	public bool xxxxxxxxxxxxxxxxxxx = false;
	Vector3 lastTickPos = Vector3.zero;
	public float curVelocityxxxxxxxxxxxxxx = 0f;
	float lastFireTime_ = 0f;
	public bool aaaaaaaaaaaaaaaaa = false;


	/// <summary>
	/// Maps condition ids to functions. FSMGetConditionValue uses the indexer, so an unregistered
	/// id throws KeyNotFoundException.
	/// </summary>
	Dictionary<string, CFSM.FSMGetConditionValueFunc> fsmConditionFuncs_ = new Dictionary<string, CFSM.FSMGetConditionValueFunc>();

	public void FSMRegisterCondition() {
		fsmConditionFuncs_["FSM_CONDITION_HP"] = FSM_CONDITION_HP;
		fsmConditionFuncs_["FSM_CONDITION_DEAD"] = FSM_CONDITION_DEAD;
		fsmConditionFuncs_["FSM_CONDITION_DISTANCE"] = FSM_CONDITION_DISTANCE;
		fsmConditionFuncs_["FSM_CONDITION_BEHIT"] = FSM_CONDITION_BEHIT;
		fsmConditionFuncs_["FSM_CONDITION_TARGET_DEAD"] = FSM_CONDITION_TARGET_DEAD;
		fsmConditionFuncs_["FSM_CONDITION_TARGET_LEAVE"] = FSM_CONDITION_TARGET_LEAVE;
	}

	public void FSMUnRegisterCondition() {
		fsmConditionFuncs_.Clear();
	}

	public object FSMGetConditionValue(string conditionId) {
		return fsmConditionFuncs_[conditionId]();
	}

	public void FSMOnEnter(string fsmStateId) {
		// Entering any FSM state calls activeAI, which does nothing when AI is already on.
		activeAI();
		Logger.Log("AI -> FSMOnEnter", "white");
	}

	public void FSMOnLeave(string fsmStateId) {
		Logger.Log("AI -> FSMOnLeave", "white");
	}

	//trigger param 0,1
	public void FSMTrigger(CFSM.FSMTriggerType fsmTriggerType, string triggerParam) {
		switch (fsmTriggerType) {
		case CFSM.FSMTriggerType.FSM_TRIGGER_MOVE:
			FSM_TRIGGER_MOVE(triggerParam);
			break;
		case CFSM.FSMTriggerType.FSM_TRIGGER_ATTACK:
			FSM_TRIGGER_ATTACK(triggerParam);
			break;
		case CFSM.FSMTriggerType.FSM_TRIGGER_LOCK:
			FSM_TRIGGER_LOCK(triggerParam);
			break;
		case CFSM.FSMTriggerType.FSM_TRIGGER_MOVE_TO:
			FSM_TRIGGER_MOVE_TO(triggerParam);
			break;
		}
	}

	//触发器 是否锁定目标
	public void FSM_TRIGGER_LOCK(string triggerParam) {
		// "1" turns locking on and any other value turns it off. Setting lastSeeTarget lets the
		// next firing check pass before any sight test runs.
		aiLockTarget = HelperUtils.hlpObjectToInt(triggerParam) == 1 ? true : false;
		lastSeeTarget = true;
	}
	
	//触发器 是否可以移动
	public void FSM_TRIGGER_MOVE(string triggerParam) {
		focusSupperTriggerId = string.Empty;
		isMoveToSupperTrigger = false;
		// Clearing the scripted point sends FixedUpdate back to normal wandering.
		aiCanMove = HelperUtils.hlpObjectToInt(triggerParam) == 1 ? true : false;
	}

	//触发器 移动到某个点
	public void FSM_TRIGGER_MOVE_TO(string triggerParam) {
		aiCanMove = true;
		focusSupperTriggerId = "moveto";
		isMoveToSupperTrigger = false;
		// The parameter must be three comma-separated numbers, read as x, y and z.
		string[] poses = triggerParam.Split(',');
		focusSupperTriggerPos = new Vector3(HelperUtils.hlpObjectToFloat(poses[0]), HelperUtils.hlpObjectToFloat(poses[1]), HelperUtils.hlpObjectToFloat(poses[2]));
	}

	//触发器 是否能攻击
	public void FSM_TRIGGER_ATTACK(string triggerParam) {
		aiCanAttack = HelperUtils.hlpObjectToInt(triggerParam) == 1 ? true : false;
	}

	public CFSM.FSMCaster getFSM() {
		return fsmCaster_;
	}

	private void fsmCheck() {
		// The FSM is checked every 10th frame, and only after conditions have been registered.
		if (fsmCaster_ != null && fsmConditionFuncs_.Count > 0 && Time.frameCount % 10 == 0) {
			fsmCaster_.fsmCheck();
		}
	}

	private object FSM_CONDITION_HP() {
		// All six condition functions return hpPercent.
		return hpPercent;
	}
	private object FSM_CONDITION_DEAD() {
		return hpPercent;
	}
	private object FSM_CONDITION_DISTANCE() {
		return hpPercent;
	}
	private object FSM_CONDITION_BEHIT() {
		return hpPercent;
	}
	private object FSM_CONDITION_TARGET_DEAD() {
		return hpPercent;
	}

	private object FSM_CONDITION_TARGET_LEAVE() {
		return hpPercent;
	}
}
