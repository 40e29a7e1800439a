/*
 * Shows one day of the gold sign-in reward list in one of three states: locked, claimable or
 * already claimed. itemRefresh takes the day and reward from a SignGoldWindow.golditeminfo and
 * picks the state. While the item is enabled it listens for the gold reward response, which plays
 * the open animation with that day's amount. The animation's end calls openovershowcallback, which
 * totals the response rewards by key and shows them in a GetItemWindow tip.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SignInGoldRewardItem : ObjectCache,IPanelItem {

	public Text rewarddes;
	public Text hasrewarddes;
	public Image hasrewardicon;
	public Text limitgetdes;

	public GameObject CanGetRewardObj;
	public GameObject UnCanGetRewardObj;
	public GameObject HasGetRewardObj;

	int curday;

	KeyValuePair<string,HelperUtils.AsMailExtrRewardCountInfo> curreward = new KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>();

	public Animator openanimat;
	public Text hasrewardanimat;

	List<KeyValuePair<string,HelperUtils.AsMailExtrRewardCountInfo>> data_ = new List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>();

	public override void objEnable ()
	{
		// Subscribing on enable and removing on disable stops pooled, inactive items from reacting
		// to reward responses.
		Messenger.AddListener<List<KeyValuePair<string,HelperUtils.AsMailExtrRewardCountInfo>>>(GameEvents.EVT_GOLD_REWRAD_RESPONSE.ToString(),SignGoldReward);
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}
	
	public override void objDisable (Transform poolroot)
	{
		Messenger.RemoveListener<List<KeyValuePair<string,HelperUtils.AsMailExtrRewardCountInfo>>>(GameEvents.EVT_GOLD_REWRAD_RESPONSE.ToString(),SignGoldReward);
		// Resetting the day stops a reused item from keeping its previous day.
		curday = 0;
		base.objDisable (poolroot);
	}

	public void itemRefresh (object value)
	{
		SignGoldWindow.golditeminfo sgj = (SignGoldWindow.golditeminfo)value;
		curday = sgj.day;
		curreward = sgj.rewardinfo;
		GetStateChangeUpdate ();
	}

	/// <summary>
	/// 超过或等于限定天数之后,当天领取的过法和已经领取过的显示法
	/// </summary>
	void GetStateChangeUpdate(){
		// All three state objects are hidden first, so that exactly one is switched on below.
		CanGetRewardObj.SetActive (false);
		UnCanGetRewardObj.SetActive (false);
		HasGetRewardObj.SetActive (false);
		// A day counts as reached when CurGoldDay is at least this item's day; whether it shows as
		// claimed then depends on HasDoneGoldCurDay alone.
		if (Player.instance.activeHandle.CurGoldDay >= curday) {
			if (Player.instance.activeHandle.HasDoneGoldCurDay) {
				HasGetRewardObj.SetActive (true);
				if(!string.IsNullOrEmpty(curreward.Key)){
					hasrewarddes.text = curreward.Value.Count.ToString();
				}else{
					hasrewarddes.text = "0";
				}
			} else {
				CanGetRewardObj.SetActive (true);
			}
		} else {
			UnCanGetRewardObj.SetActive (true);
			// The localized format string receives the item's day as its first argument.
			limitgetdes.text = string.Format(Localization.Get("ui_gold_limitget_des",false),curday);
		}

	}

	public void SignGoldReward(List<KeyValuePair<string,HelperUtils.AsMailExtrRewardCountInfo>> datas ){
		data_.Clear();
		data_ = datas;

		if (Player.instance.activeHandle.CurGoldDay >= curday) {
			// Response entries are indexed from zero and days from one, so day 3 reads datas[2];
			// with only two entries the text falls back to "0".
			if(datas.Count > curday-1)
				hasrewardanimat.text = datas[curday-1].Value.Count.ToString();
			else
				hasrewardanimat.text = "0";

			openanimat.Play("open");
		}
	}

	/// <summary>
	/// 签到动画完毕播放
	/// </summary>
	public void openovershowcallback(){
		// Amounts with the same key are added together, so entries ("a", 100) and ("a", 50) give
		// one entry of 150.
		Dictionary<string,int> itemDic=new Dictionary<string, int>();
		//当前奖励合并
		for(int i = 0;i<data_.Count;i++)
			if (itemDic.ContainsKey (data_[i].Key))
				itemDic [data_[i].Key] += data_[i].Value.Count;
			else
				itemDic [ data_[i].Key] = data_[i].Value.Count;
		// No tip window opens when the stored response is empty.
		if(itemDic.Count>0)
			UIManager.UIMShowWindow("GetItemWindow",new Dictionary<string,object>(){{"itemDic",itemDic},{"callback",null},
			{"title",Localization.Get("ui_getitem_title",false)}},WindowType.WT_TIP,TweenType.ZOOM,false, true,true,0);
	}
}
