/*
 * Drives a tank avatar whose behaviour is split between C# and a Lua table. Awake creates that
 * table through AITank.Create, and many lifecycle overrides run the base logic and then call a Lua
 * function of matching name. After activeAI, a NavMeshAgent is added and FixedUpdate replaces the
 * base movement. It eases the transform toward the agent-driven proxy, scales agent speed by
 * heading error, and sends a move request at most once per 200 ms when the pose changed. disableAI
 * destroys the agent and returns the turret to automatic mode, while canSeeTarget runs a throttled
 * raycast line-of-sight test from the lock point.
 */
using UnityEngine;
using System.Collections;
using com.yd.server.app.crazytank.protocol;
using LuaInterface;
using LuaFramework;

/// <summary>
/// lua实现的坦克Avatar
/// </summary>
public class LuaTankAvatar : TankAvatar
{

    /// <summary>
    /// Lua-side peer created in Awake and released in OnDestroy; every Util.CallMethodP here
    /// reaches it by a function-name string, so names on both sides must match.
    /// </summary>
    private LuaTable luaTank;
    /// <summary>
    /// Built in entInitNetDefine from entityId; FixedUpdate uses it to send move requests while AI
    /// drives the tank.
    /// </summary>
    private TankPlayerNet netHandle_;
    public bool focusStop = false;
    #region ai move
    /// <summary>
    /// Pose as of the last sent move request; together with the three angles below, FixedUpdate
    /// compares it against the current pose to decide whether anything changed.
    /// </summary>
    Vector3 lastSendPosition = Vector3.zero;
    /// <summary>
    /// Set by activeAI and cleared by disableAI; it selects between agent-driven movement and
    /// base.FixedUpdate, and makes a second activeAI call return at once.
    /// </summary>
    private bool mAIEnable;
    private float lastChassisRotationY;
    private float lastTurretAngle;
    private float lastGunAngle;
    /// <summary>
    /// Millisecond time of the last move request, used to throttle requests to one per 200 ms.
    /// </summary>
    private long lastMoveTime;
    public UnityEngine.NavMeshAgent mNavAgent;
    Vector3 mTargetPosition = Vector3.zero;
    Vector3 lastMovePosition = Vector3.zero;
    /// <summary>
    /// Cleared when a position reset starts and set again 0.5 s after the reset finishes, only
    /// while AI is on.
    /// </summary>
    bool mAIInit;
    private float bodySize;
    /// <summary>
    /// Empty child objects placed at the left and right edges of the body's box collider, one
    /// eighth of its height up; created once in tnkEquipPaperdollUpdate.
    /// </summary>
    private Transform leftTrackRayCaster;
    private Transform rightTrackRayCaster;
    /// <summary>
    /// Heading error in degrees at which agent speed falls to zero. With 20 and a scale of 0.6, a
    /// 10° error gives (1 - 10/20) * 0.6 = 0.3 of the room tank speed.
    /// </summary>
    public float speedAdapterRotateAngle = 20;
    public float speedAdapterScale = 0.6f;
    /// <summary>
    /// The gun model transform, handed to fireHandle.lockActive whenever AI is enabled.
    /// </summary>
    private Transform lockRoot;
    /// <summary>
    /// Set to mTrans when the agent is first created; FixedUpdate eases getTransform toward its
    /// position and forward.
    /// </summary>
    private Transform proxy;
    public UnityEngine.NavMeshObstacle obstacle;
    #endregion

    [NoToLua]
    void Awake()
    {
        chmOnAwake();
        // The Lua table is created after chmOnAwake, and Start and every later forwarded call rely
        // on it already existing.
        luaTank = Util.CallMethodPRetLuaTablle("AITank.Create", this);
    }

    [NoToLua]
    void Start()
    {
        chmOnStart();
        Util.CallMethodP(luaTank, "Start", null, null, null, null);

        // Each registration here is paired with a RemoveListener in OnDestroy that uses the same
        // type arguments and handler.
        Messenger.AddListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(),
            tnkAddBuff);
        Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(),
            msgBattleOver);
        Messenger.AddListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(),
            tnkRemoveBuff);
        Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),
            msgBattleKill);
        Messenger.AddListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(),
            msgBulletHit);
        Messenger.AddListener<long, int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(),
            msgTankLevelup);
        Messenger.AddListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),
            msgDamage);
    }

    [NoToLua]
    void OnDestroy()
    {
        Messenger.RemoveListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(),
            tnkAddBuff);
        Messenger.RemoveListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(),
            tnkRemoveBuff);
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(),
            msgBattleOver);
        Messenger.RemoveListener<long, int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(),
            msgTankLevelup);
        Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(),
            msgBattleKill);
        Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(),
            msgBulletHit);
        Messenger.RemoveListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),
            msgDamage);

        // Lua gets its OnDestroy after the listeners are removed and before the table is released,
        // so no event can reach a released table from these handlers.
        Util.CallMethodP(luaTank, "OnDestroy", null, null, null, null);
        Util.SafeRelease(ref luaTank);
        chmOnDestroy();
    }

    /// <summary>
    /// On first activation the agent is added and the proxy is aligned to the visible pose. With
    /// isSwitch false the agent is configured but left disabled, and delayResetPosition enables it
    /// after a reset. The turret switches to AI operation, and the lock is activated only if the
    /// gun transform is already known.
    /// </summary>
    public override void activeAI(bool isSwitch = false)
    {
        if(mAIEnable)
        {
            return;
        }
        if(this.mNavAgent == null)
        {
            this.proxy = mTrans;
            this.mNavAgent = this.gameObject.AddComponent<UnityEngine.NavMeshAgent>();
            this.proxy.position = getTransform.position;
            this.proxy.eulerAngles = getTransform.eulerAngles;
        }
        this.mNavAgent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        this.mNavAgent.radius = 0.25f;
        this.mNavAgent.height = 0.5f;
        // This is only the starting speed; FixedUpdate rescales it every step from the heading
        // error.
        this.mNavAgent.speed = base.roomTank.speed;
        this.mNavAgent.autoBraking = true;
        this.mNavAgent.enabled = isSwitch;
        mAIEnable = true;
        if(turretControl != null)
        {
            turretControl.turretSetOperateType((int)ENTURRETOPERATE.TURRET_AI);
        }
        if(fireHandle != null && this.lockRoot != null)
        {
            fireHandle.lockActive(lockRoot);
        }

        Util.CallMethodP(luaTank, "activeAI", isSwitch);
    }

    /// <summary>
    /// Lua is told first, then the agent is destroyed and nulled, so the next activeAI builds a
    /// fresh one and FixedUpdate falls back to base movement meanwhile.
    /// </summary>
    public override void disableAI()
    {
        Util.CallMethodP(luaTank, "disableAI", null, null, null, null);
        mAIEnable = false;
        if(turretControl != null)
        {
            turretControl.turretSetOperateType((int)ENTURRETOPERATE.TURRET_AUTO);
        }
        Destroy(this.mNavAgent);
        this.mNavAgent = null;
        if(fireHandle != null)
        {
            fireHandle.lockDisable();
        }
    }

    [NoToLua]
    public override string chrGetType()
    {
        // The type string comes from Lua; canSeeTarget compares other avatars' types against
        // "tank", "aitank" and "npc".
        return Util.CallMethodPRet<string>(luaTank, "chrGetType", null, null);
    }

    [NoToLua]
    protected override void onDead()
    {
        base.onDead();
        // The agent is halted and disabled only when it is currently active; delayResetPosition
        // enables and resumes it after the next reset.
        if (this.mAIEnable && this.mNavAgent != null && this.mNavAgent.isActiveAndEnabled)
        {
            this.mNavAgent.Stop();
            this.mNavAgent.enabled = false;
        }

        Util.CallMethodP(luaTank, "onDead", null, null, null, null);
    }

    [NoToLua]
    public override void onHide(bool _hide)
    {
        base.onHide(_hide);

        Util.CallMethodP(luaTank, "onHide", _hide);
    }

    [NoToLua]
    protected override void msgDamage(long tankid, long sourceId, int damage, int targetcurhp, bool critical)
    {
        base.msgDamage(tankid, sourceId, damage, targetcurhp, critical);

        // Lua hears only about damage dealt to this tank, and never about zero damage.
        if (tankid == this.tnkGetUserId() && damage != 0)
        {
            Util.CallMethodP(luaTank, "onDamage", sourceId, damage, targetcurhp);
        }
    }

    [NoToLua]
    public override void tkpResetPosition()
    {
        // The agent is disabled before base.tkpResetPosition moves the tank, and the proxy pose is
        // copied afterwards, so the proxy matches the reset pose when the agent is re-enabled.
        Util.CallMethodP(luaTank, "onResetPosition", null, null, null, null);
        if (mAIEnable)
        {
            mAIInit = false;
            if (this.mNavAgent != null)
            {
                this.mNavAgent.enabled = false;
            }
        }
        base.tkpResetPosition();
        if(this.proxy != null)
        {
            this.proxy.position = getTransform.position;
            this.proxy.eulerAngles = getTransform.eulerAngles;
        }
    }

    [NoToLua]
    protected override void tkResetPositionFinished()
    {
        StartCoroutine(delayResetPosition());
    }

    [NoToLua]
    private IEnumerator delayResetPosition()
    {
        // After 0.5 s, with AI on, the agent is re-enabled and resumed instead of calling
        // base.tkResetPositionFinished. Lua is told in both cases.
        yield return new WaitForSeconds(0.5f);
        if (mAIEnable)
        {
            if(this.mNavAgent != null)
            {
                this.mNavAgent.enabled = true;
                this.mNavAgent.Resume();
            }
            mAIInit = true;
        }
        else
        {
            base.tkResetPositionFinished();
        }

        Util.CallMethodP(luaTank, "onResetPositionFinished", null, null, null, null);
    }

    [NoToLua]
    public override void onInit<T>(T initData)
    {
        base.onInit<T>(initData);
        // Control is granted only after the base initialisation has run.
        this.canControl_ = true;


        Util.CallMethodP(luaTank, "onInit", null, null, null, null);
    }

    [NoToLua]
    public override void chrUpdatePaperdoll()
    {
        // Dead tanks skip the paperdoll refresh entirely, so Lua gets no EquipPaperdollUpdateStart
        // for them.
        if (this.isDead)
        {
            return;
        }
        base.chrUpdatePaperdoll();
        Util.CallMethodP(luaTank, "EquipPaperdollUpdateStart");
    }

    [NoToLua]
    public override void tnkEquipPaperdollUpdate()
    {
        // Unity's overloaded equality reports a destroyed component as null, so this returns when
        // the object has been destroyed.
        if (this == null)
        {
            return;
        }

        base.tnkEquipPaperdollUpdate();
        GameObject body = chmGetPaperdollHandle().spdGetModel((int)TANK_PAPERDOLL_TYPE.TPT_BODY);
        GameObject gun = chmGetPaperdollHandle().spdGetModel((int)TANK_PAPERDOLL_TYPE.TPT_GUN);
        Transform targetTrans = body.transform.FindChild("CameraTarget");
        turretControl.turretSetOperateType(this.mAIEnable ? (int)ENTURRETOPERATE.TURRET_AI : (int)ENTURRETOPERATE.TURRET_AUTO);
        BoxCollider box = body.GetComponentInChildren<BoxCollider>();
        Vector3 bodyDimension = box.size;
        // For example, a box 10 units deep gives a bodySize of 0.65.
        this.bodySize = bodyDimension.z * 0.065f;
        // The casters are created only once and stay parented to the body present at that time,
        // even if later updates load a new body.
        if(leftTrackRayCaster == null)
        {
            GameObject go = new GameObject("leftTrackRay");
            this.leftTrackRayCaster = go.transform;
            this.leftTrackRayCaster.SetParent(body.transform, false);
            this.leftTrackRayCaster.localPosition = new Vector3(-bodyDimension.x / 2, bodyDimension.y / 8, 0);
        }
        if(rightTrackRayCaster == null)
        {
            GameObject go = new GameObject("rightTrackRay");
            this.rightTrackRayCaster = go.transform;
            this.rightTrackRayCaster.SetParent(body.transform, false);
            this.rightTrackRayCaster.localPosition = new Vector3(bodyDimension.x / 2, bodyDimension.y / 8, 0);
        }
        this.lockRoot = gun.transform;
        // Control is re-enabled after every model swap, which also resumes the agent and notifies
        // Lua.
        this.tnkPhysicsState(true);
        if(this.mAIEnable)
        {
            this.fireHandle.lockActive(this.lockRoot);
        }

        Util.CallMethodP(luaTank, "EquipPaperdollUpdateFinished");
    }

    /// <summary>
    /// Calls the base behaviour directly, skipping this class's turret, agent, idle-animation and
    /// Lua handling.
    /// </summary>
    public void tnkBasePhysicsState(bool canControl)
    {
        base.tnkPhysicsState(canControl);
    }

    [NoToLua]
    public override void tnkPhysicsState(bool canControl)
    {
        // With a valid agent, granting control resumes it and removing control stops it. Removing
        // control also plays the chassis idle animation.
        this.canControl_ = canControl;
        if (turretControl != null)
        {
            turretControl.setValidControl(canControl);
        }
        if (this.isNavAgentValid())
        {
            if (canControl)
            {
                this.mNavAgent.Resume();
            }
            else
            {
                aiMoveStop();
            }

        }

        if(chassisControl != null && !canControl)
        {
            chassisControl.PlayIdleAnimation();
        }

        Util.CallMethodP(luaTank, "SetPhysicsState", canControl);
    }


    [NoToLua]
    protected override void entInitNetDefine()
    {
        netHandle_ = new TankPlayerNet(this.entityId);
    }

    bool isNavAgentValid()
    {
        return this.mAIEnable && this.mNavAgent != null && this.mNavAgent.isActiveAndEnabled;
    }

    void aiMoveStop()
    {
        if (this.mNavAgent != null && this.mNavAgent.isActiveAndEnabled)
        {
            this.mNavAgent.Stop();
        }
    }

    void aiMoveResume()
    {
        if (this.canControl_ && isNavAgentValid())
        {
            this.mNavAgent.Resume();
        }
    }

    [NoToLua]
    protected override void FixedUpdate()
    {
        // While stopped or without control, this returns before base.FixedUpdate, so neither AI
        // nor normal movement runs.
        if (this.focusStop || this.canControl_ == false)
        {
            return;
        }
        if (this.mAIEnable && this.mNavAgent != null)
        {
            if(isDead || turretControl == null || chassisControl == null)
            {
                return;
            }
            // target目标投影需要与实际位置相近
            this.getTransform.position = Vector3.Lerp(this.getTransform.position, this.proxy.position, Time.deltaTime * 20f);
            // A squared move above 0.1 (about 0.32 units since the last step) turns the tank
            // toward its motion; otherwise it turns toward the proxy's forward. At a 0.02 s step,
            // the factor deltaTime * 20 blends 40% of the way each step.
            Vector3 moveDirection = getTransform.position - lastMovePosition;
            if (moveDirection.sqrMagnitude > 0.1f)
            {
                moveDirection.y = 0;
                getTransform.rotation = Quaternion.Lerp(getTransform.rotation, Quaternion.LookRotation(getTransform.position - lastMovePosition), Time.deltaTime * 20);
            }
            else
            {
                getTransform.rotation = Quaternion.Lerp(getTransform.rotation, Quaternion.LookRotation(proxy.forward), Time.deltaTime * 20);
            }
            this.lastMovePosition = getTransform.position;
            float value = 0;
            // The sign of the dot product picks forward (1) or reverse (-1) track animation, and
            // an agent speed of 0.01 or less counts as standing still.
            if (this.mNavAgent.velocity.magnitude > 0)
            {
                value = Vector3.Dot(this.getTransform.forward, this.mNavAgent.velocity);
            }
            this.chassisControl.TrackAndWheelUpdate(0, value > 0 ? 1 : -1, this.roomTank.speed, this.roomTank.chassisrotation, Time.deltaTime, this.mNavAgent.velocity.magnitude <= 0.01f);
            // 如果到达目的地则无需要进行角度校验
            if (this.mNavAgent.isActiveAndEnabled)
            {
                // The angle compares the flattened forward of mTrans with the agent's desired
                // velocity.
                Vector3 direction = this.mNavAgent.desiredVelocity;
                float subAngle = Vector3.Angle(HelperUtils.hlpVector3IgnoreY(this.mTrans.forward),
                                              HelperUtils.hlpVector3IgnoreY(direction));
                // Near-zero desired velocity means the destination was reached, so the angle
                // counts as 0 and speed is not reduced.
                if (direction.magnitude < 0.01f)
                {
                    subAngle = 0;
                }
                else
                {
                    this.getTransform.rotation = Quaternion.Slerp(this.getTransform.rotation, Quaternion.LookRotation(direction), Time.deltaTime);
                }
                // Scale falls linearly with heading error and is clamped at 0. With the default
                // 20°, a 5° error gives 0.75 * 0.6 = 0.45 of full speed, and 30° gives 0, so the
                // tank turns in place.
                float scale = Mathf.Max(0,1 - subAngle / speedAdapterRotateAngle);
                this.mNavAgent.speed = this.roomTank.speed * scale * speedAdapterScale;
            }
            float ChassisRotation = this.getTransform.rotation.eulerAngles.y;
            float TurretAngle = HelperUtils.hlpRemedyAngle(this.turretControl.getTurretAngle());
            float GunAngle = HelperUtils.hlpRemedyAngle(this.turretControl.getBarrelAngle());
            // A change counts above 0.01° in any of the three angles or 0.001 units in x or z;
            // height is ignored.
            bool result = Mathf.Abs(lastChassisRotationY - ChassisRotation) > 0.01f;
            result |= Mathf.Abs(lastTurretAngle - TurretAngle) > 0.01f;
            result |= Mathf.Abs(lastGunAngle - GunAngle) > 0.01f;
            result |= Mathf.Abs(lastSendPosition.x - this.getTransform.position.x) > 0.001f;
            result |= Mathf.Abs(lastSendPosition.z - this.getTransform.position.z) > 0.001f;
            if (result)
            {
                this.moved = true;
                long serverTime = HelperUtils.hlpGetMilliseconds();
                // The last* values update only when a request is actually sent, so changes made
                // during the 200 ms window are still detected and sent on the next eligible step.
                if ((serverTime - lastMoveTime) >= 200)
                {
                    this.netHandle_.sevRoomMoveRequest(this);
                    this.lastMoveTime = serverTime;
                    lastGunAngle = GunAngle;
                    lastTurretAngle = TurretAngle;
                    lastSendPosition = this.getTransform.position;
                    lastChassisRotationY = ChassisRotation;
                }
            }
        }
        else
        {
            base.FixedUpdate();
        }
    }

    public bool lastSeeTarget;
    private float nextSeeTime;
    public bool showSeeTrack;
    /// <summary>
    /// Results are cached and recomputed at most every 1 s on low quality, otherwise every 0.2 s. A
    /// target counts as seen when it is within 3 units at any angle, or farther but within 40° of
    /// the turret forward. The first thing the ray hits must also be that same lockable tank or any
    /// npc.
    /// </summary>
    public bool canSeeTarget(Avatar curTargetAvt, Transform targetTrans)
    {
        if (Time.realtimeSinceStartup < nextSeeTime)
        {
            return lastSeeTarget;
        }
        if (SettingUtil.GetQualityLow())
        {
            nextSeeTime = Time.realtimeSinceStartup + 1.0f;
        }
        else
        {
            nextSeeTime = Time.realtimeSinceStartup + 0.2f;
        }
        if (targetTrans != null && turretControl != null && chassisControl != null)
        {
            bool result = false;
            Vector3 ownerPos = fireHandle.getLockTransPoint().position;
            // The direction is flattened, so the ray runs horizontally from the lock point's
            // height while the distance still includes height.
            Vector3 targetDir = HelperUtils.hlpVector3IgnoreY(targetTrans.position - ownerPos);
            float targetDistance = Vector3.Distance(targetTrans.position, ownerPos);
            float targetAngle = Vector3.Angle(turretControl.getForward(),
                                                         targetDir);
            if (showSeeTrack)
            {
                Debug.Log("targetDistance = " + targetDistance + " angle = " + targetAngle);
                Debug.DrawRay(ownerPos, targetDir, Color.red);
            }
            if (targetDistance < 999)
            {
                if (targetDistance <= 3 || (targetDistance > 3 && targetAngle < 40))
                {
                    RaycastHit hit;
                    TankAvatar target = null;
                    float distance = fireHandle != null ? fireHandle.m_fireData.bulletMaxDistance : 999;
                    // The ray reaches only bullet range, or 999 without a fire handle. The mask -5
                    // sets every bit except bit 2, so objects on layer 2 are skipped.
                    if (Physics.Raycast(ownerPos, targetDir, out hit, distance, -5))
                    {
                        if (showSeeTrack)
                        {
                            Debug.DrawLine(ownerPos, hit.point, Color.blue);
                        }
                        Avatar avatar = hit.collider.gameObject.GetComponentInParent<Avatar>();
                        if (avatar != null && ((avatar.chrGetType() == "tank" ||
                            avatar.chrGetType() == "aitank")))
                        {
                            target = (TankAvatar)avatar;
                            if (curTargetAvt != null)
                            {
                                if (canLockByPlayer(target))
                                {
                                    result = target.entityId == curTargetAvt.entityId;
                                }
                            }
                        }
                        // Hitting any npc counts as seeing the target, whatever curTargetAvt is.
                        if (avatar != null && avatar.chrGetType() == "npc")
                        {
                            result = true;
                        }
                    }
                }
            }
            lastSeeTarget = result;
            return result;
        }
        // Missing transforms or controls cache false until the next recompute.
        lastSeeTarget = false;
        return false;
    }
}
