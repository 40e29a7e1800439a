/*
 * Pooled list row for one in-app purchase offer. itemRefresh takes a RechargeWindow.RechargeData
 * and keeps its IapInfo and maps. It then toggles the bonus-back banner and sets the amount text,
 * icons, price, buy limit and VIP points. While enabled, the row listens for activity events that
 * reset the amount text and icon to their base values, and for currency updates that hide the buy
 * mask. BuyMethod uses the rechargeId that itemRefresh stored, so itemRefresh must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RechargeItem : ObjectCache,IPanelItem
{
	public Image Icon;
	public Text NameText;
	public GameObject CountPart;
	public Text DesText;
	public Image GetCountIcon;
	public Text Price;
	public Text PriceDes;

	public GameObject LimitCountObj;
	public Text LimitCountTx;

	public GameObject VipPtObj;
	public Text VipPtCount;
	
	public GameObject BackActivePart;
	public Text BackMoreText;

	string rechargeId ;
	IapInfo CurIapInfo;
	RechargeWindow.RechargeData rechargeData;
	public GameObject MaskIcon;

	public override void objEnable ()
	{
		// Listeners are added on enable and removed in objDisable, so a row parked in the pool
		// does not react to these events.
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER.ToString (), RewardActionOver);
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE_START.ToString (), RewardActionOver);
		//变金时 刷新  材需购买按钮为是否可用
		Messenger.AddListener<long> (GameEvents.EVT_PLY_DD_UPDATE.ToString (), changedVal);
		Messenger.AddListener<long> (GameEvents.EVT_PLY_COIN_UPDATE.ToString (), changedVal);

		base.objEnable ();
		// Scale is reset each time the row is taken from the pool.
		mTrans.localScale = Vector3.one;
	}
	
	public override void objDisable (Transform poolroot)
	{
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER.ToString(), RewardActionOver);
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), RewardActionOver);
		Messenger.RemoveListener<long> (GameEvents.EVT_PLY_DD_UPDATE.ToString (), changedVal);
		Messenger.RemoveListener<long> (GameEvents.EVT_PLY_COIN_UPDATE.ToString (), changedVal);
		base.objDisable (poolroot);
	}
	
	public void itemRefresh(object datas){
		// Under this config flag the mask is cleared on every refresh; BuyMethod is what shows it.
		if (DataAccessor.instance.configGetData ().dtcGetIsLimitMoneyReBuy () && MaskIcon != null) {
			MaskIcon.SetActive(false);
		}
		RechargeWindow.RechargeData rd = (RechargeWindow.RechargeData)datas;
		CurIapInfo = rd.IapData;
		rechargeData = rd;

		// The banner starts hidden and is shown only when some back entry has an "any" key or this
		// offer's IapId. RefreshBackpart walks every key itself, so several matches repeat the
		// same work.
		HidBackpart();
		string [] keys  = new string[rechargeData.rechargeBackMap.Count];
		rechargeData.rechargeBackMap.Keys.CopyTo(keys,0);
		for(int i = 0; i < keys.Length; i ++){
			if(! rechargeData.rechargeBackMap[keys[i]].data.ContainsKey("any")){
				//has no this id
				if(! rechargeData.rechargeBackMap[keys[i]].data.ContainsKey(rd.IapData.IapId))
				{
					continue;
				}
			}
			ShowBackpart(keys[i]);
		}
		
		// The amount and icon block runs only when the offer has an icon name; price, limit and
		// VIP points below are set in every case.
		if(!string.IsNullOrEmpty(rd.IapData.IapIcon)){
			// A zero or negative IapDDCount shows the offer name instead of the count part.
			if(rd.IapData.IapDDCount <= 0){
				CountPart.SetActive(false);
				NameText.gameObject.SetActive(true);
			}else{
				CountPart.SetActive(true);
				NameText.gameObject.SetActive(false);
			}
			
			if(rd.IapData.IapClientType == "vip"){
				GetCountIcon.gameObject.SetActive(false);
				DesText.text = null;	
			}else{
				//金币
				string mIconname = "ui_coin_more";
				if(rd.IapData.IapClientType == "dollar"){
					 mIconname = "ui_coin_more";
					//不是金币
					if(rd.IapData.IapItemno !="dollar"){
						GetCountIcon.gameObject.SetActive(false);
						DesText.text = null;	
					}else{
						GetCountIcon.gameObject.SetActive(true);
						if(rechargeData.rechargeRewardMap.ContainsKey(rd.IapData.IapId)){
							// The bonus is combined into the text only when the reward map for
							// this offer has exactly one entry, keyed "dollar"; in any other case
							// the plain IapDDCount is shown.
							if(rechargeData.rechargeRewardMap[rd.IapData.IapId].rewardmap.Count == 1
							   && rechargeData.rechargeRewardMap[rd.IapData.IapId].rewardmap.ContainsKey("dollar")){
								DesText.text = string.Format("{0}",rechargeData.rechargeRewardMap[rd.IapData.IapId].rewardmap["dollar"]+rd.IapData.IapDDCount);
							}else{
								DesText.text = rd.IapData.IapDDCount.ToString();
							}
						}else{
							DesText.text = rd.IapData.IapDDCount.ToString();
						}	
					}
				}
				
				//钻石
				if(rd.IapData.IapClientType == "dd"){
					mIconname = "ui_jewe";
					GetCountIcon.gameObject.SetActive(true);
					if(rechargeData.rechargeRewardMap.ContainsKey(rd.IapData.IapId)){
						// Same rule as the dollar branch, with the single entry keyed "crystal".
						if(rechargeData.rechargeRewardMap[rd.IapData.IapId].rewardmap.Count == 1
						   && rechargeData.rechargeRewardMap[rd.IapData.IapId].rewardmap.ContainsKey("crystal")){
							DesText.text = string.Format("{0}",rechargeData.rechargeRewardMap[rd.IapData.IapId].rewardmap["crystal"]+rd.IapData.IapDDCount);
						}else{
							DesText.text = rd.IapData.IapDDCount.ToString();
						}
					}else{
						DesText.text = rd.IapData.IapDDCount.ToString();
					}	
				}
				
				// The icon stays hidden until the asynchronous sprite load shows it.
				GetCountIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",
				                                        mIconname,
				                                        delegate(Sprite arg1) {
					//	Bundle是异步 对象可能被销毁了 必须判空
					if (GetCountIcon == null) {
						return;
					}
					GetCountIcon.sprite = arg1;
					GetCountIcon.enabled = true;
				});
			}
			NameText.text = Localization.Get(rd.IapData.IapName);	

			Icon.enabled = false;
			// A non-empty ChangeIcon on this offer's reward entry replaces IapIcon as the picture.
			if(rechargeData.rechargeRewardMap.ContainsKey(rd.IapData.IapId)){
				if(!string.IsNullOrEmpty(rechargeData.rechargeRewardMap[rd.IapData.IapId].ChangeIcon))
				{
					TankUtils.tkuGetObjectHolderRes<Sprite>("icon_iap",
					                                        rechargeData.rechargeRewardMap[rd.IapData.IapId].ChangeIcon,
					                                        delegate(Sprite arg1) {
						//	Bundle是异步 对象可能被销毁了 必须判空
						if (Icon == null) {
							return;
						}
						Icon.sprite = arg1;
						Icon.enabled = true;
					});
				}
				else
				{
					TankUtils.tkuGetObjectHolderRes<Sprite>("icon_iap",
					                                        rd.IapData.IapIcon,
					                                        delegate(Sprite arg1) {
						//	Bundle是异步 对象可能被销毁了 必须判空
						if (Icon == null) {
							return;
						}
						Icon.sprite = arg1;
						Icon.enabled = true;
					});
				}
			}
			else
			{
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_iap",
				                                        rd.IapData.IapIcon,
				                                        delegate(Sprite arg1) {
					//	Bundle是异步 对象可能被销毁了 必须判空
					if (Icon == null) {
						return;
					}
					Icon.sprite = arg1;
					Icon.enabled = true;
				});
			}
		}
		// With no price description the price shows Iapdollar and the label shows "$"; otherwise
		// the description is shown and the label is cleared.
		Price.text = string.IsNullOrEmpty(rd.IapData.iapPriceDesc) ?  string.Format("{0}",rd.IapData.Iapdollar) : rd.IapData.iapPriceDesc;
		PriceDes.text = string.IsNullOrEmpty(rd.IapData.iapPriceDesc) ? string.Format("$") : null;
		rechargeId = rd.IapData.IapId;
		
		// Both limit widgets are optional, and the limit shows only for a positive BuyLimitCount.
		if(LimitCountObj != null && LimitCountTx != null)
		{
			if(rd.BuyLimitCount>0)
			{
				LimitCountObj.SetActive(true);
				LimitCountTx.text= string.Format(Localization.Get("ui_recharge_limittime_des"), rd.BuyLimitCount);
			}
			else
			{
				LimitCountObj.SetActive(false);
				LimitCountTx.text= null;
			}
		}


		if(VipPtObj != null && VipPtCount != null)
		{
			// VIP points show only when vipexp is positive.
			if(rd.IapData.vipexp>0)
			{
				VipPtObj.SetActive(true);
				VipPtCount.text = string.Format("{0}",rd.IapData.vipexp);
			}
			else
			{
				VipPtObj.SetActive(false);
				VipPtCount.text = null;
			}
		}
	}
	/// <summary>
	/// Sets BackMoreText from the back entries and ignores activeno. The first key with activity
	/// info fixes mCheckindex. After a match has written the text, the walk stops at the first
	/// later key whose index is greater, so matches with an equal or smaller index can still
	/// overwrite it.
	/// </summary>
	void RefreshBackpart(string activeno){
		string showpicname=null;
		
		string [] keys  = new string[rechargeData.rechargeBackMap.Count];
		rechargeData.rechargeBackMap.Keys.CopyTo(keys,0);
		int mCheckindex = 0;
		bool mIsOver = false;
		for(int i = 0; i < keys.Length; i ++){

			ActiveInfo mAinfo = DataAccessor.instance.activeGetData().actGetActiveInfo(keys[i]);
			if(mAinfo==null){
				continue;
			}
			if(mCheckindex == 0){
				mCheckindex = mAinfo.index;
			}else if(mCheckindex < mAinfo.index){
				if(mIsOver){
					break;
				}
			}
	
			// Keeps the first 13 characters, the length of "firstrecharge", so each key must be at
			// least 13 characters long.
			string temp = keys[i].Remove(13,(keys[i].Length-13));
			if(temp== "firstrecharge"){
				// Client types other than "dollar" and "dd" leave showpicname as an earlier key
				// set it, or null.
				switch(CurIapInfo.IapClientType){
				case "dollar":
					showpicname = "ui_firstrecharge_back_dollar";
					break;
				case "dd":
					showpicname = "ui_firstrecharge_back_dd";
					break;
				}
			}else{
				switch(CurIapInfo.IapClientType){
				case "dollar":
					showpicname = "ui_recharge_back_dollar";
					break;
				case "dd":
					showpicname = "ui_recharge_back_dd";
					break;
				}
			}
			Dictionary<string,KeyValuePair<string,int>> mBackData = rechargeData.rechargeBackMap[keys[i]].data;
			if(mBackData.ContainsKey("any") || 
			   mBackData.ContainsKey(CurIapInfo.IapId))
			{
				mIsOver = true;
				// An "any" entry takes priority over an entry for this IapId.
				if(mBackData.ContainsKey("any")){
					switch(mBackData["any"].Key){
					// "P" is a percentage of IapDDCount (200 at 10 gives 200 * 10 / 100 = 20); "N"
					// is a fixed amount.
					case "P":
						BackMoreText.text = string.Format(Localization.Get(showpicname),CurIapInfo.IapDDCount*mBackData["any"].Value/100);
						break;
					case "N":
						BackMoreText.text = string.Format(Localization.Get(showpicname),mBackData["any"].Value);
						break;
					}
				}else{
					switch(mBackData[CurIapInfo.IapId].Key){
					case "P":
						BackMoreText.text = string.Format(Localization.Get(showpicname),CurIapInfo.IapDDCount*mBackData[CurIapInfo.IapId].Value/100);
						break;
					case "N":
						BackMoreText.text = string.Format(Localization.Get(showpicname),mBackData[CurIapInfo.IapId].Value);
						break;
					}
				}

			}
		}

	}
	
	void ShowBackpart(string activeno){
		BackActivePart.SetActive(true);
		RefreshBackpart(activeno);
	}
	void HidBackpart(){
		BackActivePart.SetActive(false);
	}


	/// <summary>
	/// Puts the plain IapDDCount back into the amount text and IapIcon back as the picture,
	/// replacing any merged bonus or ChangeIcon.
	/// </summary>
	void RewardActionOver(){
		DesText.text =CurIapInfo.IapDDCount.ToString();

		
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_iap",
		                                        CurIapInfo.IapIcon,
		                                        delegate(Sprite arg1) {
			//	Bundle是异步 对象可能被销毁了 必须判空
			if (Icon == null) {
				return;
			}
			Icon.sprite = arg1;
			Icon.enabled = true;
		});
	}
		


		//変金时 刷新  材需购买按钮为是否可用
		void changedVal(long newdata){
		// Only the mask changes here: it is hidden under the same config flag that BuyMethod uses
		// to show it.
		if (DataAccessor.instance.configGetData ().dtcGetIsLimitMoneyReBuy () && MaskIcon != null) {
			MaskIcon.SetActive(false);
		}
	}

	public void BuyMethod(){
		// The mask stays up until the next currency update or refresh hides it.
		if (DataAccessor.instance.configGetData ().dtcGetIsLimitMoneyReBuy () && MaskIcon != null) {
			MaskIcon.SetActive(true);
		}
		HelperUtils.hlpPlyButtonSound();
		// A "newbag" offer whose big ad activity is current and not yet over opens SignInBigWindow
		// for that activity instead of buying; every other case requests the purchase of
		// rechargeId.
		if(CurIapInfo.IapItemno == "newbag"){
			if(Player.instance.activeHandle.GetCurBigADMap.Contains(CurIapInfo.IapItemno)
			   && !HelperUtils.hlpGetIsADActiveOver(CurIapInfo.IapItemno)){
				UIManager.UIMShowWindow("SignInBigWindow",
				                        new Dictionary<string,object>(){
					{"activeid",CurIapInfo.IapItemno}
				},
				                        WindowType.WT_WINDOW,
				                        TweenType.ZOOM,
				                        false,
				                        true,true,
				                        0,
				                        null,
				                        null,
				                        true);
			}
			else
			{
				ChannelManager.requestBuyItem(rechargeId);
			}
		}else{
			ChannelManager.requestBuyItem(rechargeId);
		}
	}
}
