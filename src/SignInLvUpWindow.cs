/*
 * Shows the level-up quest list in a panel and reports whether any of those quests can be
 * finished. open and TapRefresh both fill the panel from the level quest data. TapRefresh also
 * keeps the notice callback and evaluates the notice at once, and showmethod registers the same
 * evaluation for quest updates until hidmethod removes it. When another window opens over this one
 * at equal or higher level, it plays its hide animation and disables its mask; the matching show
 * calls restore both.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SignInLvUpWindow : Window {
	public ItemPanel lvupitems;

	Callback<bool> noticemethod;

	private bool canDestroy = true;

	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
		uiRefresh ();
	}

	public void showmethod (){
		Messenger.AddListener (GameEvents.EVT_QUEST_UPDATE.ToString (), noticeupdate);
	}

	public void hidmethod (){
		Messenger.RemoveListener (GameEvents.EVT_QUEST_UPDATE.ToString (), noticeupdate);
	}

	public override void OpenAnimationFinished ()
	{
		base.OpenAnimationFinished ();
	}

	public override void close (bool playTween)
	{
		base.close (playTween);
	}

	public override void ChangeOpenOtherEqual (GameObject WillOpenObj = null)
	{
		canDestroy = false;
		WindowMask.enabled = false;
		// canDestroy is cleared while another window hides this one, and set again when it is
		// shown.
		GetComponent<Animator> ().Play (AnimatNameHid);
	}

	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null)
	{
		canDestroy = false;
		WindowMask.enabled = false;
		GetComponent<Animator> ().Play (AnimatNameHid);
	}

	public override void NochangeOpenOther (GameObject WillOpenObj = null)
	{

	}

	public override void ChangeShowEqual ()
	{
		canDestroy = true;
		WindowMask.enabled = true;
		GetComponent<Animator> ().Play (AnimatNameIn);
	}
	
	public override void ChangeShowHigh ()
	{
		canDestroy = true;
		WindowMask.enabled = true;
		GetComponent<Animator> ().Play (AnimatNameIn);
	}

	public override void noChangeShow ()
	{
	}

	public override void justHidden (GameObject WillOpenObj = null)
	{		
	}
	
	public override void justShow ()
	{		
	}

	public void CloseWindow(){
		HelperUtils.playUISound("ui_close_window");
		UIManager.UIMCloseWindow (windowName);
	}

	public void pointerAnyWhere(){
		UIManager.UIMCloseWindow (windowName);
	}

	public void TapRefresh(string parameter,Callback<bool> notice){
		noticemethod = notice;
		uiRefresh ();
		noticeupdate ();
	}

	void noticeupdate(){
		// The notice becomes true as soon as one level quest can be finished; an empty quest list
		// yields false.
		bool isnotice = false;
		List<QuestInfo> levelupqestinfos = DataAccessor.instance.questGetData().getQuestLv();
		for (int j = 0; j < levelupqestinfos.Count; j++) {
			if (Player.instance.questHandle.canFinishQuest (levelupqestinfos [j].questNo)) {
				isnotice = true;
				break;
			}
		}
				
		// Before TapRefresh has stored a callback, quest updates compute the result but report it
		// nowhere.
		if (noticemethod != null) {
			noticemethod (isnotice);
		}
	}

	public void uiRefresh(){
		// The panel is left untouched when there are no level quests.
		if (DataAccessor.instance.questGetData ().getQuestLv ().Count > 0) {
			lvupitems.itpRefreshItem (DataAccessor.instance.questGetData ().getQuestLv (), "Prefab/UI/Panel/SigninLvUpItem",null);
		}
	}
}
