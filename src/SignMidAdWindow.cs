/*
 * Runs a mid-screen promotional popup. open reads the activity id, a tap target and a big-window
 * flag. Tapping looks up the activity: the "newbag" and "weekcard" activities start a purchase of
 * the activity target, and any other activity stores the tap target on the player. The popup then
 * closes. Closing always clears the player's flag that allows the mid-screen ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SignMidAdWindow : Window
{
	public AdIconContent iconcontent;
	public GameObject[] needjusthidobjs;
	private bool canDestroy = true;
	private string activeId;
	private string ToTapId;
	private static Dictionary<string, int> awl;
	private bool isNeedShowBingWindow = true;

	public override void open(IDictionary windowParams)
	{
		base.open(windowParams);
		// windowParams must contain "activeid", "totap" and "showbigwindow", with the last one a
		// bool, or these casts fail.
		activeId = (string)windowParams["activeid"];
		ToTapId = (string)windowParams["totap"];
		isNeedShowBingWindow = (bool)windowParams["showbigwindow"];
	}

	private void Awake()
	{
		// A fixed window level is set on Awake, before any open call.
		WindowLevel = 15;
	}

	public override void close(bool playTween)
	{
		Player.canShowMidAdActive = false;
		base.close(playTween);
	}

	/// <summary>
	/// When another window opens over this one, only the listed objects are hidden; the window
	/// itself stays in place.
	/// </summary>
	public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
	{
		for (int i = 0; i < needjusthidobjs.Length; i++)
		{
			needjusthidobjs[i].SetActive(false);
		}
	}

	public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
	{
		for (int i = 0; i < needjusthidobjs.Length; i++)
		{
			needjusthidobjs[i].SetActive(false);
		}
	}

	public override void NochangeOpenOther(GameObject WillOpenObj = null)
	{
	}

	public override void ChangeShowEqual()
	{
		for (int num = 0; num < needjusthidobjs.Length; num++)
		{
			needjusthidobjs[num].SetActive(true);
		}
	}

	public override void ChangeShowHigh()
	{
		for (int num = 0; num < needjusthidobjs.Length; num++)
		{
			needjusthidobjs[num].SetActive(true);
		}
	}

	public override void noChangeShow()
	{
	}

	public void SetTapBtn()
	{
		PointMethod();
	}

	private void PointMethod()
	{
		ActiveInfo ainfo = DataAccessor.instance.activeGetData().actGetActiveInfo(activeId);
		// An unknown activity id returns early, so the window stays open.
		if (ainfo == null)
		{
			return;
		}
		switch (activeId)
		{
		case "newbag":
			if (!string.IsNullOrEmpty(ainfo.target))
			{
				ChannelManager.requestBuyItem(ainfo.target);
			}
			break;
		case "weekcard":
			if (!string.IsNullOrEmpty(ainfo.target))
			{
				ChannelManager.requestBuyItem(ainfo.target);
			}
			break;
		default:
			Player.instance.showsignintip = ToTapId;
			break;
		}
		// Every known activity ends here, including a purchase request skipped because the target
		// was empty.
		CloseWindow();
	}

	public void CloseWindow()
	{
		HelperUtils.playUISound("ui_close_window");
		// The window is closed by its literal name, unlike pointerAnyWhere, which uses windowName.
		UIManager.UIMCloseWindow("SignMidAdWindow");
	}

	public void pointerAnyWhere()
	{
		UIManager.UIMCloseWindow(windowName);
	}
}
