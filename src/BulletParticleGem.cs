/*
 * Plays the effects and sounds of a bullet's launch, flight, target impact and ground impact. Each
 * phase turns its entries into asset names and loads them asynchronously through TankLoader,
 * falling back to the inline prefab when a load misses. It spawns effects through ParticleManager
 * and requests sounds with EVT_AUDIO_SCENE_PLAY broadcasts. Only flight effects and flight sounds
 * are kept, and bpgClean returns them to the object pool. isReady links the calls: bpgStart clears
 * it, bpgClean sets it, and a flight load that finishes while it is set is discarded, so bpgStart
 * must run before bpgFly.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RunTimeParticleData {
    /// <summary>
    /// Asset name to load; when it is empty, prefabObj's name is used instead, so each entry needs
    /// one of the two.
    /// </summary>
    public string prefabName;
    public GameObject prefabObj;
    public float destroyTime;
    /// <summary>
    /// Spawn position for launch effects, parent for flight effects, and the impact position when
    /// bpgHit gets no target.
    /// </summary>
    public Transform attachPoint;
    public AudioClip audio;
    public AudioClip audio2;
    public float volumeValue = 1;
    /// <summary>
    /// Applied as minDistance for launch and flight sounds but as maxDistance for impact sounds.
    /// </summary>
    public float volumeMinDistance = 6;
}

public class BulletParticleGem : MonoBehaviour {
    
    /// <summary>
    /// One entry per launch effect, spawned at the entry's attachPoint with the bullet's rotation.
    /// </summary>
    public RunTimeParticleData[] prt_startIds;
    //飞行时特效中的音频会有问题
    //台配通过清理时对音频播放进行销毁，播放前检验，防止产生播放过程中的炸音
    public RunTimeParticleData[] prt_flyIds;
    
    public RunTimeParticleData[] prt_hitIds;
    public RunTimeParticleData[] prt_hitGrounds;

    /// <summary>
    /// Flight effects held for bpgClean; launch and impact effects are not tracked and rely on
    /// destroyTime.
    /// </summary>
    private List<CacheParticle> particles = new List<CacheParticle>();
    /// <summary>
    /// Flight sound caches; while this list is non-empty, a later bpgFly replays them by index
    /// instead of requesting new sounds.
    /// </summary>
    private List<SceneAudioCache> flyAudioObjs_ = new List<SceneAudioCache>();
	private Dictionary<string,GameObject> prt_caches_ = new Dictionary<string, GameObject>();

    private Transform mTrans_;

    /// <summary>
    /// True while no flight is pending; bpgStart clears it and bpgClean sets it.
    /// </summary>
    private bool isReady = true;

	private void Awake(){
		mTrans_ = transform;
	}

    public void bpgReady()
    {
        bpgClean();
    }
    
    /// <summary>
    /// Does nothing, and leaves isReady unchanged, when battle particles are turned off.
    /// </summary>
    public void bpgStart()
    {
        if(SettingUtil.isCloseBattleParticle) {
			return;
		}

        // This is cleared before the empty-list return, so even a weapon with no launch effects
        // lets a later bpgFly load spawn.
        isReady = false;
        List<KeyValuePair<string, string>> prefabRes = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < prt_startIds.Length; i++)
        {
            var pathName = string.IsNullOrEmpty(prt_startIds[i].prefabName) ? prt_startIds[i].prefabObj.name : prt_startIds[i].prefabName;
            prefabRes.Add(new KeyValuePair<string, string>(pathName,pathName));
        }
        if (prefabRes.Count == 0)
        {
            return;
        }
        // The callback checks this == null, so a component destroyed during loading is left alone;
        // prefabRes keeps the order of prt_startIds, so index i refers to the same entry in both.
        TankLoader.instance.Loads<GameObject>(prefabRes.ToArray(), (success, arg1) =>
        {
            if (this == null || !success)
            {
                return;
            }
            for (int i = 0; i < prefabRes.Count; i++)
            {
                GameObject tempObj;
                if (!arg1.TryGetValue(prefabRes[i].Key, out tempObj) || tempObj == null)
                {
                    // A name missing from the load result, or a null asset, falls back to the
                    // inline prefab.
                    tempObj = prt_startIds[i].prefabObj;
                }

                ParticleManager.ptmAttach(tempObj, prt_startIds[i].attachPoint.position,
                    mTrans_.eulerAngles, prt_startIds[i].destroyTime);

                AssetBundleImp assetBundleImp = tempObj.GetComponent<AssetBundleImp>();
                if (assetBundleImp != null)
                {
                    assetBundleImp.onReleaseRef();
                }

                if (prt_startIds[i].audio != null)
                {
                    Messenger.Broadcast<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(
                        GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(),
                        gameObject.name + "_fire",
                        prt_startIds[i].attachPoint.position,
                        prt_startIds[i].audio,
                        null,
                        (audioCache) =>
                        {
                            audioCache.audioSrc.minDistance = prt_startIds[i].volumeMinDistance;
                            // Launch sounds free themselves after the clip length, unlike flight
                            // sounds, which wait for bpgClean.
                            audioCache.delayDestroyManual.ddmStart(prt_startIds[i].audio.length);
                            //播放时声音增大
                            audioCache.audioVol.reset(prt_startIds[i].volumeValue);
                            audioCache.audioSrc.Play();
                        });
                }
            }
        }, true);
    }

    
    /// <summary>
    /// On low quality without isFocus, or with particles off, nothing spawns but the callback still
    /// gets null; otherwise the callback runs once with each spawned flight effect.
    /// </summary>
    public void bpgFly(Callback<GameObject> loadedPrefabCallback = null, bool isFocus = false)
    {
        //低配机不播放弹道特效
        if((!isFocus && SettingUtil.GetQualityLow()) || SettingUtil.isCloseBattleParticle) {

			if (loadedPrefabCallback != null) {
				loadedPrefabCallback (null);
			}

			return;
		}
        List<KeyValuePair<string, string>> prefabRes = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < prt_flyIds.Length; i++)
        {
            if (prt_flyIds[i] != null)
            {

                var pathName = string.IsNullOrEmpty(prt_flyIds[i].prefabName) ? prt_flyIds[i].prefabObj.name : prt_flyIds[i].prefabName;
                prefabRes.Add(new KeyValuePair<string, string>(pathName,pathName));
            }
        }
        if (prefabRes.Count == 0)
        {
            if (loadedPrefabCallback != null)
            {
                loadedPrefabCallback.Invoke(null);
            }
            return;
        }

        TankLoader.instance.Loads<GameObject>(prefabRes.ToArray(), (success, arg1) =>
        {
            // If bpgClean runs between the request and the load result, it sets isReady, so the
            // loaded effects are dropped instead of attaching to a finished bullet.
            if (this != null && !isReady && success)
            {
                // This is read once before the loop, so sounds added by the broadcasts below do
                // not switch later entries to the replay branch.
                bool hasFlyAudio = flyAudioObjs_ != null && flyAudioObjs_.Count > 0;
                for (int i = 0; i < prefabRes.Count; i++)
                {
                    GameObject tempObj;
                    if (!arg1.TryGetValue(prefabRes[i].Key, out tempObj) || tempObj == null)
                    {
                        tempObj = prt_flyIds[i].prefabObj;
                    }

                    CacheParticle obj2 = ParticleManager.ptmAttach(
                        tempObj, Vector3.zero, Vector3.zero,
                        prt_flyIds[i].destroyTime, prt_flyIds[i].attachPoint
                    );
                    if (loadedPrefabCallback != null)
                    {
                        loadedPrefabCallback.Invoke(obj2.gameObject);
                    }

                    particles.Add(obj2);

                    //包含parent静态音频cache，
                    //播放原有trl 飞行时音频
                    if (hasFlyAudio)
                    {
                        flyAudioObjs_[i].audioSrc.Play();
                    }
                    //不包含直接新播放飞行音频
                    else
                    {
                        if (prt_flyIds[i].audio != null)
                        {
                            // The first clip is given mTrans_ and the second none; both caches
                            // join flyAudioObjs_ and get no delayed destroy, so they end only in
                            // bpgClean.
                            Messenger.Broadcast<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(
                                GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(),
                                gameObject.name + "_fly",
                                Vector3.zero,
                                prt_flyIds[i].audio,
                                mTrans_,
                                (audioCache) =>
                                {
                                    flyAudioObjs_.Add(audioCache);
                                    audioCache.audioSrc.minDistance = prt_flyIds[i].volumeMinDistance;
                                    //播放时声音增大
                                    audioCache.audioVol.reset(prt_flyIds[i].volumeValue);
                                    audioCache.audioSrc.Play();
                                });
                        }
                        if (prt_flyIds[i].audio2 != null)
                        {
                            Messenger.Broadcast<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(
                                GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(),
                            //器械的飞行音效
                                gameObject.name + "_fly",
                                Vector3.zero,
                                prt_flyIds[i].audio2,
                                null,
                                (audioCache) =>
                                {
                                    flyAudioObjs_.Add(audioCache);
                                    audioCache.audioSrc.minDistance = prt_flyIds[i].volumeMinDistance;
                                    //播放时声音增大
                                    audioCache.audioVol.reset(prt_flyIds[i].volumeValue);
                                    audioCache.audioSrc.Play();
                                });
                        }
                    }
                }
            }


        }, true);
    }

    /// <summary>
    /// The impact plays at target's position, or at each entry's attachPoint when target is null;
    /// hitCallback runs once on every path, including when effects are off, loading fails or an
    /// entry has no position.
    /// </summary>
    public void bpgHit(Transform target = null,Callback hitCallback = null)
    {
        
        if(SettingUtil.isCloseBattleParticle) {

            if (hitCallback != null)
            {
				hitCallback();
			}

			return;
		}

        List<KeyValuePair<string, string>> prefabRes = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < prt_hitIds.Length; i++)
        {
            var pathName = string.IsNullOrEmpty(prt_hitIds[i].prefabName) ? prt_hitIds[i].prefabObj.name : prt_hitIds[i].prefabName;
            prefabRes.Add(new KeyValuePair<string, string>(pathName, pathName));
        }

        // Positions are kept parallel to prefabRes so the load callback can match them by index.
        List < Vector3 > targets = new List<Vector3>();
        for (int i = 0; i < prefabRes.Count; i++)
        {
            Vector3 targetPos;
            if (target != null)
            {
                targetPos = target.position;
            }
            else if (prt_hitIds[i].attachPoint != null)
            {
                targetPos = prt_hitIds[i].attachPoint.position;
            }
            else
            {
                // A single entry without a position ends the method here, after the sounds for
                // earlier entries were already broadcast and before any effect loads.
                if (hitCallback != null)
                {
                    hitCallback.Invoke();
                }
                return;
            }

            targets.Add(targetPos);
            if (prt_hitIds[i].audio != null)
            {
                Messenger.Broadcast<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(
                            GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(),
                    gameObject.name + "_hit",
                    targetPos,
                    prt_hitIds[i].audio,
                    null,
                    (audioCache) =>
                    {
                        audioCache.audioSrc.maxDistance = prt_hitIds[i].volumeMinDistance;
                        audioCache.delayDestroyManual.ddmStart(prt_hitIds[i].audio.length);
                        //播放时声音增大
                        audioCache.audioVol.reset(prt_hitIds[i].volumeValue);
                        audioCache.audioSrc.Play();
                    });
            }
        }
        if (prefabRes.Count == 0)
        {
            if (hitCallback != null)
            {
                hitCallback.Invoke();
            }
            return;
        }
        TankLoader.instance.Loads<GameObject>(prefabRes.ToArray(), (success, arg1) =>
        {
            if (this == null || arg1 == null || !success)
            {
                if (hitCallback != null)
                {
                    hitCallback.Invoke();
                }
                return;
            }
            for (int i = 0; i < prefabRes.Count; i++)
            {
                GameObject tempObj;
                if (!arg1.TryGetValue(prefabRes[i].Key, out tempObj) || tempObj == null)
                {
                    tempObj = prt_hitIds[i].prefabObj;
                }
                // When neither the load nor prefabObj gives an object, that entry is skipped
                // without affecting the others.
                if (tempObj == null)
                {
                    continue;
                }
                Vector3 targetPos = targets[i];
                // Prefabs carrying AnchoringGround are placed at the point that
                // TankUtils.tkuGetCurrentGroupPoint returns for the impact position.
                if(tempObj.GetComponent<AnchoringGround>() != null)
                {
                    targetPos = TankUtils.tkuGetCurrentGroupPoint(targetPos);
                }
                ParticleManager.ptmAttach(tempObj, targetPos, Vector3.zero, prt_hitIds[i].destroyTime);
            }
            if (hitCallback != null)
            {
                hitCallback.Invoke();
            }
        }, true);
    }

    
    /// <summary>
    /// Same flow as bpgHit but over prt_hitGrounds, except that every effect is placed by
    /// tkuGetCurrentGroupPoint, not only those with AnchoringGround.
    /// </summary>
    public void bpgHitGround(Transform target = null, Callback hitCallback = null)
	{
		
		if(SettingUtil.isCloseBattleParticle) {

			if (hitCallback != null)
			{
				hitCallback();
			}

			return;
		}

		List<KeyValuePair<string, string>> prefabRes = new List<KeyValuePair<string, string>>(); 
		for (int i = 0; i < prt_hitGrounds.Length; i++)
		{
			var pathName = string.IsNullOrEmpty(prt_hitGrounds[i].prefabName) ? prt_hitGrounds[i].prefabObj.name : prt_hitGrounds[i].prefabName;
			prefabRes.Add(new KeyValuePair<string, string>(pathName, pathName));
		}

		List < Vector3 > targets = new List<Vector3>();
		for (int i = 0; i < prefabRes.Count; i++)
		{
			Vector3 targetPos;
			if (target != null)
			{
				targetPos = target.position;
			}
			else if (prt_hitGrounds[i].attachPoint != null)
			{
				targetPos = prt_hitGrounds[i].attachPoint.position;
			}
			else
			{
				if (hitCallback != null)
				{
					hitCallback.Invoke();
				}
				return;
			}

			targets.Add(targetPos);
			if (prt_hitGrounds[i].audio != null)
			{
				Messenger.Broadcast<string, Vector3, AudioClip, Transform, Callback<SceneAudioCache>>(
					GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(),
					gameObject.name + "_hit",
					targetPos,
					prt_hitGrounds[i].audio,
					null,
					(audioCache) =>
					{
						audioCache.audioSrc.maxDistance = prt_hitGrounds[i].volumeMinDistance;
						audioCache.delayDestroyManual.ddmStart(prt_hitGrounds[i].audio.length);
						//播放时声音增大
						audioCache.audioVol.reset(prt_hitGrounds[i].volumeValue);
						audioCache.audioSrc.Play();
					});
			}
		}
		if (prefabRes.Count == 0)
		{
			if (hitCallback != null)
			{
				hitCallback.Invoke();
			}
			return;
		}
		TankLoader.instance.Loads<GameObject>(prefabRes.ToArray(), (success, arg1) =>
		{
			if (this == null || arg1 == null || !success)
			{
				if (hitCallback != null)
				{
					hitCallback.Invoke();
				}
				return;
			}
			for (int i = 0; i < prefabRes.Count; i++)
			{
				GameObject tempObj;
				if (!arg1.TryGetValue(prefabRes[i].Key, out tempObj) || tempObj == null)
				{
					tempObj = prt_hitGrounds[i].prefabObj;
				}
				if (tempObj == null)
				{
					continue;
				}
				Vector3 targetPos = targets[i];
                targetPos = TankUtils.tkuGetCurrentGroupPoint(targetPos);
                ParticleManager.ptmAttach(tempObj, targetPos, Vector3.zero, prt_hitGrounds[i].destroyTime);
			}
			if (hitCallback != null)
			{
				hitCallback.Invoke();
			}
		}, true);
	}


    /// <summary>
    /// Returns flight effects and flight sound caches to ObjectCachePool and empties both lists, so
    /// a later bpgFly starts fresh.
    /// </summary>
    public void bpgClean()
    {
        isReady = true;
        for (int i = 0; i < particles.Count; i++)
        {
            ObjectCachePool.instance.Store<CacheParticle>(particles[i]);
        }

        for (int i = 0; i < flyAudioObjs_.Count; i++)
        {
            ObjectCachePool.instance.Store(flyAudioObjs_[i]);
        }
        flyAudioObjs_.Clear();
        particles.Clear();
    }
}
