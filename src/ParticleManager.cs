/*
 * Spawns particle effects and tracks them by numeric handle. Every attach overload increments the
 * shared static counter indentifyId. The first overload hands the instantiated object to its owner
 * and registers nothing. The string/position overload returns its id immediately, while the asset
 * is still loading. It records the pooled CacheParticle in patHandle_ only if that load succeeds.
 * ptmAttachByPrefab spawns synchronously and registers at once. ptmGetParticleObj reads
 * patHandle_, and ptmPop returns the entry to ObjectCachePool and unregisters it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ParticleManager : MonoBehaviour
{
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Maps handles to live pooled particles; entries leave only through ptmPop.
    /// </summary>
    private static Dictionary<uint, CacheParticle> patHandle_ = new Dictionary<uint, CacheParticle>();

    /// <summary>
    /// The counter is incremented before use, so the first handle is 1; ptmAttachByPrefab reports
    /// failure with 0.
    /// </summary>
    static uint indentifyId = 0;

    /// <summary>
    /// 附加粒子
    /// 当前针对玩家的buff,底座类型等
    /// </summary>
    /// <param name="particleId">Particle identifier.</param>
    /// <param name="isFollowTarget">If set to <c>true</c> is follow target.</param>
    /// <param name="owner">Owner.</param>
    public static uint ptmAttach(string particleId, bool isFollowTarget, IParticleOwner owner)
    {
		ParticleInfo info = DataAccessor.instance.tutGetParticle().ptcGetParticle(particleId);

        // The handle is returned to the caller, but this overload never stores it in patHandle_.
        uint ptmHandle_ = ++indentifyId;

		ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath(info.resId), (string bundleName, UnityEngine.Object arg1) =>
		{
			GameObject resultObj = arg1 as GameObject;
			GameObject ptcOwner = GameObject.Instantiate(resultObj as GameObject) as GameObject;

			// The host is found by object name when the load completes, not when this method is
			// called.
			Transform hostParent = GameObject.Find(info.hp).transform;
			if (isFollowTarget)
			{
				FollowTarget followTarget = ptcOwner.GetComponent<FollowTarget>();
				followTarget.offset = info.offset;
				followTarget.ftgSetTarget(hostParent);
			}
			// A destroyTime of 0 leaves the effect alive with no timed removal.
			if (info.destroyTime != 0)
			{
				ptcOwner.AddComponent<DelayDestroyManual>().ddmStart(info.destroyTime);
			}
			owner.ipoSetParticle(ptcOwner);
		});

		return ptmHandle_;
    }

	/// <summary>
	/// 附加粒子
	/// </summary>
	/// <returns>The attach.</returns>
	/// <param name="particleId">Particle identifier.</param>
	/// <param name="spawnPosition">Spawn position.</param>
	/// <param name="eulerAngles">Euler angles.</param>
	/// <param name="delayTime">Delay time.</param>
	/// <param name="target">Target.</param>
	public static uint ptmAttach(string particleId, Vector3 spawnPosition, Vector3 eulerAngles, float delayTime = 0, Transform target = null, bool targetExist = false)
	{
		// The id is reserved now. If the load fails or the target is gone, it is never added to
		// patHandle_, so ptmGetParticleObj returns null for it and ptmPop ignores it.
		uint resultParticleId = ++indentifyId;

		TankLoader.instance.Load<UnityEngine.Object>(particleId, particleId, (bool success, string bundleName, UnityEngine.Object arg1) =>
		{
			if (arg1 == null || !success)
			{
				Debug.Log(string.Format("ptmAttach -> particleId{0} is null", particleId));
				return;
			}
			// Unity's null comparison is also true for a destroyed Transform, so an expected
			// target that vanished during loading cancels the spawn.
			if (targetExist && target == null)
			{
				Debug.Log("ptmAttach -> target is null");
				return;
			}
			GameObject resultObj = null;
			// The loader may deliver a whole bundle; in that case the asset named particleId is
			// taken from it.
			if (arg1.GetType() == typeof(AssetBundle))
			{
				resultObj = (arg1 as AssetBundle).LoadAsset(particleId) as GameObject;
			}
			else
			{
				resultObj = arg1 as GameObject;
			}
			// The component is added to the loaded source object, so the pool can hand back a
			// CacheParticle; later spawns find it already present.
			if (resultObj.GetComponent<CacheParticle>() == null)
			{
				resultObj.AddComponent<CacheParticle>();
			}
			CacheParticle ptcOwner = ObjectCachePool.instance.ocpNew<CacheParticle>(resultObj.name, resultObj);
			Transform ptcTrans = ptcOwner.mTrans;
			if (target != null)
			{
				// Passing false to SetParent ignores world placement. The local pose is then
				// copied from the source root, and spawnPosition and eulerAngles are ignored.
				ptcTrans.SetParent(target, false);
				ptcTrans.localPosition = resultObj.transform.localPosition;// Vector3.zero;
				ptcTrans.localRotation = resultObj.transform.localRotation;
			}
			else
			{
				ptcTrans.position = spawnPosition;
				ptcTrans.rotation = Quaternion.Euler(eulerAngles);
			}
			DelayDestroyManual addDelayDestroy = ptcOwner.gameObject.GetComponent<DelayDestroyManual>();
			// An existing DelayDestroyManual is kept even when delayTime is 0; a new one is added
			// only for a non-zero delay.
			if (addDelayDestroy == null && delayTime != 0)
			{
				addDelayDestroy = ptcOwner.gameObject.AddComponent<DelayDestroyManual>();
			}
			// Dictionary.Add throws on a key already present; ids stay distinct because the
			// counter only grows.
			patHandle_.Add(resultParticleId, ptcOwner);

			if (addDelayDestroy != null)
			{
				//将特效组件设置为缓存模式,也方便ObjectCachePool的删除处理
				addDelayDestroy.isCache = true;

				//存储特效id值，以供删除
				addDelayDestroy.ddmStart(delayTime,resultParticleId);
			}
		}, false, false);

		return resultParticleId;
	}

	public static uint ptmAttachByPrefab(GameObject prefab, Vector3 spawnPosition, Vector3 eulerAngles, float delayTime = 0, Transform target = null)
	{
		// The called overload increments indentifyId itself, so reading the counter right
		// afterwards gives this spawn's id.
		CacheParticle cp = ptmAttach(prefab, spawnPosition, eulerAngles, delayTime, target);
		if (cp != null)
		{
            patHandle_.Add(indentifyId, cp);
			return indentifyId;
		}

		return 0;
	}

	public static CacheParticle ptmGetParticleObj(uint pid)
	{
		CacheParticle cp = null;
		patHandle_.TryGetValue(pid, out cp);
		return cp;
	}

	/// <summary>
	/// This overload is synchronous and registers nothing itself; ptmAttachByPrefab stores the
	/// result.
	/// </summary>
	public static CacheParticle ptmAttach(GameObject prefab, Vector3 spawnPosition, Vector3 eulerAngles, float delayTime, Transform target = null
	)
	{
		if (prefab == null)
		{
			Logger.LogWarning(string.Format("Attempt attach empty particle"), "yellow");
			return null;
		}

        ++indentifyId;

		if (prefab.GetComponent<CacheParticle>() == null)
		{
			prefab.AddComponent<CacheParticle>();
		}
		CacheParticle ptcOwner = ObjectCachePool.instance.ocpNew<CacheParticle>(prefab.name, prefab);
		Transform ptcTrans = ptcOwner.mTrans;
		if (target != null)
		{
			ptcTrans.SetParent(target, false);
			ptcTrans.localPosition = prefab.transform.localPosition;// Vector3.zero;
			ptcTrans.localRotation = prefab.transform.localRotation;
		}
		else
		{
			ptcTrans.position = spawnPosition;
			ptcTrans.rotation = Quaternion.Euler(eulerAngles);
		}
		DelayDestroyManual addDelayDestroy = ptcOwner.gameObject.GetComponent<DelayDestroyManual>();
		if (addDelayDestroy == null && delayTime != 0)
		{
			addDelayDestroy = ptcOwner.gameObject.AddComponent<DelayDestroyManual>();
		}
		if (addDelayDestroy != null)
		{
			//将特效组件设置为缓存模式,也方便ObjectCachePool的删除处理
			addDelayDestroy.isCache = true;

			// Unlike the asynchronous overload, no particle id is passed here.
			addDelayDestroy.ddmStart(delayTime);
		}

		return ptcOwner;
	}

	public static void ptmPop(uint particleId)
	{
		CacheParticle ptcOwner;
		// Unknown or already popped ids are ignored.
		if(patHandle_.TryGetValue(particleId, out ptcOwner))
		{
            ObjectCachePool.instance.Store(ptcOwner);
            patHandle_.Remove(particleId);
		}
	}
}
