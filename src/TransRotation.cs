/*
 * Turns this object's local Euler angle on one axis from a start value to an end value over a set
 * time. runPoint records start time, duration, endpoints and axis and raises the running flag.
 * FixedUpdate then writes the interpolated angle each physics step, keeping the other two axes as
 * they are. Once the angle read back on that axis reaches the end value, it snaps to that value
 * and clears the flag.
 */
using UnityEngine;

public class TransRotation : MonoBehaviour
{

    /// <summary>
    /// Axis the run acts on; only the matching X, Y or Z component of localEulerAngles is written.
    /// </summary>
    private RotationXYZ rotationdir;
    private float pointstar;
    private float pointend;
    /// <summary>
    /// Set by runPoint and cleared by FixedUpdate when the end value is reached; while false,
    /// FixedUpdate does nothing.
    /// </summary>
    private bool canruning;
    private float starttime;
    private float endtime;
    private float diffVal = 0f;


    /// <summary>
    /// Run length in seconds, used as the divisor of elapsed time to get the fraction done.
    /// </summary>
    private float runtimestep = 0;
    /// <summary>
    /// Calling it again mid-run restarts from startvalue at the current Time.time and replaces the
    /// previous run; the axis defaults to Z.
    /// </summary>
    public void runPoint(float startvalue, float endvalue, float allruntime, RotationXYZ Rotationdir = RotationXYZ.Z)
    {
        starttime = Time.time;
        runtimestep = allruntime;
        endtime = starttime + runtimestep;
        pointstar = startvalue;
        pointend = endvalue;
        // The sign of diffVal picks the stop test in FixedUpdate: positive waits for angle >=
        // pointend, negative for angle <= pointend, and zero ends the run at once.
        diffVal = endvalue - startvalue;
        rotationdir = Rotationdir;
        canruning = true;
    }

    private void FixedUpdate()
    {
        if (canruning)
        {
            if (rotationdir == RotationXYZ.X)
            {
                // The elapsed fraction is capped at 1, so time alone never carries the angle past
                // pointend; e.g. start 0, end 90, time 2 gives 45 after 1 s and 90 from 2 s on.
                transform.localEulerAngles = new Vector3(pointstar + diffVal * Mathf.Min(1.0f, (Time.time - starttime) / runtimestep), transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
            if (rotationdir == RotationXYZ.Y)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, pointstar + diffVal * Mathf.Min(1.0f, (Time.time - starttime) / runtimestep), transform.localEulerAngles.z);
            }
            if (rotationdir == RotationXYZ.Z)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, pointstar + diffVal * Mathf.Min(1.0f, (Time.time - starttime) / runtimestep));
            }

            // Once the angle on the run's axis reaches pointend it is set to exactly pointend and the
            // run ends.
            float angle = (rotationdir == RotationXYZ.X ? transform.localEulerAngles.x : rotationdir == RotationXYZ.Y ? transform.localEulerAngles.y : transform.localEulerAngles.z);
            // Rising run: once the angle reaches or passes pointend it is set exactly to pointend
            // and the run stops.
            if (diffVal > 0)
            {
                if (angle >= pointend)
                {
                    if (rotationdir == RotationXYZ.X)
                    {
                        transform.localEulerAngles = new Vector3(pointend, transform.localEulerAngles.y, transform.localEulerAngles.z);
                    }
                    if (rotationdir == RotationXYZ.Y)
                    {
                        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, pointend, transform.localEulerAngles.z);
                    }
                    if (rotationdir == RotationXYZ.Z)
                    {
                        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, pointend);
                    }
                    canruning = false;
                }
            }
            else
            {
                if (diffVal < 0)
                {
                    if (angle <= pointend)
                    {
                        if (rotationdir == RotationXYZ.X)
                        {
                            transform.localEulerAngles = new Vector3(pointend, transform.localEulerAngles.y, transform.localEulerAngles.z);
                        }
                        if (rotationdir == RotationXYZ.Y)
                        {
                            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, pointend, transform.localEulerAngles.z);
                        }
                        if (rotationdir == RotationXYZ.Z)
                        {
                            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, pointend);
                        }
                        canruning = false;
                    }
                }
                else
                {

                    // diffVal is zero, so start and end are equal; the angle is set to pointend on
                    // the first step and the run stops.
                    if (rotationdir == RotationXYZ.X)
                    {
                        transform.localEulerAngles = new Vector3(pointend, transform.localEulerAngles.y, transform.localEulerAngles.z);
                    }
                    if (rotationdir == RotationXYZ.Y)
                    {
                        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, pointend, transform.localEulerAngles.z);
                    }
                    if (rotationdir == RotationXYZ.Z)
                    {
                        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, pointend);
                    }
                    canruning = false;
                }
            }

        }
    }

}
