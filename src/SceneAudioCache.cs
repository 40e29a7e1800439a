/*
 * Pooled audio holder that restores its recorded local scale and zero local position and rotation
 * on reuse, and stops playback and pending Invoke calls before returning to the pool.
 */
using UnityEngine;

/// <summary>
/// 声音缓存
/// </summary>
public class SceneAudioCache : ObjectCache {
	private Vector3 mScale;
	
	public AudioSource		audioSrc;
	public AudioVolume		audioVol;
	public DelayDestroyManual	delayDestroyManual;
	
	
	protected override void Awake() {
		base.Awake();
		mScale = transform.localScale;
	}
	
	public override void objEnable() {
		base.objEnable();
		
		mTrans.localPosition = Vector3.zero;
		mTrans.localEulerAngles = Vector3.zero;
		mTrans.localScale = mScale;
	}
	
	public override void objDisable(Transform poolroot) {
		CancelInvoke ();
		if (null != audioSrc) {
			audioSrc.Stop();	
		}
		
		base.objDisable(poolroot);
	}
}
