/*
 * Grows a beam from a point set once in Start, 0.2 units behind this object, scaling Line's Y to
 * the ray's reach or hit distance and showing FXef at any hit, which is also sent upward as
 * xHitTarget. OnDisable zeroes the elapsed time, so the beam regrows after re-enabling.
 */
using UnityEngine;

public class PrtXLine : MonoBehaviour {
	public GameObject Line;
	public GameObject FXef;
	public float maxDisantace = 500f;
	private float totalTime_;
	private Transform mTrans_;
	public Vector3 startPositio_ = Vector3.zero; 
	void Awake() {
		mTrans_ = transform;
	}
	// Use this for initialization
	void Start () {
		startPositio_ = mTrans_.position + mTrans_.rotation * Vector3.back * 0.2f;
	}
	void OnDisable()
	{
		totalTime_ = 0;
	}
	void Update () {
		if (gameObject.activeInHierarchy) {
			RaycastHit hit;
			Vector3 scale = new Vector3 (1, 0, 1);
			totalTime_ += Time.deltaTime;
			// With maxDisantace 500 and 0.1 s enabled, the ray reaches 50 units.
			float distance = maxDisantace * totalTime_;
			if (Physics.Raycast (startPositio_, transform.forward, out hit, distance)) {
				// The line is scaled by the hit distance, as the no-hit branch uses
				// the raw distance.
				scale.y = hit.distance; 
				FXef.transform.position = hit.point;
				FXef.SetActive(true);
				SendMessageUpwards("xHitTarget", hit, SendMessageOptions.DontRequireReceiver);
			} else {
				scale.y = distance;
				FXef.SetActive(false);
			}
			Line.transform.localScale = scale;
		}
	}
}
