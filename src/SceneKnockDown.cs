/*
 * Knocks a scene prop over the first time a collider touches its trigger. The prop rotates 90
 * degrees about a horizontal axis over downTime, optionally plays a sound and a particle effect at
 * its position, and is then destroyed.
 */
using UnityEngine;

public class SceneKnockDown : MonoBehaviour {
	public bool isKnockDown = false;
	public bool isPlayAnimation = false;

	public float downTime = 1f;

	public string audioSrcKey = string.Empty;

	public string particleKey = string.Empty;

	private Transform mTrans;

	private float downSpeed = 5f;

	private Vector3 dir;

	private float animationFinishedTime = 0f;
	// Use this for initialization
	void Start () {
		mTrans = transform;
		gameObject.layer = (int)ClientConfig.GameLayer.layerRuinedBuilding;
	}

	void FixedUpdate () {
		if (isPlayAnimation) {
			mTrans.RotateAround(mTrans.position, dir, downSpeed);
			if(Time.time >= animationFinishedTime)
			{
				isPlayAnimation = false;
				Destroy(gameObject);
			}
		}

	}

	public void OnTriggerStay(Collider other) {
		OnTriggerEnter (other);
	}


	public void OnTriggerEnter(Collider other) {
		if (isKnockDown) {
			return;
		}
		isKnockDown = true;

		Transform otherTrans = other.transform;
		// Degrees per physics step, so the fall totals 90: with fixedDeltaTime 0.02 and downTime
		// 1, that is 1.8 degrees over 50 steps.
		downSpeed = 90f * Time.fixedDeltaTime / downTime; 

		// The axis is the horizontal vector from the other collider to this object, turned 90
		// degrees about Y, so the prop tips in the vertical plane along that direction.
		dir = Quaternion.Euler(0f, 90f, 0f) *  (HelperUtils.hlpVector3IgnoreY(mTrans.position) - HelperUtils.hlpVector3IgnoreY(other.transform.position));
		animationFinishedTime = Time.time + downTime;
		if (!string.IsNullOrEmpty(audioSrcKey)) {
			TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_battle", audioSrcKey, delegate(UnityEngine.Object arg1) {
				// The clip loads later, and this object may be destroyed by then.
				if(null == this)
					return;
				AudioClip pClip = arg1 as AudioClip;

				Messenger.Broadcast <string, Vector3, AudioClip,  Transform, Callback<SceneAudioCache> >
				(GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(), gameObject.name, mTrans.position, pClip, null, delegate(SceneAudioCache audioCache){ 
					audioCache.audioSrc.minDistance = 3f;
					audioCache.delayDestroyManual.ddmStart(downTime);
					audioCache.audioVol.reset(1.0f, false);
					audioCache.audioSrc.Play();	
				});
			});
		}

		if (!string.IsNullOrEmpty (particleKey)) {
			ParticleManager.ptmAttach(particleKey, mTrans.position, Vector3.zero, downTime, null);
		}
		isPlayAnimation = true;
	}
}
