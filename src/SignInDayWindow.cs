/*
 * Builds the consecutive-login reward list and reports whether its tab should show a notice.
 * TapRefresh stores the notice callback and then calls UIRefresh, which reads the reward config,
 * fills the item panel and, once the items exist, records the item for the current sign-in day.
 * The coroutine setItemPlace waits until both the open animation and that refresh have finished,
 * then scrolls to the recorded item. showmethod and hidmethod add and remove UIRefresh as the
 * listener for activity updates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using SimpleJson;
using UnityEngine.UI;

public class SignInDayWindow : Window {

	public GameObject DaysParent;

	public ItemPanel SignInDaysItemPanel;

	public ScrollSelectControlV scrollselectv;

	public GameObject[] needjusthidobjs;

	bool isanimateover = false;
	bool isitemrefreshover = false;

	bool isNeedShowBingWindow = true;

	bool canDestroy = true;

	Callback<bool> noticementod = null;

	RectTransform curGetItemRectTransfrom;
		
	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
	}

	public override void close (bool playTween)
	{
		base.close (playTween);
	}

	public void showmethod (){
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE.ToString (), UIRefresh);
	}

	public void hidmethod (){
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE.ToString (), UIRefresh);
	}

	/// <summary>
	/// Hides the listed objects while a higher window covers this one; ChangeShowHigh turns them
	/// back on.
	/// </summary>
	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null)
	{
		for (int i = 0; i < needjusthidobjs.Length; i++) {
			needjusthidobjs[i].SetActive(false);
		}
	}

	public override void ChangeShowHigh ()
	{
		for (int i = 0; i < needjusthidobjs.Length; i++) {
			needjusthidobjs[i].SetActive(true);
		}
	}

	public override void justShow ()
	{	
	}

	public override void justHidden (GameObject WillOpenObj = null)
	{	
	}

	public void TapRefresh(string parameter,Callback<bool> notice){
		noticementod = notice;
		UIRefresh ();
	}

	public void UIRefresh(){
		
		List<KeyValuePair<int, string>> itemDic = new List<KeyValuePair<int,string>>();

		// Each element of the config array becomes one entry keyed by its 1-based position, so the
		// third element gets day 3.
		ArrayList arrayList = MiniJsonExtensions.arrayListFromJson (DataAccessor.instance.configGetData().GetConfigInfo("login.continue.reward").configValue);
		for (int i = 0; i < arrayList.Count; i++) {
			itemDic.Add(new KeyValuePair<int, string>(i+1, arrayList[i].ToString()));
		}

		itemDic.Sort (delegate(KeyValuePair<int, string> left, KeyValuePair<int, string> right) {
			if((int)left.Key>(int)right.Key)
				return 1;
			else
				return -1;
		});

		SignInDaysItemPanel.itpRefreshItem (itemDic, "Prefab/UI/Panel/SignInDayItem", () => {
			// The current sign-in day is used as a child index and clamped to the last child, so
			// with 7 items and a day value of 9 the item at index 6 is chosen.
			int shouldgetday=Mathf.Min(DaysParent.transform.childCount-1,Player.instance.activeHandle.SignInCurDay);
			curGetItemRectTransfrom = (RectTransform)DaysParent.transform.GetChild(shouldgetday).transform;
			isitemrefreshover=true;
		},-1,false,false);

		// A nonzero Continuereward sends false to the tab notice callback, and zero sends true;
		// the callback is the one stored by TapRefresh.
		if(Player.instance.activeHandle.Continuereward != 0){
			noticementod(false);
		}else{
			noticementod(true);
		}
	}

	public override void OpenAnimationFinished ()
	{
		isanimateover = true;
	}

	IEnumerator setItemPlace(){
		// Polls once per fixed update until both flags are set, because curGetItemRectTransfrom is
		// only assigned in the panel refresh callback.
		while(!isanimateover || !isitemrefreshover){
			yield return new WaitForFixedUpdate();
		}
		scrollselectv.UpdateScrollRectPositionV(curGetItemRectTransfrom.anchoredPosition.y);
	}

	void GetRewardResponse(){
		if (Player.instance.activeHandle.Continuereward > 0) {
		}
	}

	void CloseWindowName(string closename){
		// Reacts only to this window's name, and closes the top window only when it is this one
		// and Continuereward is positive.
		if (closename == "SignInDayWindow") {
			if(Player.instance.activeHandle.Continuereward > 0){
				GameObject topui = UIManager.UIMGetCurrentTopUI(true);
				if(topui != null && topui.name == "SignInDayWindow"){
					UIManager.UIMCloseWindow(false,false,false);
				}
			}
		}
	}
}
