/*
 * Spins a wheel transform about Z in fixed steps. Play resets speed, then FixedUpdate accelerates
 * to Maxspeed and keeps turning. Once the slot under the pointer equals stopindx, it decelerates
 * toward Minspeed, then snaps to that slot's angle and invokes stopcallback. Slots are evenly
 * spaced, one per Slipobjs entry. GetIndx maps the Z angle to a 1-based slot and plays a sound
 * whenever the slot changes. OnPlay sets the target slot before playing.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotationTween : MonoBehaviour {
	public Transform Plytrans;
	[HideInInspector]public string uisoundkey;
	public float Maxspeed=5;
	public float Minspeed =3;
	public List<Transform> Slipobjs;
	[HideInInspector]public Callback stopcallback;
	private bool isstop = true;
	private bool run;
	private bool up;
	private float Reducestep = 5;		//减速率
	private float upstep = 5; 		//加速率
	public int stopindx;
	public float curspeed;
	public float missangle = 0.1f;
	public int startroundcount = 1;
	public int stoproundcount = 2;
	private float onecountangle;
	private int lastindex;
	private bool  isstartstop;
	private bool  isstartuping;
	private int curindex;

	public int testttttstopindx=2;

	public void  OnPlay(int indx){
		stopindx = indx;
		Play ();
	}
	public void Play(){
		curspeed = 0;
		curindex = 0;
		onecountangle = 360f / Slipobjs.Count;
		run = true;
		up = true;
		isstop = false ;
		isstartuping = false;
	}

	void FixedUpdate(){
		if(Input.GetKeyDown (KeyCode.R)){
			OnPlay (testttttstopindx);
		}
		if(!isstop){
			if(up){
				if(!isstartuping){
					// Constant acceleration from v² = 2·a·s, so Maxspeed (degrees per second) is
					// reached after startroundcount full turns. For example, Maxspeed 5 over one
					// round gives 25/720 ≈ 0.035.
					upstep = Maxspeed * Maxspeed / (2 * startroundcount * 360);
					isstartuping = true;
				}
				if(isstartuping){
					curspeed += upstep * Time.fixedDeltaTime;
				}
				if (curspeed >= Maxspeed) {
					curspeed = Maxspeed;
					up = false;
					isstartuping =false;
					run = false;
				}
			}
			curindex = GetIndx ( Plytrans.transform.localRotation.eulerAngles.z );
			if(!run){
				up = false ;
				if(!isstartstop && curindex == stopindx){
					// Deceleration is chosen from (v² − Minspeed²) = 2·a·s, so speed falls to
					// Minspeed over stoproundcount turns counted from the first pass over the
					// target slot.
					Reducestep = (curspeed*  curspeed - Minspeed * Minspeed) / (2 * stoproundcount * 360);
					isstartstop=true;
				}
				if(isstartstop){
					curspeed -= Reducestep * Time.fixedDeltaTime;
				}
				if(curspeed <= Minspeed){
					curspeed = Minspeed;
				}
				if (curindex == stopindx && curspeed <= 2 * Minspeed) { 
					// Slot n rests at 360 − (n−1)·onecountangle degrees, and the stop fires only
					// within missangle of it. For example, with 4 slots, slot 2 stops at 270.
					if(Mathf.Abs((stopindx - 1) * onecountangle -360 + Plytrans.transform.localRotation.eulerAngles.z) <= missangle ){
						isstop = true;
						isstartstop = false;
						Plytrans.transform.eulerAngles = new Vector3 (0, 0, 360 - (stopindx - 1) * onecountangle);
						if(stopcallback != null)
							stopcallback();
						return ;
					}
				} 
			}
			Plytrans.transform.Rotate(new Vector3(0,0,- curspeed * Time.fixedDeltaTime));
		}
	}

	private int lastindexcount=1;
	int GetIndx(float transrotationz){
		// Counts slots from zero angle, each centred on its angle. With 4 slots and z = 300: (60 +
		// 45)/90 = 1, giving slot 2. With z = 0, the result equals the count and wraps to slot 1.
		int index = (int)((360 - transrotationz + onecountangle / 2) / onecountangle) == Slipobjs.Count ? 1 : (int)((360 - transrotationz + onecountangle / 2) / onecountangle) +1;
		if(lastindexcount != index){
			if(!string.IsNullOrEmpty(uisoundkey)){
                HelperUtils.playUISound(uisoundkey);
			}
			lastindexcount = index;
		}
		return index ;
	}
}
