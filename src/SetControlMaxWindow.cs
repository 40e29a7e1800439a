/*
 * Control settings window that edits a local copy of the settings and writes them back only on
 * confirm. UIRefresh in open loads the one-hand mode, vibration, left-hand scope and reversed
 * direction into private flags and icons; the toggle methods change only those flags and icons.
 * Makesure saves every flag to SettingUtil or PlayerPrefs, broadcasts the vibration state and
 * closes, while CloseWindow closes without saving.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public  class SetControlMaxWindow:Window 
{
	public Image SingleHandOperIsonIcon;
	public Image DoubleHandOperIsonIcon;
	public Image VibrateIsonIcon;
	public Image SightBeadIcon;
	public Image oppositeDirectionIcon;
	private bool canDestroy = true;
	/// <summary>
	/// Mirrors the Vibrate preference, where 1 means on and 0 off.
	/// </summary>
	private bool isUseVivrate=false;
	private bool isLeftSightBead=false;
	private bool isSingleHand = true;
	/// <summary>
	/// True while the direction is not reversed; the direction icon shows its inverse.
	/// </summary>
	private bool curissame=true;
	void Awake(){
		WindowLevel = 25;
	}

	public override void open (IDictionary windowParams)
	{
		base.open(windowParams);
	   this.UIRefresh ();
	}

	public override void close (bool playTween)
	{
		base.close(playTween);
	}

	public override void ChangeOpenOtherEqual(GameObject WillOpenObj =null)
	{   
		canDestroy = false;
		this.GetComponent<Animator>().Play(AnimatNameHid);


	}

	public override void ChangeOpenOtherHigh(GameObject WillOpenObj =null)
	{
		canDestroy = false;
		this.GetComponent<Animator>().Play(AnimatNameHid);
	}

	public override void NochangeOpenOther(GameObject WillOpenObj =null)
	{}

	public override void ChangeShowEqual()
	{
		this.GetComponent<Animator>().Play(AnimatNameIn);
		canDestroy = true;
	}

	public override void ChangeShowHigh()
	{
		this.GetComponent<Animator>().Play(AnimatNameIn);
		canDestroy = true;
	}

	public override void noChangeShow()
	{}

	public override void justHidden(GameObject WillOpenObj =null)
	{}

	public override void justShow()
	{}

	public void CloseWindow(){
		HelperUtils.hlpPlyCloseBtnSound ();
		UIManager.UIMCloseWindow (windowName);

	}

	private void UIRefresh(){
		if (SettingUtil.isSimpleOperate ()) {
			this.isSingleHand = true;
			this.SingleHandOperIsonIcon.enabled = true;
			this.DoubleHandOperIsonIcon.enabled = false;

		} else {
			this.isSingleHand = false;
			this.SingleHandOperIsonIcon.enabled = false;
			this.DoubleHandOperIsonIcon.enabled = true;
		}

		// A missing Vibrate key reads as 0, so vibration starts off.
		this.isUseVivrate = PlayerPrefs.GetInt ("Vibrate", 0) == 1 ? true : false;
		this.isLeftSightBead = SettingUtil.isScopeLeftHand;
		this.SightBeadIcon.enabled = this.isLeftSightBead;
		this.VibrateIsonIcon.enabled = this.isUseVivrate;
		curissame = !SettingUtil.isReverseInversion;
		oppositeDirectionIcon.enabled = SettingUtil.isReverseInversion;

		curissame = !SettingUtil.isReverseInversion;
	}

	/// <summary>
	/// Called with true for one-hand and false for two-hand mode; exactly one of the two icons is
	/// lit.
	/// </summary>
	public void ChangeOperMod(bool issingle){
		
		HelperUtils.hlpPlyButtonSound ();
		this.isSingleHand = issingle;

		if (this.isSingleHand) {
			this.SingleHandOperIsonIcon.enabled = true;
			this.DoubleHandOperIsonIcon.enabled = false;

		} else {
			this.SingleHandOperIsonIcon.enabled = false;
			this.DoubleHandOperIsonIcon.enabled = true;
		}


	}

	/// <summary>
	/// Each call flips the direction; the icon shows while it is reversed.
	/// </summary>
	public void RefreshDirection(){
		curissame = !curissame;
		oppositeDirectionIcon.enabled = !curissame;

	}



	public void UserVibrate(){
		HelperUtils.hlpPlyButtonSound ();
		if (this.isUseVivrate) {
			this.isUseVivrate = false;
		} else {
			this.isUseVivrate = true;
		}
		this.VibrateIsonIcon.enabled = this.isUseVivrate;
	}

	public void UserLeftSightBead(){
		HelperUtils.hlpPlyButtonSound ();
		if (this.isLeftSightBead) {
			this.isLeftSightBead = false;
		} else {
			this.isLeftSightBead = true;
		}
		this.SightBeadIcon.enabled = this.isLeftSightBead;
	}


	public void Makesure(){
		HelperUtils.hlpPlyButtonSound ();
		SettingUtil.setSimpleOperate (this.isSingleHand);
		if (this.isUseVivrate) {
			PlayerPrefs.SetInt ("Vibrate", 1);
		} else {
			PlayerPrefs.SetInt ("Vibrate", 0);
		}
		SettingUtil.isScopeLeftHand = this.isLeftSightBead;

		if(curissame){
			SettingUtil.isReverseInversion = false;
		}else{
			SettingUtil.isReverseInversion = true;
		}

		// Listeners get the new vibration state after it is saved, then the window closes.
		Messenger.Broadcast<bool> (GameEvents.EVT_VIBRATE_UPDATE.ToString (), this.isUseVivrate);
		UIManager.UIMCloseWindow (windowName);
	}
}
