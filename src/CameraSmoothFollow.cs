/*
 * Orbits the main camera around a pivot transform, turning the pivot about world up at a speed
 * driven by horizontal input and easing the camera to a spot behind and above it each physics
 * step. csfUpdate or cfsSimpleUpdate set curRotationSpeed, and FixedUpdate reads it through
 * getRotateSpeed, which decays it when input stops. csfInit must run first to set the pivot and
 * hasInit. csfPreView instead pins the camera to another transform through a coroutine and
 * suspends the orbit until previewTarget is cleared. csfSwitchScope swaps field of view, culling
 * mask and offsets.
 */
using UnityEngine;
using System.Collections;

public class CameraSmoothFollow : MonoBehaviour {
    public static CameraSmoothFollow instance = null;
    public Transform CameraPoint;
    public bool bRotate;
    public bool bLeftRotate;
    public float speed = 15.0f;
    public float cameraDistance = 0.93f;
    public float cameraHeight = 0.1f;
    public Vector3 cameraRotateOffset = new Vector3(10.0f, 0f, 0f);
    public float rotationSpeed = 1.0f;

    /// <summary>
    /// Band tuning for cfsSimpleUpdate. Awake replaces these inspector values with configuration
    /// data.
    /// </summary>
    public float simpleAccAdaptorS0 = 0.5f;//拖动幅度<0.1,短方向
    public float simpleMinSpeedS0 = 10f;

    public float simpleAccAdaptorS1 = 0.3f;//1
    public float simpleMinHorizontalS1 = 0.3f;
    public float simpleMinSpeedS1 = 5f;

    public float simpleAccAdaptorS2 = 0.5f;   //2
    public float simpleMinHorizontalS2 = 0.7f;
    public float simpleMinSpeedS2 = 30f;

    public float simpleAccAdaptorS3 = 0.5f;   //3
    public float dampRotationSpeedAdapator = 0.5f;

    public float dampRotationSpeed;
    public bool hasInit = false;
    private Quaternion lastQuaternion;
    private bool canControl = true;

    private float lastSpeed = 0;
    private RaycastHit tmpHit;
    private Transform cameraTrans_;
    private Vector3 tmpRefVelocity = Vector3.zero;
    public bool doTest = false;
    public bool curScope = false;
    private int shakeCount = 0;
    private bool isShake_ = false;
    private float shakeScaler_ = .01f;

    /// <summary>
    /// Disabling control also zeroes the speed, so the pivot stops on the next physics step and
    /// both update methods ignore input.
    /// </summary>
    public void setValidControl(bool isControl)
    {
        canControl = isControl;
        if (!canControl)
        {
            curRotationSpeed = 0;
        }
    }

    void Awake()
    {
        instance = this;
        // The array is read by position and needs at least ten entries. Its order differs from the
        // field order: index 2 is the S1 horizontal threshold and index 3 the S1 acceleration.
        float[] fPara = HelperUtils.hlpGetFloatArrayFromJson(DataAccessor.instance.configGetData().dtcGetTurretSimpleRotationAccParam());
        simpleAccAdaptorS0 = fPara[0];
        simpleMinSpeedS0 = fPara[1];
        simpleMinHorizontalS1 = fPara[2];
        simpleAccAdaptorS1 = fPara[3];
        simpleMinSpeedS1 = fPara[4];
        simpleMinHorizontalS2 = fPara[5];
        simpleAccAdaptorS2 = fPara[6];
        simpleMinSpeedS2 = fPara[7];
        simpleAccAdaptorS3 = fPara[8];
        dampRotationSpeedAdapator = fPara[9];
    }

    // Use this for initialization
    void Start () 
    {
       
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Stores the pivot's current rotation as the one FixedUpdate restores each step.
    /// </summary>
    public void Reset()
    {
        if (CameraPoint != null)
        {
            lastQuaternion = CameraPoint.rotation;
        }
    }

    public void onClean()
    {
        previewTarget = null;
        CameraPoint = null;
    }

    /// <summary>
    /// Caches Camera.main's transform on first use, or again if the cached one was destroyed.
    /// </summary>
    Transform cameraTrans
    {
        get
        {
            if (cameraTrans_ == null)
            {
                cameraTrans_ = Camera.main.transform;
            }
            return cameraTrans_;
        }
    }

    void FixedUpdate()
    {
        if (hasInit && (CameraPoint != null) && (previewTarget == null))
        {
            // The stored rotation is reapplied first. Any rotation given to the pivot by other
            // code between steps is therefore discarded.
            CameraPoint.rotation = lastQuaternion;

            // Speed is in degrees per second. For example, 30 with a 0.02 s step gives 0.6
            // degrees, negated when turning left. Steps below 0.01 degrees are dropped.
            float rotateSpeed = getRotateSpeed() * Time.deltaTime * (bLeftRotate ? -1 : 1);
            if (Mathf.Abs(rotateSpeed) < 0.01f)
            {
                rotateSpeed = 0;
            }

            if (rotateSpeed != 0)
            {
                CameraPoint.RotateAround(CameraPoint.position, Vector3.up, rotateSpeed);
                lastQuaternion = CameraPoint.rotation;
            }

            // Wanted spot is cameraDistance behind the pivot along its own facing, raised by
            // cameraHeight.
            var wantedPosition = CameraPoint.position + CameraPoint.rotation * Vector3.back * cameraDistance + new Vector3(0, cameraHeight, 0);
            var ch = CameraPoint.forward * -1;
            // Casts one unit backward from the pivot against a fixed layer mask. On a hit, the
            // camera goes to the hit point but keeps the wanted height.
            if (Physics.Raycast(CameraPoint.position, ch, out tmpHit, ch.magnitude, -25093))
            {
                float tempPoY = wantedPosition.y;
                wantedPosition = tmpHit.point;
                wantedPosition .y = tempPoY;
            }

            // With speed 15 and a 0.02 s step, the factor is 0.3, so 30% of the remaining gap
            // closes each step.
            cameraTrans.position = Vector3.Lerp(cameraTrans.position, wantedPosition, speed * Time.deltaTime);
            cameraTrans.LookAt(CameraPoint);
            // Only the yaw from LookAt is kept, then the pitch offset is added: 10 degrees
            // normally, 1.5 in scope.
            cameraTrans.eulerAngles = new Vector3(0, cameraTrans.eulerAngles.y, 0) + cameraRotateOffset;
        }
    }

    /// <summary>
    /// Same projection skew as the shake in CameraController: offsets in near-plane units become
    /// normalized offsets in the projection matrix.
    /// </summary>
    void OffsetCameraObliqueness(float xOffset, float yOffset)
    {
        // Next, we offset the camera's frustrum (which is as if we are skewing the camera's normal)
        float clipPlaneHeight = 2.0f * Camera.main.nearClipPlane * Mathf.Tan(Camera.main.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float clipPlaneWidth = clipPlaneHeight * Camera.main.aspect;

        // Get the frustrum values projection matrix (for tweaking)

        // Row 0, Column 2 represents the horizontal offset
        // Row 1, Column 2 represents the vertical offset

        Matrix4x4 m = Camera.main.projectionMatrix;
        m[0, 2] = 2.0f * xOffset / clipPlaneWidth;
        m[1, 2] = 2.0f * yOffset / clipPlaneHeight;


        // Re-assign projection matrix to camera
        Camera.main.projectionMatrix = m;
    }
    public void cmcFireShake()
    {
        shakeScaler_ = .005f;
        shakeCount = 3;
        isShake_ = true;
    }

    public void cmcHitShake()
    {
        shakeScaler_ = .01f;
        shakeCount = 0;
        isShake_ = true;
    }

    public float testFollowTime = 1f;
    public float accTimeIncrease = 1.5f;
    public float accSensitivity = 0.2f;
    public float maxAccTimeThreshold = 1.5f;

    public float testValue = 25f;
    public float curRotationSpeed;
    public float accTime;
    private float adsorptionLockTime;
    private float accSpeed;

    private Vector3 velocity = Vector3.zero;
    /// <summary>
    /// With no horizontal input, or simple operation off, the speed shrinks by the fraction
    /// dampRotationSpeedAdapator per call. For example, 40 with 0.5 becomes 20, then 10. Otherwise
    /// the value set by the update methods is returned unchanged. Values at or below zero become
    /// zero.
    /// </summary>
    private float getRotateSpeed()
    {
        float deltaX = InputUtils.getHorizontal();
        if (deltaX == 0 || !SettingUtil.isSimpleOperate())
        {
            if (curRotationSpeed > 0f)
            {
                float temp = curRotationSpeed - curRotationSpeed * dampRotationSpeedAdapator;
                curRotationSpeed = Mathf.Max(0f, temp);
            }
            else
            {
                curRotationSpeed = 0f;
            }
        }

        return curRotationSpeed;
    }

    public bool csfIsFress()
    {
        // Exact comparison works because decay and the stop paths assign 0 explicitly.
        return curRotationSpeed == 0;
    }

    /// <summary>
    /// Snaps the camera straight to its offset position instead of easing it there, stores the
    /// pivot rotation for FixedUpdate and resets the turn direction.
    /// </summary>
    public void csfInit(Transform _CameraPoint, float _rotationSpeed)
    {
        previewTarget = null;

		CameraPoint = _CameraPoint;
        lastQuaternion = CameraPoint.rotation;

        cameraTrans.position = CameraPoint.position + CameraPoint.rotation * Vector3.back * cameraDistance + new Vector3(0, cameraHeight, 0);
        cameraTrans.LookAt(CameraPoint);
        rotationSpeed = _rotationSpeed;
		// For example, rotationSpeed 1 and sensitivity 0.2 give 25. csfUpdate later overwrites
		// this value.
		accSpeed = rotationSpeed / (accSensitivity * accSensitivity);

        bRotate = false;
        bLeftRotate = false;

        hasInit = true;
	}

    /// <summary>
    /// Returns false without changes when there is no main camera. Otherwise it returns the new
    /// scope state. The camera is snapped so the height change is visible at once.
    /// </summary>
    public bool csfSwitchScope(bool IsOpenScope)
    {
        if (Camera.main == null)
        {
            return false;
        }

        if (cameraTrans == null)
        {
            return false;
        }

        curScope = IsOpenScope;
        if (curScope)
        {
            // Scope view narrows the field of view to 15 and uses another culling mask. Rotation
            // speeds are also scaled by 0.3 while curScope is set.
            Camera.main.cullingMask = -66081;
            cameraRotateOffset = new Vector3(1.5f, 0f, 0f);
            cameraHeight = -0.1f;
            if (CameraPoint != null)
            {
                cameraTrans.position = CameraPoint.position + CameraPoint.rotation * Vector3.back * cameraDistance + new Vector3(0, cameraHeight, 0);
            }
            Camera.main.fieldOfView = 15;
        }
        else
        {
            cameraRotateOffset = new Vector3(10.0f, 0f, 0f);
            cameraHeight = 0.1f;
            Camera.main.cullingMask = -65569;
            if (CameraPoint != null)
            {
                cameraTrans.position = CameraPoint.position + CameraPoint.rotation * Vector3.back * cameraDistance + new Vector3(0, cameraHeight, 0);
            }
            Camera.main.fieldOfView = 60;
        }
        return curScope;
    }

    public Transform previewTarget = null;
    public bool previewByUpdate = false;
    Coroutine previewHandle = null; 
    
    /// <summary>
    /// Only one follow coroutine runs. A later call swaps the target and timing mode for the
    /// running loop.
    /// </summary>
    public void csfPreView(Transform _previewTarget, bool useUpdateFollow)
    {
        if (_previewTarget == null)
        {
            return;
        }

        previewTarget = _previewTarget;
        previewByUpdate = useUpdateFollow;
        cameraTrans.position = previewTarget.position;
        cameraTrans.rotation = previewTarget.rotation;
        if (previewHandle == null)
        {
            previewHandle = StartCoroutine(impPreview());
        }
    }

    /// <summary>
    /// Copies the pose every frame or every physics step until previewTarget becomes null (cleared
    /// by onClean or csfInit). It then clears the handle so the next preview starts a fresh
    /// coroutine.
    /// </summary>
    IEnumerator impPreview()
    {
        while (previewTarget != null)
        {
            cameraTrans.position = previewTarget.position;
            cameraTrans.rotation = previewTarget.rotation;
            if (previewByUpdate)
            {
                yield return null;
            }
            else
            {
                yield return new WaitForFixedUpdate();
            }
        }
        previewHandle = null;
    }

    /// <summary>
    /// Clearing CameraPoint stops the orbit in FixedUpdate. OnReborn only restores the rotation if
    /// a pivot has been assigned again.
    /// </summary>
    public void OnDead()
    {
        accTime = 0;
        curRotationSpeed = 0;
        CameraPoint = null;
    }

    public void OnReborn()
    {
        Reset();
    }

    /// <summary>
    /// Speed follows input magnitude directly, with no ramp. A direction change resets accTime.
    /// </summary>
    public void csfUpdate(bool _bRotate, float hDelta)
    {
        if (!_bRotate || !canControl)
        {
            accTime = 0f;
            curRotationSpeed = 0;
            return;
        }

        float delta = Mathf.Abs(hDelta);
        if (delta == 0)
        {
            curRotationSpeed = 0f;
            accTime = 0f;
            return;
        }
        // For example, hDelta -0.5 with sensitivity 0.2 gives 10.2 degrees per second turning
        // left, or 3.06 in scope.
        accSpeed = 102f * (delta * accSensitivity);

        bool _bLeftRotate = hDelta < 0 ? true : false;
        if (bLeftRotate != _bLeftRotate)
        {
            bLeftRotate = _bLeftRotate;
            accTime = 0f;
        }

        var deltaTime = Time.deltaTime * 8f;

		curRotationSpeed = accSpeed * (curScope ? .3f : 1f);
        // deltaTime already includes a factor of 8, so this equals speed times Time.deltaTime
        // times 64.
        dampRotationSpeed = curRotationSpeed * deltaTime * 8f;
    }

    /// <summary>
    /// Chooses one of four bands. Near-level vertical input (between -0.4 and 0.1) uses a quadratic
    /// ramp. Otherwise, small, medium and large horizontal magnitudes split at the S1 and S2
    /// thresholds use linear ramps capped at 1.
    /// </summary>
    public void cfsSimpleUpdate(float horizontal, float vertical, bool onlyRotateTurret)
    {
        if (CameraPoint == null || !canControl)
        {
            return;
        }

        float deltaX = Mathf.Abs(horizontal);
        float deltaY = Mathf.Abs(vertical);


        if (deltaX == 0)
        {
            accTime = 0f;
            return;
        }
        bool _bLeftRotate = horizontal < 0 ? true : false;
        if (bLeftRotate != _bLeftRotate)
        {
            bLeftRotate = _bLeftRotate;
            accTime = 0f;
        }

        if (vertical < 0.1 && vertical > -0.4)
        {
            accTime += Time.deltaTime;
            // Full ramp arrives after sqrt(1/simpleAccAdaptorS0) seconds, 1.41 s for 0.5. For
            // example, deltaX 1, rotationSpeed 25, S0 minimum 10 and S1 minimum 5 give 10 + 1 × 1
            // × 20 = 30.
            curRotationSpeed = simpleMinSpeedS0 + deltaX * Mathf.Min(1f, simpleAccAdaptorS0 * accTime * accTime) * (rotationSpeed - simpleMinSpeedS1);
        }
        else if (deltaX < simpleMinHorizontalS1)
        {
            accTime += simpleAccAdaptorS1 * Time.deltaTime;
            // Small drags never exceed simpleMinSpeedS1.
            curRotationSpeed = Mathf.Min(simpleMinSpeedS1 , deltaX * Mathf.Min(1f, accTime) * rotationSpeed);
        }
        else if (deltaX < simpleMinHorizontalS2)
        {
            accTime += simpleAccAdaptorS2 * Time.deltaTime;
            float temp = Mathf.Min(simpleMinSpeedS2, deltaX * Mathf.Min(1f, accTime) * rotationSpeed);
            // LerpUnclamped with t 1 returns temp exactly, so the previous speed has no influence.
            curRotationSpeed = Mathf.LerpUnclamped(curRotationSpeed, temp, 1f); 
        }
        else
        {
            accTime += simpleAccAdaptorS3 * Time.deltaTime;
            float temp = deltaX * Mathf.Min(1f, accTime) * rotationSpeed;
            curRotationSpeed = Mathf.LerpUnclamped(curRotationSpeed, temp, 1f); 
        }

        if (curScope)
        {
            curRotationSpeed = curRotationSpeed * 0.3f;
        }
        
        dampRotationSpeed = curRotationSpeed * Time.deltaTime * 8f;
    }
}
