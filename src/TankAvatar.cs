/*
 * Drives one tank in a networked battle room: it turns server move points into smoothed motion,
 * loads the chassis, turret and paint models, sets up firing from equip data, and shows buffs,
 * hits, hiding and death. Server data arrives through onInit, addMovePoints and onUpdateTank. The
 * Messenger events registered in Awake are filtered by tnkGetUserId, so an instance reacts only to
 * its own tank. A model change runs tnkUpdateTankPD, then chrUpdatePaperdoll, then the refresh
 * callback cbModelLoadFinished, then tnkEquipPaperdollUpdate, which rebuilds turret, chassis, fire
 * and lock state. Controller references are nulled while models reload, so code that touches them
 * checks for null first.
 */
using com.yd.server.app.crazytank.protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TankAvatar : Avatar, IFire
{
  /// <summary>
  /// Cleared by addMovePoints and msgBattleOver; the point FixedUpdate follows is kept in
  /// curMovePoint_ instead.
  /// </summary>
  public List<MovePointData> movePoints = new List<MovePointData>();
  /// <summary>
  /// Asset name of the paint texture last requested; a different paint asset sets reloadPaint_ in
  /// tnkUpdateTankPD.
  /// </summary>
  protected string coatingAsset = string.Empty;
  /// <summary>
  /// Active buffs keyed by buff id; a second add for the same id replaces the entry.
  /// </summary>
  protected Dictionary<string, BuffData> buffMaps = new Dictionary<string, BuffData>();
  /// <summary>
  /// Particle handles returned by ParticleManager.ptmAttach, keyed by buff id, so they can be
  /// popped on removal or cleanup; buffs whose duration works out to zero are never recorded here.
  /// </summary>
  protected Dictionary<string, List<uint>> buffParticles = new Dictionary<string, List<uint>>();
  /// <summary>
  /// Bullet ids awaiting a hit; msgBulletHit removes an id once its hit event arrives.
  /// </summary>
  protected List<string> waitBulletHit_ = new List<string>();
  /// <summary>
  /// Local offset of an attached model above the turret base point.
  /// </summary>
  public static Vector3 attachModelOffset = new Vector3(0.0f, 0.65f, 0.0f);
  /// <summary>
  /// The local player's own tank gets a smaller attached model than other tanks (attachScaleOther).
  /// </summary>
  public static Vector3 attachScaleSelf = new Vector3(0.5f, 0.5f, 0.5f);
  public static Vector3 attachScaleOther = new Vector3(1f, 1f, 1f);
  /// <summary>
  /// onInit sets DEAD or REBORN from the health in the room data and onDead sets DEAD; REBORN makes
  /// tnkEquipPaperdollUpdate align the turret with the body, reset buffs and enable the nav
  /// obstacle.
  /// </summary>
  public TankAvatar.TankState curTankState = TankAvatar.TankState.TS_REBORN;
  /// <summary>
  /// Latest server record for this tank; its id is the user id that the event filters compare
  /// against.
  /// </summary>
  protected RoomTank roomTank;
  protected bool moved;
  /// <summary>
  /// Set through tnkPhysicsState; hit animations in msgDamage play only while it is true.
  /// </summary>
  protected bool canControl_;
  public TurretController turretControl;
  public ChassisController chassisControl;
  public FireControlEx fireHandle;
  /// <summary>
  /// Turret yaw kept across model reloads, so a newly loaded turret starts facing where the old one
  /// did.
  /// </summary>
  protected Quaternion lastTurretRotation_ = Quaternion.Euler(Vector3.zero);
  protected bool isResetPosAfterPD;
  protected bool isGrounded;
  protected RaycastHit groundHit;
  protected UnityEngine.Rigidbody chassisRigidbody;
  private GameAvatarControl avatarControl_;
  private long teamId_;
  protected Transform lockPoint;
  /// <summary>
  /// Newest move point received; FixedUpdate steers toward it and tkpResetPosition snaps to it.
  /// </summary>
  public MovePointData curMovePoint_;
  private float chassisLastSpeed_;
  private Quaternion lastRotation_;
  /// <summary>
  /// Time.time of the last interpolation step; FixedUpdate scales the step length by the time since
  /// then.
  /// </summary>
  private float lastUpdateTime;
  private NavMeshObstacle navMeshObs;
  protected bool rebornReady;
  public ObjectCache attachModelObj;
  /// <summary>
  /// True from a paint change until the new texture loads; tnkGetPaintTex returns null in that
  /// window.
  /// </summary>
  private bool reloadPaint_;
  public Texture paintTex_;
  /// <summary>
  /// Box collider size scaled by 0.05, set in tnkEquipPaperdollUpdate and used by getHarmIndex as
  /// the half extents for hit zones.
  /// </summary>
  private Vector3 colliderHalfSize;
  public Transform previewPoint;
  protected bool isHitFlashing;
  private float hitFlashStartTime;
  /// <summary>
  /// Each red and white cycle of the hit flash waits this interval twice, so one cycle takes 0.1 s
  /// and the 0.3 s hold gives about three cycles.
  /// </summary>
  private float hitFlashIntervalTime = 0.05f;
  private float hitFlashHoldTime = 0.3f;
  /// <summary>
  /// Set when the chassis model changes, so that buff particles are attached again to the new model
  /// once it has loaded.
  /// </summary>
  private bool isResetBuff;
  /// <summary>
  /// Turret equip number held back by tnkUpdateTankPD while tnkCanCachePd is true, applied later by
  /// resetCachePd.
  /// </summary>
  private string cacheTurretEquipno;

  public long teamId
  {
    get
    {
      return this.teamId_;
    }
  }

  /// <summary>
  /// Point half a unit above the last recorded position, used as the anchor for the health display.
  /// </summary>
  public override Vector3 getHpPoint()
  {
    return this.lastPosition + new Vector3(0.0f, 0.5f, 0.0f);
  }

  /// <summary>
  /// Every listener added here is removed in OnDestroy with the same method; delegates that wrap
  /// the same target and method compare equal, so the new Callback instances there match these.
  /// </summary>
  private void Awake()
  {
    Messenger.AddListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), new Callback<BuffData, bool>(this.tnkAddBuff));
    Messenger.AddListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(), new Callback<long, string>(this.tnkRemoveBuff));
    Messenger.AddListener<long, string>(GameEvents.EVT_ROOM_BUFF_TRIGGER.ToString(), new Callback<long, string>(this.tnkTriggerBuff));
    Messenger.AddListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), new Callback<long>(this.msgBattleOver));
    Messenger.AddListener<long, int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(), new Callback<long, int>(this.msgTankLevelup));
    Messenger.AddListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), new Callback<RMKillMsg>(this.msgBattleKill));
    Messenger.AddListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), new Callback<string>(this.msgBulletHit));
    Messenger.AddListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), new Callback<long, long, int, int, bool>(this.msgDamage));
    // Base avatar setup runs before the paperdoll object and flags are set.
    this.chmOnAwake();
    this.curPaperdollObj = this.gameObject;
    this.isDead = false;
    this.isHide = false;
    this.avatarControl_ = new GameAvatarControl();
    this.InitLockPoint();
  }

  /// <summary>
  /// Creates an empty child transform that other code can use as a ray origin for locking; it moves
  /// with the tank because it is parented to mTrans.
  /// </summary>
  protected void InitLockPoint()
  {
    GameObject gameObject = new GameObject("lockRayPoint");
    this.lockPoint = gameObject.transform;
    this.lockPoint.SetParent(this.mTrans);
  }

  private void Start()
  {
    this.chmOnStart();
  }

  public virtual void activeAI(bool isSwitch = false)
  {
  }

  public virtual void disableAI()
  {
  }

  /// <summary>
  /// Interpolates toward curMovePoint_. Speeds come from the point's offset and angle differences
  /// divided by the tank move frequency. With a frequency of 0.1 and an offset length of 2, the
  /// speed is 20 units per second, so a step 0.02 s after the last one moves 0.4 units.
  /// </summary>
  protected virtual void FixedUpdate()
  {
    if ((UnityEngine.Object) this.getTransform == (UnityEngine.Object) null)
      return;
    // With no target or a dead tank, only the current rotation is recorded, and lastUpdateTime is
    // left unchanged.
    if (this.curMovePoint_ == null || this.isDead)
    {
      this.lastRotation_ = this.getTransform.rotation;
    }
    else
    {
      float tankMoveFrequency = TankLoader.instance.getTankMoveFrequency();
      float num1 = this.curMovePoint_.offset.magnitude / tankMoveFrequency;
      float num2 = Mathf.Abs(this.curMovePoint_.chassisAngleDiff) / tankMoveFrequency;
      float eulerY = HelperUtils.hlpRemedyAngle(this.curMovePoint_.gunAngle);
      float num3 = Time.time - this.lastUpdateTime;
      float d = num1 * num3;
      Vector3 position = this.getTransform.position;
      // Horizontal distance only; height is not stepped and changes only on a snap.
      float num4 = Vector3.Distance(new Vector3(this.curMovePoint_.pos.x, 0.0f, this.curMovePoint_.pos.z), new Vector3(position.x, 0.0f, position.z));
      Vector3 vector3 = this.curMovePoint_.pos - position;
      vector3.y = 0.0f;
      vector3.Normalize();
      vector3 *= d;
      // Steps by d while the target is within 10 horizontal units and more than one step away;
      // otherwise it snaps to the exact target position, including its height.
      if ((double) num4 < 10.0 && ((double) num4 > (double) d || (double) vector3.magnitude > (double) d))
        position += vector3;
      else
        position = this.curMovePoint_.pos;
      // The sign of this dot product picks forward or reverse track animation.
      float num5 = Vector3.Dot(this.getTransform.forward, vector3);
      // Track and wheel animation is skipped for a hidden tank that is an enemy of the local
      // player.
      if ((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null && (!this.isHide || !this.isEnemy((Avatar) Player.instance.avatar)))
        this.chassisControl.TrackAndWheelUpdate(0.0f, (double) num5 > 0.0 ? 1 : -1, num1, this.roomTank.chassisrotation, Time.deltaTime, (double) vector3.magnitude == 0.0);
      Vector3 eulers1 = new Vector3(0.0f, this.curMovePoint_.chassisAngle, 0.0f);
      Vector3 eulers2 = new Vector3(0.0f, this.getTransform.eulerAngles.y, 0.0f);
      float num6 = Quaternion.Angle(Quaternion.Euler(eulers1), Quaternion.Euler(eulers2));
      // Small heading gaps are smoothed and gaps of 30 degrees or more snap. For example, with a
      // chassisAngleDiff of 45 and a frequency of 0.1, the rate is 450 degrees per second; a 15
      // degree gap then gives a Slerp factor of 450 / 15 * 0.02 = 0.6 for the frame.
      if ((double) num6 > 0.0)
      {
        if ((double) num6 < 30.0)
        {
          this.getTransform.rotation = Quaternion.Slerp(this.getTransform.rotation, Quaternion.Euler(eulers1), num2 / num6 * Time.deltaTime);
        }
        else
        {
          this.getTransform.eulerAngles = eulers1;
        }
      }
      this.getTransform.position = position;
      if ((UnityEngine.Object) this.turretControl != (UnityEngine.Object) null)
      {
        // Turret turn speed is derived the same way as the chassis rate, from the angle difference
        // over the move frequency.
        float turnSpeed = Mathf.Abs(this.curMovePoint_.turretAngleDiff) / tankMoveFrequency;
        this.turretControl.turretSync(this.curMovePoint_.turretAngle, eulerY, turnSpeed, false);
      }
      this.lastUpdateTime = Time.time;
    }
  }

  private void OnDestroy()
  {
    Messenger.RemoveListener<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), new Callback<BuffData, bool>(this.tnkAddBuff));
    Messenger.RemoveListener<long, string>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(), new Callback<long, string>(this.tnkRemoveBuff));
    Messenger.RemoveListener<long, string>(GameEvents.EVT_ROOM_BUFF_TRIGGER.ToString(), new Callback<long, string>(this.tnkTriggerBuff));
    Messenger.RemoveListener<long>(GameEvents.EVT_BATTLE_OVER.ToString(), new Callback<long>(this.msgBattleOver));
    Messenger.RemoveListener<long, int>(GameEvents.EVT_BATTLE_TANK_LEVELUP.ToString(), new Callback<long, int>(this.msgTankLevelup));
    Messenger.RemoveListener<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), new Callback<RMKillMsg>(this.msgBattleKill));
    Messenger.RemoveListener<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), new Callback<string>(this.msgBulletHit));
    Messenger.RemoveListener<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(), new Callback<long, long, int, int, bool>(this.msgDamage));
    this.chmOnDestroy();
  }

  /// <summary>
  /// True only when a turret is equipped, a fire handle exists, the turret equip number counts as a
  /// temporary equip, and the fire handle does not allow auto fire.
  /// </summary>
  public bool isEquipSuperWeaponManualFire()
  {
    return this.roomTank != null && !string.IsNullOrEmpty(this.roomTank.turretEquipno) && (UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null && HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(this.roomTank.turretEquipno)) && !this.fireHandle.allowAutoFire;
  }

  /// <summary>
  /// Stores whether this tank accepts control and passes the flag to the turret when one is loaded.
  /// </summary>
  public virtual void tnkPhysicsState(bool canControl)
  {
    this.canControl_ = canControl;
    if (!((UnityEngine.Object) this.turretControl != (UnityEngine.Object) null))
      return;
    this.turretControl.setValidControl(canControl);
  }

  public virtual void tnkSetFireControl(bool canFire)
  {
    if (!((UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null))
      return;
    this.fireHandle.canFireControl = canFire;
  }

  /// <summary>
  /// Reads the moved flag and by default clears it, so a second call returns false until the flag
  /// is set again.
  /// </summary>
  public bool isMoved(bool setToFalse = true)
  {
    bool moved = this.moved;
    if (setToFalse)
      this.moved = false;
    return moved;
  }

  public virtual bool isAI()
  {
    return false;
  }

  /// <summary>
  /// Loads the asset asynchronously and hangs it on the turret base point. Calls are ignored while
  /// a model is already attached or the key is empty.
  /// </summary>
  public void attachModel(string assetKey)
  {
    if ((UnityEngine.Object) this.attachModelObj != (UnityEngine.Object) null || string.IsNullOrEmpty(assetKey))
      return;
    TankUtils.tkuGetObjectHolderRes<GameObject>(assetKey, assetKey, (Callback<GameObject>) (obj =>
    {
      // The load can finish after the tank was destroyed, died or lost its chassis during a
      // reload; Unity's overloaded null check covers the destroyed case.
      if ((UnityEngine.Object) this == (UnityEngine.Object) null || this.isDead || (UnityEngine.Object) this.chassisControl == (UnityEngine.Object) null)
        return;
      // Checked again inside the callback because overlapping requests may both complete; only the
      // first one creates the object.
      if ((UnityEngine.Object) this.attachModelObj == (UnityEngine.Object) null)
        this.attachModelObj = (ObjectCache) ObjectCachePool.instance.ocpNew<ObjectCache>(assetKey, obj, this.chassisControl.TurretBasePoint, TankAvatar.attachModelOffset);
      if ((long) this.entityId == Player.instance.user.id)
        this.attachModelObj.mTrans.localScale = TankAvatar.attachScaleSelf;
      else
        this.attachModelObj.mTrans.localScale = TankAvatar.attachScaleOther;
    }), false);
  }

  /// <summary>
  /// Returns the attached model to the shared pool rather than destroying it.
  /// </summary>
  public void dettachModel()
  {
    if (!((UnityEngine.Object) this.attachModelObj != (UnityEngine.Object) null))
      return;
    ObjectCachePool.instance.Store<ObjectCache>(this.attachModelObj, false);
    this.attachModelObj = (ObjectCache) null;
  }

  /// <summary>
  /// An npc counts as an enemy only if it is a building controlled by a user on another team who is
  /// not this tank. A building with a controller id of 0 is never an enemy. A controller missing
  /// from the user table is treated as team 0.
  /// </summary>
  public bool isEnemy(Avatar avatar)
  {
    if ((UnityEngine.Object) avatar == (UnityEngine.Object) null)
      return false;
    if (avatar.chrGetType() == "npc")
    {
      RoomBuilding building;
      if (!Player.instance.roomHandle.building.TryGetValue(avatar.entityId, out building))
        return false;
      long controlby = (long) building.controlby;
      if (controlby == 0L)
        return false;
      RoomUser user;
      long num = 0;
      if (Player.instance.roomHandle.users.TryGetValue(controlby, out user))
        num = (long) user.teamid;
      return (long) this.teamId_ != num && (long) this.entityId != controlby;
    }
    // Any avatar that is not an npc must be a TankAvatar, otherwise this cast throws
    // InvalidCastException. Tanks are enemies when their team ids differ and they are not the same
    // entity.
    TankAvatar tankAvatar = (TankAvatar) avatar;
    return (long) this.teamId_ != (long) tankAvatar.teamId && (long) tankAvatar.entityId != (long) this.entityId;
  }

  /// <summary>
  /// With ignoreSelfData, a dead tank can still judge whether a target is lockable; the target must
  /// be alive, an enemy and have a visible model.
  /// </summary>
  public override bool canLockByPlayer(Avatar avatar, bool ignoreSelfData = false)
  {
    return !((UnityEngine.Object) avatar == (UnityEngine.Object) null) && (!this.isDead || ignoreSelfData) && (!avatar.isDead && this.isEnemy(avatar)) && !avatar.isHideModel();
  }

  private Vector3 ingoreY(Vector3 target)
  {
    return new Vector3(target.x, 0.0f, target.z);
  }

  /// <summary>
  /// Reacts only to damage on this tank that is non-zero and visible. It flashes unless the hit
  /// brought health to 0, and plays a hit reaction sized by the attacker's turret type, falling
  /// back to mid weight when the source is missing or an npc.
  /// </summary>
  protected virtual void msgDamage(long tankid, long sourceId, int damage, int targetcurhp, bool critical)
  {
    if (tankid != this.tnkGetUserId() || damage == 0 || !EntityManager.isVisible(this.entityId))
      return;
    if (targetcurhp != 0)
      this.StartCoroutine(this.tnkHitFlash());
    else
      this.isHitFlashing = false;
    if (!((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null) || !this.canControl_)
      return;
    TankType tankType = TankType.TT_MID_WEIGHT;
    Entity entity = EntityManager.instance.getEntity(sourceId);
    if ((UnityEngine.Object) entity != (UnityEngine.Object) null && entity.chrGetType() != "npc")
    {
      TankAvatar tankAvatar = (TankAvatar) entity;
      if ((UnityEngine.Object) tankAvatar.turretControl != (UnityEngine.Object) null)
        tankType = (TankType) tankAvatar.turretControl.tankType;
    }
    this.chassisControl.PlayHitAnimation(tankType);
  }

  public override string chrGetType()
  {
    return "tank";
  }

  /// <summary>
  /// Starts a model reload. A dead tank just unloads everything. Otherwise it reveals the tank,
  /// shuts down firing, resets the tint, and saves the turret yaw. The controllers are then cleared
  /// until cbModelLoadFinished assigns the new ones, which keeps other code away from models being
  /// replaced.
  /// </summary>
  public override void chrUpdatePaperdoll()
  {
    if (this.isDead)
    {
      this.paperdollHandle.padUnloadAllModels((Callback) null, true, false);
    }
    else
    {
      if (this.isHide)
        this.onHide(false);
      if ((UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null)
        this.fireHandle.onFini();
      this.isHitFlashing = false;
      if ((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null)
        this.chassisControl.tankRender.setColor(Color.white);
      if ((UnityEngine.Object) this.turretControl != (UnityEngine.Object) null)
        this.lastTurretRotation_ = Quaternion.Euler(0.0f, this.turretControl.mTrans.eulerAngles.y, 0.0f);
      this.turretControl = (TurretController) null;
      this.chassisControl = (ChassisController) null;
      if ((UnityEngine.Object) MiniMap.instance != (UnityEngine.Object) null)
        MiniMap.instance.msgMiniPdUpdate(this.roomTank.id, this.roomTank.turretEquipno);
      this.chmGetPaperdollHandle().padRefresh(new Callback(this.cbModelLoadFinished), false);
    }
  }

  /// <summary>
  /// Runs when the paperdoll refresh finishes; slot 2 holds the chassis model and slot 1 the turret
  /// model. If the tank died meanwhile or either model is missing, everything is unloaded again.
  /// </summary>
  private void cbModelLoadFinished()
  {
    if ((UnityEngine.Object) this == (UnityEngine.Object) null || this.isDead)
    {
      this.paperdollHandle.padUnloadAllModels((Callback) null, true, false);
    }
    else
    {
      GameObject model1 = this.chmGetPaperdollHandle().spdGetModel(2);
      GameObject model2 = this.chmGetPaperdollHandle().spdGetModel(1);
      if ((UnityEngine.Object) model2 == (UnityEngine.Object) null || (UnityEngine.Object) model1 == (UnityEngine.Object) null)
      {
        this.paperdollHandle.padUnloadAllModels((Callback) null, true, false);
      }
      else
      {
        Transform transform1 = model1.transform;
        Transform transform2 = model2.transform;
        // The chassis model needs a Rigidbody. It is made kinematic without gravity so that the
        // transform moves written by FixedUpdate decide where it goes.
        this.chassisRigidbody = model1.GetComponent<UnityEngine.Rigidbody>();
        this.chassisRigidbody.useGravity = false;
        this.chassisRigidbody.isKinematic = true;
        this.chassisRigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
        transform1.localPosition = Vector3.zero;
        transform1.localEulerAngles = Vector3.zero;
        transform1.SetParent(this.mTrans, false);
        this.turretControl = model2.GetComponentInChildren<TurretController>();
        this.chassisControl = model1.GetComponentInChildren<ChassisController>();
        Transform turretBasePoint = model1.GetComponent<ChassisController>().GetTurretBasePoint();
        // The turret is parented to the chassis turret base and scaled per turret type, so it
        // follows the chassis.
        transform2.SetParent(turretBasePoint, false);
        float scale = this.chassisControl.getTurretScale((TankType) this.turretControl.tankType);
        transform2.localScale = new Vector3(scale, scale, scale);
        this.tnkEquipPaperdollUpdate();
      }
    }
  }

  /// <summary>
  /// Returns null while a new paint is still loading, so the old texture is not reused.
  /// </summary>
  public Texture tnkGetPaintTex()
  {
    if (this.reloadPaint_)
      return (Texture) null;
    return this.paintTex_;
  }

  /// <summary>
  /// Finishes a model change. It sets up rendering and paint, points the turret, adds lock and
  /// preview points, builds fire data from the equip tables, starts engine sound and the portrait,
  /// and on reborn resets buffs and the nav obstacle. Buff particles are attached again after a
  /// chassis change.
  /// </summary>
  public virtual void tnkEquipPaperdollUpdate()
  {
    GameObject model1 = this.chmGetPaperdollHandle().spdGetModel(2);
    GameObject model2 = this.chmGetPaperdollHandle().spdGetModel(1);
    if ((UnityEngine.Object) this.chassisControl == (UnityEngine.Object) null || (UnityEngine.Object) model2 == (UnityEngine.Object) null || ((UnityEngine.Object) model2 == (UnityEngine.Object) null || (UnityEngine.Object) this.getTransform == (UnityEngine.Object) null))
      return;
    this.chassisControl.ownderId = this.entityId_;
    // Renderer layer differs between the local player's tank (9) and others (14).
    this.chassisControl.tankRender.OnRenderInit(model1, (long) this.entityId == (long) Player.instance.user.id ? 9 : 14);
    if (this.reloadPaint_)
    {
      if (!string.IsNullOrEmpty(this.coatingAsset))
        TankUtils.tkuGetObjectHolderRes<Texture>("paints", this.coatingAsset, (Callback<Texture>) (obj =>
        {
          if ((UnityEngine.Object) this == (UnityEngine.Object) null)
            return;
          this.paintTex_ = obj;
          this.reloadPaint_ = false;
          if (!((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null) || !((UnityEngine.Object) this.turretControl != (UnityEngine.Object) null))
            return;
          this.chmGetPaperdollHandle().paintTex = obj;
          this.chassisControl.tankRender.setPaint(obj);
        }), false);
    }
    else
      this.chassisControl.tankRender.setPaint(this.paintTex_);
    model2.SetActive(true);
    // On reborn the turret starts along the body's facing instead of the yaw saved before the
    // reload.
    if (this.curTankState == TankAvatar.TankState.TS_REBORN)
      this.lastTurretRotation_ = this.getTransform.rotation;
    this.turretControl.turretInit(this.lastTurretRotation_);
    RenderUtil component = this.chassisControl.ChassisModel.GetComponent<RenderUtil>();
    if ((UnityEngine.Object) component == (UnityEngine.Object) null)
      component = this.chassisControl.ChassisModel.AddComponent<RenderUtil>();
    component.curEntity = (Entity) this;
    if ((UnityEngine.Object) this.previewPoint == (UnityEngine.Object) null)
    {
      GameObject gameObject = new GameObject("Preview");
      this.previewPoint = gameObject.transform;
      this.previewPoint.SetParent(this.mTrans);
      this.previewPoint.localPosition = new Vector3(0.45f, 0.541f, 1.028f);
      this.previewPoint.localEulerAngles = new Vector3(12f, 213f, 0.0f);
    }
    bool flag = false;
    // A new lock target is built when none exists or the first one's transform has been destroyed,
    // for example with the old model.
    if (this.lockPoints.Count == 0)
      flag = true;
    if (!flag && this.lockPoints != null && (this.lockPoints.Count > 0 && (UnityEngine.Object) this.lockPoints[0].target == (UnityEngine.Object) null))
      flag = true;
    BoxCollider component1 = model1.GetComponentInChildren<BoxCollider>();
    if ((UnityEngine.Object) component1 != (UnityEngine.Object) null)
    {
      this.colliderHalfSize = component1.size * 0.05f;
      if (flag)
      {
        this.lockPoints.Clear();
        GameObject gameObject = new GameObject("LockTarget");
        Transform transform = gameObject.transform;
        transform.SetParent(this.mTrans, false);
        Vector3 center = component1.center;
        center.x = 0.0f;
        // Lock target sits on the tank's vertical axis at 0.08 of the collider centre's height.
        center.y *= 0.08f;
        center.z = 0.0f;
        transform.localPosition = center;
        LockData lockData = new LockData(this.entityId, transform, string.Empty);
        this.lockPoints.Add(lockData);
      }
      // The collider goes on the same layer number that non-local tanks render on.
      component1.gameObject.layer = 14;
    }
    if (this.roomTank != null)
    {
      this.turretControl.rotateSpeed = this.roomTank.turretrotation;
      this.fireHandle = this.turretControl.gameObject.GetComponent<FireControlEx>();
      if ((UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null)
      {
        EquipInfo equip = DataAccessor.instance.eqpGetData().eqpGetEquip(this.roomTank.turretEquipno);
        FireControlEx.FireBaseData fireBaseData = new FireControlEx.FireBaseData();
        // Equip tables are arrays indexed by turret level minus one, so level 1 reads element 0.
        fireBaseData.speed = HelperUtils.hlpObjectToFloat(equip.flyvelocity[this.roomTank.turretLv - 1]);
        fireBaseData.onceBullet = HelperUtils.hlpObjectToInt(equip.oncebullet[this.roomTank.turretLv - 1]);
        // 60 divided by the rate: a reloadclip of 30 gives a reloadTime of 2, and 0 gives 0.
        fireBaseData.reloadTime = (double) this.roomTank.reloadclip != 0.0 ? 60f / this.roomTank.reloadclip : 0.0f;
        fireBaseData.clipCount = HelperUtils.hlpObjectToInt(equip.clipCount[this.roomTank.turretLv - 1]);
        fireBaseData.bulletIntervalTime = 60f / this.roomTank.fireinterval;
        fireBaseData.fillTime = 60f / this.roomTank.fireinterval;
        fireBaseData.hit = this.roomTank.hit;
        // Ammo capacity is whichever is larger, the clip size or the initial bullet count.
        fireBaseData.maxBulletCount = Mathf.Max(fireBaseData.clipCount, HelperUtils.hlpObjectToInt(equip.initbullet[this.roomTank.turretLv - 1]));
        Logger.Log((object) (string.Concat(new object[10]
        {
          (object) "+++++++++ id = ",
          (object) this.roomTank.id,
          (object) " turretEquipno = ",
          (object) this.roomTank.turretEquipno,
          (object) " fire control -> fire speed = ",
          (object) fireBaseData.speed,
          (object) " reload time = ",
          (object) fireBaseData.reloadTime,
          (object) " fireinterval = ",
          (object) fireBaseData.bulletIntervalTime
        })), "white");
        fireBaseData.bulletMaxDistance = this.roomTank.firerange;
        // lockoptime is divided by 1000; a value of 1500 gives 1.5.
        fireBaseData.bulletAutoDestroyTime = this.roomTank.lockoptime / 1000f;
        fireBaseData.attackradius = HelperUtils.hlpObjectToFloat(equip.attackradius[this.roomTank.turretLv - 1]);
        fireBaseData.attackangle = HelperUtils.hlpObjectToFloat(equip.attackangle[this.roomTank.turretLv - 1]);
        fireBaseData.ownerEntityId = this.entityId;
        fireBaseData.equipno = this.roomTank.turretEquipno;
        fireBaseData.equiplv = this.roomTank.turretLv;
        fireBaseData.turretdrop = this.roomTank.turretdrop;
        // Temporary turret equips take their remaining bullets from the room data; other turrets
        // start with the table's initial bullet count.
        if (!string.IsNullOrEmpty(fireBaseData.equipno) && HelperUtils.hlpIsTempEquip(int.Parse(fireBaseData.equipno)))
          fireBaseData.leftBulletCount = this.roomTank.bullet;
        else
          fireBaseData.leftBulletCount = HelperUtils.hlpObjectToInt(equip.initbullet[this.roomTank.turretLv - 1]);
        this.fireHandle.Init(fireBaseData, true);
        this.fireHandle.setFireCallback(new Callback(this.fsFireReadyCallback));
      }
    }
    this.chassisControl.PlayEngineSound();
    Messenger.Broadcast<long, Transform>(GameEvents.EVT_UI_PORTRAIT_CREATE.ToString(), this.tnkGetUserId(), this.getTransform, false);
    if (this.curTankState == TankAvatar.TankState.TS_REBORN)
    {
      this.tnkResetBuffs(true);
      // Only the local player's own tank gets control enabled here.
      if ((long) this.roomTank.id == (long) Player.instance.user.id)
        this.tnkPhysicsState(true);
      // The obstacle is added once and only when chrGetType returns "tank", so subclasses that
      // report another type get none; onDead disables it.
      if ((UnityEngine.Object) this.navMeshObs == (UnityEngine.Object) null && this.chrGetType() == "tank")
      {
        this.navMeshObs = this.gameObject.AddComponent<NavMeshObstacle>();
        this.navMeshObs.center = new Vector3(0.0f, 0.25f, 0.0f);
        this.navMeshObs.size = new Vector3(0.4f, 0.5f, 0.8f);
      }
      if ((UnityEngine.Object) this.navMeshObs != (UnityEngine.Object) null)
        this.navMeshObs.enabled = true;
    }
    if (!this.isResetBuff)
      return;
    this.isResetBuff = false;
    // Keys are copied first because tankSetParticleToModel may change the collections being
    // enumerated.
    string[] array = new string[this.buffMaps.Count];
    this.buffMaps.Keys.CopyTo(array, 0);
    for (int index = 0; index < array.Length; ++index)
      this.tankSetParticleToModel(this.buffMaps[array[index]].buffid, this.buffMaps[array[index]].extraid, true);
  }

  public override Transform getTransform
  {
    get
    {
      return this.mTrans;
    }
  }

  /// <summary>
  /// Maps a hit point to a damage part index from 0 to partCount - 1. The axis it lies inside and
  /// nearest to sets a percentage of the half extent. With halfSize z = 2, x = 1 and a local hit z
  /// = 1, x = 1.5, only z is inside, giving 50%. With 4 parts (25% each), that is index 1. Hits
  /// outside both extents count as 100% and get the last index.
  /// </summary>
  public int getHarmIndex(Vector3 hitPosition)
  {
    Vector3 local = this.mTrans.InverseTransformPoint(hitPosition);
    int num1 = DataAccessor.instance.configGetData().dtcGetTankHitPartCount();
    float num2 = 100f;
    float num3 = Mathf.Abs(local.z);
    float num4 = Mathf.Abs(local.x);
    bool insideZ = (double) num3 < (double) this.colliderHalfSize.z;
    bool insideX = (double) num4 < (double) this.colliderHalfSize.x;
    if (insideZ && !insideX || insideZ && insideX && (double) num3 < (double) num4)
      num2 = num3 * 100f / this.colliderHalfSize.z;
    else if (insideX && !insideZ || insideZ && insideX && (double) num4 < (double) num3)
      num2 = num4 * 100f / this.colliderHalfSize.x;
    else
      num2 = 100f;
    int num8 = num1 - 1;
    float num9 = 100f / (float) num1;
    for (int index = 1; index <= num1; ++index)
    {
      if ((double) num2 <= (double) ((float) index * num9))
      {
        num8 = index - 1;
        break;
      }
    }
    return num8;
  }

  public Transform getTurretTransform()
  {
    GameObject model = this.chmGetPaperdollHandle().spdGetModel(1);
    if ((UnityEngine.Object) model != (UnityEngine.Object) null)
      return model.transform;
    return (Transform) null;
  }

  public override Vector3 get_direction()
  {
    if ((UnityEngine.Object) this.turretControl != (UnityEngine.Object) null)
      return this.turretControl.mTrans.forward;
    return Vector3.zero;
  }

  public Equip[] eqcGetCurTankEquips()
  {
    return (Equip[]) null;
  }

  /// <summary>
  /// Converts server move points into MovePointData. An unspecified field inherits the previous
  /// point's value, starting from curMovePoint_ and then the prior point in the list. For example,
  /// a point with only x = 3 after (0,0,0) becomes (3,0,0) with offset (3,0,0). Points are sorted
  /// by lastMoveTime, and the latest becomes curMovePoint_.
  /// </summary>
  public void addMovePoints(List<RoomTank.RoomMovePoint> points, bool clear = false)
  {
    // A null or empty list leaves the current target untouched, even when clear is requested.
    if (points == null || points.Count <= 0)
      return;
    if (clear)
      this.movePoints.Clear();
    MovePointData movePointData1 = this.curMovePoint_;
    List<MovePointData> movePointDataList = new List<MovePointData>();
    RoomTank.RoomMovePoint roomMovePoint = (RoomTank.RoomMovePoint) null;
    for (int index = 0; index < points.Count; ++index)
    {
      roomMovePoint = points[index];
      MovePointData movePointData2 = new MovePointData();
      movePointData2.lastMoveTime = roomMovePoint.lastMoveTime;
      movePointData2.pos = new Vector3();
      if (roomMovePoint.xSpecified)
        movePointData2.pos.x = roomMovePoint.x;
      else if (movePointData1 != null)
        movePointData2.pos.x = movePointData1.pos.x;
      if (roomMovePoint.ySpecified)
        movePointData2.pos.y = roomMovePoint.y;
      else if (movePointData1 != null)
        movePointData2.pos.y = movePointData1.pos.y;
      if (roomMovePoint.zSpecified)
        movePointData2.pos.z = roomMovePoint.z;
      else if (movePointData1 != null)
        movePointData2.pos.z = movePointData1.pos.z;
      if (roomMovePoint.chassisAngleSpecified)
        movePointData2.chassisAngle = roomMovePoint.chassisAngle;
      else if (movePointData1 != null)
        movePointData2.chassisAngle = movePointData1.chassisAngle;
      if (roomMovePoint.turretAngleSpecified)
        movePointData2.turretAngle = roomMovePoint.turretAngle;
      else if (movePointData1 != null)
        movePointData2.turretAngle = movePointData1.turretAngle;
      if (roomMovePoint.gunAngleSpecified)
        movePointData2.gunAngle = roomMovePoint.gunAngle;
      else if (movePointData1 != null)
        movePointData2.gunAngle = movePointData1.gunAngle;
      movePointData2.offset = movePointData1 == null ? Vector3.zero : movePointData2.pos - movePointData1.pos;
      // Angle differences are measured against the live turret and body when they exist, which
      // gives FixedUpdate the remaining turn. Without them, the difference from the previous point
      // is used, and it is 0 for a first point.
      if ((UnityEngine.Object) this.getTransform != (UnityEngine.Object) null && (UnityEngine.Object) this.turretControl != (UnityEngine.Object) null)
        movePointData2.turretAngleDiff = Quaternion.Angle(Quaternion.Euler(new Vector3(0.0f, movePointData2.turretAngle, 0.0f)), Quaternion.Euler(new Vector3(0.0f, this.turretControl.getTurretAngle(false, true), 0.0f)));
      else
        movePointData2.turretAngleDiff = movePointData1 == null ? 0.0f : movePointData2.turretAngle - movePointData1.turretAngle;
      if ((UnityEngine.Object) this.getTransform != (UnityEngine.Object) null)
        movePointData2.chassisAngleDiff = Quaternion.Angle(Quaternion.Euler(new Vector3(0.0f, movePointData2.chassisAngle, 0.0f)), Quaternion.Euler(new Vector3(0.0f, this.getTransform.eulerAngles.y, 0.0f)));
      else
        movePointData2.chassisAngleDiff = movePointData1 == null ? 0.0f : movePointData2.chassisAngle - movePointData1.chassisAngle;
      movePointData2.mTime = Time.realtimeSinceStartup;
      movePointData1 = movePointData2;
      movePointDataList.Add(movePointData2);
    }
    movePointDataList.Sort(new Comparison<MovePointData>(this.MovePointsComparison));
    this.movePoints.Clear();
    this.curMovePoint_ = movePointDataList[movePointDataList.Count - 1];
  }

  /// <summary>
  /// Places the tank exactly on curMovePoint_ and sets its yaw, keeping the current pitch and roll.
  /// The saved turret yaw is aligned with the body, and the turret is synced immediately to the gun
  /// angle. Subclasses hook tkResetPositionFinished.
  /// </summary>
  public virtual void tkpResetPosition()
  {
    if (!((UnityEngine.Object) this != (UnityEngine.Object) null) || this.curMovePoint_ == null)
      return;
    Vector3 position = this.getTransform.position;
    position.x = this.curMovePoint_.pos.x;
    position.y = this.curMovePoint_.pos.y;
    position.z = this.curMovePoint_.pos.z;
    this.getTransform.position = position;
    Vector3 eulerAngles = this.getTransform.eulerAngles;
    this.getTransform.eulerAngles = new Vector3(eulerAngles.x, this.curMovePoint_.chassisAngle, eulerAngles.z);
    this.lastTurretRotation_ = Quaternion.Euler(0.0f, this.curMovePoint_.chassisAngle, 0.0f);
    if ((UnityEngine.Object) this.turretControl != (UnityEngine.Object) null)
      this.turretControl.turretSync(0.0f, this.curMovePoint_.gunAngle, 0.0f, true);
    this.tkResetPositionFinished();
  }

  protected virtual void tkResetPositionFinished()
  {
  }

  /// <summary>
  /// Battle end unloads models and clears all buff state and move points; the listener passes the
  /// mvp id but it is not read.
  /// </summary>
  protected void msgBattleOver(long mvp)
  {
    this.paperdollHandle.padUnloadAllModels((Callback) null, false, false);
    this.tnkBuffClean(false);
    this.movePoints.Clear();
  }

  /// <summary>
  /// Orders by lastMoveTime, with nulls first. The difference is truncated to int, so times less
  /// than 1 apart compare equal and List.Sort, being unstable, may order them either way.
  /// </summary>
  private int MovePointsComparison(MovePointData point1, MovePointData point2)
  {
    if (point1 == null)
    {
      if (point2 == null)
        return 0;
      return -1;
    }
    if (point2 == null)
      return 1;
    return (int) ((double) point1.lastMoveTime - (double) point2.lastMoveTime);
  }

  /// <summary>
  /// Alternates a red tint and white every hitFlashIntervalTime until hitFlashHoldTime has passed
  /// since the latest hit. A new hit during a flash only moves hitFlashStartTime forward and exits,
  /// which extends the running flash. Clearing isHitFlashing ends the loop early.
  /// </summary>
  protected IEnumerator tnkHitFlash()
  {
        TankAvatar tankAvatar = this;
        tankAvatar.hitFlashStartTime = Time.time;
        if (!tankAvatar.isHitFlashing)
        {
            tankAvatar.isHitFlashing = true;

            if ((UnityEngine.Object)tankAvatar.chassisControl != (UnityEngine.Object)null)
            {
                while ((UnityEngine.Object)tankAvatar.chassisControl != (UnityEngine.Object)null && tankAvatar.isHitFlashing && (double)Time.time <= (double)tankAvatar.hitFlashStartTime + (double)tankAvatar.hitFlashHoldTime)
                {
                    if ((UnityEngine.Object)tankAvatar.chassisControl != (UnityEngine.Object)null && tankAvatar.isHitFlashing)
                        tankAvatar.chassisControl.tankRender.setColor(new Color(1f, 0.5f, 0.5f));
                    yield return (object)new WaitForSeconds(tankAvatar.hitFlashIntervalTime);
                    if ((UnityEngine.Object)tankAvatar.chassisControl != (UnityEngine.Object)null && tankAvatar.isHitFlashing)
                        tankAvatar.chassisControl.tankRender.setColor(Color.white);
                    yield return (object)new WaitForSeconds(tankAvatar.hitFlashIntervalTime);
                }
                // Restores the normal colour in case the loop ended on a red frame.
                if ((UnityEngine.Object)tankAvatar.chassisControl != (UnityEngine.Object)null && null != tankAvatar.chassisControl.tankRender)
                    tankAvatar.chassisControl.tankRender.setColor(Color.white);
            }
            tankAvatar.isHitFlashing = false;
        }
  }

  /// <summary>
  /// Drops the bullet id from the pending list. Hits are ignored when the id is unknown, the tank
  /// is dead or the room is over.
  /// </summary>
  protected void msgBulletHit(string bulletId)
  {
    if (!this.waitBulletHit_.Contains(bulletId) || this.isDead || Player.instance.roomHandle.roomState == RoomCaster.RoomState.OVER)
      return;
    this.waitBulletHit_.Remove(bulletId);
  }

  /// <summary>
  /// Switching to hidden loads the hide material asynchronously, re-renders the chassis and hooks
  /// hideCallback so objects from the fire handle are hidden too. It also stops firing and removes
  /// buff particles while keeping the buff records. Unhiding restores rendering and removes the
  /// hook. The notice is broadcast even when the tank is dead.
  /// </summary>
  public virtual void onHide(bool _hide)
  {
    if (_hide == this.isHide)
      return;
    this.isHide = _hide;
    if (!this.isDead)
    {
      if (this.isHide)
      {
        AssetBundleManager.LoadAsset<Material>("tankhidematerial", "tankhidematerial", (Callback<string, Material>) ((assetName, tankhideMaterial) =>
        {
          // The material can arrive after the tank or its controllers were replaced or destroyed.
          if ((UnityEngine.Object) this == (UnityEngine.Object) null || (UnityEngine.Object) this.chassisControl == (UnityEngine.Object) null || (UnityEngine.Object) this.fireHandle == (UnityEngine.Object) null)
            return;
          this.chassisControl.tankRender.OnRenderHide(this.chassisControl.gameObject, tankhideMaterial, false, this.isEnemy((Avatar) Player.instance.avatar));
          this.fireHandle.hideCallback = (Callback<GameObject>) (hideObj =>
          {
            if ((UnityEngine.Object) this == (UnityEngine.Object) null || (UnityEngine.Object) this.chassisControl == (UnityEngine.Object) null)
              return;
            try
            {
              this.chassisControl.tankRender.OnRenderHide(hideObj, (Material) null, true, this.isEnemy((Avatar) Player.instance.avatar));
            }
            catch (Exception ex)
            {
              UnityEngine.Debug.LogError((object) ex.ToString());
            }
          });
          this.fireHandle.fireStopRequest();
          this.tnkBuffClean(true);
        }));
      }
      else if ((UnityEngine.Object) this != (UnityEngine.Object) null && (UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null && (UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null)
      {
        try
        {
          this.chassisControl.tankRender.OnRenderEnable(this.isEnemy((Avatar) Player.instance.avatar));
        }
        catch (Exception ex)
        {
          UnityEngine.Debug.LogError((object) ex.ToString());
        }
        this.fireHandle.hideCallback = (Callback<GameObject>) null;
      }
    }
    Messenger.Broadcast<long, bool>(GameEvents.EVT_ROOM_AVATAR_HIDE_NOTICE.ToString(), this.entityId_, _hide, true);
  }

  /// <summary>
  /// Invoked by the fire handle. Firing reveals a hidden tank, and the recoil animation is skipped
  /// while a hit flash runs.
  /// </summary>
  protected virtual void fsFireReadyCallback()
  {
    if (this.isHide)
      this.onHide(false);
    if (this.isHitFlashing || !((UnityEngine.Object) this.turretControl != (UnityEngine.Object) null) || !((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null))
      return;
    if (this.turretControl.isLightWeapon)
      this.chassisControl.PlayFireLightWeaponAnimation();
    else
      this.chassisControl.PlayFireHeavyWeaponAnimation();
  }

  /// <summary>
  /// bullets must be a List&lt;RoomBullet&gt;. Batches whose first bullet uses a different equip
  /// number than the current fire data are ignored, for example bullets fired before a turret
  /// change.
  /// </summary>
  public void iFireTarget(object bullets, string spellId, bool isPlayerFire)
  {
    List<RoomBullet> roomBulletList = (List<RoomBullet>) bullets;
    if (!((UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null) || roomBulletList.Count <= 0 || roomBulletList[0].equipno != this.fireHandle.m_fireData.equipno)
      return;
    if (!this.isHitFlashing && (UnityEngine.Object) this.turretControl != (UnityEngine.Object) null && (UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null)
    {
      if (this.turretControl.isLightWeapon)
        this.chassisControl.PlayFireLightWeaponAnimation();
      else
        this.chassisControl.PlayFireHeavyWeaponAnimation();
    }
    this.fireHandle.fire(roomBulletList, isPlayerFire);
  }

  /// <summary>
  /// Replaces the room record without reloading models or buffs.
  /// </summary>
  public void onUpdateTank(RoomTank rmTank)
  {
    this.roomTank = rmTank;
  }

  /// <summary>
  /// Full setup from a RoomTank. Buffs are cleared, the dead state and team come from room data,
  /// equip numbers are chosen, and the tank moves onto its newest point. The reload is forced with
  /// isReborn set. On a first init every equip number is used; later, an empty one keeps the
  /// current model.
  /// </summary>
  public override void onInit<T>(T initData)
  {
    this.tnkBuffClean(false);
    RoomTank roomTank = (object) initData as RoomTank;
    this.isDead = roomTank.curHealthpoint == 0;
    if (roomTank.curHealthpoint == 0)
      this.curTankState = TankAvatar.TankState.TS_DEAD;
    else
      this.curTankState = TankAvatar.TankState.TS_REBORN;
    this.entityId_ = roomTank.id;
    RoomUser user = (RoomUser) null;
    if (Player.instance.roomHandle.users.TryGetValue((long) this.entityId_, out user))
      this.teamId_ = user.teamid;
    Logger.Log((object) string.Concat(new object[6]
    {
      (object) "onInit +++++++++",
      (object) roomTank.id,
      (object) "buff cout = ",
      (object) roomTank.buffs.Count,
      (object) " view = ",
      (object) roomTank.view.ToString()
    }), "white");
    Logger.LogFormat("rmTank.curHealthpoint = {0}", (object) roomTank.curHealthpoint, "white");
    string chassisEquipno = string.Empty;
    string turretEquipno = string.Empty;
    string paintEquipno = string.Empty;
    if (this.roomTank == null || !string.IsNullOrEmpty(roomTank.chassisEquipno))
      chassisEquipno = roomTank.chassisEquipno;
    if (this.roomTank == null || !string.IsNullOrEmpty(roomTank.turretEquipno))
      turretEquipno = roomTank.turretEquipno;
    if (this.roomTank == null || !string.IsNullOrEmpty(roomTank.paintEquipno))
      paintEquipno = roomTank.paintEquipno;
    this.roomTank = roomTank;
    // The first move point's gun angle is zeroed before use, so tkpResetPosition syncs the gun to
    // 0.
    if (roomTank.movePoint.Count > 0)
      roomTank.movePoint[0].gunAngle = 0.0f;
    this.addMovePoints(roomTank.movePoint, true);
    this.tkpResetPosition();
    this.tnkUpdateTankPD(chassisEquipno, turretEquipno, paintEquipno, true, true, false, true);
  }

  /// <summary>
  /// Rebuilds buffs from the room data. It is skipped when focus is false and buffs already exist.
  /// Each buff is broadcast as an add event, which this tank's own tnkAddBuff also receives and
  /// uses to attach particles.
  /// </summary>
  public void tnkResetBuffs(bool focus)
  {
    if (!focus && this.buffMaps.Count > 0)
      return;
    this.tnkBuffClean(false);
    for (int index = 0; index < this.roomTank.buffs.Count; ++index)
    {
      BuffData buff = new BuffData((long) this.entityId_, this.roomTank.buffs[index].buffid, (long) this.roomTank.buffs[index].endtime, 0L, (string) null, (string) null);
      this.buffMaps[this.roomTank.buffs[index].buffid] = buff;
      Messenger.Broadcast<BuffData, bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(), buff, false, false);
    }
  }

  public BuffData[] tnkGetBuffDatas()
  {
    BuffData[] array = new BuffData[this.buffMaps.Count];
    this.buffMaps.Values.CopyTo(array, 0);
    return array;
  }

  /// <summary>
  /// Returns the buff ids in dictionary enumeration order.
  /// </summary>
  public string[] tnkGetBuffs()
  {
    string[] strArray = new string[this.buffMaps.Count];
    if (this.buffMaps != null)
    {
      int num = 0;
      foreach (KeyValuePair<string, BuffData> buffMap in this.buffMaps)
        strArray[num++] = buffMap.Value.buffid;
    }
    return strArray;
  }

  /// <summary>
  /// Holds back a turret change while the new equip number is below 2500, the current one is 2500
  /// or above, and that weapon still has bullets or a shot that is not yet ready. Without a fire
  /// handle nothing is held back. int.Parse throws on a non-numeric equip number.
  /// </summary>
  private bool tnkCanCachePd(string turretEquipno)
  {
    bool flag = false;
    if ((UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null)
    {
      flag = int.Parse(turretEquipno) < 2500;
      flag &= int.Parse(this.fireHandle.m_fireData.equipno) >= 2500 && (this.fireHandle.m_fireData.leftBulletCount > 0 || this.fireHandle.getLastShootReady() > Time.time);
    }
    return flag;
  }

  /// <summary>
  /// Applies a held-back turret, with isResetCache set so it is not held back again. The cache is
  /// cleared first, and nothing happens when the tank is dead or no turret is cached.
  /// </summary>
  public void resetCachePd(string requestEquipno)
  {
    if (string.IsNullOrEmpty(this.cacheTurretEquipno) || this.isDead)
      return;
    string cacheTurretEquipno = this.cacheTurretEquipno;
    this.cacheTurretEquipno = string.Empty;
    this.tnkUpdateTankPD(string.Empty, cacheTurretEquipno, string.Empty, false, true, true, false);
  }

  /// <summary>
  /// Requests model changes. It returns true when a reload was started. A dead tank unloads
  /// everything and returns false. A turret that tnkCanCachePd holds back also returns false. The
  /// turret result replaces the chassis result in flag, and a changed paint forces a reload.
  /// </summary>
  public bool tnkUpdateTankPD(string chassisEquipno, string turretEquipno, string paintEquipno, bool chassisFocus = false, bool turretFocus = false, bool isResetCache = false, bool isReborn = false)
  {
    if (this.isDead)
    {
      this.chmGetPaperdollHandle().padUnloadAllModels((Callback) null, true, false);
      return false;
    }
    if (!string.IsNullOrEmpty(turretEquipno))
    {
      if (this.tnkCanCachePd(turretEquipno) && !isResetCache)
      {
        this.cacheTurretEquipno = turretEquipno;
        return false;
      }
      this.cacheTurretEquipno = string.Empty;
    }
    DataEquip dataEquip = DataAccessor.instance.eqpGetData();
    bool flag = false;
    if (!string.IsNullOrEmpty(chassisEquipno))
    {
      string assets = DataAccessor.instance.eqpGetData().eqpGetEquip(chassisEquipno).assets;
      // The chassis model is set only when its asset path differs, and only then are buff
      // particles marked to be attached again.
      if (this.paperdollHandle.spdGetModelPath(2) != assets)
      {
        this.isResetBuff = true;
        PaperdollSpace.PaperdollCaster chassisCaster = this.chmGetPaperdollHandle();
        flag = chassisCaster.padSetModel(2, dataEquip.eqpGetEquip(chassisEquipno).assets, false, (Callback) null, chassisFocus);
      }
    }
    if (!string.IsNullOrEmpty(turretEquipno))
    {
      PaperdollSpace.PaperdollCaster turretCaster = this.chmGetPaperdollHandle();
      flag = turretCaster.padSetModel(1, dataEquip.eqpGetEquip(turretEquipno).assets, false, (Callback) null, turretFocus);
    }
    if (!string.IsNullOrEmpty(paintEquipno))
    {
      string assets = dataEquip.eqpGetEquip(paintEquipno).assets;
      if (this.coatingAsset != assets)
      {
        this.reloadPaint_ = true;
        this.coatingAsset = assets;
        flag = true;
      }
    }
    if (flag)
    {
      // Outside reborn, the current aim yaw is kept, so the new turret keeps facing where the
      // player aimed.
      if (!isReborn && (UnityEngine.Object) this.turretControl != (UnityEngine.Object) null)
      {
        this.lastTurretRotation_ = Quaternion.LookRotation(this.turretControl.turretGetFireForward());
        this.lastTurretRotation_.eulerAngles = new Vector3(0.0f, this.lastTurretRotation_.eulerAngles.y, 0.0f);
      }
      this.chrUpdatePaperdoll();
    }
    return flag;
  }

  /// <summary>
  /// Removes all buff particles and attaches them again from the recorded buffs.
  /// </summary>
  public void tankResetBuffParticle()
  {
    this.tnkBuffClean(true);
    BuffData[] array = new BuffData[this.buffMaps.Count];
    this.buffMaps.Values.CopyTo(array, 0);
    for (int index = 0; index < array.Length; ++index)
      this.tankSetParticleToModel(array[index].buffid, array[index].extraid, true);
  }

  /// <summary>
  /// Pops every tracked particle. With isOnlyParticle false, the buff records are dropped as well.
  /// </summary>
  public void tnkBuffClean(bool isOnlyParticle)
  {
    if (!isOnlyParticle)
      this.buffMaps.Clear();
    foreach (KeyValuePair<string, List<uint>> buffParticle in this.buffParticles)
    {
      for (int index = 0; index < buffParticle.Value.Count; ++index)
        ParticleManager.ptmPop(buffParticle.Value[index]);
    }
    this.buffParticles.Clear();
  }

  /// <summary>
  /// Level-up particles play only for this tank while it is alive and has a chassis.
  /// </summary>
  protected void msgTankLevelup(long tankId, int lv)
  {
    if ((long) this.tnkGetUserId() != tankId || this.isDead)
      return;
    if ((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null)
      this.chassisControl.ShowLvupParticle(true);
  }

  /// <summary>
  /// Death resets the held-back turret, detaches any attached model and disables the nav obstacle;
  /// models are unloaded by the callers.
  /// </summary>
  protected override void onDead()
  {
    this.curTankState = TankAvatar.TankState.TS_DEAD;
    this.isDead = true;
    this.cacheTurretEquipno = string.Empty;
    this.dettachModel();
    if ((UnityEngine.Object) this.navMeshObs != (UnityEngine.Object) null)
      this.navMeshObs.enabled = false;
  }

  /// <summary>
  /// Sends a kill message for this tank through the normal kill handler.
  /// </summary>
  public void testDead()
  {
    RMKillMsg rmKillMsg = new RMKillMsg();
    rmKillMsg.killedId = this.tnkGetUserId();
    this.msgBattleKill(rmKillMsg);
  }

  /// <summary>
  /// Handles this tank's death. The position is saved before models are unloaded, so the destroy
  /// sound and particle play at the spot where the tank was. Buff records are kept and only their
  /// particles are removed.
  /// </summary>
  protected virtual void msgBattleKill(RMKillMsg killMsg)
  {
    if ((long) killMsg.killedId != (long) this.tnkGetUserId())
      return;
    this.onDead();
    this.isHitFlashing = false;
    this.tnkBuffClean(true);
    if ((UnityEngine.Object) this.getTransform == (UnityEngine.Object) null)
      return;
    this.lastPosition = this.getTransform.position;
    TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_battle", "room_tank_destroy", (Callback<UnityEngine.Object>) (obj =>
    {
      AudioClip ac = obj as AudioClip;
      Messenger.Broadcast<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(), "room_tank_destroy", this.lastPosition, ac, (Transform) null, (Callback<SceneAudioCache>) (audioCache =>
      {
        // The audio object is released after the clip's length, so the sound plays to its end.
        audioCache.delayDestroyManual.ddmStart(ac.length, 0U);
        audioCache.audioVol.reset(1f, false);
        audioCache.audioSrc.Play();
      }), false);
    }), false);
    ParticleManager.ptmAttach("tank_destroy", this.lastPosition, Vector3.zero, 0.0f, (Transform) null, false);
    this.paperdollHandle.padUnloadAllModels((Callback) null, false, false);
  }

  /// <summary>
  /// Attaches or removes the visual for one buff; extraid, when given, selects the effect and asset
  /// instead of buffId. For a hidden enemy tank only STEALTH is processed. The speed-line event for
  /// the local player's ADD_SPD buff is sent only when no earlier return was taken.
  /// </summary>
  public void tankSetParticleToModel(string buffId, string extraid, bool isAttach)
  {
    if (this.isDead || (UnityEngine.Object) Player.instance.avatar == (UnityEngine.Object) null || (UnityEngine.Object) this.getTransform == (UnityEngine.Object) null)
      return;
    string str1 = string.IsNullOrEmpty(extraid) ? buffId : extraid;
    string str2 = DataAccessor.instance.bufGetData().buffGetEffect(str1);
    if (this.isHide && this.isEnemy((Avatar) Player.instance.avatar) && str2 != "STEALTH")
      return;
    if (isAttach)
    {
      switch (str2)
      {
        case "STEALTH":
          this.onHide(true);
          break;
        default:
          // A configured duration of 1 gives 0.001f after division, which is treated as 0, the
          // same as no duration.
          float duration = DataAccessor.instance.bufGetData().buffGetDuration(buffId) / 1000f;
          if ((double) duration == 0.00100000004749745)
            duration = 0.0f;
          // A buff that already has recorded particles keeps them when it has a duration. With a
          // zero duration, the old entry is removed without popping and new particles are
          // attached.
          if (this.buffParticles.ContainsKey(buffId))
          {
            if ((double) duration != 0.0)
              return;
            this.buffParticles.Remove(buffId);
          }
          string bufBallte = DataAccessor.instance.bufGetData().buffGetAsset(str1);
          string buffAttachPoint = DataAccessor.instance.bufGetData().buffGetAttachPoint(str1);
          Transform[] parent = (Transform[]) null;
          if ((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null)
          {
            switch (buffAttachPoint)
            {
              case "turret_base":
                parent = new Transform[1]
                {
                  this.chassisControl.TurretBasePoint
                };
                break;
              case "chassis_base":
                parent = new Transform[1]
                {
                  this.getTransform
                };
                break;
              // One particle is attached per fire point; with no fire points nothing is attached.
              case "turret_fire":
                if ((UnityEngine.Object) this.fireHandle != (UnityEngine.Object) null && this.fireHandle.firePoints.Length > 0)
                {
                  parent = new Transform[this.fireHandle.firePoints.Length];
                  for (int index = 0; index < this.fireHandle.firePoints.Length; ++index)
                    parent[index] = this.fireHandle.firePoints[index];
                  break;
                }
                break;
            }
          }
          if (parent != null)
          {
            List<uint> buffParticles = new List<uint>();
            for (int index = 0; index < parent.Length; ++index)
              buffParticles.Add(ParticleManager.ptmAttach(bufBallte, Vector3.zero, Vector3.zero, duration, parent[index], true));
            // Only particles with a duration are recorded, so zero-duration particles are never
            // popped through this map.
            if ((double) duration != 0.0)
              this.buffParticles.Add(buffId, buffParticles);
            break;
          }
          break;
      }
    }
    else
    {
      switch (str2)
      {
        case "STEALTH":
          this.onHide(false);
          break;
        default:
          float duration = DataAccessor.instance.bufGetData().buffGetDuration(buffId) / 1000f;
          if ((double) duration == 0.00100000004749745)
            duration = 0.0f;
          // Removal pops only recorded particles, so zero-duration buffs have nothing to undo.
          if ((double) duration != 0.0)
          {
            if (!this.buffParticles.ContainsKey(buffId))
              return;
            List<uint> buffParticle = this.buffParticles[buffId];
            for (int index = 0; index < buffParticle.Count; ++index)
              ParticleManager.ptmPop(buffParticle[index]);
            this.buffParticles.Remove(buffId);
            break;
          }
          break;
      }
    }
    if ((long) Player.instance.user.id != (long) this.entityId || !(str2 == "ADD_SPD"))
      return;
    Messenger.Broadcast<bool>(GameEvents.EVT_PLAYER_EFFECT_SPEED_LINE.ToString(), isAttach, false);
  }

  /// <summary>
  /// Particles are attached before the buff is recorded; a repeated id replaces the stored
  /// BuffData.
  /// </summary>
  public void tnkAddBuff(BuffData buff, bool showMsg)
  {
    if ((long) buff.tankid != (long) this.tnkGetUserId())
      return;
    this.tankSetParticleToModel(buff.buffid, buff.extraid, true);
    this.buffMaps[buff.buffid] = buff;
  }

  /// <summary>
  /// Uses the stored extraid when the buff is known. Otherwise it removes by buff id alone, which
  /// still undoes stealth or speed effects for unrecorded buffs.
  /// </summary>
  public void tnkRemoveBuff(long tankid, string buffid)
  {
    if (tankid != (long) this.tnkGetUserId())
      return;
    BuffData buffData = (BuffData) null;
    if (this.buffMaps.TryGetValue(buffid, out buffData))
    {
      this.tankSetParticleToModel(buffid, buffData.extraid, false);
      this.buffMaps.Remove(buffid);
    }
    else
      this.tankSetParticleToModel(buffid, (string) null, false);
  }

  /// <summary>
  /// Plays a one-shot particle that is not tracked. Only turret_base and chassis_base attach points
  /// are supported here, and hidden enemy tanks show nothing.
  /// </summary>
  public void tnkTriggerBuff(long tankid, string buffid)
  {
    if (tankid != (long) this.tnkGetUserId() || this.isHide && this.isEnemy((Avatar) Player.instance.avatar))
      return;
    string bufBallte = DataAccessor.instance.bufGetData().buffGetAsset(buffid);
    string buffAttachPoint = DataAccessor.instance.bufGetData().buffGetAttachPoint(buffid);
    Transform parent = (Transform) null;
    if ((UnityEngine.Object) this.chassisControl != (UnityEngine.Object) null)
    {
      switch (buffAttachPoint)
      {
        case "turret_base":
          parent = this.chassisControl.TurretBasePoint;
          break;
        case "chassis_base":
          parent = this.getTransform;
          break;
      }
    }
    float duration = DataAccessor.instance.bufGetData().buffGetDuration(buffid) / 1000f;
    if (!((UnityEngine.Object) parent != (UnityEngine.Object) null))
      return;
    ParticleManager.ptmAttach(bufBallte, Vector3.zero, Vector3.zero, duration, parent, true);
  }

  /// <summary>
  /// Returns 0 until room data has arrived, so event filters compare against 0 before init.
  /// </summary>
  public long tnkGetUserId()
  {
    if (this.roomTank != null)
      return (long) this.roomTank.id;
    return 0;
  }

  public enum TankState
  {
    TS_BATTLE,
    TS_DEAD,
    TS_REBORN,
  }
}
