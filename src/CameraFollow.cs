using UnityEngine;

/// <summary>
/// Damped chase camera that drives the main camera toward a point behind and above target.
/// </summary>
public class CameraFollow : MonoBehaviour {
    public static CameraFollow instace;
    public Transform target;
    public int height = 4;
    public int distance = 20;
    public bool rotateCamera = true;
    public float rotationDamping = 3.0f;
    private float heightDamping_ = 2.0f;
    public float currentRotationAngle_ = 1.0f;
    public float lookAtAngle;

    public Transform cameraTrans_;
    public float currentHeight_;
    private Transform mTrans_;
    public bool resetPos = true;
    private Quaternion currentRotation = new Quaternion();
    private float curVelocity = 0f;
    public float startAngle;
    public float endAngle;
    public float diffValue;
    public bool isLeft;

    void Awake()
    {
        instace = this;
        mTrans_ = transform;
    }

    // Use this for initialization
    void Start()
    {
        cameraTrans_ = Camera.main.transform;
    }

    void LateUpdate()
    {
        if (cameraTrans_ != null && target != null)
        {
            bool rotateCamera = true;
            // The raw yaw difference is not wrapped, so 350 against 10 reads as 340 and does not
            // count as facing back.
            float diffAngle = Mathf.Abs(cameraTrans_.rotation.eulerAngles.y - target.rotation.eulerAngles.y);
            // When the camera faces roughly against the target (130..230 degrees), the yaw is held
            // and the camera is not swung around.
            if (diffAngle > 130 && diffAngle < 230)
            {
                rotateCamera = false;
            }
            else
            {
                rotateCamera = true;
            }


            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = cameraTrans_.eulerAngles.y;
            float currentHeight = cameraTrans_.position.y;


            cameraTrans_.LookAt(target);
            if (rotateCamera)
            {
                // Damp the rotation around the y-axis
                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

                // Damp the height
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping_ * Time.deltaTime);

                // Convert the angle into a rotation
                Quaternion currentRotation2 = Quaternion.Euler(0, currentRotationAngle, 0);

                // Set the position of the camera on the x-z plane to:
                // distance meters behind the target
                Vector3 wantedPosition = target.position;
                wantedPosition -= currentRotation2 * Vector3.forward * distance;

                // Set the height of the camera
                wantedPosition = new Vector3(wantedPosition.x, currentHeight, wantedPosition.z);

                // The blend factor scales with frame time, so the camera eases toward the wanted spot.
                cameraTrans_.position = Vector3.Lerp(cameraTrans_.position, wantedPosition, rotationDamping * Time.deltaTime);
            }
            else
            {
                Vector3 wantedPosition = target.position;

                // Set the position of the camera on the x-z plane to:
                // distance meters behind the target
                Quaternion currentRotation2 = Quaternion.Euler(0, currentRotationAngle, 0);
                // Keeps the camera's own yaw and only repositions it behind along that yaw.
                wantedPosition += currentRotation2 * Vector3.back * distance;

                // Set the height of the camera
                wantedPosition = new Vector3(wantedPosition.x, target.position.y + height, wantedPosition.z);

                // Time.time above 1 second makes this an immediate snap.
                cameraTrans_.position = Vector3.Lerp(cameraTrans_.position, wantedPosition, Time.time );
            }
        }
    }

    public void cmfSetCamera(Transform cameraTrans)
    {
        cameraTrans_ = cameraTrans;
    }

    public void cmfSetTarget(Transform go)
    {
        target = go;
    }
}
