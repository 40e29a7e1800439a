using UnityEngine;

/// <summary>
/// Resets the world rotation every frame, so this object stays unrotated however its parents turn.
/// </summary>
public class Freezerotation : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.eulerAngles = new Vector3 (0, 0, 0);
	}
}
