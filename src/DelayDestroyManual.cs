/*
 * Works like DelayDestroy, but the timer only starts when ddmStart is called. A nonzero particle
 * id makes the timeout pop that id from ParticleManager instead of caching or destroying the
 * object. Disabling cancels the timer.
 */
using UnityEngine;

/// <summary>
/// 对象延时销毁，主要是为了控制自身带有AutoDestroy组件的对象的生命周期问题
/// </summary>
public class DelayDestroyManual : MonoBehaviour
{
    private string objName;
    public bool isCache = false;
    uint particleId;
    private ObjectCache objCache;

    //手动调用开始 避免timer拖动特效回池导致野指针问题
    public void ddmStart(float delayTime,uint _particleId = 0)
    {
        // Cancelling first means a second ddmStart replaces the pending timer instead of adding
        // another.
        CancelInvoke();
        particleId = _particleId;
        Invoke("impDestroy", delayTime);
    }

    void Awake()
    {
        objName = this.gameObject.name;
        // Looked up once here; impDestroy repeats the lookup if it was absent.
        objCache = gameObject.GetComponent<ObjectCache>();
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void OnDestroy()
    {
        CancelInvoke();
        // Destruction pops a pending particle id immediately; a destroyed object is never stored in the cache.
        if (particleId != 0)
        {
            impDestroy();
        }
    }

    void impDestroy()
    {
        if(particleId != 0)
        {
            ParticleManager.ptmPop(particleId);
            // Cleared after popping, so a later impDestroy, including the one from OnDestroy, does
            // not pop the same id again.
            particleId = 0;
        }
        else if (isCache)
        {
            if (objCache != null)
            {
                ObjectCachePool.instance.Store<ObjectCache>(objCache, false);
            }
            else
            {
                objCache = this.gameObject.GetComponent<ObjectCache>();
                if (objCache == null)
                {
                    Logger.Log(string.Format(" DelayDestoryManual----> {0}", objName), "red");
                    Destroy(this.gameObject);
                }
            }
        }
        else
        {
            Logger.Log(string.Format("<color=red> DelayDestoryManual----> {0}</color>", objName), "red");
            Destroy(this.gameObject);
        }
    }
}
