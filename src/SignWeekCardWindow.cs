/*
 * Week-card popup window. Another window opening over it plays the hide animation and clears
 * canDestroy; showing it again restores canDestroy, re-enables the mask and plays the in
 * animation. ShowMethod subscribes to active updates and requests store data for the current
 * country, and HidMethod unsubscribes. On each update, activeupdate reports through the callback
 * stored by TapRefresh whether any reward entry in datas can be claimed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignWeekCardWindow : Window
{
	public ItemPanel GetrewardItems;
	public AdIconContent iconcontent;
	public ScrollSelectControlV scrollselectv;
	public GameObject DesPart;
	public Text DesTxt;
	public Text Price;
	public Text PriceDes;
	public GameObject PriceObj;
	public GameObject BuyBtn;
	private ActiveInfo curactiveinfo;
	/// <summary>
	/// Set through TapRefresh; activeupdate reports true or false through it.
	/// </summary>
	private Callback<bool> noticemethod;
	private bool canDestroy = true;
	private List<CardRewardItemInfo> datas = new List<CardRewardItemInfo>();

	public override void open(IDictionary windowParams)
	{
		base.open(windowParams);
	}

	public override void OpenAnimationFinished()
	{
		base.OpenAnimationFinished();
	}

	public override void close(bool playTween)
	{
		base.close(playTween);
	}

	public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
	{
		canDestroy = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
	{
		canDestroy = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	public override void NochangeOpenOther(GameObject WillOpenObj = null)
	{
	}

	public override void ChangeShowEqual()
	{
		canDestroy = true;
		WindowMask.enabled = true;
		GetComponent<Animator>().Play(AnimatNameIn);
	}

	public override void ChangeShowHigh()
	{
		canDestroy = true;
		WindowMask.enabled = true;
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

	public void ShowMethod()
	{
		// Each ShowMethod call adds a listener, so it should be paired with HidMethod to avoid
		// duplicate updates.
		Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), activeupdate);
		ChannelManager.requestIAPData(GameManager.instance.getCurCountry());
	}

	public void HidMethod()
	{
		Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), activeupdate);
	}

	public void CloseWindow()
	{
		HelperUtils.playUISound("ui_close_window");
		UIManager.UIMCloseWindow(windowName);
	}

	public void pointerAnyWhere()
	{
		UIManager.UIMCloseWindow(windowName);
	}

	public void TapRefresh(string parameter, Callback<bool> notice)
	{
		noticemethod = notice;
	}

	private void activeupdate()
	{
		// Nothing is reported until curactiveinfo holds an activity.
		if (curactiveinfo == null)
		{
			return;
		}
		bool arg = false;
		// One claimable entry is enough to report true; an empty list reports false.
		for (int num = 0; num < datas.Count; num++)
		{
			if (datas[num].itemtype == CardRewardItemType.canget)
			{
				arg = true;
				break;
			}
		}
		if (arg)
		{
			if (noticemethod != null)
			{
				noticemethod(true);
			}
		}
		else if (noticemethod != null)
		{
			noticemethod(false);
		}
	}

	public void OpenDes()
	{
		if (curactiveinfo != null)
		{
			HelperUtils.hlpPlyButtonSound();
			DesTxt.text = Localization.Get(curactiveinfo.desp);
			DesPart.SetActive(true);
		}
	}

	public void CloseDes()
	{
		// The guard plays the close sound only when the description panel is actually open.
		if (DesPart.activeSelf)
		{
			HelperUtils.hlpPlyCloseBtnSound();
			DesPart.SetActive(false);
		}
	}

	public void GotoBuyMethod()
	{
		if (DataAccessor.instance.configGetData().dtcGetIsLimitMoneyReBuy())
		{
			// When the config limits repurchase, the buy button is hidden before the purchase
			// request so it cannot be pressed again.
			BuyBtn.SetActive(false);
		}
		HelperUtils.hlpPlyCloseBtnSound();
		ChannelManager.requestBuyItem(curactiveinfo.target);
	}
}
