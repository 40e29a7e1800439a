using UnityEngine;

/// <summary>
/// Marks a hit point on a model; lockPartName names which part it is.
/// </summary>
public class LockPoint : MonoBehaviour {

	public string lockPartName;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
