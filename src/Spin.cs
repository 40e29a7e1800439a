/*
 * Turns the object about its local y axis at rotationsPerSecond full turns per second, independent
 * of frame rate.
 */
using UnityEngine;

public class Spin : MonoBehaviour {
	public float rotationsPerSecond = 0.1f;
	void Update () {
		Vector3 angles = transform.localEulerAngles;
		angles.y += rotationsPerSecond * 360 * Time.deltaTime;
		transform.localEulerAngles = angles;
	}
}
