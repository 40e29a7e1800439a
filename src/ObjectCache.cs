// The game's ObjectCache class, written from ObjectCachePool's callers and the pooled objects that derive from it.
using UnityEngine;

/// <summary>
/// A pooled object. ObjectCachePool calls objInit once when it creates the object, objEnable each time
/// it hands the object out (the first time included) and objDisable each time the object is stored (an
/// ItemPanel's rows also when the list is destroyed with them).
/// objKey is the pool key it was created under; isUsing is true while it is handed out.
/// </summary>
public class ObjectCache : MonoBehaviour, IObjectCache
{
    [HideInInspector]
    public string objKey;
    [HideInInspector]
    public bool isUsing = false;

    private Transform mTrans_;

    /// <summary>
    /// The object's own transform, also before Awake has run (some subclasses hide Awake).
    /// </summary>
    public Transform mTrans
    {
        get
        {
            if (mTrans_ == null)
            {
                mTrans_ = transform;
            }
            return mTrans_;
        }
        set
        {
            mTrans_ = value;
        }
    }

    protected virtual void Awake()
    {
        mTrans_ = transform;
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    protected virtual void OnDestroy()
    {
    }

    public virtual void objInit(string key)
    {
        objKey = key;
    }

    /// <summary>
    /// Puts the object back at its parent's origin, unrotated, at scale one.
    /// </summary>
    public virtual void objReset()
    {
        mTrans.localPosition = Vector3.zero;
        mTrans.localRotation = Quaternion.identity;
        mTrans.localScale = Vector3.one;
    }

    public virtual void objEnable()
    {
        isUsing = true;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The object is switched off; with a poolroot it also moves under it (local layout kept), without one
    /// it stays where it is.
    /// </summary>
    public virtual void objDisable(Transform poolroot = null)
    {
        isUsing = false;
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        if (poolroot != null)
        {
            mTrans.SetParent(poolroot, false);
        }
    }
}
