/*
 * Chassis controller that maps vertical input and speed onto Animator parameters, engine sound
 * pitch and the front or rear movement particles.
 */
using UnityEngine;

public class MachineChassisController : ChassisController {
	private enum AnimationState {
		AS_IDLE,
		AS_RUN
	}

	private float lastHorizontal_;
	private AnimationState animationState;


	public float speedMatch = 1.3f;

	public override void TrackAndWheelUpdate(float h, float v, float tankSpeedMeterPerSecond, float chassisRotateSpeed, float deltaTime, bool isStop
		)
	{
		float enginePitch = 1.0f;
		float absoluteV = Mathf.Abs(v);
		isChassisStop = isStop;

		if (ChassisAnimator != null) {
			// Input below 0.07 in magnitude counts as idle; otherwise animationSpeed is speed
			// times speedMatch, e.g. 2 m/s gives 2.6.
			if(isStop || absoluteV < 0.07f){
				animationState = AnimationState.AS_IDLE;
				ChassisAnimator.SetFloat ("animationSpeed", 1);
				ChassisAnimator.SetFloat ("moveSpeed",0);
			}
			else{
				ChassisAnimator.SetFloat ("animationSpeed", tankSpeedMeterPerSecond * speedMatch);
				ChassisAnimator.SetFloat ("moveSpeed",v);
			}
		}
		lastV = v;
		if (v == 0 && tankSpeedMeterPerSecond != 0) {
			enginePitch = tankSpeedMeterPerSecond * absoluteV / tankSpeedMeterPerSecond;
		}
		// Pitch stays 1.0 while v is nonzero; with v at 0 and a nonzero speed the formula yields
		// 0, which the 0.85 floor raises to 0.85.
		EngineSound.pitch = (enginePitch < 0.85) ? 0.85f : enginePitch;

		// Reversing shows the front particles and driving forward shows the rear ones; at v of 0
		// neither is shown.
		ShowFrontMoveParticle(v < 0);
		ShowBehindMoveParticle(v > 0);
	}
}
