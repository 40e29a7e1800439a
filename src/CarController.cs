/*
 * Runs a car variant of the chassis update that replaces the base TrackAndWheelUpdate. It steers
 * an Animator "Direction" blend from h and fires incline triggers when the drive direction
 * changes. It spins the wheels from the actual travel speed, sets the engine pitch and toggles the
 * front and rear move particles. It neither scrolls track textures nor reads ChassisLength. Wheel
 * angles come from the WheelPerimeter set by the base class Start, so this method must run after
 * Start.
 */
using UnityEngine;

public class CarController : ChassisController
{
    private float lastHorizontal_;

    public override void TrackAndWheelUpdate(float h, float v, float tankSpeedMeterPerSecond, float chassisRotateSpeed, float deltaTime, bool isStop)
    {
        float speedP = 1.0f;
        // Every Animator step is skipped when no Animator is assigned, but wheels, pitch and
        // particles are still updated.
        if (ChassisAnimator != null)
        {
            if (v != 0)
            {
                // h is divided by 45 and clamped to -1..1, then damped over 0.25 s; for example, h
                // 30 gives 0.667 and h 90 gives 1. The value is only updated while v is nonzero,
                // so it holds its last value when the car stops.
                ChassisAnimator.SetFloat("Direction", Mathf.Clamp(h / 45, -1f, 1f), 0.25f, deltaTime);
            }
            if (v > 0 && !isStop)
            {
                // A trigger fires only when the sign of v changes against lastV, so holding
                // forward does not retrigger every frame.
                if (lastV <= 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_FORWARD);
                }
            }
            else if (v < 0 && !isStop)
            {
                if (lastV >= 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_BACKWARD);
                }
            }
            else
            {
                if (lastV < 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_FORWARD);
                }
                else if (lastV > 0)
                {
                    ChassisAnimator.SetTrigger(ChassisAnimatorState.INCLINE_BACKWARD);
                }
            }
        }

        if (v != 0)
        {
            float DistancePerFrame = deltaTime * tankSpeedMeterPerSecond * v;
            // Unlike the base class, travel is scaled by tankSpeedMeterPerSecond. For example, dt
            // 0.02, speed 10 and v 1 give 0.2, and 0.2/2.388·360 ≈ 30.2 degrees.
            float AnglePerFrame = DistancePerFrame / WheelPerimeter * 360;
            // Turns under 0.1 degree per frame are skipped, so a near-zero v leaves the wheels
            // still.
            if (AnglePerFrame > 0.1f || AnglePerFrame < -0.1f)
            {
                for (int i = 0; i < LeftWheels.Length; i++)
                {
                    if (LeftWheels[i] != null)
                    {
                        LeftWheels[i].Rotate(AnglePerFrame, 0, 0, Space.Self);
                    }
                }
                for (int i = 0; i < RightWheels.Length; i++)
                {
                    if (RightWheels[i] != null)
                    {
                        RightWheels[i].Rotate(AnglePerFrame, 0, 0);
                    }
                }
            }
        }

        // Each branch reduces to the absolute input, |h| when turning in place and |v| otherwise,
        // because the speed multiplies and divides out. For example, v -0.5 gives 0.5.
        if (v == 0 && chassisRotateSpeed != 0)
        {
            speedP = chassisRotateSpeed * Mathf.Abs(h) / chassisRotateSpeed;
        }
        else if (tankSpeedMeterPerSecond != 0)
        {
            speedP = tankSpeedMeterPerSecond * Mathf.Abs(v) / tankSpeedMeterPerSecond;
        }
        else
        {
            speedP = 1.0f;
        }

        if (EngineSound != null)
        {
            // The pitch never goes below 0.85, so with v -0.5 it stays at 0.85, and at full input
            // it reaches 1.
            EngineSound.pitch = speedP < 0.85 ? 0.85f : speedP;
        }
        // Reversing shows the front particle and driving forward shows the rear one. When v is
        // zero, both are hidden.
        ShowFrontMoveParticle(v < 0);
        ShowBehindMoveParticle(v > 0);
    }
}
