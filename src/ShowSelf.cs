/*
 * A toggle for showing the player's position: the choice is stored in PlayerPrefs, sent through
 * LoginCaster and shown on an icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSelf : MonoBehaviour {
    public Image ShowSelfIsonIcon;
    bool isShowSelf;
    // Use this for initialization
    void Start () {
        // A missing key reads as 1, so the toggle starts on.
        isShowSelf = PlayerPrefs.GetInt("PPF_ADDRESS_USE", 1) == 1 ? true : false;
        ShowSelfIsonIcon.enabled = isShowSelf;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowSelfBtn()
    {
        if (isShowSelf)
        {
            PlayerPrefs.SetInt("PPF_ADDRESS_USE", 0);
            isShowSelf = false;
        }
        else
        {
            PlayerPrefs.SetInt("PPF_ADDRESS_USE", 1);
            // Turning on also resets PPF_ADDRESS_POSITION_EXIST to 0 and calls lgcCheckAddress;
            // both directions then send the new state.
            PlayerPrefs.SetInt("PPF_ADDRESS_POSITION_EXIST", 0);
            isShowSelf = true;
            LoginCaster.lgcCheckAddress();
        }
        LoginCaster.sevUserPositionOpenRequest(isShowSelf);
        ShowSelfIsonIcon.enabled = isShowSelf;
    }
}
