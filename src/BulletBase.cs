/*
 * Runs a pooled bullet's life: objEnable resets state and plays the Load pose, Fire records
 * shooter, target and direction and calls Fly at once or after delayFlyTime, and Fly detaches the
 * bullet and lets the particle gem call FlyStart, which subclasses override to move it. Hit hides
 * the model, invokes HitFinished by SendMessage so a subclass override runs, and plays a hit
 * effect whose callback returns the bullet to the pool or destroys it. objDisable broadcasts the
 * bullet-hit event with the id before clearing it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//<type value="battlefield.bullet"></type>
//<name>【子弹继承父类】 可以完成子弹飞行操作</name>
//<depending>null</depending>
public class BulletBase : ObjectCache, IBullet
{
    public BulletParticleGem particleGem;
    public BoxCollider triggerBox;
    public Animator animator;
    protected string equipno;
    //子弹隐藏后会发一个id的字符串
    public string bulletId;
    public float speed = 100f;//初始飞行速度，如果想了解 可以自己修改一下物体的飞行速度
    public BulletFly bulletFly;//子弹飞行基类
    public float delayFireTime;
    public float delayFlyTime;
    //发射后多久销毁
    public float destroyTime;
    public float damageRate;
    public bool isGuidance;  //是否有追踪性能

    public GameObject bulletModel;

    protected List<string> ignoreHitTagList = new List<string>{};
    protected float hitCheckDistance_ = 0.3f;

    protected float nextHitTime_;
    protected bool isFire;
    protected bool isHitRequest;


    protected float fireTime_;
    protected bool moving_;

    protected Rigidbody mRigidbody;

    private BulletTargetInfo bulletTargetInfo;
    private Vector3 fireDirection_;
    //子弹可发射目标半径
    public float attackradius;
    //子弹可攻击角度
    public float attackangle;
    protected long shooterId;
    public bool isPlayer;
    //目标位置是否范围射击
    public bool isTargetPosRange;

    private float flyTime_;

    //子弹最大飞行距离
    public float bulletMaxDistance;

    private void Start()
    {
        gameObject.layer = 2;
        mRigidbody = GetComponent<Rigidbody>();
    }

    public override void objEnable()
    {
        base.objEnable();

        if (bulletModel != null)
        {
            bulletModel.SetActive(true);
        }

        // Reset so a reused pooled bullet can send its one hit request again.
        isHitRequest = false;

        // Pool reuse leaves the last placement, so the bullet goes back to its parent's origin
        // with identity rotation and unit scale.
        mTrans.localPosition = Vector3.zero;
        mTrans.localEulerAngles = Vector3.zero;
        mTrans.localScale = Vector3.one;

        gameObject.SetActive(true);

        Load();
    }

    public override void objDisable(Transform poolroot)
    {
        if (triggerBox != null)
            triggerBox.enabled = false;

        // Cancels a pending delayed Fly.
        CancelInvoke();
        //这里是把攻击事件给派发了出去,以便UI里面知道是什么原因导致的这个子弹的结束
        Messenger.Broadcast<string>(GameEvents.EVT_BATTLE_BULLET_HIT.ToString(), bulletId, false);

        // Cleared only after the broadcast above, so listeners still receive the id of the ending
        // bullet.
        bulletId = string.Empty;
        isFire = false;
        isHitRequest = false;
        particleGem.bpgClean();

        base.objDisable(poolroot);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 压制到地面的事件，需要压制到地面的必须重载该方法
    /// </summary>
    protected virtual void moveFinished(bool isAnchorGroup = true)
    {

    }

    public virtual void Load()
    {
        if (animator != null)
        {
            animator.Play("Load");
            // Update(0) applies the Load state immediately instead of on the next frame.
            animator.Update(0f);
        }
        particleGem.bpgReady();
    }

    public long GetShooterId()
    {
        return shooterId;
    }

    public virtual void Fire(long _shooterId, BulletTargetInfo target, Vector3 direction, string _equipno, float flyTime = 0)
    {
        equipno = _equipno;
        //发射的时间戳
        fireTime_ = Time.time;
        //子弹播放动画
        if (animator != null)
        {
            animator.Play("Ready");
        }
        //标示子弹已经发射
        isFire = true;
        particleGem.bpgStart();
        flyTime_ = flyTime;
        shooterId = _shooterId;
        bulletTargetInfo = target;
        fireDirection_ = direction;
        // A delay of zero or less flies within the same call.
        if (delayFlyTime > 0f)
        {
            Invoke("Fly", delayFlyTime);
        }
        else
        {
            Fly();
        }
    }

    private void FixedUpdate()
    {
    }

    public virtual void Fly()
    {
        StartCoroutine(_fly());
    }

    private IEnumerator _fly()
    {
        //脱离父类的时候把父类的位置赋值给脱离后的模型
        Vector3 pos = mTrans.position;
        Vector3 angle = mTrans.eulerAngles;

        // SetParent with true keeps the world pose, and position and rotation are written back
        // afterwards from the saved values.
        mTrans.SetParent(null, true);

        mTrans.position = pos;
        mTrans.eulerAngles = angle;

        // The trigger box is enabled and FlyStart called only when the particle gem invokes this
        // callback.
        particleGem.bpgFly(delegate(GameObject arg1)
        {
            //目前的导弹射弹出去后就是开启的，不能区按照阶段开启
            if (triggerBox != null)
                triggerBox.enabled = true;
            FlyStart(bulletTargetInfo, fireDirection_, shooterId, flyTime_);
        });

        yield return new WaitForEndOfFrame();
    }

    public virtual void FlyStart(BulletTargetInfo target, Vector3 direction, long shooterId, float flyTime = 0)
    {
    }


    /// <summary>
    /// 把当前子弹隐藏，并播放粒子效果
    /// </summary>
    public virtual void HideModel()
    {
        particleGem.bpgClean();
        if (bulletModel != null)
        {
            bulletModel.SetActive(false);
        }
    }

    /// <summary>
    /// 子弹击中之后
    /// </summary>
    public virtual void Hit(bool isAnchorGroup = false)
    {
        //由于特效播放和脚本有一部分的缺陷所以无法在粒子效果播出来的时候进行销毁
        //这里是通过动画方式进行的控制流程，这里为了避免动画中断，需要开启一个自己
        //的碰撞器开关

        if (triggerBox != null)
            triggerBox.enabled = true;

        fireTime_ = 0f;
        // The SendMessage below reaches the virtual HitFinished, so a subclass such as BulletAOE
        // runs its own override.
        HideModel();

        //子弹攻击成功的回调
        SendMessage("HitFinished");

        // Ground and normal hits play different effects, both with manualDestroy as the completion
        // callback.
        if (isAnchorGroup)
            particleGem.bpgHitGround(null, manualDestroy);
        else
            particleGem.bpgHit(null, manualDestroy);
    }

    #region  清理子弹对象
    //清理子弹的时候，需要先把粒子效果清理掉，不然会有残缺掉
    public void manualDestroy()
    {
        // this != null uses Unity's overloaded comparison so a destroyed component is skipped; the
        // coroutine needs the object active.
        if (this != null && gameObject.activeInHierarchy)
            StartCoroutine(_manualDestroy());
    }

    private IEnumerator _manualDestroy()
    {
        yield return new WaitForEndOfFrame();
        // After the frame ends the bullet is offered back to the pool, and it is destroyed when
        // Store returns false.
        if (!ObjectCachePool.instance.Store<BulletBase>(this, false))
            Destroy(gameObject);

    }
    #endregion

    protected bool isValidSelf()
    {
        return Player.instance.roomHandle != null && mTrans != null;
    }

    public virtual void HitFinished()
    {
        if (this == null)
            return;

        // Sends at most one request per use: isHitRequest is set before sending and cleared again
        // in objEnable and objDisable.
        if (isPlayer && !isHitRequest && isValidSelf())
        {
            isHitRequest = true;
            BulletHitRequire bulletHitRequest = new BulletHitRequire();
            bulletHitRequest.shooterid = shooterId;
            // hitid is 0 when the local user fired the bullet.
            bulletHitRequest.hitid = Player.instance.user.id == shooterId ? 0 : shooterId;
            bulletHitRequest.bulletid = bulletId;
            bulletHitRequest.equipno = equipno;
            bulletHitRequest.shotpoint = HelperUtils.hlpV3ToRoomV3(mTrans.position);
            List<long> hitIds = new List<long>();
            //跟NPC类型都填写服务决定
            hitIds.Add(0);
            bulletHitRequest.targetid = hitIds;
            bulletHitRequest.hittime = Player.instance.roomHandle.rmGetCurSevRmTime();

            //只发送击中对象，预测不做
            Logger.Log(string.Format("hit target id = {0}, position = {1}, bulletId = {2}", 0, mTrans.position, bulletHitRequest.bulletid));
            Player.instance.roomHandle.sevRoomHitRequest(bulletHitRequest, 0);
        }

    }

    public virtual void msgBulletDestroy(string destroyBulletId)
    {
        //服务器收到子弹销毁的消息后，会向其他用户转发，也是会收到这个事件的，这样子客户端自己管理的子弹，需
        //要由判断子弹的id，如果匹配上的话，则需要马上释放
        if (bulletId == destroyBulletId)
        {
            // A matching id plays the normal, non-ground hit path, which hides the bullet and
            // starts its return to the pool.
            Hit();
        }
    }
}
