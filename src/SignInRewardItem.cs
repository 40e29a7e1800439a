/*
 * Shows one cumulative sign-in milestone. Each item receives a pair of a day-count threshold (Key)
 * and a reward id (Value). Tapping claims the reward when it is available and otherwise shows its
 * contents. While the item is enabled it listens for active-update events and refreshes itself
 * from the stored pair.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignInRewardItem : ObjectCache, IPanelItem
{
	public Text DayText;
	public Image Icon;
	public Image Bg;
	public GameObject HasDoneObj;
	public Sprite CantGetRewardSprite;
	public Sprite CanGetRewardSprite;
	public GameObject CanGetRewardObj;
	private bool canGetReward;
	private KeyValuePair<string, string> CurData;

	public override void objEnable()
	{
		Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), ActiverUpdate);
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}

	/// <summary>
	/// Unsubscribing here pairs with the subscription in objEnable, so pooled items stop reacting
	/// while parked.
	/// </summary>
	public override void objDisable(Transform poolroot)
	{
		Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), ActiverUpdate);
		canGetReward = false;
		base.objDisable(poolroot);
	}

	public void itemRefresh(object value)
	{
		KeyValuePair<string, string> keyValuePair = (KeyValuePair<string, string>)value;
		CurData = keyValuePair;
		List<int> list = ActiveCaster.ActiveLuaWrapper.actGetMonthSignInReward();
		DayText.text = string.Format(Localization.Get("ui_day"), keyValuePair.Key);
		// A reward is claimable when the total signed days reach the threshold and that threshold
		// is not in the claimed list. For example, with 7 days signed, key "5" and no 5 in the
		// list, the item is claimable.
		if (Player.instance.activeHandle.HasSignInMonthTotle >= HelperUtils.hlpObjectToInt(CurData.Key) && !list.Contains(HelperUtils.hlpObjectToInt(keyValuePair.Key)))
		{
			CanGetRewardUI();
			canGetReward = true;
		}
		else
		{
			CantGetRewardUI();
			canGetReward = false;
		}
		// The done mark depends only on the claimed list, so a claimed milestone shows it whatever
		// the day count.
		HasDoneObj.SetActive(list.Contains(HelperUtils.hlpObjectToInt(keyValuePair.Key)));
	}

	private void CanGetRewardUI()
	{
		CanGetRewardObj.SetActive(true);
	}

	private void CantGetRewardUI()
	{
		CanGetRewardObj.SetActive(false);
	}

	private void ActiverUpdate()
	{
		itemRefresh(CurData);
	}

	public void GetRewardBtn()
	{
		HelperUtils.hlpPlyButtonSound();
		// canGetReward is set by the last itemRefresh and cleared on disable, so a parked item
		// never sends a claim.
		if (canGetReward)
		{
			Player.instance.activeHandle.actSignExtraRequest(HelperUtils.hlpObjectToInt(CurData.Key));
		}
		else
		{
			ShowContent();
		}
	}

	public void ShowContent()
	{
		List<RewardBaseData> list = DataAccessor.instance.rwdGetData().drbGetReward(CurData.Value);
		UIManager.UIMShowShowContentWindow(string.Format(Localization.Get("mail_title_sign_extra_reward"), CurData.Key), list, Localization.Get("ui_makesure"), null);
	}
}
