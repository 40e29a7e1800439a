/*
 * Shows one level-up quest milestone with its target level and rewards. While enabled, the item
 * listens for quest updates and re-evaluates its state. A claimable quest shows the claim part, a
 * finished quest shows the done mark, and any other quest shows the locked part. The text colors
 * follow the same state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SigninLvUpItem : ObjectCache, IPanelItem
{
	public Text levelcount;
	public Text[] whiteobjs;
	public Text[] yellowobjs;
	public Text[] grayobjs;
	public GameObject HasDoneObj;
	public GameObject CanGetRewardObj;
	public GameObject UnCanGetRewardObj;
	public ItemPanel RewardItem;
	private bool canGetReward;
	private string CurAchievekey;
	private Color colorwhite = Color.white;
	/// <summary>
	/// The yellow is about RGB 255, 239, 102; the gray is 130 out of 255 on each channel.
	/// </summary>
	private Color coloryellow = new Color(1f, 0.9372549f, 0.4f, 1f);
	private Color colorgray = new Color(0.50980395f, 0.50980395f, 0.50980395f, 1f);

	public override void objEnable()
	{
		Messenger.AddListener(GameEvents.EVT_QUEST_UPDATE.ToString(), GetStateChangeUpdate);
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot)
	{
		Messenger.RemoveListener(GameEvents.EVT_QUEST_UPDATE.ToString(), GetStateChangeUpdate);
		canGetReward = false;
		base.objDisable(poolroot);
	}

	public void itemRefresh(object value)
	{
		QuestInfo questInfo = (QuestInfo)value;
		// A null quest clears the key, which leaves the button inert, but the displayed texts and
		// rewards are not changed.
		CurAchievekey = (questInfo != null) ? questInfo.questNo : null;
		if (questInfo != null)
		{
			levelcount.text = questInfo.target.ToString();
			string key = DataAccessor.instance.questGetData().questGetRewardKey(questInfo.questNo);
			RewardItem.itpRefreshItem(DataAccessor.instance.rwdGetData().drbGetReward(key), "Prefab/UI/Panel/LevelRewardItemsmall");
			GetStateChangeUpdate();
		}
	}

	private void GetStateChangeUpdate()
	{
		HasDoneObj.SetActive(false);
		CanGetRewardObj.SetActive(false);
		UnCanGetRewardObj.SetActive(false);
		// canFinishQuest is checked before IsFinishQuest, so a quest that passes both checks shows
		// as claimable.
		if (Player.instance.questHandle.canFinishQuest(CurAchievekey))
		{
			CanGetRewardObj.SetActive(true);
			for (int i = 0; i < whiteobjs.Length; i++)
			{
				whiteobjs[i].color = colorwhite;
			}
			for (int j = 0; j < yellowobjs.Length; j++)
			{
				yellowobjs[j].color = coloryellow;
			}
		}
		else if (Player.instance.questHandle.IsFinishQuest(CurAchievekey))
		{
			HasDoneObj.SetActive(true);
			for (int k = 0; k < whiteobjs.Length; k++)
			{
				whiteobjs[k].color = colorwhite;
			}
			for (int l = 0; l < yellowobjs.Length; l++)
			{
				yellowobjs[l].color = coloryellow;
			}
		}
		else
		{
			UnCanGetRewardObj.SetActive(true);
			for (int m = 0; m < grayobjs.Length; m++)
			{
				grayobjs[m].color = colorgray;
			}
		}
	}

	public void GetRewardBtn()
	{
		HelperUtils.hlpPlyButtonSound();
		if (!string.IsNullOrEmpty(CurAchievekey))
		{
			Player.instance.questHandle.qstGetQuestRewardRequest(CurAchievekey);
		}
	}
}
