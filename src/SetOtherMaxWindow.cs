/*
 * A settings dialog lets the player choose whether their own location is shown, holding the choice
 * until it is confirmed. Opening the window reads the saved choice from PlayerPrefs into a working
 * flag and a baseline flag. ShowSelf flips only the working flag and its icon. Makesure compares
 * the two flags and, only when they differ, writes the preference, calls LoginCaster and closes.
 * CloseWindow closes without writing, so a choice that was never confirmed is dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections;
using System.Collections.Generic;

//设置界面
public class SetOtherMaxWindow : Window
{
	/// <summary>
	/// The icon is enabled exactly when the working flag is true, so it is the visible on/off mark.
	/// </summary>
	public Image ShowSelfIsonIcon;              //自己坐标是否可见

	/// <summary>
	/// This is the choice being edited; ShowSelf changes it and Makesure reads it.
	/// </summary>
	private bool isShowSelf;
	/// <summary>
	/// The value read when the window opened, which Makesure uses to tell whether anything changed.
	/// </summary>
	private bool isShowSelfOld;

	/// <summary>
	/// 是否可以销毁
	/// </summary>
	private bool canDestroy = true;

	void Awake()
	{
		// Each settings window in this document uses level 25.
		WindowLevel = 25;
	}

	//界面初始化 有传入参数
	//以字典格式传入 
	//	IDictionary windowParams;
	//界面打开执行
	public override void open(IDictionary windowParams)
	{
		base.open(windowParams);

		UIRefresh();
	}

	//关闭界面
	public override void close(bool playTween)
	{
		base.close(playTween);
	}

	/// <summary>
	/// 被相同级别界面的打开影响
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
	{
		// Cleared while a window of equal level covers this one and set again in ChangeShowEqual,
		// paired with the hide and show animations.
		canDestroy = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	/// <summary>
	/// 被更高级界面打开影响
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
	{
		canDestroy = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	/// <summary>
	/// 不会被任何界面影响
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void NochangeOpenOther(GameObject WillOpenObj = null)
	{

	}

	/// <summary>
	/// 当被相同界面影响，然后影响被解除
	/// </summary>
	public override void ChangeShowEqual()
	{
		GetComponent<Animator>().Play(AnimatNameIn);
		canDestroy = true;
	}

	/// <summary>
	/// 当被高级界面影响，然后影响被解除
	/// </summary>
	public override void ChangeShowHigh()
	{
		GetComponent<Animator>().Play(AnimatNameIn);
		canDestroy = true;
	}

	public override void noChangeShow()
	{

	}

	/// <summary>
	/// 不关闭窗口，直接隐藏
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void justHidden(GameObject WillOpenObj = null)
	{

	}

	/// <summary>
	/// 不关闭窗口，直接显示
	/// </summary>
	public override void justShow()
	{

	}


	public void CloseWindow()
	{
		HelperUtils.hlpPlyCloseBtnSound();
		UIManager.UIMCloseWindow(windowName, true, false);
	}

	private void UIRefresh()
	{
		// A missing key defaults to 1, so the location counts as shown until the player turns it
		// off; any stored value other than 1 reads as off.
		isShowSelf = PlayerPrefs.GetInt("PPF_ADDRESS_USE", 1) == 1 ? true : false;
		// Snapshot taken on every open, so each visit compares against the value saved at that
		// moment.
		isShowSelfOld = isShowSelf;
		ShowSelfIsonIcon.enabled = isShowSelf;
	}

	public void ShowSelf()
	{
		if (isShowSelf)
		{
			isShowSelf = false;
		}
		else
		{
			isShowSelf = true;
		}
		ShowSelfIsonIcon.enabled = isShowSelf;
	}

	public void Makesure()
	{
		HelperUtils.hlpPlyButtonSound();

		// Toggling twice returns to the old value, so nothing is written and no request is sent.
		if (isShowSelfOld != isShowSelf)
		{
			if (isShowSelf)
			{
				PlayerPrefs.SetInt("PPF_ADDRESS_USE", 1);
				// Turning location on also resets the position-exist key to 0; SetWindow.ShowSelf
				// does the same.
				PlayerPrefs.SetInt("PPF_ADDRESS_POSITION_EXIST", 0);
			}
			else
			{
				PlayerPrefs.SetInt("PPF_ADDRESS_USE", 0);
			}
			LoginCaster.sevUserPositionOpenRequest(isShowSelf);
		}


		// The window closes whether or not anything was saved.
		UIManager.UIMCloseWindow(windowName, true, false);
	}

}
