/*
 * Shows the PK mode scene cards in an item panel and listens for room type list updates between
 * open and close. Each update rebuilds the list from the room handle's data. When another window
 * covers this one, it plays the hide animation and clears canDestroy. When it is shown again, it
 * plays the in animation, sets canDestroy and restores the default selection.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using QEventRecord;

public class PkModMaxWindow: Window
{
	public ItemPanel itemPanel;
	
	private bool canDestroy = true;
	private List<FightSceneCardUI.SceneMapInfo> pkdatas = new List<FightSceneCardUI.SceneMapInfo>();

	
	//默认显示一级窗口
	void Awake() {
		WindowLevel = LoginWindowLevel.SevWindow;
	}

  
    //通知窗口打开
	public override void open (System.Collections.IDictionary windowParams)
	{
        // close removes a new Callback built from the same method and target, which delegate
        // equality treats as this same registration.
        Messenger.AddListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), new Callback(ActiveRefresh));
        base.open(windowParams);
		this.pkdatas.Clear ();
		this.pkdatas.AddRange (Player.instance.roomHandle.pkdatas);
		ActiveRefresh ();
	}
	//模式音效
	public void ClickPlaySound()
	{
		HelperUtils.playUISound ("ui_table", null);
	}

	//动画结束
	public override void OpenAnimationFinished ()
	{
		
	}
	
	public override void close (bool playTween)
	{
        CancelInvoke("InvokeOpen");
        Messenger.RemoveListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), new Callback(ActiveRefresh));
        base.close(playTween);
	}
	
	//当前面已经有窗口显示时，如果该窗口想要隐藏其他已经打开的窗口就要写该方法，作用是将前边的窗口隐藏
	public override void ChangeOpenOtherEqual (GameObject WillOpenObj = null)
	{
		// Another window is covering this one, so it plays the hide animation and marks itself as
		// not destroyable until it is shown again.
		canDestroy = false;
		GetComponent<Animator> ().Play (AnimatNameHid);
		
	}
	
	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null)
	{
		canDestroy = false;
		GetComponent<Animator> ().Play (AnimatNameHid);
	}
	
	//当前面已经有窗口显示时，如果该窗口想要不影响原来已经打开的窗口就要写该方法，也有可能不写，各种效果都可
	public override void NochangeOpenOther (GameObject WillOpenObj = null)
	{
		
	}
	
	//当前面的窗口被关闭的时候，该窗口需要隐藏的时候调用该方法
	public override void ChangeShowEqual ()
	{
		canDestroy = true;
		GetComponent<Animator>().Play(AnimatNameIn);
		resetDefaultSelected ();
	}
	
	public override void ChangeShowHigh ()
	{
		canDestroy = true;
		GetComponent<Animator>().Play(AnimatNameIn);
		resetDefaultSelected ();
	}
    
	public override void noChangeShow ()
	{
        resetDefaultSelected();
	}

	//比较窗口之间的层级关系，如果比下一个窗口层级高就会调用这个方法关闭下一个窗口
	public override void justHidden (GameObject WillOpenObj = null)
	{
		
	}
	
	public override void justShow ()
	{
		resetDefaultSelected();
	}

	//临时装备超时 询问购买
	private void MakesureOverTimeEquip()
	{
		TankUtils.tkuGoBattleLimitByUseEquip (null);
	}


	public void onSelectChanged(GameObject selectGO)
	{
		// The selected object is kept as defaultSelectableObj, which is what the
		// resetDefaultSelected calls restore when the window is shown again.
		defaultSelectableObj = selectGO;
	}


	public void onClickFilter(string roomType)
	{
	}

	public void ActiveRefresh()
	{
		this.pkdatas.Clear ();
		this.pkdatas.AddRange (Player.instance.roomHandle.pkdatas);
		// Sorts cards by ascending idx, e.g. 3, 1, 2 becomes 1, 2, 3. List.Sort is not stable, so
		// cards with equal idx may come out in any order.
		pkdatas.Sort (new Comparison<FightSceneCardUI.SceneMapInfo>((FightSceneCardUI.SceneMapInfo left, FightSceneCardUI.SceneMapInfo right) => {
			if (left.idx < right.idx) {
				return -1;
			} else if (left.idx > right.idx) {
				return 1;
			}
			return 0;
		}));
		itemPanel.itpRefreshItem (pkdatas, "Prefab/UI/Panel/FightSceneCardPrefab");
	}


	public void returnButton()
	{
		HelperUtils.hlpPlyCloseBtnSound ();
		UIManager.UIMCloseWindow (windowName, true);
	}
}
