/*
 * Shows the upgrade countdown for one equipment part and lets the player pay to finish it early.
 * open reads the equipment id and part number from the window parameters and loads the free
 * speed-up threshold from Lua. RefreshUI then picks the text, loads the part icon, decides whether
 * finishing is free, and starts ReduceTime while the part's uptime is not negative. ReduceTime
 * recomputes the remaining seconds from the server clock every half second. It switches between
 * the paid, free and finished panels and stores the price in needUseDDCount, which LvUpBtn passes
 * to the purchase helper before sending the speed-up request.
 */
using com.yd.server.app.crazytank.protocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 其它装备升级窗口
/// </summary>
public class OtherEquipLvUpingWindow : Window
{
	public Image LvUpingIcon;

	public Text TimeTxt;

	public GameObject LvUpingPart;

	public GameObject LvUpingFreePart;

	public GameObject LvUpOverPart;

	public GameObject LvUpTimePart;

	public Text CostDDCount;

	public Text lvupingDes;

	public Text lvupingTitle;

	private string curEquipId;

	private string curEquipPartNo;

	/// <summary>
	/// Set by RefreshUI from the free-level table and the price, then updated on each ReduceTime
	/// tick; it picks the free panel over the paid one.
	/// </summary>
	private bool isequiplvupfree = false;

	/// <summary>
	/// Part end time in seconds: it is multiplied by 1000 before the server time is subtracted, and
	/// the result is divided by 1000.
	/// </summary>
	private int equippartuptime;

	private bool isStarReduceTime = false;

	/// <summary>
	/// Price handed to hlpBuyDDLimit; it is zero while the free or finished panel is shown.
	/// </summary>
	private int needUseDDCount;

	/// <summary>
	/// Remaining-seconds threshold from Lua at or below which speeding up costs nothing; zero or
	/// less turns the rule off.
	/// </summary>
	private int leftimefreelua;
	public override void open(System.Collections.IDictionary windowParams)
	{
		base.open(windowParams);
		// Registered here and removed in close, so a VIP change while the window is open re-reads
		// the free threshold.
		Messenger.AddListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), new Callback(refreshVip));
		// Both ids must be set before RefreshUI runs, since every lookup there uses them.
		curEquipId = (string)windowParams["equipid"];
		curEquipPartNo = (string)windowParams["equippartno"];
		// Read before RefreshUI so the first price check already sees the threshold.
		UpdateFreeTimeLua();
		RefreshUI();
	}


	public override void close(bool playTween)
	{
		Messenger.RemoveListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), new Callback(refreshVip));
		// Always closes without the tween, whatever playTween says.
		base.close(false);
	}

	public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
	{
		WindowMask.enabled = false;
	}

	public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
	{
		WindowMask.enabled = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	public override void NochangeOpenOther(GameObject WillOpenObj = null)
	{

	}

	public override void ChangeShowEqual()
	{
		WindowMask.enabled = (true);
		GetComponent<Animator>().Play(AnimatNameIn);

	}

	public override void ChangeShowHigh()
	{
		WindowMask.enabled = (true);
		GetComponent<Animator>().Play(AnimatNameIn);
	}

	public override void noChangeShow()
	{

	}

	public override void justHidden(GameObject WillOpenObj = null)
	{

	}

	public override void justShow()
	{

	}

	public void RefreshUI()
	{
		string equipno = null;
		// Gives null when the player has no equipment with this id, which leads to the default
		// title below.
		equipno = Player.instance.eqcHandle.eqcGetEquipById(curEquipId) != null ? Player.instance.eqcHandle.eqcGetEquipById(curEquipId).equipno : null;
		if (DataAccessor.instance.eqpGetData().eqpGetEquip(equipno) != null)
		{
			// A positive used count gets the normal text; otherwise the text names the equipment.
			if (Player.instance.eqcHandle.eqcGetEquipById(curEquipId).used > 0)
			{
				lvupingDes.text = Localization.Get("ui_otherquiplvuping_des");
				lvupingTitle.text = Localization.Get("ui_otherquiplvuping_title");
			}
			else
			{
				lvupingDes.text = string.Format(Localization.Get("ui_otherquiplvuping_unuse_des"), Localization.Get(DataAccessor.instance.eqpGetData().eqpGetEquip(equipno).name));
				lvupingTitle.text = Localization.Get("ui_otherquiplvuping_unuse_title");
			}
		}
		else
		{
			lvupingDes.text = Localization.Get("ui_otherquiplvuping_des");
			lvupingTitle.text = Localization.Get("ui_otherquiplvuping_title");
		}

		EquipPart equippartdata = Player.instance.eqcHandle.eqcGetEquipPart(curEquipId, curEquipPartNo);
		// Stays hidden until the sprite arrives; the callback checks for null because the window
		// may be destroyed before loading ends.
		LvUpingIcon.enabled = false;
		if (equippartdata != null)
		{
			//指定免费时间升级
			Dictionary<string, int> freedata = DataAccessor.instance.configGetData().dtcGetLevelUpFreeMap();
			string[] keys = new string[freedata.Count];
			freedata.Keys.CopyTo(keys, 0);
			// A part number missing from the map keeps 0, so only level 0 or below counts as free.
			// For example, a map entry of 5 makes level 5 free and level 6 paid.
			int freeLvl = 0;
			for (int i = 0; i < keys.Length; i++)
			{
				if (curEquipPartNo == keys[i])
				{
					freeLvl = freedata[keys[i]];
					break;
				}
			}
			if (equippartdata.lv > freeLvl)
			{
				isequiplvupfree = false;
			}
			else
			{
				isequiplvupfree = true;
			}

			string equippartiocnno = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(curEquipPartNo).icon;
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", equippartiocnno, (Sprite arg1) =>
			{
				if (LvUpingIcon == null)
				{
					return;
				}
				LvUpingIcon.sprite = arg1;
				LvUpingIcon.enabled = (true);

			});
			equippartuptime = equippartdata.uptime;
			// A negative uptime means no upgrade is running, so the finished panel is shown at
			// once.
			if (equippartdata.uptime >= 0)
			{
				// Example: uptime 1000 and server time 940500 give (1000000 - 940500) / 1000 =
				// 59.5 seconds, cast to 59 for the price lookup.
				float curlefttime = (1000L * equippartuptime - Player.instance.plyGetCurSeverTime()) / 1000.0f;
				int buytimecost = HelperUtils.hlpGetEquipSpeedCost(curEquipPartNo, (int)curlefttime);
				//免费升级时间的判断
				if (leftimefreelua > 0 && (int)curlefttime <= leftimefreelua && buytimecost > 0)
				{
					buytimecost = 0;
				}
				// This price-based result overrides the level-based flag set above.
				if (buytimecost > 0)
				{
					isequiplvupfree = false;
				}
				else
				{
					isequiplvupfree = true;
				}
				// Stopping first keeps a single countdown running; Unity cannot start a coroutine
				// on an inactive object.
				StopCoroutine("ReduceTime");
				if (gameObject.activeInHierarchy)
				{
					StartCoroutine("ReduceTime");
				}

			}
			else
			{
				needUseDDCount = 0;
				LvUpTimePart.SetActive(false);
				LvUpingPart.gameObject.SetActive(false);
				LvUpOverPart.gameObject.SetActive(true);
				LvUpingFreePart.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 倒计时
	/// </summary>
	/// <returns></returns>
	IEnumerator ReduceTime()
	{
		float curlefttime = (1000L * equippartuptime - Player.instance.plyGetCurSeverTime()) / 1000.0f;
		while ((int)curlefttime > 0)
		{
			// When a fraction of a second remains, one is added so the display rounds up: 59.5
			// becomes 60.5 and shows as 60.
			if ((equippartuptime * 1000L - Player.instance.plyGetCurSeverTime()) % 1000f > 0)
			{
				curlefttime = (1000L * equippartuptime - Player.instance.plyGetCurSeverTime()) / 1000.0f + 1;
			}
			TimeTxt.text = HelperUtils.hlpGetCountDownTimeStringHMS((int)curlefttime, true);


			if (isequiplvupfree)
			{
				LvUpTimePart.SetActive(true);
				LvUpingPart.gameObject.SetActive(false);
				LvUpOverPart.gameObject.SetActive(false);
				LvUpingFreePart.gameObject.SetActive(true);
				needUseDDCount = 0;
			}
			else
			{
				LvUpTimePart.SetActive(true);
				LvUpingPart.gameObject.SetActive(true);
				LvUpOverPart.gameObject.SetActive(false);
				LvUpingFreePart.gameObject.SetActive(false);
				// Recomputed every tick, so the panel switches to free as soon as the remaining
				// time drops to the Lua threshold.
				int buytimecost = HelperUtils.hlpGetEquipSpeedCost(curEquipPartNo, (int)curlefttime);
				//免费升级时间的判断
				if (leftimefreelua > 0 && (int)curlefttime <= leftimefreelua && buytimecost > 0)
				{
					buytimecost = 0;
				}
				if (buytimecost > 0)
				{
					isequiplvupfree = false;
					CostDDCount.text = buytimecost.ToString();
					needUseDDCount = buytimecost;
				}
				else
				{
					isequiplvupfree = true;
					LvUpTimePart.SetActive(true);
					LvUpingPart.gameObject.SetActive(false);
					LvUpOverPart.gameObject.SetActive(false);
					LvUpingFreePart.gameObject.SetActive(true);
					needUseDDCount = 0;
				}
			}

			// The unrounded value drives the loop test, so the loop ends once less than one second
			// remains, for example (int)0.9 = 0.
			curlefttime = (1000L * equippartuptime - Player.instance.plyGetCurSeverTime()) / 1000.0f;
			yield return new WaitForSeconds(0.5f);
		}
		// Reached when time runs out, and shows the finished panel with no price.
		needUseDDCount = 0;
		LvUpTimePart.SetActive(false);
		LvUpingPart.gameObject.SetActive(false);
		LvUpOverPart.gameObject.SetActive(true);
		LvUpingFreePart.gameObject.SetActive(false);
		yield return null;
	}

	/// <summary>
	/// 升级按钮
	/// </summary>
	public void LvUpBtn()
	{
		// The current price goes to the purchase helper; the request is sent only when both ids
		// are set, and the window closes afterwards.
		HelperUtils.hlpBuyDDLimit(needUseDDCount, () =>
		{
			//发送请求更新装备信息
			if (curEquipPartNo != null && curEquipId != null)
			{
				Player.instance.eqcHandle.eqphEquipPartLvSpeedRequest(curEquipId, curEquipPartNo, string.Empty, 0);
			}
			ReturnBtn();
		}, false, null);
	}
	/// <summary>
	/// 刷新vip事件
	/// </summary>
	private void refreshVip()
	{
		UpdateFreeTimeLua();
	}
	/// <summary>
	/// 更新免费装备提速
	/// </summary>
	private void UpdateFreeTimeLua()
	{
		leftimefreelua = LuaFramework.Util.CallMethodPRet<int>("GameSetting.GetEquipSpeedUpFreeTime");
	}
	/// <summary>
	/// 返回按钮
	/// </summary>
	public void ReturnBtn()
	{
		HelperUtils.playUISound("ui_close_window");
		UIManager.UIMCloseWindow(windowName);
	}

    /// <summary>
    /// 点击空白窗口
    /// </summary>
	public void pointerAnyWhere()
	{
		// Same as ReturnBtn but without the close sound.
		UIManager.UIMCloseWindow(windowName);
	}
}
