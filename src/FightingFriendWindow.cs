using QEventRecord;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty window with no behaviour of its own.
/// </summary>
public class FightingFriendWindow: Window
{

    public FightingFriendWindow()
    {

    }






    // Use this for initialization
    void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	    
	}
}
