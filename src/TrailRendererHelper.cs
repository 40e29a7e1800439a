/*
 * On each enable, zeroes the trail's time for one frame and then restores the value cached in
 * Awake, so a re-enabled object does not draw a trail from its old position.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(TrailRenderer))]
public class TrailRendererHelper : MonoBehaviour
{
	protected TrailRenderer mTrail;
	protected float mTime;

	void Awake ()
	{
		mTrail = this.gameObject.GetComponent<TrailRenderer> ();
		if (null == mTrail) {
			return;
		}
		mTime = mTrail.time;
	}

	void OnEnable ()
	{
		if (null == mTrail) {
			return;
		}
		StartCoroutine (ResetTrails ());
	}

	IEnumerator ResetTrails ()
	{
		mTrail.time = 0;
		yield return new WaitForEndOfFrame ();
		mTrail.time = mTime;
	}

}
