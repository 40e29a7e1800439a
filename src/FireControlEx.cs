/*
 * Drives one weapon mount. Each FixedUpdate runs one of three firing modes and ticks a lock caster
 * every third frame. fireRequest and fireStopRequest only set or clear m_autoFire; the mode update
 * then calls fire(). fire() builds RoomBullet records with an id, a direction and a target, sends
 * them to the room handle, and starts the _fire coroutine. That coroutine configures the bullet
 * objects already spawned at the fire points and launches them. Ammunition lives in
 * m_fireData.leftBulletCount and curReadyBulletCount, while waitLoadBulletTime and
 * m_nextLimitFireTime decide when _loadBullet refills the fire points. Nothing in FixedUpdate runs
 * until Init has been called.
 */
using com.yd.server.app.crazytank.protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The TurretController looked up in Awake may be absent; turret-direction code here mostly falls
/// back to this object's own transform when it is.
/// </summary>
public class FireControlEx : MonoBehaviour
{
    /// <summary>
    /// Chooses which update method FixedUpdate runs and how fire and stop requests behave: SIMPLE
    /// shoots while the request is held, FILL shoots from a regenerating power pool, and PREPARE
    /// charges first and releases later.
    /// </summary>
    public enum FireControlType
    {
        FCT_SIMPLE,
        FCT_FILL,
        FCT_PREPARE,
    }
    public enum FireParticleType
    {
        HOLD_EMISSION,
        HOLD_ACTIVE,
        WORLD_ACTIVE,
    }
    /// <summary>
    /// Weapon stats copied in by Init. The time fields are seconds added to Time.time, and this
    /// copy's leftBulletCount is changed in place as bullets are fired or regenerate.
    /// </summary>
    [Serializable]
    public struct FireBaseData
    {
        public float speed;
        public int onceBullet;
        public int leftBulletCount;
        public int clipCount;
        /// <summary>
        /// Spread scale: each bullet direction is rotated by up to this many degrees around X and
        /// Y, using a random point inside the unit circle.
        /// </summary>
        public float hit;
        /// <summary>
        /// Upper bound for leftBulletCount in fill mode, and the divisor for
        /// getCurLeftBulletPercent.
        /// </summary>
        public int maxBulletCount;
        public float reloadTime;
        /// <summary>
        /// In fill mode, the power one bullet is worth; the pool holds at most maxBulletCount *
        /// fillTime.
        /// </summary>
        public float fillTime;
        public float bulletIntervalTime;
        public float bulletMaxDistance;
        public float attackradius;
        public float attackangle;
        public float bulletAutoDestroyTime;
        public long ownerEntityId;
        public string equipno;
        public int equiplv;
        /// <summary>
        /// Only checked for zero, as one condition for the wait-weapon-cd broadcast in _fire().
        /// </summary>
        public float turretdrop;
    }
    /// <summary>
    /// A struct, so activeHoldParticle writes enable through the array element. That flag records
    /// the current on/off state, so repeated calls with the same state do nothing.
    /// </summary>
    [Serializable]
    public struct LocalFireParticleData
    {
        public GameObject ps;
        public bool isPrefab;
        public AudioSource audioSrc;
        public bool isLoop;
        public bool enable;
    }
    /// <summary>
    /// time is how long _fire waits after the shoot-ready animation before the volley starts.
    /// </summary>
    [Serializable]
    public struct AnimationData
    {
        public string name;
        public LocalFireParticleData[] psDatas;
        public float time;
        public AudioSource audioSrc;
    }
    /// <summary>
    /// Starting value of waitLoadBulletTime; getReloeadProgress treats it as "no timer ever
    /// started" and reports 1.
    /// </summary>
    private const float INVALID_LOAD_TIME = -1;

    public FireControlType fireControlType;
    //发生前需要检测子弹是否准备好
    public bool checkLoadBulletBeforeFire;
    //子弹预制
    public GameObject bulletPrefab;
    //炮口开火动画
    public Animator animator;
    //炮口开火特效
    public LocalFireParticleData[] fireParticles;
    //预载状态特效
    public LocalFireParticleData[] prepareParticles;
    //开火标记0特效
    public RunTimeParticleData[] prt_startIds;
    //检测剩余子弹
    public bool checkLeftBullet;
    ////锁定模式下的发射方式, 追踪or弹道
    public bool isGuidance;
    //子弹是否指向目标离开白点位置
    public bool isTargetPosRange;
    //准备时间配置key
    public string prepareConfigKey;
    //预备开火动画
    public AnimationData ani_shootReady;
    //射击动画
    public AnimationData[] ani_shootStart;
    public bool allowAutoFire = true;
    public Transform[] firePoints;
    /// <summary>
    /// Read by index for each loaded bullet that has a BulletProjectile, so it needs one entry per
    /// fire point.
    /// </summary>
    public float[] bulletFlyradianY;
    public float lockAngle = 4;
    public float lockOffset = -0.5f;

    /// <summary>
    /// Set by fireRequest. Cleared by fireStopRequest, reload, autofill exhaustion, or when the
    /// mode update finds no ammunition left.
    /// </summary>
    public bool m_autoFire;
    public bool autoFillBullet;
    //缓存一定数量的子弹
    public List<GameObject> loadedBullets = new List<GameObject>();
    /// <summary>
    /// Bullets currently spawned at fire points. _loadBullet adds one per fire point, and only when
    /// this is 0; each launched bullet subtracts one.
    /// </summary>
    public int curReadyBulletCount;
    //每次发射在哪个炮口发射
    public int curFirePointIdx;
    //火箭发射间隙
    public float bulletDelayTime = 0f;
    public float bulletDelayFireCount = 1;

    /// <summary>
    /// Fallback targets used when the server target entity is not found and there are no more of
    /// them than ready bullets.
    /// </summary>
    public Transform[] targetTest;

    public AudioClip reloadAudioClip;

    public FireBaseData m_fireData;
    /// <summary>
    /// Called with each bullet object right after _loadBullet spawns it.
    /// </summary>
    public Callback<GameObject> hideCallback;
    public bool canFireControl = true;
    /// <summary>
    /// When non-zero, replaces onceBullet as the number of targets the lock caster tracks.
    /// </summary>
    public int maxLockCount;
    
    List<GameObject> fireParticleHolds = new List<GameObject>();
    private bool m_isInit = false;
    private float m_lastFireTime = 0;
    /// <summary>
    /// Earliest Time.time at which _fire() will shoot again; 0 means no limit has been set yet.
    /// </summary>
    private float m_nextLimitFireTime = 0;
    private float waitFillBulletTime = 0;
    /// <summary>
    /// 0 means no load is pending, a positive value is the time the mode update will call
    /// _loadBullet, and -1 means no load has happened since creation.
    /// </summary>
    public float waitLoadBulletTime = INVALID_LOAD_TIME; //下次可装弹时间
    /// <summary>
    /// Measured in seconds of fill, from 0 up to maxBulletCount * fillTime. It rises by deltaTime
    /// while idle and drains while firing.
    /// </summary>
    private float fillFirePower = 0;    //填充火力
    /// <summary>
    /// Time.time when charging began, or 0 when not charging. Several methods use the 0 test to
    /// know whether a charge is in progress.
    /// </summary>
    private float prepareFireTime = 0;
    /// <summary>
    /// Per-step offsets in milliseconds, scaled by 0.001 in getPrepareStep. Null when
    /// prepareConfigKey is empty.
    /// </summary>
    private float[] prepareStepTimes = null;
    
    public LockCaster lockHandle;
    private TurretController m_TurretControl;
    Callback m_fireCallback;
    Callback m_reloadCallback;
    private Vector3 testTargetPos = Vector3.zero;
    private Transform mTrans;
    public bool testRay;
    private Avatar owner;
    public float hitRadius;
    private  List<LockData> tmpLockDatas;
    private bool isShowHoldParticle;
    /// <summary>
    /// Keyed by target entity id, so bullets aimed at the same target reuse and overwrite one
    /// BulletTargetInfo object.
    /// </summary>
    private Dictionary<long, BulletTargetInfo> bulletTargetInfos = new Dictionary<long, BulletTargetInfo>();

    private Dictionary<string, GameObject> particlePrefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// Static, so the counter is shared by every instance and each RoomBullet id gets a distinct
    /// middle number within the running process.
    /// </summary>
    public static int bulletTickId = 0;

    public float getFireMaxDistance()
    {
        return m_fireData.bulletMaxDistance;
    }

    /// <summary>
    /// Caches the transform and turret, and starts the asynchronous particle prefab load before the
    /// first shot.
    /// </summary>
    private void Awake()
    {
        mTrans = transform;
        m_TurretControl = GetComponent<TurretController>();
        initParticle();
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Expects prepareStepTimes to be set. step ends as one past the last threshold already passed,
    /// and duration ends as the time past the last threshold. It returns true while charging
    /// continues, and in that case lowers step by one, not below 0. Example: thresholds 500 and
    /// 1000 ms, charge started at t=10. At t=10.7, step=1, so it returns true with step 0. At
    /// t=11.6, step=2 and duration is 0.6, which exceeds 0.5, so it returns false with step 2.
    /// </summary>
    bool getPrepareStep(out int step)
    {
        step = 0;
        var duration = 0f;
        for (var i = 0; i < prepareStepTimes.Length; i++)
        {
            duration = Time.time - (prepareStepTimes[i] * 0.001f + prepareFireTime);
            if (duration > 0)
            {
                step = i + 1;
            }
        }
        var isEndPrapare = !(step >= prepareStepTimes.Length && duration > 0.5f);
        if (isEndPrapare)
        {
            step = Mathf.Max(0, step - 1);
        }
        return isEndPrapare;
    }

    void FixedUpdate()
    {
        if (!m_isInit)
        {
            return;
        }
        switch (fireControlType)
        {
            case FireControlType.FCT_SIMPLE:
                simpleUpdate();
                break;
            case FireControlType.FCT_PREPARE:
                prepareUpdate();
                break;
            case FireControlType.FCT_FILL:
                fillUpdate();
                break;
        }
        // Lock targets are refreshed every third physics step rather than on every tick.
        if (Time.frameCount % 3 == 0)
        {
            fireLockUpdate();
        }
        if (testRay)
        {
            RaycastHit hit;
            // -5 equals ~4, so this debug ray skips layer 2; the hit point is only stored for
            // inspection.
            if (Physics.Raycast(firePoints[0].position, m_TurretControl.turretGetFireForward(), out hit, m_fireData.bulletMaxDistance, -5))
            {
                Vector3 targetPos = hit.point;
                testTargetPos = targetPos;
            }
        }
    }

    /// <summary>
    /// Fires each tick while the request is held and no load is pending. If a shot fails with the
    /// clip, the count and the ready bullets all at 0, it stops requesting.
    /// </summary>
    void simpleUpdate()
    {
        if (m_autoFire && waitLoadBulletTime <= 0.0f)
        {
            if (!fire())
            {
                if (m_fireData.clipCount == 0 && m_fireData.leftBulletCount == 0 && curReadyBulletCount == 0)
                {
                    m_autoFire = false;
                }
            }
        }

        // The second condition holds on every tick once the fire limit has passed; _loadBullet is
        // then a no-op while bullets are still ready.
        if ((waitLoadBulletTime > 0.0f && Time.time >= waitLoadBulletTime)//准备时间到了
            || (checkLoadBulletBeforeFire && Time.time >= m_nextLimitFireTime))//依赖装弹模式准备好了射击
        {
            waitLoadBulletTime = 0.0f;
            _loadBullet();
        }
    }


    /// <summary>
    /// Fill mode shares one power pool. While the trigger is held and not charging, it fires at
    /// bulletIntervalTime spacing while the pool is below leftBulletCount * fillTime, and the pool
    /// drains. While idle, the pool refills at 1 per second and grants a bullet each time it passes
    /// the next multiple of fillTime.
    /// </summary>
    void fillUpdate()
    {
        if (m_autoFire && prepareFireTime == 0)
        {
            float leftFirePower = m_fireData.leftBulletCount * m_fireData.fillTime;
            if (fillFirePower < leftFirePower)
            {
                if (Time.time >= m_lastFireTime + m_fireData.bulletIntervalTime)
                {
                    fire();
                }
            }
            else if (m_fireData.leftBulletCount == 0)
            {
                m_autoFire = false;
            }
            // Drain rate is one bullet's worth of power per bullet interval. For example, fillTime
            // 2 with interval 0.5 drains 4 per second. An interval of 0 makes the rate infinite,
            // and the pool drops straight to 0.
            var inteval = m_fireData.fillTime / m_fireData.bulletIntervalTime;
            fillFirePower = Mathf.Max(0, fillFirePower - Time.deltaTime * inteval);
        }
        else
        {
            // Regeneration is capped at a full pool, so idle time beyond that is lost.
            fillFirePower = Mathf.Min(m_fireData.maxBulletCount * m_fireData.fillTime, fillFirePower + Time.deltaTime);
            if (fireParticles.Length > 0)
            {
                // The held muzzle effect is switched off once fillTime has passed since the last
                // shot.
                if (Time.time > m_lastFireTime + m_fireData.fillTime)
                {
                    activeHoldParticle(fireParticles, false);
                }
            }
            // Example: fillTime 2, leftBulletCount 1. The pool must reach 4 before a second bullet
            // is granted, and the count never goes above maxBulletCount.
            var t = (m_fireData.leftBulletCount + 1) * m_fireData.fillTime;
            if (fillFirePower >= t)
            {
                var f_lb = Mathf.Min(m_fireData.maxBulletCount, m_fireData.leftBulletCount + 1);
                if (f_lb > m_fireData.leftBulletCount)
                {
                    m_fireData.leftBulletCount = f_lb;
                    if (m_reloadCallback != null)
                    {
                        m_reloadCallback();
                    }
                }
            }
        }
        if (waitLoadBulletTime > 0.0f && Time.time >= waitLoadBulletTime)
        {
            _loadBullet();
        }
    }


    /// <summary>
    /// Prepare mode. While charging, it releases the shot automatically once getPrepareStep reports
    /// the last step is 0.5 s behind. While the request is held, it starts a new charge each bullet
    /// interval, and stops requesting once no bullets remain.
    /// </summary>
    void prepareUpdate()
    {
        if (prepareFireTime != 0)
        {
            int step = 0;
            if (!getPrepareStep(out step))
            {
                fire();
            }
        }

        if (m_autoFire)
        {
            if (Time.time >= m_lastFireTime + m_fireData.bulletIntervalTime)
            {
                firePrepareRequire();
            }
            else if (m_fireData.leftBulletCount == 0 && curReadyBulletCount == 0)
            {
                m_autoFire = false;
            }
        }
        if (waitLoadBulletTime > 0.0f && Time.time >= waitLoadBulletTime)
        {
            _loadBullet();
        }
    }

    public void Init(FireBaseData _fireBaseData,bool loadBullet)
    {
        _Init(_fireBaseData, loadBullet);
    }

    /// <summary>
    /// Virtual so subclasses can extend setup; Init only forwards here.
    /// </summary>
    virtual protected void _Init(FireBaseData _fireBaseData,bool loadBullet)
    {
        m_fireData = _fireBaseData;
        // The config value is a JSON array with one step-time list per equipment level. The index
        // is equiplv-1, clamped at 0, so levels 0 and 1 both read entry 0 and level 3 reads entry
        // 2.
        if (!string.IsNullOrEmpty(prepareConfigKey))
        {
            var jsonData = DataAccessor.instance.configGetData().GetConfigInfo(prepareConfigKey).configValue;
            var prepareData = HelperUtils.hlpGetArrayFromJson(jsonData);
            prepareStepTimes = HelperUtils.hlpGetFloatArrayFromJson(
                prepareData[Mathf.Max(0, m_fireData.equiplv-1)]);
        }
        // Ammunition tracking is switched on automatically for weapons with a clip and a reload
        // time; if it was already enabled in the inspector it stays on.
        if (!checkLeftBullet)
        {
            checkLeftBullet = m_fireData.clipCount > 0 && m_fireData.reloadTime > 0;
        }
        // Fill mode starts with a full pool.
        fillFirePower = m_fireData.maxBulletCount * m_fireData.fillTime;
        if (loadBullet)
        {
            _loadBullet();
        }
        // Set last, so FixedUpdate never runs a mode update against half-initialised data.
        m_isInit = true;
    }

    public void onFini()
    {

    }

    public void setFireCallback(Callback callback)
    {
        m_fireCallback = callback;
    }

    public void setReloadCallback(Callback callback)
    {
        m_reloadCallback = callback;
    }

    /// <summary>
    /// With exactly one fire point and no guidance, locking and aiming start at that muzzle.
    /// Otherwise they start at the turret transform, or this object's transform when there is no
    /// turret.
    /// </summary>
    public Transform getLockTransPoint()
    {
        return firePoints.Length == 1 && !isGuidance ? firePoints[0].transform
            : m_TurretControl != null ? m_TurretControl.mTrans : mTrans;
    }

    /// <summary>
    /// 激活锁定
    /// </summary>
    /// <param name="lockRoot"></param>
    public void lockActive(Transform lockRoot)
    {
        // The caster is created once and kept until lockDisable. Its lock count is maxLockCount or
        // onceBullet, and its angle is attackangle or the settings default for that count. The
        // owner is looked up again on every call.
        if (lockHandle == null)
        {
            var handleLockCount = maxLockCount != 0 ? maxLockCount : m_fireData.onceBullet;
            lockHandle = new LockCaster(getLockTransPoint()
                , m_fireData.bulletMaxDistance, maxLockCount != 0 ? maxLockCount : m_fireData.onceBullet
                ,isGuidance, lockOffset
                , m_fireData.attackangle > 0 ? m_fireData.attackangle : SettingUtil.getLockDefaultAngle(handleLockCount));
        }
        owner = (Avatar)EntityManager.instance.getEntity(m_fireData.ownerEntityId);
    }

    /// <summary>
    /// 关闭锁定
    /// </summary>
    public void lockDisable()
    {
        // Dropping the caster makes _fire() build no bullet records, since records are only made
        // while a caster exists.
        lockHandle = null;
        owner = null;
    }

    
    /// <summary>
    /// Without a turret it passes a zero forward vector and a true flag.
    /// </summary>
    public void fireLockUpdate()
    {
        if (lockHandle != null)
        {
            lockHandle.lkcUpdate(owner
                , m_TurretControl != null ? m_TurretControl.turretGetFireForward() : Vector3.zero
                ,m_TurretControl == null);
        }
    }

    /// <summary>
    /// Returns a new empty list when locking is off, rather than null.
    /// </summary>
    public List<LockData> getLocks()
    {
        if(lockHandle != null)
        {
            return lockHandle.lockedEntitys;
        }
        else
        {
            return new List<LockData>();
        }
    }

    public List<LockData> getUILocks()
    {
        if (lockHandle != null)
        {
            return lockHandle.uilockedEntitys;
        }
        else
        {
            return new List<LockData>();
        }
    }



    /// <summary>
    /// The this == null test catches a destroyed Unity object. Requests are ignored while already
    /// firing. Prepare mode also starts charging immediately instead of waiting for the next tick.
    /// </summary>
    public void fireRequest()
    {
        if (this == null || !canFireControl)
        {
            return;
        }
        if (m_autoFire)
        {
            return;
        }
        switch (fireControlType)
        {
            case FireControlType.FCT_SIMPLE:
                m_autoFire = true;
                break;
            case FireControlType.FCT_PREPARE:
                firePrepareRequire();
                m_autoFire = true;
                break;
            case FireControlType.FCT_FILL:
                m_autoFire = true;
                break;
        }
    }

    /// <summary>
    /// In prepare mode, releasing the request fires the charged shot. fire() returns false if no
    /// charge was running.
    /// </summary>
    public void fireStopRequest()
    {
        if (this == null)
        {
            return;
        }
        switch(fireControlType)
        {
            case FireControlType.FCT_SIMPLE:
                m_autoFire = false;
                break;
            case FireControlType.FCT_PREPARE:
                m_autoFire = false;
                fire();
                break;
            case FireControlType.FCT_FILL:
                m_autoFire = false;
                break;
        }
    }

    /// <summary>
    /// Starting a second charge while one runs is ignored, so the charge start time is kept.
    /// </summary>
    public void clientFirePrepare()
    {
        if (prepareFireTime != 0)
        {
            return;
        }
        prepareFireTime = Time.time;
        activeHoldParticle(prepareParticles, true);
    }

    /// <summary>
    /// Needs the bullet interval since the last shot, no charge running, a ready bullet and
    /// waitLoadBulletTime exactly 0. The initial -1 therefore blocks charging until a load has
    /// completed. The server is told before the local charge starts.
    /// </summary>
    public void firePrepareRequire()
    {
        var stepAfterFire = Time.time - m_lastFireTime;
        if (stepAfterFire < m_fireData.bulletIntervalTime || prepareFireTime != 0)
        {
            return;
        }
        if (curReadyBulletCount != 0 && waitLoadBulletTime == 0)
        {
            Player.instance.roomHandle.sevRoomFirePrepareRequest(m_fireData.ownerEntityId);
            clientFirePrepare();
        }
    }

    /// <summary>
    /// 是否能换弹
    /// </summary>
    /// <returns></returns>
    public bool canReload()
    {
        // True only when ammunition is tracked and a clip remains.
        return m_fireData.clipCount > 0 && checkLeftBullet;
    }

    /// <summary>
    /// Ignored while a reload timer is pending or when ammunition is not tracked. It zeroes both
    /// counts and arms the timer; when the timer expires the mode update calls _loadBullet, which
    /// refills leftBulletCount from clipCount.
    /// </summary>
    public void fireReloadRequest()
    {
        if (!checkLeftBullet || waitLoadBulletTime > 0)
        {
            return;
        }
        m_autoFire = false;
        m_fireData.leftBulletCount = 0;  //表明换弹
        curReadyBulletCount = 0;                //表明换弹

        waitLoadBulletTime = Time.time + m_fireData.reloadTime;
        //tag 刷新通知 EVT_BATTLE_FIRE_BULLET_UPDATE 换弹时通知
        Messenger.Broadcast<float>(GameEvents.EVT_BATTLE_FIRE_BULLET_UPDATE.ToString(), HelperUtils.hlpObjectToFloat(m_fireData.reloadTime), true);
    }

    /// <summary>
    /// Skips destroyed, inactive or uninitialised objects. The fire callback runs before the
    /// coroutine's first step.
    /// </summary>
    public void fire(List<RoomBullet> rmBullets,bool isPlayerControl)
    {
        if (this != null && isActiveAndEnabled && mTrans != null)
        {
            if (m_fireCallback != null)
            {
                m_fireCallback();
            }
            StartCoroutine(_fire(rmBullets, isPlayerControl));
        }
    }

    public float getLastShootReady()
    {
        return m_lastFireTime + ani_shootReady.time;
    }

    /// <summary>
    /// Returns the cached per-target info, refreshed. The default aim point is bulletMaxDistance
    /// along direction from the lock point. Unless the shot is guided with a target, a ray from the
    /// lock point moved lockOffset along forward can shorten that to the first hit. With lockOffset
    /// -0.5, the ray starts half a unit behind.
    /// </summary>
    private BulletTargetInfo getBulletTarget(long guid, Transform target, Vector3 direction, Transform firePointTrans)
    {
        BulletTargetInfo bti;
        if (!bulletTargetInfos.TryGetValue(guid, out bti))
        {
            bti = new BulletTargetInfo();
            bulletTargetInfos[guid] = bti;
        }
        bti.hitId = 0;
        var fixMaxD = m_fireData.bulletMaxDistance;
        var fixTargetPos = getLockTransPoint().position + direction * fixMaxD;
        RaycastHit hit;
        var rayStartPos = getLockTransPoint().position + mTrans.forward * lockOffset;
        int mask = 0;
        // The mask always clears bit 2 (value 4); temporary equipment also clears bit 15 (32768),
        // and the local player's shots also clear bit 9 (512).
        if (!isGuidance || target == null)
        {
            int maskIgnore = 4;
            if (!string.IsNullOrEmpty(m_fireData.equipno) && HelperUtils.hlpIsTempEquip(int.Parse(m_fireData.equipno)))
            {
                //临时装备需要穿透障碍物
                maskIgnore |= 32768;
            }
            if (Player.instance.user != null && m_fireData.ownerEntityId == Player.instance.user.id)
            {
                mask = ~(maskIgnore | 512);
            }
            else
            {
                mask = ~maskIgnore;
            }
            
            if (Physics.Raycast(rayStartPos, direction, out hit, fixMaxD + 1, mask))
            {
                fixTargetPos = hit.point;
                // A hit no farther than the muzzle lies between the ray start and the fire point,
                // so the bullet would spawn past it. The avatar owning that collider is recorded
                // as hitId.
                if (hit.distance <= Vector3.Distance(rayStartPos, firePointTrans.position))
                {
                    Avatar ava = hit.collider.gameObject.GetComponentInParent<Avatar>();
                    if (ava != null)
                    {
                        bti.hitId = ava.entityId;
                    }
                    else
                    {
                        bti.hitId = 0;
                    }
                }
            }
        }
        bti.hitRadius = hitRadius;
        bti.targetTrans = target;
        // With auto-lock on, any target's position wins. Otherwise the target's position is used
        // only for guided or target-range bullets, and everything else flies to the ray point.
        if (SettingUtil.isControlAutoLock())
        {
            bti.targetPosition = target != null ? target.position : fixTargetPos;
        }
        else
        {
            bti.targetPosition = target != null && (isGuidance || isTargetPosRange) ? target.position : fixTargetPos;
        }
        bti.shooterRaySrcPosition = mTrans.position;
        bulletTargetInfos[guid] = bti;
        return bti;
    }
    /// <summary>
    /// With checkLoadBulletBeforeFire, the volley needs at least onceBullet ready bullets;
    /// otherwise it loads first. If the volley empties the ready bullets, the next load is
    /// scheduled at the same time as the next fire limit. Example: onceBullet 1, one ready, one
    /// left, clip 5, reload 3, shot at t=10. Both the limit and the load fall at 13, and
    /// _loadBullet then refills from the clip.
    /// </summary>
    private IEnumerator _fire(List<RoomBullet> rmBullets,bool isPlayerControl)
    {
        if (!checkLoadBulletBeforeFire || (checkLoadBulletBeforeFire && curReadyBulletCount >= m_fireData.onceBullet))
        {
            if (!checkLoadBulletBeforeFire)
            {
                _loadBullet();
            }
            m_lastFireTime = Time.time;

            if (curReadyBulletCount - m_fireData.onceBullet <= 0)
            {
                if (m_fireData.leftBulletCount - m_fireData.onceBullet <= 0 && checkLeftBullet && m_fireData.clipCount > 0)
                {
                    m_nextLimitFireTime = m_lastFireTime + m_fireData.reloadTime;
                }
                else
                {
                    m_nextLimitFireTime = m_lastFireTime + m_fireData.bulletIntervalTime;
                }
                waitLoadBulletTime = m_nextLimitFireTime;
            }
            else
            {
                m_nextLimitFireTime = m_lastFireTime + m_fireData.bulletIntervalTime;
            }
            Entity owner = EntityManager.instance.getEntity(m_fireData.ownerEntityId);

            // The charge is cleared even if the id check below rejects the volley.
            prepareFireTime = 0;

            var canFire = true;
            // Only the first record is checked. Its id must split into exactly three parts with
            // the third equal to equipno, matching the owner_tick_equipno format built in _fire().
            // An equipno containing '_' therefore never passes.
            if (rmBullets.Count > 0)
            {
                var idInfos = rmBullets[0].id.Split('_');
                if(idInfos.Length != 3)
                {
                    canFire = false;
                }
                else
                {
                    canFire = idInfos[2] == m_fireData.equipno;
                }
            }
            if (canFire)
            {
                waitFillBulletTime = 0;
                switch (fireControlType)
                {
                    case FireControlType.FCT_SIMPLE:
                        showFireParticle();
                        activeHoldParticle(fireParticles, true);
                        break;
                    case FireControlType.FCT_FILL:
                        activeHoldParticle(fireParticles, true);
                        break;
                    case FireControlType.FCT_PREPARE:
                        activeHoldParticle(prepareParticles, false);
                        break;
                }

                if (animator != null)
                {


                    // Plays the shoot-ready animation and sound before any bullet leaves.
                    if (!string.IsNullOrEmpty(ani_shootReady.name))
                    {
                        //播放预开福动作
                        animator.Play(ani_shootReady.name);
                    }

                    if (ani_shootReady.audioSrc != null)
                    {

                         ani_shootReady.audioSrc.Play();
                    }

                    //等待
                    if (ani_shootReady.time > 0 && owner != null)
                    {
                        // The owner is cast to TankAvatar, and its physics is switched off for the
                        // ready delay and back on afterwards.
                        TankAvatar tank = (TankAvatar)owner;
                        tank.tnkPhysicsState(false);

                        yield return new WaitForSeconds(ani_shootReady.time);

                        if (tank != null)
                        {
                            tank.tnkPhysicsState(true);
                        }
                    }
                }
                Transform target = null;
                Vector3 direction = Vector3.zero;

                if (m_TurretControl != null)
                {
                    m_TurretControl.ShowFireWastegasParticle(true);
                }
                // The volley stops early when ready bullets or server records run out. Each bullet
                // uses the current fire point, and the index then wraps; with 3 points, index 2 is
                // followed by 0.
                for (int i = 0; i < m_fireData.onceBullet; ++i)
                {
                    if (curReadyBulletCount == 0)
                    {
                        break;
                    }
                    if (i + 1 > rmBullets.Count)
                    {
                        break;
                    }
                    if (ani_shootStart.Length > 0)
                    {
                        if (animator != null)
                        {
                            //播放射击开火动作
                            if (!string.IsNullOrEmpty(ani_shootStart[curFirePointIdx].name))
                            {
                                // ani_shootStart is indexed by fire point, so it needs an entry
                                // for each point once it is non-empty.
                                animator.Play(ani_shootStart[curFirePointIdx].name);
                            }
                        }
                        if (ani_shootStart[curFirePointIdx].audioSrc != null)
                        {
                            ani_shootStart[curFirePointIdx].audioSrc.Play();
                        }
                        //发炮口动画特效
                        var psDatas = ani_shootStart[curFirePointIdx].psDatas;
                        for (int j = 0; j < psDatas.Length; ++j)
                        {
                            if (!SettingUtil.isCloseBattleParticle)
                            {
                                if (psDatas[j].isPrefab)
                                {
                                    // Prefab effects are attached to the bullet still sitting at
                                    // this fire point, before it is launched.
                                    ParticleManager.ptmAttach(psDatas[j].ps, Vector3.zero, Vector3.zero, 0, loadedBullets[curFirePointIdx].transform);
                                }
                                else
                                {
                                    psDatas[j].ps.GetComponent <DelayDisable>().setActive();
                                }
                            }
                            if (psDatas[j].audioSrc != null)
                            {
                                psDatas[j].audioSrc.PlayOneShot(psDatas[j].audioSrc.clip);
                            }
                        }
                    }
                    // Target comes from the server record's entity and lock part, else from
                    // targetTest. If neither applies, target keeps the value from the previous
                    // bullet, because it is declared outside the loop.
                    Entity enTarget = EntityManager.instance.getEntity(rmBullets[i].targetid);

                    if (enTarget != null)
                    {
                        target = ((Avatar)enTarget).getLockData(rmBullets[i].targetpart).target;
                    }
                    else if (targetTest.Length > 0 && targetTest.Length <= curReadyBulletCount)
                    {
                        target = targetTest[curFirePointIdx < targetTest.Length ? curFirePointIdx : targetTest.Length - 1];
                    }

                    direction = HelperUtils.hlpRoomV3ToV3(rmBullets[i].direction);
                    BulletBase bullet = loadedBullets[curFirePointIdx].GetComponent<BulletBase>();
                    bullet.bulletId = rmBullets[i].id;
                    bullet.destroyTime = m_fireData.bulletAutoDestroyTime;
                    bullet.speed = m_fireData.speed;
                    bullet.bulletMaxDistance = m_fireData.bulletMaxDistance;
                    bullet.attackangle = m_fireData.attackangle;
                    bullet.attackradius = m_fireData.attackradius;
                    bullet.isTargetPosRange = isTargetPosRange;
                    bullet.isPlayer = isPlayerControl;
                    var bti = getBulletTarget(rmBullets[i].targetid, target, direction, firePoints[curFirePointIdx]);
                    
                    // The local player's bullet models are moved to layer 0 at launch; _loadBullet
                    // put them on layer 9 while waiting.
                    if (Player.instance.user != null && m_fireData.ownerEntityId == Player.instance.user.id)
                    {
                        if (bullet.bulletModel != null)
                        {
                            TankUtils.tkuSetLayer(bullet.bulletModel, true, 0);
                        }
                    }
                    bullet.Fire(m_fireData.ownerEntityId, bti, direction, rmBullets[i].equipno, 0f);
                    // After launching, the fire point slot is emptied and counted down, so
                    // _loadBullet can fill it again.
                    m_fireData.leftBulletCount--;
                    loadedBullets[curFirePointIdx] = null;
                    curReadyBulletCount--;
                    curFirePointIdx = (++curFirePointIdx) % firePoints.Length;
                    // Player.instance.user is null-checked here, as in the checks above.
                    if (Player.instance.user != null && m_fireData.ownerEntityId == Player.instance.user.id)
                    {
                        // The UI is told the wait before the next shot: 0 in fill mode, reloadTime
                        // when this bullet emptied the count and a clip remains, otherwise the
                        // bullet interval.
                        float reloadTime = 0;
                        if (fireControlType != FireControlType.FCT_FILL)
                        {
                            if (m_fireData.leftBulletCount == 0 && m_fireData.clipCount > 0)
                            {
                                reloadTime = HelperUtils.hlpObjectToFloat(m_fireData.reloadTime);
                            }
                            else
                            {
                                reloadTime = HelperUtils.hlpObjectToFloat(m_fireData.bulletIntervalTime);
                            }
                        }
                        //tag 刷新通知 EVT_BATTLE_FIRE_BULLET_UPDATE 点击开火按键开抛时通知的方法
                        Messenger.Broadcast<float>(GameEvents.EVT_BATTLE_FIRE_BULLET_UPDATE.ToString(), reloadTime, true);
                    }

                    if (bulletDelayTime > 0 && (i + 1) % bulletDelayFireCount == 0)
                    {
                        yield return new WaitForSeconds(bulletDelayTime);
                    }
                }

                // Autofill weapons stop requesting when empty, and mark when filling may begin.
                if (autoFillBullet && m_fireData.leftBulletCount == 0)
                {
                    waitFillBulletTime = Time.time + m_fireData.fillTime;
                    m_autoFire = false;
                }
            }
            // Every owner that is not an npc is cast to TankAvatar here.
            if (owner != null && owner.chrGetType() != "npc")
            {
                TankAvatar tank = (TankAvatar)owner;
                tank.resetCachePd(m_fireData.equipno);
            }
        }
    }

    /// <summary>
    /// Returns 0 when locking is off.
    /// </summary>
    public float fireLockDistance(Transform target)
    {
        if (lockHandle == null)
        {
            return 0;
        }
        return lockHandle.lkcDistance(target);
    }

    /// <summary>
    /// Public entry for one shot; returns false without any effect when fire control is disabled.
    /// </summary>
    public bool fire()
    {
        return canFireControl ? _fire() : false;
    }

    /// <summary>
    /// Rejected before the fire limit, or when tracked ammunition is empty. Prepare mode also needs
    /// a running charge. The charge step becomes preparetype, and the charge is cleared before the
    /// records are built.
    /// </summary>
    private bool _fire()
    {
        if ((m_nextLimitFireTime != 0 && Time.time < m_nextLimitFireTime)||(checkLeftBullet && m_fireData.leftBulletCount == 0))
        {
            return false;
        }
        if (!checkLoadBulletBeforeFire || (checkLoadBulletBeforeFire && curReadyBulletCount != 0))
        {
            int preparetype = 0;
            if (fireControlType == FireControlType.FCT_PREPARE)
            {
                if (prepareFireTime == 0)
                {
                    return false;
                }
            }
            if (prepareStepTimes != null)
            {
                getPrepareStep(out preparetype);
                prepareFireTime = 0;
            }
            List<RoomBullet> bullets = new List<RoomBullet>();
            Entity lockEntity = null;
            if (lockHandle != null)
            {
                tmpLockDatas = lockHandle.lockedEntitys;
                int emitIdx = -1;
                // Locks are shared out in blocks. Example: onceBullet 5 with 2 locks gives 2 per
                // target, so bullets 0-1 go to lock 0 and 2-3 to lock 1. Bullet 4 moves to index
                // 2, which is clamped to the last lock. With more locks than bullets the block
                // size is 1.
                int perEmitTargetCount = tmpLockDatas.Count > 0 ? Mathf.Max(1, m_fireData.onceBullet / tmpLockDatas.Count) : 1;
                for (int i = 0; i < m_fireData.onceBullet; ++i)
                {
                    RoomBullet rmBullet = new RoomBullet();
                    // The id is owner_tick_equipno; _fire later checks this three-part shape.
                    rmBullet.id = string.Format("{0}_{1}_{2}",m_fireData.ownerEntityId, ++bulletTickId, m_fireData.equipno);
                    LockData lkData;
                    if (tmpLockDatas.Count > 0)
                    {
                        if (i % perEmitTargetCount == 0)
                        {
                            emitIdx++;
                        }
                        lkData = emitIdx < tmpLockDatas.Count ? tmpLockDatas[emitIdx] : tmpLockDatas[tmpLockDatas.Count-1];
                        rmBullet.targetid = lkData.entityId;
                        rmBullet.targetpart = lkData.lockPartIdx;
                    }
                    else
                    {
                        lkData = new LockData();
                    }


                    Vector3 rmBulletDire;
                    // x is forced to zero or below, and a negative Euler X pitches forward vectors
                    // upward, so vertical spread only tilts up.
                    var rdmAng = UnityEngine.Random.insideUnitCircle;
                    if(rdmAng.x > 0)
                    {
                        rdmAng.x *= -1;
                    }
                    // A locked entity under auto-lock is aimed at from the caster's lock point,
                    // either at its locked point or at its transform. Otherwise the turret's fire
                    // direction is used, or this transform's forward.
                    if (SettingUtil.isControlAutoLock() && lkData.entityId != 0)
                    {
                        if (lkData.usePos)
                        {
                            //锁定到目标上面的白点
                            rmBulletDire = Quaternion.Euler(m_fireData.hit * rdmAng.x, m_fireData.hit * rdmAng.y, 0) * (lkData.targetPos - lockHandle.lkcGetLockPoint());
                        }
                        else
                        {
                            rmBulletDire = Quaternion.Euler(m_fireData.hit * rdmAng.x, m_fireData.hit * rdmAng.y, 0) * (lkData.target.position - lockHandle.lkcGetLockPoint());
                        }
                    }
                    else
                    {
                        //未锁定开炮采用炮塔方向
                        if (m_TurretControl != null)
                        {
                            rmBulletDire = Quaternion.Euler(m_fireData.hit * rdmAng.x, m_fireData.hit * rdmAng.y, 0) * m_TurretControl.turretGetFireForward();
                        }
                        else
                        {
                            rmBulletDire = Quaternion.Euler(m_fireData.hit * rdmAng.x, m_fireData.hit * rdmAng.y, 0) * mTrans.forward.normalized;
                        }
                    }
                    rmBullet.direction = HelperUtils.hlpV3ToRoomV3(rmBulletDire);

                    rmBullet.preparetype = preparetype;
                    rmBullet.equipno = m_fireData.equipno;
                    bullets.Add(rmBullet);
                }
            }
            // Sorts records by which side of the turret their target lies on. The Y of the cross
            // product is negative to the left and positive to the right, so the order runs left to
            // right and untargeted records count as 0. List.Sort is not stable, so equal angles
            // may swap.
            if (bullets.Count > 1)
            {
                float angleL = 0;
                float angleR = 0;
                Transform turretTrans = m_TurretControl != null ? m_TurretControl.mTrans : mTrans;
                bullets.Sort(delegate (RoomBullet left, RoomBullet right)
                {
                    lockEntity = EntityManager.instance.getEntity(left.targetid);
                    if (lockEntity != null)
                    {
                        angleL = Vector3.Cross(turretTrans.forward, lockEntity.getTransform.position - turretTrans.position).y;
                    }
                    else
                    {
                        angleL = 0;
                    }
                    lockEntity = EntityManager.instance.getEntity(right.targetid);
                    if (lockEntity != null)
                    {
                        angleR = Vector3.Cross(turretTrans.forward , lockEntity.getTransform.position - turretTrans.position).y;
                    }
                    else
                    {
                        angleR = 0;
                    }
                    if (angleL > angleR)
                    {
                        return 1;
                    }
                    else if (angleL < angleR)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }

            // When this volley uses the last bullets of a temporary weapon with no turret drop,
            // the local player's UI gets the last bullet id.
            if (bullets.Count >= m_fireData.leftBulletCount
                && HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(m_fireData.equipno))
                && m_fireData.turretdrop == 0 
                && Player.instance.user != null && Player.instance.user.id == m_fireData.ownerEntityId
                && bullets.Count > 0)
            {
                Messenger.Broadcast<string>(GameEvents.EVT_BATTLE_WAIT_WEAPON_CD.ToString(), bullets[bullets.Count - 1].id, false);
            }
            // A positive owner id sends a normal fire request and a negative one a building
            // request. At 0 no request is sent, but the shot still plays locally below.
            if (m_fireData.ownerEntityId > 0)
            {
                Player.instance.roomHandle.sevRoomFireRequest(bullets, m_fireData.ownerEntityId);
            }
            else if (m_fireData.ownerEntityId < 0)
            {
                Player.instance.roomHandle.sevRoomBuildingFireRequest(bullets, m_fireData.ownerEntityId, m_fireData.equipno);
            }
            fire(bullets, true);
            return true;
        }
        return false;
    }

    public void loadBulletNow()
    {
        _loadBullet();
    }

    /// <summary>
    /// Refills leftBulletCount from clipCount when tracked ammunition is empty; resetBulletCount
    /// only ever raises the count. New bullets spawn only when none are ready, one per fire point.
    /// waitLoadBulletTime is reset only when spawning actually happens.
    /// </summary>
    private void _loadBullet()
    {
        if (m_fireData.leftBulletCount == 0 && checkLeftBullet && m_fireData.clipCount > 0)
        {
            resetBulletCount(m_fireData.equipno, m_fireData.clipCount, false);
        }
        if (curReadyBulletCount == 0)
        {
            if (!checkLeftBullet || (checkLeftBullet && m_fireData.leftBulletCount > 0))
            {
                if (bulletPrefab != null)
                {
                    waitLoadBulletTime = 0;
                    for (int i = 0; i < firePoints.Length; ++i)
                    {
                        var bullet = TankUtils.tkuLoadBullet(firePoints[i], bulletPrefab.name, bulletPrefab);
                        // Once the list matches the fire point count, slots emptied by firing are
                        // overwritten in place; the first load appends.
                        if (loadedBullets.Count == firePoints.Length)
                        {
                            loadedBullets[i] = bullet;
                        }
                        else
                        {
                            loadedBullets.Add(bullet);
                        }
                        if (hideCallback != null)
                        {
                            hideCallback(bullet);
                        }
                        curReadyBulletCount++;
                    }

                    for (int i = 0; i < loadedBullets.Count; ++i)
                    {
                        if (loadedBullets[i] != null)
                        {
                            var bulletProjectile = loadedBullets[i].GetComponent<BulletProjectile>();
                            if (bulletProjectile != null)
                            {
                                bulletProjectile.radianY = bulletFlyradianY[i];

                                // Layer 9 matches the 512 (1 << 9) bit that getBulletTarget
                                // excludes from the local player's aim ray.
                                if (Player.instance.user != null && m_fireData.ownerEntityId == Player.instance.user.id)
                                {
                                    if (bulletProjectile.bulletModel != null)
                                    {
                                        TankUtils.tkuSetLayer(bulletProjectile.bulletModel, true, 9);
                                    }
                                }
                            }
                        }
                    }
                    if (autoFillBullet)
                    {
                        waitFillBulletTime = Time.time + m_fireData.fillTime;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Updates from other equipment are ignored, and the count only ever grows. Left 3 with a new
    /// count of 5 becomes 5; left 5 with 3 stays 5. Loading waits if a reload timer is pending.
    /// </summary>
    public void resetBulletCount(string equipno,int bulletCount,bool loadBullet = true)
    {
        if(equipno != m_fireData.equipno)
        {
            return;
        }
        if (m_fireData.leftBulletCount < bulletCount)//只有增加弹药量的情况下弹夹变化(比如：换弹5的时候，就接收不到)
        {
            m_fireData.leftBulletCount = bulletCount;

            //tag 刷新通知 EVT_BATTLE_FIRE_BULLET_UPDATE  资源置0时重置弹药的方法
            if (Player.instance.user != null && m_fireData.ownerEntityId == Player.instance.user.id)
            {
                Messenger.Broadcast<float>(GameEvents.EVT_BATTLE_FIRE_BULLET_UPDATE.ToString(), 0, true);
            }
        }
        if (waitLoadBulletTime == 0 && loadBullet)
        {
            _loadBullet();
        }
    }

    /// <summary>
    /// Returns the remaining fraction, not the elapsed one. Example: reload 4, timer at 12, now 11
    /// gives 0.25. It returns 0 once the timer has passed or is 0, 1 while it is still -1, the pool
    /// fraction for autofill weapons, and -1 when ammunition and clips are both gone.
    /// </summary>
    public float getReloeadProgress()
    {
        if (checkLeftBullet && m_fireData.leftBulletCount <= 0 && m_fireData.clipCount == 0)
        {
            return INVALID_LOAD_TIME;
        }
        if (autoFillBullet)
        {
            return fillFirePower / (m_fireData.maxBulletCount * m_fireData.fillTime);
        }
        else if (waitLoadBulletTime != INVALID_LOAD_TIME)
        {
            if (m_fireData.clipCount > 0)
            {
                return Mathf.Max(0, Mathf.Min(1.0f, (waitLoadBulletTime - Time.time) / m_fireData.reloadTime));
            }
            else
            {
                return Mathf.Max(0, Mathf.Min(1.0f, (waitLoadBulletTime - Time.time) / m_fireData.bulletIntervalTime));
            }

        }
        return 1;
    }

    /// <summary>
    /// If maxBulletCount is 0, this float division yields Infinity or NaN rather than throwing.
    /// </summary>
    public float getCurLeftBulletPercent()
    {
        return m_fireData.leftBulletCount * 1.0f / m_fireData.maxBulletCount;
    }

    public int getCurLeftBullet()
    {
        return m_fireData.leftBulletCount;
    }

    /// <summary>
    /// Each prefab is named by prefabName, or prefabObj's name when that is empty. On success the
    /// loaded dictionary replaces particlePrefabs; a destroyed object or failed load leaves it as
    /// it was.
    /// </summary>
    void initParticle()
    {
        if (prt_startIds.Length > 0)
        {
            var prefabs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < prt_startIds.Length; i++)
            {
                var prefabName = string.IsNullOrEmpty(prt_startIds[i].prefabName) ? prt_startIds[i].prefabObj.name
                    : prt_startIds[i].prefabName;
                prefabs.Add(new KeyValuePair<string, string>(prefabName, prefabName));
            }
            TankLoader.instance.Loads<GameObject>(prefabs.ToArray(), delegate (bool success, Dictionary<string, GameObject> arg1)
            {
                if (this == null || !success)
                {
                    return;
                }
                particlePrefabs = arg1;
            }, false, false);
        }
    }

    /// <summary>
    /// Marks the held particle as shown even when nothing is spawned. Each effect uses the loaded
    /// prefab, falling back to prefabObj. A destroyTime of 0 parents the effect to its attach
    /// point; otherwise it stays in world space. Audio is requested through the scene audio event.
    /// </summary>
    void showFireParticle()
    {
        if (SettingUtil.isCloseBattleParticle)
        {
            return;
        }
        isShowHoldParticle = true;
        if (prt_startIds.Length == 0 || particlePrefabs.Count == 0)
        {
            return;
        }

        GameObject ps;
        var prefabs = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < prt_startIds.Length; i++)
        {
            var prefabName = string.IsNullOrEmpty(prt_startIds[i].prefabName) ? prt_startIds[i].prefabObj.name
                    : prt_startIds[i].prefabName;
            prefabs.Add(new KeyValuePair<string, string>(prefabName, prefabName));
        }
        for(int i = 0; i < prefabs.Count; i++)
        {
            if(!particlePrefabs.TryGetValue(prefabs[i].Key,out ps) || ps == null)
            {
                ps = prt_startIds[i].prefabObj;
            }
            var parent = prt_startIds[i].destroyTime == 0 ? prt_startIds[i].attachPoint : null;
            ParticleManager.ptmAttach(ps, prt_startIds[i].attachPoint.position ,
                prt_startIds[i].attachPoint.eulerAngles, prt_startIds[i].destroyTime , parent);
            if (prt_startIds[i].audio != null)
            {
                Messenger.Broadcast<string, Vector3
                    , AudioClip, Transform, Callback<SceneAudioCache>>(GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(), gameObject.name + "_fire"
                    , prt_startIds[i].attachPoint.position
                    , prt_startIds[i].audio, null, delegate (SceneAudioCache audioCache)
                    {
                        audioCache.audioSrc.maxDistance = prt_startIds[i].volumeMinDistance;
                        audioCache.delayDestroyManual.ddmStart(prt_startIds[i].audio.length, 0u);
                        audioCache.audioVol.reset(prt_startIds[i].volumeValue, false);
                        audioCache.audioSrc.Play();
                    }, false);
            }
        }
      
    }

    /// <summary>
    /// Turns off emission and renderers of every fire particle. Unlike activeHoldParticle, it
    /// ignores and leaves unchanged their enable flags.
    /// </summary>
    void hideFireParticle()
    {
        if (!isShowHoldParticle)
        {
            return;
        }
        isShowHoldParticle = false;
        for (int j = 0; j < fireParticles.Length; j++)
        {
            // GetComponentsInChildren includes the root transform, so the root's own
            // ParticleSystem or Renderer is switched as well.
            var particles = fireParticles[j].ps.GetComponentsInChildren<Transform>();
            for (int i = 0; i < particles.Length; ++i)
            {
                ParticleSystem ps = particles[i].gameObject.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.enableEmission = false;
                    continue;
                }
                Renderer ren = particles[i].gameObject.GetComponent<Renderer>();
                if (ren != null)
                {
                    ren.enabled = false;
                    continue;
                }
            }
            if (fireParticles[j].audioSrc != null)
            {
                fireParticles[j].audioSrc.Stop();
            }
        }
    }

    /// <summary>
    /// For each child, it toggles ParticleSystem emission if present, else its Renderer. Audio
    /// starts on enable (Play when looping, PlayOneShot otherwise) and stops on disable.
    /// </summary>
    void activeHoldParticle(LocalFireParticleData[] particle, bool isEnable)
    {
        if (SettingUtil.isCloseBattleParticle)
        {
            return;
        }
        for (int j = 0; j < particle.Length; j++)
        {
            // The early skip matters because fillUpdate calls this on every idle tick; without it,
            // audio would restart each time.
            if (particle[j].enable == isEnable)
            {
                continue;
            }
            particle[j].enable = isEnable;
            var particles = particle[j].ps.GetComponentsInChildren<Transform>();
            for (int i = 0; i < particles.Length; ++i)
            {
                ParticleSystem ps = particles[i].gameObject.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.enableEmission = isEnable;
                    continue;
                }
                Renderer ren = particles[i].gameObject.GetComponent<Renderer>();
                if (ren != null)
                {
                    ren.enabled = isEnable;
                    continue;
                }
            }

            if (particle[j].audioSrc != null)
            {
                if (isEnable)
                {
                    if (particle[j].isLoop)
                    {
                        particle[j].audioSrc.Play();
                    }
                    else
                    {
                        particle[j].audioSrc.PlayOneShot(particle[j].audioSrc.clip);
                    }
                }
                else
                {
                    particle[j].audioSrc.Stop();
                }
            }
        }
    }
}
