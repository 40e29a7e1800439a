/*
 * Keeps this object's position locked to a target transform plus a fixed offset, reapplied every
 * physics step. The target can be set directly, as a GameObject, or looked up by name at Start.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    public Transform targetTrans = null;

    public string targetGameObjectName;

    public Vector3 offset = Vector3.zero;

    Transform mTrans_;
        
    void Awake()
    {
        mTrans_ = transform;
    }

    void Start()
    {
        if(!string.IsNullOrEmpty(targetGameObjectName))
        {
            ftgSetTargetName(targetGameObjectName);
        }
    }

    void Update()
    {
    
    }

    void FixedUpdate()
    {
        if (targetTrans != null)
        {            
            // The offset is a world-space vector added as is, so the target's rotation does not
            // turn it.
            mTrans_.position = targetTrans.position + offset;
        }
    }

    public void ftgSetTarget(Transform target)
    {
        targetTrans = target;
    }

    public void ftgSetTarget(GameObject target)
    {
        targetTrans = target.transform;
    }

    public void ftgSetTargetName(string targetName)
    {
        targetGameObjectName = targetName;
        targetTrans = GameObject.Find(targetName).transform;
    }
}
