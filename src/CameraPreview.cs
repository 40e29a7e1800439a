/*
 * Free-fly preview camera: Awake disables the player avatar and the main camera's CameraController
 * so they stop driving the view, then LateUpdate moves this transform from keyboard, mouse and
 * scroll input. Translate works in local space, so W moves along the camera's own forward; within
 * each key pair (W/S, A/D, Q/E) the first key wins when both are held.
 */
using UnityEngine;

public class CameraPreview : MonoBehaviour
{
    public float speed = 1;
    public float rotationYAdjust = 2f;
    public float rotationXAdjust = 2f;
    public float distanceAdjust = 0.5f;
    private float heightAdjust = 1f;
    public bool reverseX = false;
    public bool reverseY = false;

    private Transform mTrans_;

    void Awake()
    {
        mTrans_ = transform;
        if (Player.instance != null && Player.instance.avatar != null)
        {
            Player.instance.avatar.enabled = false;
        }
        if (Camera.main != null)
        {
            var comA = Camera.main.GetComponent<CameraController>();
            if (comA != null)
            {
                comA.enabled = false;
            }
        }
    }
    void LateUpdate()
    {
        if (Input.GetKey(KeyCode.W))
            mTrans_.Translate(Vector3.forward * speed * Time.deltaTime);
        else if (Input.GetKey(KeyCode.S))
            mTrans_.Translate(Vector3.back * speed * Time.deltaTime);
        if (Input.GetKey(KeyCode.A))
            mTrans_.Translate(Vector3.left * speed * Time.deltaTime);
        else if (Input.GetKey(KeyCode.D))
            mTrans_.Translate(Vector3.right * speed * Time.deltaTime);
        if (Input.GetKey(KeyCode.Q))
            mTrans_.Translate(Vector3.down * speed * Time.deltaTime);
        else if (Input.GetKey(KeyCode.E))
            mTrans_.Translate(Vector3.up * speed * Time.deltaTime);
        if (Input.GetMouseButton(0))
        {

            // Rotation is the per-frame mouse delta times the adjust factor, e.g. Mouse X 0.5 × 2
            // gives 1 degree of yaw this frame; the ±360 clamp only bounds that delta.
            rotationY = Input.GetAxis("Mouse X") * rotationYAdjust;
            rotationY = ClampAngleY(rotationY, minimumY, maximumY);
            yQuaternion = Quaternion.AngleAxis(rotationY, mTrans_.up);

            rotationX = Input.GetAxis("Mouse Y") * rotationXAdjust;
            rotationX = ClampAngleX(rotationX, minimumX, maximumX);

            // By default pitch is subtracted, so moving the mouse up lowers the x angle; reverseX
            // and reverseY flip the pitch and yaw signs, and roll is always reset to 0.
            mTrans_.localEulerAngles = new Vector3(mTrans_.localEulerAngles.x + rotationX * (reverseX ? 1 : -1), mTrans_.localEulerAngles.y + rotationY * (reverseY ? -1 : 1), 0);
        }

        var mouseY = Input.GetAxis("Mouse ScrollWheel");
        // Scrolling up (a positive axis value) moves the camera backward by distanceAdjust per
        // unit.
        mTrans_.Translate(Vector3.forward * -mouseY * distanceAdjust);
    }

    Quaternion yQuaternion;
    float rotationY = 0.0f;
    private float minimumY = -360.0f;
    private float maximumY = 360.0F;

    Quaternion xQuaternion;
    float rotationX = 0.0f;
    private float minimumX = -360.0f;
    private float maximumX = 360.0F;


    float ClampAngleY(float angle, float min, float max)
    {
        return Mathf.Clamp(angle, min, max);
    }

    float ClampAngleX(float angle, float min, float max)
    {
        return Mathf.Clamp(angle, min, max);
    }
}
