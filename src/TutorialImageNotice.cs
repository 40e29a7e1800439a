using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so attaching this adds no behaviour.
/// </summary>
public class TutorialImageNotice : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
