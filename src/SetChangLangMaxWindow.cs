/*
 * Language picker: open subscribes to the language-change event, which only records the chosen
 * language in CurLang, and the list is filled from config after the open animation. Makesure
 * compares CurLang with the saved Lang preference; on a change it saves it, informs the active
 * SDK, resets the UI font, reloads language data and restarts the game.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public  class SetChangLangMaxWindow:Window 
{

	public ItemPanel LangItems;
	public ScrollRect CurScrollRect;
	private bool canDestroy = true;

	private string CurLang;

	void Awake(){
		WindowLevel = 25;
	}


	public override void open (IDictionary windowParams)
	{
		Messenger.AddListener<string> (GameEvents.EVT_LANG_CHANGE.ToString (), _langChange);
		base.open(windowParams);
	}

	public override void close (bool playTween)
	{
		Messenger.RemoveListener<string> (GameEvents.EVT_LANG_CHANGE.ToString (), _langChange);
		base.close(playTween);
	}

	/// <summary>
	/// Both hide hooks play the hide animation and mark the window not destroyable until a show
	/// hook runs.
	/// </summary>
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

	public override void OpenAnimationFinished(){
		this.UIRefresh ();
	}

	private void UIRefresh(){

		List<KeyValuePair<string,string> > KVS = DataAccessor.instance.configGetData ().dtcGetLangMapDatas ();
		this.LangItems.itpRefreshItem (KVS, "Prefab/UI/Panel/LangItem");
		// CurLang starts as the saved language, so confirming without a pick just closes the
		// window.
		this.CurLang = PlayerPrefs.GetString ("Lang");
	}

	private void _langChange(string lang){
		this.CurLang = lang;
	}

	public void Makesure(){
		// With no language saved (a write-off deletes every key) both read as empty, as in UIRefresh.
		if (PlayerPrefs.GetString ("Lang").Equals (CurLang)) {
			CloseWindow ();
			return;
		}
		HelperUtils.hlpPlyButtonSound ();
		string oldLang = PlayerPrefs.GetString ("Lang", null);
		PlayerPrefs.SetString ("Lang", CurLang);
		// The window is closed only when the saved value reads back as the new language; the
		// restart below runs either way.
		if (PlayerPrefs.GetString ("Lang", null).Equals (CurLang)) {
			this.CloseWindow ();
		}
		if (LorbeTro.SDKLoader.instance.curActive != null) {
			LorbeTro.SDKLoader.instance.curActive.sdkChangeLang (CurLang);
		}

		TankUtils.tkuResetUIFont ();

		TankLoader.instance.loaderLang ();
		GameManager.gmmRestartGame ();
	}


   public void CloseWindow(){
		HelperUtils.hlpPlyCloseBtnSound ();
		UIManager.UIMCloseWindow (windowName);

	}




}
