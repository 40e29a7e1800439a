/*
 * Turns the object toward a camera each frame but keeps only one axis of that rotation: Update
 * points the transform at the assigned camera, or Camera.main when none is set, then rebuilds the
 * Euler angles with the other two axes zeroed, so AxisY gives a pure turn about the vertical axis
 * with no tilt.
 */
using UnityEngine;

public class BillboardObject : MonoBehaviour
{
    public enum FaceAxisType
    {
        AxisX,
        AxisY,
        AxisZ,
    }

    public Camera camera;
    public FaceAxisType faceAxisType;

    private Vector3 newEuler;
    private Transform mTrans_;
    // Use this for initialization
    void Start()
    {
        mTrans_ = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (camera == null)
        {
            mTrans_.LookAt(Camera.main.transform);
        }
        else
        {
            mTrans_.LookAt(camera.transform);
        }

        newEuler = Vector3.zero;
        switch (faceAxisType)
        {
            case FaceAxisType.AxisX:
                newEuler.x = mTrans_.eulerAngles.x;
                break;
            case FaceAxisType.AxisY:
                newEuler.y = mTrans_.eulerAngles.y;
                break;
            case FaceAxisType.AxisZ:
                newEuler.z = mTrans_.eulerAngles.z;
                break;
        }
        mTrans_.eulerAngles = newEuler;
    }
}
