/*
 * Moves Camera.main smoothly between named viewpoints, the direct children of this object, and
 * reports arrival through a one-shot callback. cmpLookAt picks a target child and sets isDirty_;
 * LateUpdate then eases the camera toward it each frame, optionally levelling its pitch first, and
 * Update ends the move once position and angles are within 0.1, firing the callback. The most
 * recently awakened component is exposed through the static instance field; cmpReset snaps to the
 * target and cmpStop halts in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraPatrol : MonoBehaviour
{

    public static CameraPatrol instance;
    private string curCameraName_;
    private Transform targetTransform_;
    private Transform startTransform_;
    private bool isDirty_ = false;
    private bool isNeedUpCamera = false;
    private float maxDistance_;
    private Callback cbFunc_;
    private float cbFuncDistance_ = 0;
    public bool isDebug = false;
    /// <summary>
    /// 摄像机移动时的速度
    /// </summary>
    public float switchSpeed = 0.05f;
    /// <summary>
    /// 所有绑定过脚本的摄像机节点
    /// </summary>
    private Dictionary<string, Transform> cameraObjects_ = new Dictionary<string, Transform>();

    /// <summary>
    /// 优化执行效果，除第一步移动外，所有朝向都设置为直立角度
    /// </summary>
    private bool isFirstStep = true;
    private Dictionary<string, int> animationMaps_ = new Dictionary<string, int>{
        {"baby_bed",1},
        {"baby_drink",2}
    };

    void Awake()
    {
        instance = this;
        for (int i = 0; i < transform.childCount; i++)
        {
            var go = transform.GetChild(i).gameObject;
            // Children are keyed by name, so a later child with a duplicate name replaces the
            // earlier one.
            cameraObjects_[go.name] = go.transform;
        }
    }

    void OnDestroy()
    {
        instance = null;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!isDirty_)
        {
            return;
        }
        var f = Vector3.Distance(targetTransform_.position, Camera.main.transform.position);

        if (f < 0.1f && Vector3.Distance(targetTransform_.eulerAngles, Camera.main.transform.eulerAngles)<0.1f)
        {
            isDirty_ = false;
            impMoveFinished();
            return;
        }

        // Early notice: once the camera is within cbFuncDistance_ the callback fires while the
        // move goes on; impMoveFinished clears it, so it fires only once.
        if (f <= cbFuncDistance_ && cbFunc_ != null)
        {
            impMoveFinished();
        }
    }

    void OnGUI()
    {
        if (isDebug)
        {
            GUILayout.BeginArea(new Rect(0, 0, 120, 100));
            scrollPos = GUILayout.BeginScrollView(scrollPos);
            foreach (var item in cameraObjects_)
            {
                if (GUILayout.Button(item.Key))
                {
                    cmpLookAt(item.Key, 1.5f);
                }
            }
            GUILayout.EndScrollView();
            GUILayout.EndArea();

        }
    }

    Vector2 scrollPos = Vector2.zero;
    void LateUpdate()
    {
        _impRun();
    }

    //实现动画
    void _impRun()
    {
        if (isDirty_)
        {
            var f = Vector3.Distance(targetTransform_.position, Camera.main.transform.position);
            // Remaining distance as a fraction of the starting distance; the step factors divide
            // by it, so the approach speeds up near the target. E.g. switchSpeed 1.5, deltaTime
            // 0.02 and half the way left give 0.02 × 1.5 / 0.5 = 0.06.
            var fMoveValue = maxDistance_ > 0 ? f / maxDistance_ : 1f;

            Vector3 newerr = new Vector3(0, startTransform_.eulerAngles.y, startTransform_.eulerAngles.z);
            // Levelling step: while the pitch is more than 1 degree, only the rotation is lerped
            // toward zero pitch and the position waits.
            if (isNeedUpCamera && isFirstStep)
            {
                if (Mathf.Abs(Camera.main.transform.eulerAngles.x)>1)
                {
                    Camera.main.transform.eulerAngles = Vector3.Lerp(startTransform_.eulerAngles, newerr, Time.deltaTime * ((switchSpeed * 5) / fMoveValue));
                    return;
                }
            }

            // On the frame levelling ends, the rotation lerp starts from the levelled angles;
            // later frames start from the camera's current angles.
            if (isNeedUpCamera&&isFirstStep)
            {
                isFirstStep = false;
            }
            else
            {
                newerr = startTransform_.eulerAngles;
            }

            // startTransform_ is Camera.main's own Transform, not a copy, so every frame lerps
            // from the camera's current pose, which gives an easing-out approach.
            Camera.main.transform.position = Vector3.Lerp(startTransform_.position, targetTransform_.position, Time.deltaTime * (switchSpeed / fMoveValue));
            Camera.main.transform.rotation = Quaternion.Lerp(Quaternion.Euler(newerr), targetTransform_.rotation, Time.deltaTime * (switchSpeed / fMoveValue) * 0.8f);
        }

    }
    /// <summary>
    /// 重设，忽略平滑过程
    /// </summary>
    public void cmpReset()
    {
        isDirty_ = false;
        if (targetTransform_ != null)
        {
            Camera.main.transform.position = targetTransform_.position;
            Camera.main.transform.eulerAngles = targetTransform_.eulerAngles;
            impMoveFinished();
        }
    }

    /// <summary>
    /// 终止继续移动
    /// </summary>
    public void cmpStop()
    {
        // Leaves the camera where it is and keeps any pending callback until a later cmpLookAt
        // replaces it.
        isDirty_ = false;
    }

    /// <summary>
    /// 判断镜头移动是否完成
    /// </summary>
    /// <returns></returns>
    public bool cmpIsRunning()
    {
        return isDirty_;
    }

    public void cameraMoveFinished()
    {
        instance.impMoveFinished();
    }

    public void impMoveFinished()
    {
        if (cbFunc_ != null)
        {
            cbFunc_();
            cbFunc_ = null;
        }

    }

    public void cmpLookAt(string cameraName, float moveSpeed = 1.5f, float cbDiantace = 0f, Callback cbFunc = null, bool isAutoUp = true)
    {
        if (GameManager.instance == null)
        {
            return;
        }
        // Clearing isDirty_ first means that asking for the current viewpoint again stops any move
        // in progress and fires the callback at once.
        isDirty_ = false;
        cbFunc_ = cbFunc;
        cbFuncDistance_ = cbDiantace;

        var frameId = GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey();
        switchSpeed = moveSpeed;
        if (curCameraName_ != cameraName)
        {
            curCameraName_ = cameraName;

            //先更换视角
            targetTransform_ = cameraObjects_[cameraName];
            //记录当前相机点
            startTransform_ = Camera.main.transform;

            isFirstStep = isAutoUp;
            // Levelling is needed only when the signed pitch exceeds 5 degrees, and runs only if
            // isAutoUp allowed it.
            isNeedUpCamera = Mathf.DeltaAngle(0, Camera.main.transform.eulerAngles.x) > 5;
            //摄像机当前和最终位置连线作为基数
            maxDistance_ = Vector3.Distance(targetTransform_.position, Camera.main.transform.position);

            //特殊形式，速度为0时直接切换
            if (moveSpeed == 0)
            {
                Camera.main.transform.position = targetTransform_.position;
                Camera.main.transform.eulerAngles = targetTransform_.eulerAngles;
                impMoveFinished();
            }
            else
            {
                isDirty_ = true;
            }
        }
        else
        {
            impMoveFinished();
        }
    }
}
