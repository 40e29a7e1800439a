/*
 * Runs one weapon's load, fire and reload cycle. fsLoadBullet spawns one bullet per fire point
 * into readyBullets, refills the clip and raises fireReadyCallback. fsFire then hands each ready
 * bullet its fire data, and afterwards either loads the next volley at once or schedules a timed
 * reload through Invoke. fsFireReadyPart holds the busy flag across an optional pre-fire
 * animation. Ammo limits apply only when checkLeftBullet is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class FireControl : MonoBehaviour {

	public int maxHitCount = 1;//子弹穿透数量
	public GameObject bulletPrefab;	
	public long reloadTime = 300;//开炮后的装弹时间
	public float speed = 1;//投射物飞行速度
	public int bulletClipNum = 1;//弹夹里的子弹数量
	public int onceFireBullet = 1;//一次开炮开几个子弹
	public int leftBulletCount = 0;//泡在子弹袋子里的子弹总量
	public bool checkLeftBullet = false;//是否计算剩余子弹数量
	public float bulletMaxDistance = 10;//子弹飞行的距离后就会产生爆炸
	public float bulletIntervalTime = 0.0f;//子弹之间的发射间隔
	public float bulletDamageRate = 1f;//子弹的伤害倍率
	public float bulletAutoDestroyTime = 3;//子弹爆炸存活时间
	public string fireAnimationKey = string.Empty;//开火动画播放控制字段
	public string fireReadyAnimationKey = string.Empty;//开枪之前的一个动画
	public bool autoFire = false;//是否自动开炮
	public float attackradius = 0;	//攻击范围半径
	public float attackangle = 60;	//攻击扇形角度
	public Transform[] firePoints;//子弹生成的火口

	public AudioSource fireAudio;

	public Animator animator;

	public Callback<long> reloadStateChanged;
	public Callback fireReadyCallback, fireFinishedCallback;

	protected List<GameObject> readyBullets = new List<GameObject>();//子弹生成的集合
	/// <summary>
	/// isReady means spawned bullets are waiting to be fired; isWaittingBullet records a load
	/// refused for lack of ammo, so fsResetBullet can retry it.
	/// </summary>
	private bool isLoadingBullet, isWaittingBullet, isReady, isLocking;
	private Transform mTrans_;	
	/// <summary>
	/// 0 means no timed reload, and progress reads 1; -1 is set while firing, and progress reads
	/// -1; any other value is the millisecond time a reload began.
	/// </summary>
	private long reloadStartTime_ = 0;//换弹开始时间
	private uint reloadTimerId_ = 0;//装弹监听
	private bool isBusy_ = false;//正在开火状态
	public int curClipsBulletNum_ = 0;
	public int curFireBulletNum_ = 0;
	
	void Awake() {
		mTrans_ = transform;
		leftBulletCount = 0;
		curClipsBulletNum_ = 0;
		curFireBulletNum_ = 0;
	}

	// Use this for initialization
	void Start () {		
		reloadStartTime_ = 0;
	}

	void OnDestroy()
	{
		onFini ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void onFini()
	{
		reloadTimerId_ = 0;
		CancelInvoke ();
	}

	public bool isBusy()
	{
		return isBusy_;
	}

	public bool isAutoFire()
	{
		return autoFire == true || (checkLeftBullet == true && curFireBulletNum_ > 0);
	}

	public int getCurLeftBullet()
	{
		return leftBulletCount + curClipsBulletNum_;
	}

	public void setAutoFire(bool isAuto)
	{
		autoFire = isAuto;
		if(fireAudio != null){
			fireAudio.loop = false;
		}
	}

	/// <summary> 
	/// 压枪进度
	/// </summary>
	/// <returns> 当前压枪进度 </returns>
	public float getReloeadProgress()
	{
		if (reloadStartTime_ == -1) {
			return -1;
		}
		if (reloadStartTime_ != 0) {
			// reloadTime is in milliseconds: 300 with 150 ms elapsed gives 0.5, capped at 1.
			return Mathf.Min(1f, (HelperUtils.hlpGetMilliseconds() - reloadStartTime_)/ (float)reloadTime);
		}
		return 1f;
	}
	public void fsResetBullet(int newLeftBulletCount = 0)
	{
		if (checkLeftBullet == false) {
			return;
		}
		
	  	Logger.Log("><><><><>< newLeftBulletCount = "+newLeftBulletCount,"white");
		// Decided before the counts change: load if a load was deferred, or if no reload is
		// pending and both clip and reserve are empty.
		bool needLoad = isWaittingBullet || (reloadTimerId_ == 0 && curClipsBulletNum_ == 0 && leftBulletCount == 0);
		// The argument is a target total and only increases apply: with reserve 2 plus clip 1, a
		// target of 10 adds 7 to the reserve, while a target of 2 returns without reducing
		// anything.
		int bulletCount = newLeftBulletCount - getCurLeftBullet();
		if (bulletCount <= 0) { return; }
		leftBulletCount += bulletCount;
		leftBulletCount = Mathf.Max(leftBulletCount, 0);
		curClipsBulletNum_ = Mathf.Max(curClipsBulletNum_, 0);
		if (needLoad && leftBulletCount > 0) {
			fsLoadBullet();
		}
	}
	
	/// <summary> 
	/// 装弹
	/// </summary>
	public void fsLoadBullet () {
		if (isReady || isLoadingBullet) { return; }
		// Without ammo tracking a load always starts; with it, the reserve or the clip must hold
		// bullets, or else the request waits in isWaittingBullet.
		if (checkLeftBullet == false || (checkLeftBullet == true && (leftBulletCount > 0 || curClipsBulletNum_ > 0))) {
			StartCoroutine(_loadBullet(firePoints, bulletPrefab));
		} else {
			isWaittingBullet = true;
		}
	}
	
	IEnumerator _loadBullet(Transform[] firePoints, GameObject bulletPrefab)
	{
		isWaittingBullet = false;
		isLoadingBullet = true;
		GameObject ud;
		for (int i = 0; i < firePoints.Length; i++) {			
			ud = TankUtils.tkuLoadBullet(firePoints[i], bulletPrefab.name, bulletPrefab);
			readyBullets.Add(ud);
		}
		
		// Refills only an empty clip, with bulletClipNum per fire point capped by the reserve: 3
		// per point on 2 points asks for 6, and a reserve of 4 gives a clip of 4 and a reserve of
		// 0.
		if (curClipsBulletNum_ == 0) {
			int reloadCount = bulletClipNum * firePoints.Length;
			curClipsBulletNum_ = reloadCount > leftBulletCount ? leftBulletCount : reloadCount;
			leftBulletCount = Mathf.Max(0, leftBulletCount - curClipsBulletNum_);
		}
		
		reloadStartTime_ = 0;
		isReady = true;
		isLoadingBullet = false;
		bulletReady ();
		yield return 0;
	}
	
	public bool isBulletReady(){
		return isReady && !isBusy_;
	}

	protected virtual void bulletReady()
	{
		if (fireReadyCallback != null) {
			fireReadyCallback();
		}
	}

	public bool isGuidance()
	{
		return bulletPrefab.GetComponent<BulletBase>().isGuidance;
	}
	
	public bool fsFire(long shooterId, TankFireData[] lockedEntitys)
	{
		// Clearing isReady before the coroutine starts makes any second call fail until the next
		// load.
		if (isBusy_) return false;
		if (!isReady) return false;
		isBusy_ = true;
		isReady = false;
		StartCoroutine (_fsFire (shooterId, lockedEntitys));
	
		return true;
	}

	public void fsHitDone ()
	{
	}

	void fdReloadStart ()
	{
		if (curClipsBulletNum_ > 0) return;
		reloadStartTime_ = HelperUtils.hlpGetMilliseconds ();
		reloadTimerId_ = 1;
		// Converts milliseconds to seconds: a reloadTime of 300 calls fsLoadBullet after 0.3 s.
		Invoke ("fsLoadBullet", reloadTime/1000.0f);
		if (reloadStateChanged != null)
			reloadStateChanged (reloadTime);
	}
	
	IEnumerator _fsFire(long shooterId, TankFireData[] fireDatas)
	{
		if (fireDatas.Length > 0) {
			if (curFireBulletNum_ == 0) {
				curFireBulletNum_ = onceFireBullet;
				if(fireAudio != null)
				{
					fireAudio.Play();
					fireAudio.loop = true;
				}
			}			

			// Stops a pending fsLoadBullet from spawning bullets into readyBullets during this
			// volley.
			CancelInvoke();

			if(animator != null && !string.IsNullOrEmpty(fireAnimationKey)) {
				animator.Play(fireAnimationKey);
			}
			int fireIdx = 0;
			reloadStartTime_ = -1;
			for(int i = 0; i < readyBullets.Count; i++)
			{
				curClipsBulletNum_--;
				curFireBulletNum_--;
				// Bullets past the end of the fire data reuse its last entry: 3 bullets with 2
				// entries use entries 0, 1, 1.
				if(fireDatas.Length > i) {
					fireIdx = i;
				} else {
					fireIdx = fireDatas.Length - 1;
				}
				Transform target = fireDatas[fireIdx].target;
				Vector3 direction = fireDatas[fireIdx].direction;
				
				BulletBase bullet = readyBullets[i].GetComponent<BulletBase>();
				bullet.bulletId = fireDatas[fireIdx].bulletId;
					bullet.destroyTime = bulletAutoDestroyTime;
					bullet.bulletMaxDistance = bulletMaxDistance;
					
					bullet.attackangle = attackangle;
					bullet.attackradius = attackradius;

					bullet.speed = speed;
					bullet.bulletFly.maxDistance = bulletMaxDistance;
					bullet.isPlayer = fireDatas[fireIdx].isPlayer;
				if(bulletIntervalTime>0)
					yield return new WaitForSeconds(bulletIntervalTime);
			}
	
			readyBullets.Clear ();
			isBusy_ = false;
				if (fireFinishedCallback != null)
					fireFinishedCallback();
			// A clip holding a whole multiple of the fire-point count loads the next volley now; a
			// partial remainder returns to the reserve before a timed reload. With 2 points, a
			// clip of 4 loads now, while a clip of 1 goes back to the reserve.
			if (curClipsBulletNum_ > 0 && curClipsBulletNum_ % firePoints.Length == 0)
			{
				fsLoadBullet ();
			}else {
				if (curClipsBulletNum_ > 0) {
					leftBulletCount += curClipsBulletNum_;
					curClipsBulletNum_ = 0;
				}
				fdReloadStart ();
			}
		}
		yield return null;

	}

	Callback fireReadyPartCallback_;
	/// <summary>
	/// With a pre-fire animation the callback waits for msgFireAnimationFinished; without one, the
	/// busy flag is released and the callback runs at once. If already busy, the callback never
	/// runs.
	/// </summary>
	public void fsFireReadyPart (Callback fireReadyPartCallback)
	{
		if (isBusy_)
			return;
		isBusy_ = true;
		if(animator != null && !string.IsNullOrEmpty(fireReadyAnimationKey)) {
			fireReadyPartCallback_ = fireReadyPartCallback;
			animator.Play(fireReadyAnimationKey);
		} else {
			isBusy_ = false;
			if(fireReadyPartCallback !=  null) 
				fireReadyPartCallback ();
		}
	}

	/// <summary>
	/// Forwards the event to every ready bullet, then frees the busy flag and runs the stored
	/// callback once before clearing it.
	/// </summary>
	public void msgFireAnimationFinished(string paramStr) {
		for (int i = 0; i < readyBullets.Count; i++) {
			readyBullets[i].SendMessage("msgFireAnimationFinished", paramStr, SendMessageOptions.DontRequireReceiver);
		}
		isBusy_ = false;
		if(fireReadyPartCallback_ != null) {
			fireReadyPartCallback_();
		}
		fireReadyPartCallback_ = null;
	}
}
