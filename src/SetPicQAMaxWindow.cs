/*
 * A picture-quality dialog holds two options until they are confirmed: high quality, and the
 * option the code calls QAIncreas. On open, UIRefresh copies both values from SettingUtil into
 * working flags and icons. ChangeQA and ChangeQAIncreas flip only those flags, and turning high
 * quality off also clears the second option. Makesure writes both flags back through SettingUtil
 * and closes. CloseWindow closes without writing anything.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections;
using System.Collections.Generic;

//设置界面
public class SetPicQAMaxWindow : Window
{
	public Image QA1IsonIcon;                    //画质设置 0- 标清  1- 高清
	/// <summary>
	/// Enabled exactly when the QAIncreas working flag is true.
	/// </summary>
	public Image QA2IsonIcon;                    //是否开启压缩

	private string CurQA;
	/// <summary>
	/// Working copy of the quality choice, true for high; only Makesure stores it.
	/// </summary>
	private bool ishigh;
	private bool isQAIncreas;

	/// <summary>
	/// 是否可以销毁
	/// </summary>
	private bool canDestroy = true;

	void Awake()
	{
		// Same level as the other settings windows here.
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
		// Cleared while an equal-level window covers this one; ChangeShowEqual sets it again when
		// the hide animation is reversed.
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
		// SettingUtil stores a "low" flag, so the value is inverted here and inverted again in
		// Makesure.
		ishigh = !SettingUtil.GetQualityLow();
        QA1IsonIcon.enabled = ishigh;

        isQAIncreas = SettingUtil.isQAIncreas();
        QA2IsonIcon.enabled = isQAIncreas;

	}

	public void ChangeQA()
	{
        ishigh = !ishigh;
        QA1IsonIcon.enabled = ishigh;
        // Switching high quality off also clears QAIncreas. Switching it back on does not restore
        // QAIncreas; the player has to set it again.
        if (ishigh == false)
        {
            isQAIncreas = false;
            QA2IsonIcon.enabled = false;
        }
	}

	public void ChangeQAIncreas(){
		isQAIncreas = !isQAIncreas;
		QA2IsonIcon.enabled = isQAIncreas;
	}

	public void Makesure()
	{
		HelperUtils.hlpPlyButtonSound();
		// Inverted write: ishigh true stores low quality as false.
		if (ishigh)
		{
            SettingUtil.SetQualityLow(false);
		}
		else
		{
            SettingUtil.SetQualityLow(true);
		}

		// Both settings are written on every confirm, even when neither changed.
		if (isQAIncreas)
        {
            SettingUtil.SetQAIncreas(true);
        }else{
			SettingUtil.SetQAIncreas(false);
		}

		UIManager.UIMCloseWindow(windowName, true, false);
	}
}
