/*
 * Leaderboard row built from a KeyValuePair: the key is the displayed rank position, and the Rank
 * supplies the flag, level icon, name and value. Clicking the row asks the social handle to watch
 * that user.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using UnityEngine.EventSystems;

public class RankedItem : ObjectCache ,IPanelItem,IPointerClickHandler
{
	public Text rankedLabel;
	public Image contryImg;
	public Image levelImg;
	public Text userNameLabel;
	public Text killCountLabel;

	long _userId;
	string _userName;

	public override void objEnable()
	{
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}
	public override void objDisable(Transform poolroot)
	{
		base.objDisable(poolroot);
	}

	public void itemRefresh(object value)
	{
		var kv = (System.Collections.Generic.KeyValuePair<long,Rank>)value;
		rankedLabel.text = kv.Key.ToString();
		var rank = kv.Value;
		_userId = rank.guid;
		_userName = rank.name;

		TankUtils.tkuLoadFlag(rank.country, (arg1) =>
		{
			if (contryImg == null)
				return;

			contryImg.sprite = arg1;
		});
		// For example, lv 3 loads "ui_rank_3" from the "rank" atlas.
		string rankLevelPath = "ui_rank_" + rank.lv;
		TankUtils.tkuGetObjectHolderRes<Sprite>("rank", rankLevelPath, (arg1) =>
		{
			if (levelImg == null)
				return;

			levelImg.sprite = arg1;
		});

		userNameLabel.text = rank.name;
		killCountLabel.text = rank.value.ToString();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		HelperUtils.hlpPlyButtonSound();

		// Fields default to 0 and null until the first refresh, so a row with no guid or no name
		// sends no watch request.
		if (_userId != 0 && !string.IsNullOrEmpty(_userName))
		{
			Player.instance.socHandle.sevWatchUserRequest(_userId,_userName);
		}
	}
}
