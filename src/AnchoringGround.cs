using UnityEngine;

public class AnchoringGround : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
