/*
 * Removes its GameObject a fixed delayTime after each enable. impDestroy either hands the object's
 * ObjectCache to ObjectCachePool.Store or destroys the object. Disabling or destroying cancels the
 * pending call, so an object re-enabled later starts a fresh timer.
 */
using UnityEngine;

/// <summary>
/// 对象延时销毁，主要是为了控制自身带有AutoDestroy组件的对象的生命周期问题
/// </summary>
public class DelayDestroy : MonoBehaviour
{
    private string objName;
    public float delayTime = 1.0f;
    public bool isCache = false;

    void Awake()
    {
        objName = transform.gameObject.name;
    }

    void Start()
    {
    }

    void OnEnable()
    {
        // Scheduled on every enable, not once, so reuse from a pool restarts the countdown.
        Invoke("impDestroy", delayTime);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void OnDestroy()
    {        
        CancelInvoke();
    }

    void Update()
    {

    }

    void impDestroy()
    {
        if (isCache)
        {
            ObjectCache objCache = this.gameObject.GetComponent<ObjectCache>();
            ObjectCachePool.instance.Store<ObjectCache>(objCache, false);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
