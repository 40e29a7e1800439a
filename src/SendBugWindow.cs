/*
 * Bug report window: shows the reward for reporting from config, sends the typed text, and closes
 * when the response event arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public  class SendBugWindow:Window 
{

	public InputField window2InputText;
	public Text window2RewardText;

	void Awake(){
		WindowLevel = 15;
	}
	public override void open (IDictionary windowParams)
	{
		// Subscribed before base.open and removed in close, so only an open window reacts to the
		// response.
		Messenger.AddListener (GameEvents.EVT_BUG_RESPONSE.ToString (), bugresponse);
		base.open(windowParams);
		InitUI ();
	}

	public override void close (bool playTween)
	{
		Messenger.RemoveListener (GameEvents.EVT_BUG_RESPONSE.ToString (), bugresponse);
		base.close(false);
	}
	private void InitUI(){
		// The bug.reward config value names a reward list whose first entry gives the shown count;
		// the list must not be empty.
		string count = DataAccessor.instance.rwdGetData ().drbGetReward (DataAccessor.instance.configGetData ().GetConfigInfo ("bug.reward").configValue) [0].count.ToString ();
		this.window2RewardText.text = count;
		this.window2InputText.text = "";
	}

	public void CloseWindow(){
		HelperUtils.playUISound ("ui_close_window");
		UIManager.UIMCloseWindow (windowName);
	}
	public void MakeSureBtn(){
		HelperUtils.hlpPlyButtonSound ();
		// Empty input sends nothing; the window stays open until the response.
		if (!string.IsNullOrEmpty (this.window2InputText.text)) {
			Player.instance.socHandle.socUploadBugRequest (this.window2InputText.text);
			this.window2InputText.text = string.Empty;
		}
	}

	private void bugresponse(){
		UIManager.UIMCloseWindow (windowName);
	}
}
