/*
 * One day's entry in a card reward list. itemRefresh takes a CardRewardItemInfo and stores its
 * callback, purchase type and day. It shows exactly one of four state overlays and fills a small
 * reward panel. The button passes the stored type back to the callback supplied by the list owner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SigninCardItem : ObjectCache, IPanelItem
{
	public Text day;
	public ItemPanel rewards;
	public GameObject ungetpart;
	public GameObject cangetpart;
	public GameObject hasgetpart;
	public GameObject notgetpart;
	private Callback<string> curmethod;
	private string buytype;
	private int curday;
	private CardRewardItemInfo data;

	public override void objEnable()
	{
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot)
	{
		// Clearing the callback prevents a pooled item from reaching the previous owner's handler.
		curmethod = null;
		curday = 0;
		base.objDisable(poolroot);
	}

	public void itemRefresh(object value)
	{
		data = (CardRewardItemInfo)value;
		// An entry with an empty reward id is ignored completely, so the item keeps whatever it
		// showed before.
		if (!string.IsNullOrEmpty(data.rewardid))
		{
			curmethod = data.btnmethod;
			buytype = data.type;
			curday = data.day;
			day.text = string.Format(Localization.Get("ui_card_day_des"), data.day);
			ActiveStateUpdate();
			List<RewardBaseData> list = new List<RewardBaseData>();
			// The panel is capped at five rewards. For example, seven rewards show the first five,
			// and three rewards show all three.
			if (DataAccessor.instance.rwdGetData().drbGetReward(data.rewardid).Count > 4)
			{
				list.AddRange(DataAccessor.instance.rwdGetData().drbGetReward(data.rewardid).GetRange(0, 5));
			}
			else
			{
				list.AddRange(DataAccessor.instance.rwdGetData().drbGetReward(data.rewardid));
			}
			if (list.Count > 0)
			{
				rewards.itpRefreshItem(list, "Prefab/UI/Panel/LevelRewardItemsmall");
			}
		}
	}

	private void ActiveStateUpdate()
	{
		// All overlays are hidden first; an itemtype outside the four cases leaves none visible.
		ungetpart.SetActive(false);
		cangetpart.SetActive(false);
		hasgetpart.SetActive(false);
		notgetpart.SetActive(false);
		switch (data.itemtype)
		{
		case CardRewardItemType.canget:
			cangetpart.SetActive(true);
			break;
		case CardRewardItemType.hasget:
			hasgetpart.SetActive(true);
			break;
		case CardRewardItemType.notget:
			notgetpart.SetActive(true);
			break;
		case CardRewardItemType.unget:
			ungetpart.SetActive(true);
			break;
		}
	}

	public void GetRewardBtn()
	{
		HelperUtils.hlpPlyButtonSound();
		if (curmethod != null)
		{
			curmethod(buytype);
		}
	}
}
