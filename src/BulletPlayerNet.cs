/*
 * Bullet-side component that caches its sibling BulletBase and BulletFly on Awake and, once
 * bpnInit supplies a damage rate and a lifetime, removes itself when that lifetime runs out.
 */
using ProtoBuf; 
using ProtoBuf.Meta; 
using UnityEngine;

[RequireComponent(typeof(BulletBase))]
[RequireComponent(typeof(BulletFly))]
public class BulletPlayerNet : MonoBehaviour{
	/** 子弹的打击伤害系数（有暴击的情况下，可能会大于1）*/
	private float damageRate_;
	/** 子弹销毁时间（爆炸粒子时间）*/
	private float destroyTime_;

	/** 装载该脚本的trans组建*/
	private Transform mTrans_;
	private BulletBase bulletBase;
	private BulletFly bulletFly;
	/** 远端子弹的检测最大伸缩距离*/
	public float checkMaxDistance = 10f;

	private Vector3 targetPos = Vector3.zero;
	/** 初始化标志位（IS initialized）*/
	private bool isInit_;

	/** 子弹下次生成伤害的时间（便于单点多段伤害和伤害频率的控制）*/
	private float nextDamageTime_;

	void Awake() {
		mTrans_ = transform;
		bulletBase = GetComponent<BulletBase>();
		bulletFly = GetComponent<BulletFly>();
	}

	/** 初始化*/
	public void bpnInit(float damageRate, float destroyTime = 0)
	{
		damageRate_ = damageRate;
		destroyTime_ = destroyTime;
		isInit_ = true;
		// A destroyTime of zero or less schedules nothing, so the component stays until something
		// else removes it.
		if (destroyTime_ > 0) {
			Invoke("HitFinished", destroyTime_);
		}
	}

	/** 到达销毁时间时的回调，销毁该脚本*/
	private void HitFinished()
	{
		// Destroy(this) removes only this component, not the bullet GameObject.
		Destroy(this);
	}

	void FixedUpdate(){}

	public void BulletHitSome(RaycastHit hitInfo) {
	}
}
