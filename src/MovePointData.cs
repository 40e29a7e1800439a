/*
 * Serializable record of one movement sample: position and offset, chassis, turret and gun angles,
 * two angle differences, a last-move timestamp and a time value.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class MovePointData
{
    public Vector3 pos;
    public Vector3 offset;
    public float turretAngleDiff = 0f;
    public float chassisAngleDiff = 0f;
    public long lastMoveTime = 0;
    public float chassisAngle;
    public float turretAngle;
    public float gunAngle;
    public float mTime;
}
