/*
 * Moves a tank from axis input. Awake adds TankLoader and AudioManager, and Start finds the turret
 * and chassis controllers, sets up camera follow, makes the rigidbody kinematic and places two ray
 * points at the track edges. Each FixedUpdate runs move3, which turns the body toward the turret's
 * yaw, eases a signed speed toward the input magnitude and moves the transform along the chassis
 * forward only when tnkCanMove finds nothing blocking ahead of either track.
 */
using UnityEngine;

public class MoveForArt : MonoBehaviour
{

    public float moveSpeed = 5f;
    public float turretRoateSpeed = 90f;
    public float chassisRotateSpeed = 90f;

    /// <summary>
    /// Rate factor for easing lastSpeed_ toward the target speed in move3.
    /// </summary>
    private float speedTest = 2f;
    private float cRotateLerpTime = 1f;
    private float mAccTime_ = 0.25f;

    private ChassisController chassisControl;
    private TurretController turretControl;
    private float bodySize;
    private Transform mTrans;
    private Transform leftTrackRayCaster;
    private Transform rightTrackRayCaster;

    private GameObject cameraPoint;

    //每个轴向加速到1的时候的时间
    private float hAccTime;
    //加速或者减速到1操作中时间间隔
    private float hReachTime;
    private float lastH;
    private float lastV;
    private int hDir;
    //坦克自己的旋转方向
    private float chassisDir;
    //后退旋转状态
    private bool useBack;
    private float lastSpeed_;
    void Awake()
    {
        gameObject.AddComponent<TankLoader>();
        gameObject.AddComponent<AudioManager>();
    }

    void Start()
    {
        turretControl = GetComponentInChildren<TurretController>();
        chassisControl = GetComponentInChildren<ChassisController>();
        mTrans = transform;

        if (CameraSmoothFollow.instance == null)
        {
            Camera.main.gameObject.AddComponent<CameraSmoothFollow>();
        }

        if (cameraPoint == null)
        {
            cameraPoint = new GameObject();
            Transform pt = cameraPoint.transform;
            pt.SetParent(mTrans, false);
            // The camera point sits over the turret base in x and z, 0.5 above the tank root.
            pt.position = new Vector3(chassisControl.TurretBasePoint.position.x, (mTrans.position.y + 0.5f), chassisControl.TurretBasePoint.position.z);
        }
        if (cameraPoint != null)
        {
            CameraSmoothFollow.instance.csfInit(cameraPoint.transform, turretRoateSpeed);
            CameraSmoothFollow.instance.setValidControl(true);
            if (turretControl != null)
            {
                turretControl.turretSetFollow(cameraPoint.transform);
            }
        }
        Rigidbody rigid = chassisControl.GetComponent<Rigidbody>();
        // Kinematic, so physics never pushes the tank; it moves only through the transform writes
        // in move3.
        rigid.isKinematic = true;

        Vector3 size = chassisControl.GetComponentInChildren<BoxCollider>().size;
        // Extra look-ahead for tnkCanMove, taken from the chassis box's local z size: a size.z of
        // 20 gives 1.3.
        bodySize = size.z * 0.065f;

        if (leftTrackRayCaster == null)
        {
            GameObject leftRayObj = new GameObject("leftTrackRay");
            leftTrackRayCaster = leftRayObj.transform;
            leftTrackRayCaster.SetParent(chassisControl.transform,false);

            // The ray points sit 0.2 inside each side edge, at one eighth of the box height; with
            // size.x 4 they land at x = -1.8 and 1.8.
            leftTrackRayCaster.localPosition = new Vector3(-size.x / 2f + 0.2f, size.y / 8f, 0);
        }
        if (rightTrackRayCaster == null)
        {
            GameObject rightRayObj = new GameObject("rightTrackRay");
            rightTrackRayCaster = rightRayObj.transform;
            rightTrackRayCaster.SetParent(chassisControl.transform, false);

            rightTrackRayCaster.localPosition = new Vector3(size.x / 2f - 0.2f, size.y / 8f, 0);
        }

        //初始化炮台控制器
        turretControl.rotateSpeed = turretRoateSpeed;
        turretControl.turretInit(mTrans.rotation);
        turretControl.turretSetOperateType(TurretControl.OperateType.PLAYER);
        turretControl.setValidControl(true);


    }

    void _Start()
    {
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        move3();
    }

    public bool move3()
    {
        float forWardLimit = 0.1f;
        float backLimit = -0.4f;
        //坦克炮台transform的引用
        Transform turretTrans = turretControl.transform;
        Transform chassisTrans = chassisControl.transform;
        if (turretTrans == null || chassisTrans == null)
            return false;
        float _h = InputUtils.getHorizontal();
        float _v = InputUtils.getVertical();
        // Vertical input inside (-0.4, 0.1) is a dead zone where the body neither turns nor
        // drives: 0.05 resets, 0.5 does not.
        bool resetChassis = (_v > backLimit && _v < forWardLimit);

        #region  移动方向向量方式
        //移动的方向向量
        Vector2 tnkMoveDir = new Vector2(_h, _v);
        //移动的方向向量轴上的值量
        float tnkMoveDirFloat = Mathf.Clamp(tnkMoveDir.magnitude, 0f, 1f);
        //摄像机视角方向向量
        Vector3 cameraViewDir = Camera.main.transform.forward;
        //坦克的方向
        Vector3 tnkChassisDir = chassisTrans.forward;
        //摆正进行转换的向量，用来修正计算偏差
        Vector3 tnkMoveDir3 = new Vector3(_h, 0f, _v); ;
        cameraViewDir.y = 0f;
        // right_for comes out as the camera's flattened forward direction with unit length.
        Quaternion fromAndToRotRotation = Quaternion.FromToRotation(Vector3.forward, cameraViewDir);
        Vector3 right_for = fromAndToRotRotation * Vector3.forward;
        //通过点积计算两个方向向量的差距
        float dot = Vector3.Dot(tnkChassisDir, right_for);
        #endregion
        //调整控制方向
        if (_v < backLimit)
        {
            //坦克逆向移动
            _h = -_h;
            useBack = true;
            mAccTime_ = 0f;
        }
        else
        {
            useBack = false;
        }
        lastH = _h;
        lastV = _v;
        float rotationAngle = 0f;
        bool dir = false;
        Vector3 cross = Vector3.Cross(tnkChassisDir, right_for);
        dir = cross.y < 0 ? true : false;
        // The signed angle between chassis and camera forward is computed only for strong input
        // above 0.8, and it is negative when cross.y < 0.
        if (tnkMoveDirFloat > 0.8f)
        {
            rotationAngle = Vector3.Angle(tnkChassisDir, right_for) * (cross.y < 0 ? -1 : 1);
        }
        else
        {
            rotationAngle = 0f;
        }

        float absRotationAngle = Mathf.Abs(rotationAngle);

        if (!resetChassis)
        {
            //根据镜头视角的朝向来矫正履带的朝向
            mTrans.rotation = Quaternion.RotateTowards(mTrans.rotation, Quaternion.Euler(mTrans.eulerAngles.x, turretTrans.eulerAngles.y, mTrans.eulerAngles.z), chassisRotateSpeed * Time.fixedDeltaTime);
        }
        else
        {
            tnkMoveDirFloat = 0f;
        }

        //后退前进速度
        tnkMoveDirFloat *= (useBack ? -1 : 1);

        //后退倒数15度角 减速度
        float tmp = Mathf.Clamp((Vector2.Angle(useBack?Vector2.up * -1f:Vector2.up, tnkMoveDir) / 90f), 0f, 1f);
        if (tmp > 0.2f)
        {
            tnkMoveDirFloat *= Mathf.Max(0.2f, Mathf.Min(1f, (1f - (tmp - 0.2f))));
        }

        if (CameraSmoothFollow.instance != null)
        {
            CameraSmoothFollow.instance.cfsSimpleUpdate(_h, _v, resetChassis);
        }

        mAccTime_ += Time.fixedDeltaTime * 0.5f;
        mAccTime_ = Mathf.Clamp(mAccTime_, 0.25f, 1f);

        // Each step closes a fraction fixedDeltaTime × speedTest of the gap, 0.04 at a 0.02 step.
        lastSpeed_ = Mathf.Lerp(lastSpeed_, tnkMoveDirFloat, Time.fixedDeltaTime * speedTest);

        // Near-zero speed with no input snaps to a full stop and clears reverse.
        if (Mathf.Abs(lastSpeed_) < 0.01f && tnkMoveDir == Vector2.zero)
        {
            useBack = false;
            lastSpeed_ = 0f;
            mAccTime_ = 0f;
        }


        // Local z offset: speed 1, moveSpeed 5 and a 0.02 step give 0.1 units.
        Vector3 offset = new Vector3(0f, 0f, lastSpeed_ * moveSpeed * Time.fixedDeltaTime);
        if (tnkCanMove(lastSpeed_ < 0f, offset))
        {
            mTrans.position += chassisTrans.rotation * offset;

            // The track update gets the angle signed by turn side and by reverse.
            chassisControl.TrackAndWheelUpdate(absRotationAngle * (dir ? -1 : 1) * (useBack ? -1 : 1), lastSpeed_, moveSpeed, chassisRotateSpeed, Time.fixedDeltaTime, _v == 0);
        }

        // Past the transform check, the method reports true.
        bool turretfinished = false;

        turretfinished = true;

        return turretfinished;
    }

    /// <summary>
    /// 限定舱体移动范围
    /// </summary>
    /// <param name="isBackMove"></param>
    /// <param name="offset"></param>
    /// <returns></returns>
    public bool tnkCanMove(bool isBackMove, Vector3 offset)
    {
        // Without both ray points the tank cannot move.
        if (leftTrackRayCaster == null || rightTrackRayCaster == null)
            return false;
        RaycastHit hit;

        // Each segment runs from a ray point to where it would be after the offset plus bodySize
        // along its forward, or backward when reversing; a hit without a TankPlayer parent blocks
        // the move, so the tank's own colliders are ignored.
        Vector3 offsetLengthV3_left = (leftTrackRayCaster.position + chassisControl.transform.rotation * offset + (isBackMove ? -1 : 1) * bodySize * leftTrackRayCaster.forward);
        if (Physics.Linecast(leftTrackRayCaster.position, offsetLengthV3_left, out hit))
        {
            if (hit.collider.gameObject.GetComponentInParent<TankPlayer>() == null)
            {
                return false;
            }
        }

        Vector3 offsetLengthV3_right = (rightTrackRayCaster.position + chassisControl.transform.rotation * offset + (isBackMove ? -1 : 1) * bodySize * rightTrackRayCaster.forward);
        if (Physics.Linecast(rightTrackRayCaster.position, offsetLengthV3_right, out hit))
        {
            if (hit.collider.gameObject.GetComponentInParent<TankPlayer>() == null)
            {
                return false;
            }
        }
        return true;
    }
}
