/*
 * Places the camera a fixed distance behind and above a target, pulls it in to the nearest
 * collider between the target and that spot, and tilts it down to a fixed pitch. It can also play
 * a brief random shake by skewing the main camera's projection matrix. Awake publishes a static
 * instance. The shake methods only set a flag, an amplitude and a frame counter, which the
 * positioning step reads and advances once per call.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public static CameraController instance;

    public Transform target;
    public Transform mTrans;

    public float distance = 5.0f;
    public float lookAtAngle = 30.0f;
    public float height = 3.0f;
    public float rotationDamping = 3.0f;
    public float positionDamping = .2f;
    
    private bool fireShake_ = false;
    /// <summary>
    /// Counts frames already shaken. Shaking stops when it reaches 6, so a preset of 3 gives a
    /// shorter shake.
    /// </summary>
    private int hitShake = 0;
    private bool isHitShake_ = false;
    private float shakeScaler_ = .01f;
    private bool isLock_ = false;

    void Awake(){
        instance = this;
        mTrans = transform;
    }

    public void setLock(bool isLock){
        isLock_ = isLock;
    }

    void Update () {
    }

	void Update2 ()
    {

        // While locked, the camera stays where it is and any running shake stops advancing.
        if (target == null || isLock_)
        {
            return;
        }

        //得到目标的坐标，旋转角度
        Vector3 wantedPosition = target.position;
        float wantedRotationAngle = target.eulerAngles.y;
        
        //获得当前的角度
        float currentRotationAngle = mTrans.eulerAngles.y;

        //Damp将当前角度变为目标角度
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        //根据当前角度得出一个旋转
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        //计算出相机应该放置的地方
        wantedPosition = target.position - target.forward * distance;
        wantedPosition.y += height;

        // The ray runs from the target toward the wanted spot over exactly that length, so only
        // colliders in between can pull the camera in.
        RaycastHit[] allHit = Physics.RaycastAll(target.position, (wantedPosition - target.position).normalized, (wantedPosition - target.position).magnitude);
        if (allHit.Length > 0)
        {
            // RaycastAll does not return hits in a guaranteed order, so the nearest hit is found
            // by scanning the distances.
            RaycastHit hit = allHit[0];
            foreach (RaycastHit item in allHit)
            {
                if (item.distance < hit.distance)
                {
                    hit = item;
                }
            }
            // Horizontal position comes from the hit but the intended height is kept. For example,
            // with the target at y 0 and height 3, the camera stays at y 3 even if the hit point
            // is at y 1.
            float tempPoY = wantedPosition.y;
            wantedPosition = hit.point;
            wantedPosition.y = tempPoY;
        }
        mTrans.position = wantedPosition;

        //让相机看向目标
        mTrans.LookAt(target);

        //让相机向下看于30度
        mTrans.localEulerAngles = new Vector3(lookAtAngle, mTrans.localEulerAngles.y, 0);

        //相机震动
        if (isHitShake_)
        {
            hitShake++;
            Vector2 shakeOffset = Random.insideUnitCircle * shakeScaler_;
            OffsetCameraObliqueness(shakeOffset.x, shakeOffset.y);

            // cmcHitShake starts the counter at 0, giving 6 shaken frames at amplitude 0.01.
            // cmcFireShake starts it at 3, giving 3 frames at 0.005. Offsets of 0 remove the skew
            // again.
            if (hitShake >= 6)
            {
                isHitShake_ = false;
                hitShake = 0;
                OffsetCameraObliqueness(0, 0);
            }
        }
    }

    /// <summary>
    /// Shifts the projection centre without moving the camera. Offsets in near-plane units are
    /// divided by half the near-plane width or height. For example, near 0.3 and field of view 60
    /// give a plane height of 0.3464, so a y offset of 0.01 sets m[1,2] to about 0.0577.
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
        hitShake = 3;
        isHitShake_ = true;
    }

    public void cmcHitShake()
    {
        shakeScaler_ = .01f;
        hitShake = 0;
        isHitShake_ = true;
    }
}
