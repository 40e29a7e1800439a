/*
 * Every frame, forwards the sibling F3DBeam's hit up the hierarchy as an xHitTarget message
 * whenever that hit has a collider.
 */
using UnityEngine;

[RequireComponent(typeof(F3DBeam))]
public class F3DBeamHelper : MonoBehaviour
{
	public F3DBeam f3dBeam;

	void Awake ()
	{
		f3dBeam = GetComponent<F3DBeam> ();
	}

	void Start ()
	{
	}

	void Update ()
	{
		if (f3dBeam != null && f3dBeam.hitPoint.collider != null) {
			SendMessageUpwards ("xHitTarget", f3dBeam.hitPoint, SendMessageOptions.DontRequireReceiver);
		}
	}
}
