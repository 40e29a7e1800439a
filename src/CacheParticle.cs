/*
 * Pooled particle object that resets its local position and rotation and restores the scale it had
 * at Awake on each reuse, and cancels pending Invoke calls when it is returned to the pool.
 */
using UnityEngine;

public class CacheParticle : ObjectCache {

	private Vector3 mScale;

	protected override void Awake(){
		base.Awake ();
		mScale = mTrans.localScale;
	}

	public override void objEnable(){
		base.objEnable ();
		mTrans.localPosition = Vector3.zero;
		mTrans.localEulerAngles = Vector3.zero;
		mTrans.localScale = mScale;
	}

	public override void objDisable (Transform poolroot)
	{
		CancelInvoke ();
		base.objDisable (poolroot);
	}
}
