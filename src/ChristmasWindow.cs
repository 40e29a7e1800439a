/*
 * Shows a letter-collecting activity. TapRefresh stores the activity key and a notice callback,
 * loads the activity's large background image and builds the board. _uiRefresh returns old letter
 * items to ObjectCachePool, places a pooled LetterItem for each configured slot, and lights slots
 * as long as the player's collected counts last. It shows the claim button once some letter group
 * has been fully lit. showmethod and hidmethod add and remove the reward-refresh listener and must
 * be called in pairs so the listener is not left registered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class ChristmasWindow : Window  
{
	private bool canDestroy = true;

	public Transform lettersRoot;
	public GameObject liObj;
	public Image bgImg;
	public GameObject getBtnObj;
	/// <summary>
	/// 推送
	/// </summary>
	Callback<bool> noticementod;

	string parameter;
	bool IsBtnShow = false;

	/// <summary>
	/// Maps each letter group id to the letter ids it needs; CheckLettersShow removes entries as
	/// they are lit, so a group whose list empties is complete.
	/// </summary>
	Dictionary<int,List<string>> totalKey = new Dictionary<int, List<string>>();
	/// <summary>
	/// Collected count per letter id for the current activity, used up one per lit slot during a
	/// refresh.
	/// </summary>
	Dictionary<string,int> curCollectKey = new Dictionary<string,int>();

	public ChristmasWindow() : base()
	{
	}

	public override void open(System.Collections .IDictionary windowParams)
	{
		base.open(windowParams);
	}

	public override void close(bool playTween)
	{
		base.close(playTween);
	}
		
	public void showmethod ()
	{
		Messenger.AddListener(GameEvents.EVT_ACTIVE_COLLECT_REWARD.ToString(), _uiRefresh);
	}
		
	public void hidmethod ()
	{
		Messenger.RemoveListener(GameEvents.EVT_ACTIVE_COLLECT_REWARD.ToString(), _uiRefresh);
	}

	public void TapRefresh(string parameter,Callback<bool> notice)
	{
		//下载大图
		noticementod = notice;
		this.parameter = parameter;
		if(DataAccessor.instance.activeGetData().actGetActiveInfo(parameter) != null)
		{
			string bigIcon = DataAccessor.instance.activeGetData().actGetActiveInfo(parameter).bigicon;
			bgImg.enabled=false;
			// The sprite arrives through a callback, and the image stays hidden until then; the
			// null check covers the window having been destroyed in the meantime.
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_active",bigIcon,delegate(Sprite arg1) {
				if(bgImg == null)
				{
					return;
				}
				bgImg.sprite = arg1;
				bgImg.enabled=true;
			});
		}

		_uiRefresh();
	}
		
	public void ShowRuleWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		if(!string.IsNullOrEmpty(parameter))
		{
			Dictionary<string,object> parameters = new Dictionary<string, object>();
			parameters.Add("content",Localization.Get(DataAccessor.instance.activeGetData().getActDesp(parameter)));
			parameters.Add("title",Localization.Get("ui_active_collect_title"));
			UIManager.UIMShowWindow("ContentTitleWindow",parameters);
		}
	}

	private void _uiRefresh()
	{
		IsBtnShow = false;
		LetterItem[] items = lettersRoot.GetComponentsInChildren<LetterItem> ();
		if(items.Length != 0)
		{
			for(int i = 0;i < items.Length;i++)
			{
				ObjectCachePool.instance.Store(items[i]);
			}
		}

		// Reloaded before any slot is built, because CheckLettersShow edits these lists in place
		// during the build.
		totalKey = DataAccessor.instance.activeGetData().getLettersActiveGroup();
		curCollectKey.Clear();
		if(Player.instance.activeHandle.GetActiveCollectLetterMaps.ContainsKey(parameter))
		{
			string[] collectKey = new string[Player.instance.activeHandle.GetActiveCollectLetterMaps[parameter].collectinfo.Keys.Count];
			Player.instance.activeHandle.GetActiveCollectLetterMaps[parameter].collectinfo.Keys.CopyTo(collectKey,0);

			for(int i = 0;i < collectKey.Length;i++)
			{
				curCollectKey[collectKey[i]] = Player.instance.activeHandle.GetActiveCollectLetterMaps[parameter].collectinfo[collectKey[i]];
			}
		}

		List<LettersItemInfo> tempContain = new List<LettersItemInfo>();
		Dictionary<string,List<float>> tempChristmasData = DataAccessor.instance.activeGetData().getLettersActive();
		string[] tempKey = new string[tempChristmasData.Count];
		tempChristmasData.Keys.CopyTo(tempKey,0);
		for(int i = 0;i < tempKey.Length;i++)
		{
			// Each letter's config list is [count, x1, y1, x2, y2, ...], and slot j reads indices
			// 2j-1 and 2j; for example, count 2 gives positions from indices (1,2) and (3,4).
			int makeCount = HelperUtils.hlpObjectToInt(tempChristmasData[tempKey[i]][0]);
			for(int j = 1;j <= makeCount;j++)
			{
				LettersItemInfo aMakeItem = new LettersItemInfo();
				aMakeItem.parameter = parameter;
				aMakeItem.id = tempKey[i];
				aMakeItem.iconName = DataAccessor.instance.collectGetData().lettersGet(tempKey[i]).show;
				aMakeItem.x = tempChristmasData[tempKey[i]][2*(j-1) + 1];
				aMakeItem.y = tempChristmasData[tempKey[i]][2*(j-1) + 2];
 
				tempContain.Add(aMakeItem);
			}
		}

		for(int i = 0;i < tempContain.Count;i++)
		{
			LetterItem newLi = ObjectCachePool.instance.ocpNew<LetterItem>(liObj.name,liObj,lettersRoot);	
			// Slots are checked in build order, so a letter with 3 slots and 2 collected gets its
			// first two lit and the third not.
			newLi.itemRefresh(tempContain[i],CheckLettersShow(tempContain[i].id));
		}

		int[] CKey = new int[totalKey.Count];
		totalKey.Keys.CopyTo(CKey,0);
		for(int i = 0;i < CKey.Length;i++)
		{
			// One emptied group is enough to show the claim button.
			if(totalKey[CKey[i]].Count == 0)
			{
				IsBtnShow = true;
			}
		}
		if(noticementod!=null)
		{
			if(Player.instance.activeHandle.isNoticeActiveCollect(parameter))
			{			
				noticementod(true);
			}
			else
			{			
				noticementod(false);
			}
		}

		getBtnObj.SetActive(IsBtnShow);
	}

	/// <summary>
	/// Returns whether a slot for id is lit, using up one collected unit; each lit slot also
	/// removes one occurrence of id from every group list that contains it.
	/// </summary>
	public bool CheckLettersShow(string id)
	{
		bool isShow = false;
		if(curCollectKey.ContainsKey(id))
		{
			isShow = true;
			if(curCollectKey[id] == 1)
			{
				curCollectKey.Remove(id);
			}
			else
			{
				curCollectKey[id]--;
			}
			int[] temp = new int[totalKey.Count];
			totalKey.Keys.CopyTo(temp,0);
			for(int i = 0;i < temp.Length;i++)
			{
				if(totalKey[temp[i]].Contains(id))
				{
					totalKey[temp[i]].Remove(id);
				}
			}		
		}
		return isShow;
	}

	/// <summary>
	/// Requests the collect reward for the stored activity key.
	/// </summary>
	public void GetBtn()
	{
		Player.instance.activeHandle.actGetCollectRewardRequest(parameter);
	}
}
