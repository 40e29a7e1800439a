/*
 * Drives the locally controlled tank. Each physics step it reads stick input and moves and turns
 * the chassis with one of two control schemes, then sends a move request to the server when the
 * position or angles have changed and the configured send interval has passed. Three line casts
 * from points on the chassis block travel into non-trigger colliders. Events registered in Awake
 * and removed in OnDestroy drive reactions to buffs, damage, kills and level-ups, such as the
 * follow camera's shake, vibration and the camera view switching to the killer. The paperdoll
 * update builds the camera anchor, the ray points and the lock point, and then switches the tank
 * into battle state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;



/// <summary>
/// 坦克Self控制
/// </summary>
public class TankPlayer:TankAvatar {

    public float bulletLoadTime = 0.2f;                                                     // 子弹装填时间  

    public LockCaster lockHandle = null;

    /// <summary>
    /// Position at the last sent move request. Only x and z are compared, so height changes alone
    /// never trigger a send.
    /// </summary>
    Vector3 lastSendPosition = Vector3.zero;

    public float wayPointSendRate = 250f;           // 每秒发送250次移动（debug模式）

    /// <summary>
    /// Time.time after which the fire reminder sound may play. float.MaxValue disables it: onDead
    /// sets that, onInit arms it 20 s ahead, and each fire-ready callback pushes it 15 s ahead.
    /// </summary>
    float nextFireTipSound = float.MaxValue;

    /// <summary>
    /// Created in entInitNetDefine and used by FixedUpdate for every move request.
    /// </summary>
    private TankPlayerNet netHandle_;

    public uint bulletTickId = 0;

    public bool rotateOne = true;

    // 角度调整区
    public float speedTest = 4f;
    /// <summary>
    /// Turn-rate multiplier for move2. It grows by half the frame time each frame and is clamped to
    /// 0.25–1, so after a reset the chassis starts turning at a quarter of full rate.
    /// </summary>
    float mAccTime_ = 0.25f;
    public float cRotateLerpTime = 1f;
    public float speedAdapterRotateAngle = 90f;

    /// <summary>
    /// Handed to the net handle on every FixedUpdate.
    /// </summary>
    public TankAvatar testTank;

    /// <summary>
    /// Time in milliseconds of the last move request actually sent; used to throttle sends.
    /// </summary>
    private long lastMoveTime;
    /// <summary>
    /// Chassis yaw and turret angle at the last send. They are compared against the current values
    /// with a 0.01 degree threshold.
    /// </summary>
    private float lastChassisRotationY;
    private float lastTurretAngle;
    private float lastGunAngle;
    /// <summary>
    /// Loaded from the "Vibrate" pref (1 means on, default off) and replaced by the vibrate-update
    /// event.
    /// </summary>
    private bool isNeedVibrate;
    /// <summary>
    /// Smoothed, signed speed factor. Negative means reversing, and the sign selects the cast
    /// direction in tnkCanMove.
    /// </summary>
    public float lastSpeed_;
    private float lastChassisrotaticon_;
    private bool isSlowSpeed_;
    public float hAccTime;
    public float hReachTime;
    /// <summary>
    /// Raw stick input from the latest move step; move3 stores H after mirroring it for reverse.
    /// </summary>
    public float lastH;
    public float lastV;
    public int hDir;
    public float chassisDir;
    /// <summary>
    /// True while the tank is driving backwards. It is cleared when the tank stops or loses
    /// control.
    /// </summary>
    public bool useBack;
    public long diffFireTime;
    public long lastFireTime;



    /// <summary>
    /// Every listener added here must be removed in OnDestroy with the same generic signature, or
    /// the messenger keeps calling a destroyed object. mTrans is cached before InitLockPoint runs.
    /// </summary>
    void Awake() {
        Messenger.AddListener<BuffData,bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), tnkAddBuff);
        Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
        Messenger.AddListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(),tnkRemoveBuff);
        Messenger.AddListener<long, string>(GameEvents.EVT_ROOM_BUFF_TRIGGER.ToString(), tnkTriggerBuff);
        Messenger.AddListener<long, long,int,int,bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamage);
        Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), msgBattleKill);
        Messenger.AddListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), msgBulletHit);
        Messenger.AddListener<long,int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(), msgTankLevelup);
        Messenger.AddListener<bool>(GameEvents.EVT_VIBRATE_UPDATE.ToString(), vibrateUpdate);
        chmOnAwake();
        mTrans = transform;
        InitLockPoint();
    }
    /// <summary>
    /// Enables chassis control from the start.
    /// </summary>
    void Start() {
        chmOnStart();
        tnkPhysicsState(true);
        isNeedVibrate = PlayerPrefs.GetInt("Vibrate",0) == 1 ? true : false;

    }

    /// <summary>
    /// Plays the fire reminder once its time has come and the user is not flagged offline, then
    /// re-arms it 15 s later.
    /// </summary>
    void BattleSoundUpdate()
    {
        if(Time.time >= nextFireTipSound && !GameNet.instance.userOfflineSend)
        {
            TankUtils.tkuGetObjectHolderRes<Object>("sound_battle", "room_fire", (arg1) => {
                Messenger.Broadcast<string, AudioClip, bool,bool,bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), AudioManager.AUDIO_KEY_UI, arg1 as AudioClip,false,false,false,false);
            }, false);
            nextFireTipSound = Time.time + 15f;
        }
        
    }

    /// <summary>
    /// Moves the tank only while it is in battle state and control is allowed. Change detection and
    /// the network send still run when control is off, so server-driven position changes are
    /// reported too.
    /// </summary>
    protected override void FixedUpdate() {
        // netHandle_ must already exist, which entInitNetDefine guarantees.
        netHandle_.tankTest = testTank;
        if(fireHandle != null&& chassisControl != null && getTransform != null && curTankState == TankState.TS_BATTLE) {
            if (canControl_) {
                if (turretControl != null) {
                    List<LockData> locks = fireHandle.getLocks();
                    // The turret auto-aims only when exactly one lock exists. Zero or several
                    // locks clear the target.
                    if (locks.Count == 1) {
                        turretControl.target = locks[0].target;
                    } else {
                        turretControl.target = null;
                    }
                }

                // Simple mode makes the chassis follow the turret (move3); otherwise the chassis
                // turns toward the camera-relative stick direction (move2).
                if (SettingUtil.isSimpleOperate()) {
                    move3();
                } else {
                    move2();
                }
                
            }
            float cChassisRotationY = getTransform.rotation.eulerAngles.y;
            float cTurretRotationY = turretControl == null ? lastTurretAngle : HelperUtils.hlpRemedyAngle(turretControl.getTurretAngle(false, true));
            bool needSend = Mathf.Abs(lastChassisRotationY - cChassisRotationY) > 0.01f;
            needSend |= Mathf.Abs(lastTurretAngle - cTurretRotationY) > 0.01f;
            needSend |= Mathf.Abs(lastSendPosition.x - getTransform.position.x) > 0.001f;
            needSend |= Mathf.Abs(lastSendPosition.z - getTransform.position.z) > 0.001f;
            if (needSend) {
                // Set whenever a change is seen, even if the send below is throttled.
                moved = true;
                long currentTime = HelperUtils.hlpGetMilliseconds();
                // The move frequency is in seconds, so ×1000 converts it to milliseconds; 0.1
                // allows one request per 100 ms. The last-sent values update only on a send, so a
                // throttled change is still detected and sent on a later step.
                if (currentTime - lastMoveTime >= DataAccessor.instance.configGetData().dtcGetMoveFrequency() * 1000f) {
                    netHandle_.sevRoomMoveRequest(this);
                    lastMoveTime = currentTime;
                    lastTurretAngle = cTurretRotationY;
                    lastSendPosition = getTransform.position;
                    lastChassisRotationY = cChassisRotationY;
                }
            }
        }
    }

    /// <summary>
    /// Mirrors Awake's registrations, cancels pending Invoke calls and stops the camera from
    /// following this tank.
    /// </summary>
    void OnDestroy() {
        Messenger.RemoveListener<BuffData,bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), tnkAddBuff);
        Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), msgBattleOver);
        Messenger.RemoveListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(), tnkRemoveBuff);
        Messenger.RemoveListener<long, string>(GameEvents.EVT_ROOM_BUFF_TRIGGER.ToString(), tnkTriggerBuff);
        Messenger.RemoveListener<long, long,int,int,bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), msgDamage);
        Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), msgBattleKill);
        Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), msgBulletHit);
        Messenger.RemoveListener<long, int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(), msgTankLevelup);
        Messenger.RemoveListener<bool>(GameEvents.EVT_VIBRATE_UPDATE.ToString(), vibrateUpdate);
        CancelInvoke();
        chmOnDestroy();
        if(CameraSmoothFollow.instance != null) {
            CameraSmoothFollow.instance.enabled = false;
        }
    }

    #region Move
    /// <summary>
    /// Main camera transform, cached lazily by both move methods.
    /// </summary>
    Transform cameraTrans;

    /// <summary>
    /// 移动2（摇杆模式）
    /// </summary>
    public bool move2() {
        // Joystick mode. The stick is turned by the camera yaw into a world direction. If that
        // direction is more than 90° from the chassis forward, the tank reverses and steers its
        // rear toward it. Speed is scaled down as the turn needed grows, smoothed, and applied
        // only if tnkCanMove allows it. Returns false only on the early exits.
        if (null == roomTank) {
            return false;
        }
        float cDelta = Time.deltaTime;
        Transform turretTrans = turretControl.transform;
        Transform chassisTrans = getTransform;
        if (turretTrans == null || chassisTrans == null) {
            return false;
        }
        // 获取摄像机视图
        float targetH = InputUtils.getHorizontal();
        float targetV = InputUtils.getVertical();

        // Magnitude is clamped to 1, so a full diagonal (1,1) with length 1.414 drives no faster
        // than straight ahead.
        Vector2 currMoveDelta = new Vector2(targetH, targetV);

        // 只取最大一种意图（前/后/左右）
        float currMoveMax = Mathf.Clamp(currMoveDelta.magnitude, 0f, 1f);
        
        Vector3 cMoveTargetDir = new Vector3(targetH,0f, targetV);

        if (cameraTrans == null) {
            cameraTrans = Camera.main.transform;
        }

        Quaternion targetQ = Quaternion.Euler(0f, cameraTrans.eulerAngles.y, 0f);
        Vector3 m_SpaceTargetDir = targetQ * cMoveTargetDir;
        
        float angleH = Vector3.Angle(m_SpaceTargetDir, chassisTrans.forward);
        // Reversing flips the reference axis, so the turn angle below is at most 90°.
        useBack = angleH > 90f ? true : false;// 使用后退
        Vector3 fBackTargetForward = chassisTrans.forward * (useBack ? -1 : 1);
        
        // 车辆当前朝向和摄像机朝向的相似性
        float roation2Moveing = Vector3.Dot(fBackTargetForward, m_SpaceTargetDir);

        // 车辆转向速度是最大速度的一定比例
        lastH = targetH;
        lastV = targetV;

        // 车辆转向
        float roationAngle = 0f;
        bool isRotateLeft = false;

        // The sign of the cross product's y gives the turn side; a negative y means turning left.
        Vector3 camCross = Vector3.Cross(fBackTargetForward,m_SpaceTargetDir);
        isRotateLeft = camCross.y < 0f ? true : false;

        // Turning happens only at strong stick deflection (above 0.8), so small inputs drive
        // without steering.
        if (currMoveMax > 0.8f) {
            roationAngle = Vector3.Angle(fBackTargetForward, m_SpaceTargetDir) * (camCross.y < 0f ? -1 : 1);
        } else {
            roationAngle = 0f;
        }
        // The per-frame step is capped at the remaining angle. With chassisrotation 90°/s and a
        // 0.02 s frame the step is 1.8°. If only 1° remains, the step becomes 1° and the
        // acceleration restarts.
        float cSpeedDelta = cDelta * roomTank.chassisrotation;
        float targetRAngle = Mathf.Abs(roationAngle);
        if (cSpeedDelta > targetRAngle) {
            cSpeedDelta = targetRAngle;
            mAccTime_ = 0;
        }
        mAccTime_ += cDelta * 0.5f;
        // 经过试算，目前1f的速度属于能接受的
        mAccTime_ = Mathf.Clamp(mAccTime_, 0.25f, 1f);
        Quaternion newChassisQ = Quaternion.Euler(mTrans.eulerAngles.x, mTrans.eulerAngles.y + cSpeedDelta*(roationAngle>0f?1:-1), mTrans.eulerAngles.z);
        // RotateTowards caps the real turn at mAccTime_ times the full rate, so turning ramps from
        // 25% to 100% over about 1.5 s.
        mTrans.rotation = Quaternion.RotateTowards(mTrans.rotation, newChassisQ, mAccTime_ * roomTank.chassisrotation * Time.deltaTime);

        currMoveMax *= useBack ? -1 : 1;
        // 速度微调

        float forV = 2 * Mathf.Pow(10, -5) * (targetRAngle * targetRAngle) - 0.0078f*targetRAngle + 1f;
        currMoveMax *= forV;

        // 较大方向矫正时限制速度
        float angleF = targetRAngle / 180f;
        // Above 36° (angleF 0.2) the speed is scaled by 1.3 − angleF, clamped to 0.2–1. Between
        // 36° and 54° that factor is still 1; at 90° it is 0.8, giving 0.368 overall with the
        // quadratic factor.
        if (angleF > 0.2f) {
            currMoveMax *= Mathf.Max(0.2f,Mathf.Min(1f,1f - ( (angleF-0.3f))));
        }

        // Eases toward the target speed. With speedTest 4 and a 0.02 s frame it closes 8% of the
        // gap per step.
        lastSpeed_ = Mathf.Lerp(lastSpeed_, currMoveMax, cDelta * speedTest);
        // Snaps a near-zero speed to a full stop only when the stick is centred, so a held stick
        // keeps easing.
        if (Mathf.Abs(lastSpeed_) < 0.01f
            && currMoveDelta == Vector2.zero) {
            useBack = false;
            lastSpeed_ = 0f;
            mAccTime_ = 0;
        }
        
        // The offset is along local forward; the chassis rotation turns it into world space below.
        Vector3 posOfChassis = new Vector3(0, 0, lastSpeed_ * roomTank.speed * cDelta);

        if (tnkCanMove(lastSpeed_ < 0, ref posOfChassis)) {
            getTransform.position += chassisTrans.rotation * posOfChassis;
        }
        // Track and wheel animation gets the signed turn angle (flipped when reversing) and the
        // raw target speed, and is told the tank is idle when that target is zero.
        chassisControl.TrackAndWheelUpdate(targetRAngle * (isRotateLeft ? -1 : 1) * (useBack ? -1 : 1), currMoveMax,
            roomTank.speed, roomTank.chassisrotation, Time.fixedDeltaTime, currMoveMax == 0f);

        bool isMoving = false;
        isMoving = true;

        return isMoving;
    }

    /// <summary>
    /// Simple mode. The chassis turns toward the turret's yaw at full rate and never toward the
    /// stick. A vertical dead zone of −0.30 to 0.10 suppresses travel, and stick values below −0.30
    /// reverse. The follow camera receives the input and the dead-zone flag.
    /// </summary>
    public bool move3() {
        if (null == roomTank) {
            return false;
        }

        float bDownMoveLimit = 0.10f;

        float bUpMoveLimit = -0.30f;

        Transform turretTrans = turretControl.transform;
        Transform chassisTrans = getTransform;
        if ( chassisTrans == null) {
            return false;
        }
        // 获取摄像机视图
        float targetH = InputUtils.getHorizontal();
        float targetV = InputUtils.getVertical();
        

        // Examples: V = 0.05 lies in the dead zone and the tank does not travel; V = −0.5
        // reverses; V = 0.5 drives forward.
        bool isPoleXorShot = (targetV > bUpMoveLimit && targetV < bDownMoveLimit);

        Vector2 currMoveDelta = new Vector2(targetH, targetV);

     
        // 只取最大一种意图（前/后/左右）
        float currMoveMax = Mathf.Clamp(currMoveDelta.magnitude, 0f, 1f);

        if(cameraTrans == null)
        {
            cameraTrans = Camera.main.transform;
        }

        Vector3 camForward = cameraTrans.forward;
        Vector3 chassisForward = chassisTrans.forward;
        
        Vector3 cMoveTargetDir = new Vector3(targetH, 0f, targetV);

        camForward.y = 0;
        // The flattened camera forward, so the angle below is measured between the chassis and the
        // view direction, not the stick.
        Quaternion targetCamQ = Quaternion.FromToRotation(Vector3.forward, camForward);
        Vector3 cSpaceMoveDir = targetCamQ * Vector3.forward;

        // 车辆当前朝向和摄像机朝向的相似性
        float roation2Moveing = Vector3.Dot(chassisForward, cSpaceMoveDir);

        // 反向移动
        if (targetV < bUpMoveLimit) {
            // Without reverse inversion, the horizontal input is mirrored while reversing. The
            // acceleration factor is zeroed on every reversing frame.
            if (!SettingUtil.isReverseInversion) {
                targetH = -targetH;
            }
            useBack = true;
            mAccTime_ = 0f;
        } else {
            useBack = false;
        }

        // 车辆转向速度是最大速度的一定比例
        this.lastH = targetH;
        this.lastV = targetV;

        // 车辆转向
        float roationAngle = 0f;
        bool isRotateLeft = false;

        Vector3 camCross = Vector3.Cross(chassisForward, cSpaceMoveDir);
        isRotateLeft = camCross.y < 0f ? true : false;

        // In this mode the angle only feeds the track animation.
        if (currMoveMax > 0.8f) {
            roationAngle = Vector3.Angle(chassisForward, cSpaceMoveDir) * (camCross.y < 0f ? -1 : 1);
        } else {
            roationAngle = 0f;
        }
        float targetRAngle = Mathf.Abs(roationAngle);

        // Outside the dead zone the chassis follows the turret. If the turret transform is null,
        // the last stored turret rotation is used. Inside the dead zone the target speed is forced
        // to 0.
        if (!isPoleXorShot) {
            Quaternion newChassisQ = Quaternion.Euler(mTrans.eulerAngles.x,
                turretTrans != null ? turretTrans.eulerAngles.y : lastTurretRotation_.eulerAngles.y,
                mTrans.eulerAngles.z);

            float angle = Quaternion.Angle(mTrans.rotation, newChassisQ);
            mTrans.rotation = Quaternion.RotateTowards(mTrans.rotation, newChassisQ, roomTank.chassisrotation * Time.deltaTime);
        } else {
            currMoveMax = 0f;
        }

        currMoveMax *= useBack ? -1 : 1;

        // 移动方向过于前后时限制移动速度
        float angleF = Mathf.Clamp(Vector2.Angle(useBack ? Vector2.up * -1 : Vector2.up, currMoveDelta) / 90f,0f,1f);
        if (angleF > 0.2f) {
            currMoveMax *= Mathf.Max(0.2f, Mathf.Min(1f, 1f - ((angleF - 0.3f))));
        }

        if (CameraSmoothFollow.instance != null) {
            CameraSmoothFollow.instance.cfsSimpleUpdate(targetH, targetV, isPoleXorShot);
        }


        lastSpeed_ = Mathf.Lerp(lastSpeed_, currMoveMax, Time.deltaTime * speedTest);
        // With reverse inversion on, the speed is never snapped to zero and only eases down.
        if (!SettingUtil.isReverseInversion && Mathf.Abs(lastSpeed_) < 0.01f
            && currMoveDelta == Vector2.zero) {
            useBack = false;
            lastSpeed_ = 0f;
            mAccTime_ = 0;
        }

        Vector3 posOfChassis = new Vector3(0, 0, lastSpeed_ * roomTank.speed * Time.deltaTime);

        // When blocked, speed and acceleration drop to zero so the tank does not keep pushing into
        // the obstacle.
        if (tnkCanMove(lastSpeed_ < 0, ref posOfChassis)) {
            getTransform.position += chassisTrans.rotation * posOfChassis;
        } else {
            lastSpeed_ = 0f;
            mAccTime_ = 0;
        }
        chassisControl.TrackAndWheelUpdate(targetRAngle * (isRotateLeft ? -1 : 1) * (useBack?-1:1), currMoveMax, 
            roomTank.speed, roomTank.chassisrotation, Time.deltaTime, currMoveMax == 0f);

        bool isMoving = false;
        isMoving = true;

        return isMoving;
    }
    /// <summary>
    /// 12点钟方向移动前方是否可移动
    /// </summary>
    /// <param name="isBackMove">移动方向标识</param>
    /// <param name="offset">新可移动的相对位置</param>
    /// <returns>是否可移动</returns>
    public bool tnkCanMove(bool isBackMove, ref Vector3 offset) {
        // Before the paperdoll update creates the three cast points, the tank cannot move at all.
        if (leftTrackRayCaster == null || rightTrackRayCaster == null || midTrackRayCaster == null) {
            return false;
        }
        RaycastHit hit;
        // Each segment runs from the cast point's current position to the point after this step's
        // offset, plus bodySize further along the cast point's forward (backward when reversing).
        // A hit on a non-trigger collider blocks travel unless it belongs to a TankPlayer, which
        // includes this tank's own colliders.
        Vector3 leftStartP = leftTrackRayCaster.position + getTransform.rotation * offset;
        Vector3 leftEndP = leftStartP + (isBackMove ? -1 : 1) * bodySize * leftTrackRayCaster.forward;

        if (Physics.Linecast(leftTrackRayCaster.position, leftEndP, out hit)
            && !hit.collider.isTrigger
            && !hit.collider.gameObject.GetComponentInParent<TankPlayer>()) {
            return false;
        }
        Vector3 midStartP = midTrackRayCaster.position + getTransform.rotation * offset;
        Vector3 midEndP = midStartP + (isBackMove ? -1 : 1) * bodySize * midTrackRayCaster.forward;

        if (Physics.Linecast(midTrackRayCaster.position, midEndP, out hit)
            && !hit.collider.isTrigger
            && !hit.collider.gameObject.GetComponentInParent<TankPlayer>()) {
            return false;
        }
        Vector3 rightStartP = rightTrackRayCaster.position + getTransform.rotation * offset;
        Vector3 rightEndP = rightStartP + (isBackMove ? -1 : 1) * bodySize * rightTrackRayCaster.forward;
        if (Physics.Linecast(rightTrackRayCaster.position, rightEndP, out hit)
            && !hit.collider.isTrigger
            && !hit.collider.gameObject.GetComponentInParent<TankPlayer>()) {
            return false;
        }

        return true;
    }
    #endregion

    /// <summary>
    /// Only a reset applies: the tank teleports to the server point, keeps only the yaw of the
    /// chassis and snaps the turret. Non-reset updates are ignored for the local tank.
    /// </summary>
    public override void avtSyncMovement(object movementInfo,bool isReset) {
        RoomTank.RoomMovePoint cRMP = (RoomTank.RoomMovePoint)movementInfo;
        if (isReset && mTrans != null) {
            mTrans.position = new Vector3(cRMP.x, cRMP.y, cRMP.z);
            mTrans.eulerAngles = new Vector3(0, cRMP.chassisAngle, 0);
            if(turretControl != null) {
                turretControl.turretSync(cRMP.turretAngle,0f, 0f, true);
            }
        }
    }

    #region Compoment
    /// <summary>
    /// Camera anchor parented to the tank at the turret base's x/z and 0.5 above the tank origin.
    /// It is created once and reused across paperdoll rebuilds.
    /// </summary>
    GameObject cameraPoint = null;          // 视角

    Transform leftTrackRayCaster = null;     // use this to calc track can move
    Transform midTrackRayCaster = null;
    Transform rightTrackRayCaster = null;
    /// <summary>
    /// Look-ahead distance for tnkCanMove, set to 7.5% of the chassis collider depth; a depth of 6
    /// gives 0.45.
    /// </summary>
    float bodySize = 0;

    /// <summary>
    /// Runs after the base rebuilds the models. It creates the camera anchor and cast points once,
    /// and needs a BoxCollider under the chassis model. On reborn it re-initialises the follow
    /// camera, and it always ends in battle state.
    /// </summary>
    public override void tnkEquipPaperdollUpdate() {
        base.tnkEquipPaperdollUpdate();
        GameObject chassisQuote = chmGetPaperdollHandle().spdGetModel(2);
        GameObject turretQuote = chmGetPaperdollHandle().spdGetModel(1);

        if(cameraPoint == null) {
            cameraPoint = new GameObject();
            Transform camPo = cameraPoint.transform;
            camPo.SetParent(mTrans, false);
            camPo.position = new Vector3(chassisControl.TurretBasePoint.position.x,mTrans.position.y+0.5f,chassisControl.TurretBasePoint.position.z);
        }
        if (CameraSmoothFollow.instance == null) {
            // Adds the follow component to the main camera if no instance exists yet.
            Camera.main.gameObject.AddComponent<CameraSmoothFollow>();
        }

       
        if(cameraPoint != null && turretControl != null) {
            turretControl.turretSetFollow(cameraPoint.transform);
        }
        fireHandle.setReloadCallback(fsBulletReloadCallback);

        // set cameratarget
        Transform camTargetP = chassisQuote.transform.FindChild("CameraTarget");

        chassisQuote.layer = 9;

        turretControl.turretSetOperateType(1);


        Vector3 sizeV3 = chassisQuote.GetComponentInChildren<BoxCollider>().size;

        bodySize = sizeV3.z * 0.075f;

        if (leftTrackRayCaster == null) {
            GameObject left = new GameObject("leftTrackRay");
            leftTrackRayCaster = left.transform;
            leftTrackRayCaster.SetParent(chassisQuote.transform, false);
            // The points sit an eighth of the collider height up, inset 0.2 from each side. A
            // width of 3 gives x values of −1.3, 0 and 1.3.
            leftTrackRayCaster.localPosition = new Vector3(-sizeV3.x / 2 + 0.2f, sizeV3.y / 8, 0f);
        }
        if (midTrackRayCaster == null) {
            GameObject mid = new GameObject("midTrackRay");
            midTrackRayCaster = mid.transform;
            midTrackRayCaster.SetParent(chassisQuote.transform, false);
            midTrackRayCaster.localPosition = new Vector3(0f, sizeV3.y / 8, 0f);
        }
        if (rightTrackRayCaster == null) {
            GameObject right = new GameObject("rightTrackRay");
            rightTrackRayCaster = right.transform;
            rightTrackRayCaster.SetParent(chassisQuote.transform, false);
            rightTrackRayCaster.localPosition = new Vector3(sizeV3.x / 2 - 0.2f, sizeV3.y / 8, 0f);
        }

        // setup lock active refrence point
        if (turretQuote != null && chassisControl != null) {
            // With a single fire point the lock point sits on it; otherwise it sits on the turret
            // model, or on the turret base if the model's transform is missing.
            Vector3 fireRefP = turretQuote.transform != null 
                ? turretQuote.transform.position
                : chassisControl.TurretBasePoint.position;

            lockPoint.position = fireHandle.firePoints.Length == 1
                ? fireHandle.firePoints[0].position : fireRefP;
            fireHandle.lockActive(lockPoint);
        }

        if(MiniMap.instance != null) {
            MiniMap.instance.msgMiniCreate(this);
        }

        Messenger.Broadcast(GameEvents.EVT_PLAYER_PD_UPDATE_FINISH.ToString(), true);

        // On reborn the anchor's rotation resets and the camera restarts on it with the turret's
        // rotation speed.
        if(curTankState == TankState.TS_REBORN) {
            cameraPoint.transform.localRotation = Quaternion.Euler(Vector3.zero);
            CameraSmoothFollow.instance.csfInit(cameraPoint.transform,roomTank.turretrotation);
        }
        curTankState = TankState.TS_BATTLE;
    }

    // 物理计算开启和关闭
    public override void tnkPhysicsState(bool canControl) {
        base.tnkPhysicsState(canControl);
        if (!canControl) {
            mAccTime_ = 0f;
            lastSpeed_ = 0f;
            useBack = false;
            if(chassisControl != null && roomTank != null) {
                chassisControl.TrackAndWheelUpdate(0, 0, roomTank.speed, roomTank.chassisrotation, 0, true);
            }
        }
        if (CameraSmoothFollow.instance != null) {
            CameraSmoothFollow.instance.setValidControl(canControl);
        }
    }

    /// <summary>
    /// Toggles chassis and turret control separately, without the resets above.
    /// </summary>
    public void setPhysicsState(bool bChassis, bool bTurret) {
        this.canControl_ = bChassis;
        if (turretControl != null) {
            turretControl.setValidControl(bTurret);
        }
    }
    #endregion

    #region Event


    /// <summary>
    /// Tracks a chain of killers. When this tank dies, its killer is remembered; when that killer
    /// is later killed, the chain moves on to the new killer. For example, A kills me, then B kills
    /// A, and the camera moves to B. After 0.5 s the camera previews the current end of the chain
    /// if that entity is alive and not an NPC.
    /// </summary>
    protected override void msgBattleKill(RMKillMsg killMsg) {
        base.msgBattleKill(killMsg);
        bool killMeOrMyKiller = false;
        if(killMsg.killedId == tnkGetUserId()) {
            tnkPhysicsState(false);
            TankUtils.tkuGetObjectHolderRes<Object>("sound_battle", "room_vehicle_destroy", (arg1) => {
                Messenger.Broadcast<string, AudioClip, bool,bool,bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), AudioManager.AUDIO_KEY_UI, arg1 as AudioClip,false,false,false,false);
            }, false);
            lastKillerId = killMsg.killerId;
            killMeOrMyKiller = true;
        }
        if(lastKillerId == killMsg.killedId) {
            lastKillerId = killMsg.killerId;
            killMeOrMyKiller = true;
        }

        if (killMeOrMyKiller && CameraSmoothFollow.instance != null) {
            Entity killervalue = EntityManager.instance.getEntity(lastKillerId);
            if (killervalue != null && !killervalue.isDead && killervalue.chrGetType() != "npc") {
                // Any non-NPC entity here is treated as a TankAvatar.
                TankAvatar killTankv = (TankAvatar)killervalue;
                bool isPreFollow = false;
                // Only an AI tank with no room member record, or one controlled by this user, gets
                // the follow-update preview; every other killer gets false.
                if (killTankv.chrGetType() == "aitank") {
                    RoomUser killUser = Player.instance.roomHandle.rmGetMember(killTankv.entityId);
                    if (killUser != null && killUser.controlby != Player.instance.user.id) {
                        isPreFollow = false;
                    } else {
                        isPreFollow = true;
                    }
                }
                
                // A newer kill cancels a pending view switch so only the latest one runs.
                if (waitViewHandle != null) {
                    StopCoroutine(waitViewHandle);
                }
                waitViewHandle = StartCoroutine(WaitChangeView(killTankv.previewPoint, isPreFollow));
            }
           
        }
    }

    Coroutine waitViewHandle = null;
    long lastKillerId = 0;
    /// <summary>
    /// Waits 0.5 s, then points the camera at the given preview transform and announces the killer
    /// id.
    /// </summary>
    public IEnumerator WaitChangeView(Transform trans, bool useUpdate) {
        yield return new WaitForSeconds(0.5f);
        CameraSmoothFollow.instance.csfPreView(trans, useUpdate);
        Messenger.Broadcast<long>(GameEvents.EVT_CHANGE_CAMERA_VIEW.ToString(),lastKillerId,false);
    }

    /// <summary>
    /// Only nonzero damage to this tank shakes the camera, and it vibrates the device when enabled.
    /// </summary>
    protected override void msgDamage(long tankid, long sourceId, int damage,int targetcurhp,bool critical) {
        base.msgDamage(tankid, sourceId, damage,targetcurhp,critical);
        // catch player damage event 
        if (tankid == tnkGetUserId() && damage != 0
             && CameraSmoothFollow.instance != null) {

            CameraSmoothFollow.instance.cmcHitShake();

            if (isNeedVibrate) {
                Handheld.Vibrate();
            }
        }
    }

    private void vibrateUpdate(bool isneedVibrate) {
        isNeedVibrate = isneedVibrate;
    }

    #endregion

    #region Impl

    /// <summary>
    /// Cancels any pending killer view and clears the killer chain so a new life starts fresh. The
    /// fire reminder is armed 20 s ahead.
    /// </summary>
    public override void onInit<T>(T initData) {
        if(waitViewHandle != null) {
            StopCoroutine(waitViewHandle);
        }
        Debug.Log("Player Tank onInit");
        lastKillerId = 0;
        base.onInit<T>(initData);
        nextFireTipSound = Time.time + 20f;
    }

    /// <summary>
    /// The camera's reborn handling runs only when the reborn is not already marked ready.
    /// </summary>
    protected override void tkResetPositionFinished() {
        if(CameraSmoothFollow.instance != null && !rebornReady) {
            CameraSmoothFollow.instance.OnReborn();
        }
        base.tkResetPositionFinished();
    }

    /// <summary>
    /// Clears motion, disables the fire reminder, notifies the camera and turns off the speed-line
    /// effect.
    /// </summary>
    protected override void onDead() {
        base.onDead();
        lastSpeed_ = 0f;
        mAccTime_ = 0f;
        nextFireTipSound = float.MaxValue;
        if (CameraSmoothFollow.instance != null) {
            CameraSmoothFollow.instance.OnDead();
        }
        Messenger.Broadcast<bool>(GameEvents.EVT_PLAYER_EFFECT_SPEED_LINE.ToString(), false);
        Messenger.Broadcast(GameEvents.EVT_BATTLE_PLAYER_DEAD.ToString(),false);
    }

    /// <summary>
    /// With manual reloading only, shakes the camera, plays the reload clip 0.2 s later if one is
    /// set, and delays the fire reminder by 15 s.
    /// </summary>
    protected override void fsFireReadyCallback() {
        base.fsFireReadyCallback();
        if (CameraSmoothFollow.instance != null &&
            fireHandle != null && !fireHandle.autoFillBullet) {
            CameraSmoothFollow.instance.cmcFireShake();
            if(fireHandle.reloadAudioClip != null) {
                StartCoroutine(fsReloadSound());
            }
            nextFireTipSound = Time.time + 15f;
        }
    }

    IEnumerator fsReloadSound()
    {
        yield return new WaitForSeconds(0.2f);
        Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), AudioManager.AUDIO_KEY_UI, fireHandle.reloadAudioClip,false,false,false,false);

    }

    /// <summary>
    /// Registered as the reload callback in the paperdoll update; it broadcasts a bullet update of
    /// 0.
    /// </summary>
    public void fsBulletReloadCallback() {
        Messenger.Broadcast<float>(GameEvents.EVT_BATTLE_FIRE_BULLET_UPDATE.ToString(), 0f, true);
    }

    public void fsFireFinishedCallback() {
        
    }
    #endregion
    #region Interface method

    public void tnkPlyFireStart() {
        if (fireHandle != null) {
            fireHandle.fireRequest();
        }
    }

    /// <summary>
    /// The kill handling compares entity type strings like this one against "npc" and "aitank".
    /// </summary>
    public override string chrGetType() {
        return "tank";
    }

    /// <summary>
    /// Provides the network handle that FixedUpdate needs, keyed by this entity's id.
    /// </summary>
    protected override void entInitNetDefine() {
        netHandle_ = new TankPlayerNet(entityId);
    }

    #endregion
}
