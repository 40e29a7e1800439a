/*
 * Keeps a UI element either turned toward a target or gliding after a 3D target's screen position.
 * Each Update projects the target through the main camera to screen space, then back into world
 * space through the UI camera at the element's own depth, and eases toward that point. Without a
 * target, the element eases back to its local origin.
 */
using UnityEngine;

public class UIFollow3D : MonoBehaviour
{
    /// <summary>
    /// 目标
    /// </summary>
    public Transform targetTrans;
    /// <summary>
    /// 跟随目标对象ID
    /// </summary>
    public long targetId;
    /// <summary>
    /// 目标偏移
    /// </summary>
    public Vector3 offset;
    /// <summary>
    /// 是否面向摄像机
    /// </summary>
    public bool isFaceCamera;

    public float moveSpeed = 5f;
    /// <summary>
    /// 目标
    /// </summary>
    protected Vector3 targetScreenPos;
    public Vector3 targetWPos;

    /// <summary>
    /// y轴逐渐到达希望坐标了，
    /// </summary>
    public Vector3 destPosition = Vector3.zero;
    protected Transform mTrans_;
    //追踪目标不是角色
    protected bool tracking_;

    /// <summary>
    /// Awake
    /// <summary>
    void Awake()
    {
        mTrans_ = transform;
    }
    /// <summary>
    /// Start
    /// <summary>
    void Start()
    {
    }

    /// <summary>
    /// Always returns true; isTrack chooses whether all axes follow the target or only the height.
    /// </summary>
    public bool uifSetTarget(long id, Transform target, bool onlySetDiffId = true, bool isTrack = false)
    {
        if (targetId != id)
        {
            targetId = id;
        }
        tracking_ = isTrack;
        targetTrans = target;
        return true;
    }

    void Update()
    {
        if (isFaceCamera)
        {
            if (targetTrans == null)
            {
                // With no target in face-camera mode, the main camera becomes the target and stays
                // set.
                targetTrans = Camera.main.transform;
            }
            mTrans_.LookAt(targetTrans.position);
        }
        else
        {
            if (targetTrans != null)
            {
                targetScreenPos = Camera.main.WorldToScreenPoint(targetTrans.position);
                targetScreenPos.z = mTrans_.position.z;
                targetWPos = UIRoot.instance.UICamera.ScreenToWorldPoint(targetScreenPos);
                // 追踪参数为真，则直接赋值
                if (tracking_)
                {
                    destPosition = targetWPos;
                }
                else
                {
                    // Not tracking: only the height follows the target, while x and z stay where
                    // they are.
                    destPosition = new Vector3(mTrans_.position.x, targetWPos.y, mTrans_.position.z);
                }
                // The lerp factor is moveSpeed times frame time; e.g. 5 x 0.02 s = 0.1 closes a
                // tenth of the gap per frame.
                mTrans_.position = Vector3.Lerp(mTrans_.position, destPosition, moveSpeed * Time.deltaTime);
                
            }
            else
            {
                mTrans_.localPosition = Vector3.Lerp(mTrans_.localPosition, Vector3.zero, moveSpeed * Time.deltaTime);
            }
        }
    }
}
