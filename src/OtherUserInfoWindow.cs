using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 其他玩家信息窗口
/// </summary>
public class OtherUserInfoWindow : Window
{
	/// <summary>
	/// 名字Label
	/// </summary>
	public Text userNameLabel;
	/// <summary>
	/// 签名Label
	/// </summary>
	public Text signatureLabel;
	/// <summary>
	/// 等级Lable
	/// </summary>
	public Text userLvLabel;
	/// <summary>
	/// 玩家头像
	/// </summary>
	public PortraitIcon imageIcon;
	/// <summary>
	/// 军衔
	/// </summary>
	public Image rankImg;
	/// <summary>
	/// 城市
	/// </summary>
	public Image CityImg;
	/// <summary>
	/// 参战次数Lable
	/// </summary>
	public Text FightTotalLabel;
	/// <summary>
	/// 击杀次数Label
	/// </summary>
	public Text FightKillLabel;
	/// <summary>
	/// 助攻次数Label
	/// </summary>
	public Text FightAssistsLabel;
	/// <summary>
	/// 阵亡次数Label
	/// </summary>
	public Text FightDestoryLabel;
	/// <summary>
	/// 战斗总场数Label
	/// </summary>
	public Text FightTotalWeekLabel;
	/// <summary>
	/// 击杀总数Label
	/// </summary>
	public Text FightKillWeekLabel;
	/// <summary>
	/// 助攻次数Label
	/// </summary>
	public Text FightAssistsWeekLabel;
	/// <summary>
	/// 伤害次数Label
	/// </summary>
	public Text FightDestoryWeekLabel;
	/// <summary>
	/// 发信按钮
	/// </summary>
	public Button SendMsgBtn;
	/// <summary>
	/// 发信的目标名字
	/// </summary>
	private string _userName;
	/// <summary>
	/// 发信的目标id
	/// </summary>
	private long _userId;

	public override void open(System.Collections.IDictionary windowParams)
	{
		base.open(windowParams);

		uiwUpdateInfo();
	}



	public override void close(bool playTween)
	{
		base.close (playTween);
	}

	/// <summary>
	/// 从隐藏
	/// </summary>
	public override void justShow()
	{

	}

	/// <summary>
	/// 隐藏
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void justHidden(GameObject WillOpenObj = null)
	{

	}

	/// <summary>
	/// 更新用户个人信息
	/// </summary>
	public void uiwUpdateInfo()
	{
		User user = Player.instance.socHandle.socGetWatchUser();
		if (user == null)
		{
			return;
		}
		// The nickname is preferred; the account name is the fallback when the nickname is empty.
		// This is also the name passed on to the message window.
		_userName = string.IsNullOrEmpty(user.nickname) ? user.name : user.nickname;
		_userId = user.id;
		TankUtils.tkuGetObjectHolderRes<Sprite>("portrait", user.photo,
			(Sprite arg1) =>
			{
				if (imageIcon == null)
				{
					return;
				}
				imageIcon.image.sprite = arg1;
			});
		// The early return above means user is never null here.
		if (user != null)
		{
			// Viewing your own profile hides the send-message button.
			if (_userId == Player.instance.user.id)
			{
				SendMsgBtn.gameObject.SetActive(false);
			}
			else
			{
				SendMsgBtn.gameObject.SetActive(true);
			}
			userNameLabel.text = _userName;

			// The same "ui_rank_" + level key is both the localized rank title and the rank sprite
			// name.
			string userLv = "ui_rank_" + user.lv;
			userLvLabel.text = Localization.Get(userLv);
			TankUtils.tkuGetObjectHolderRes<Sprite>("rank", userLv,
				(Sprite arg1) =>
				{
					if (rankImg == null)
					{
						return;
					}
					rankImg.sprite = arg1;
				});
			//城市图标
			TankUtils.tkuLoadFlag(user.country, (Sprite arg1) =>
			{
				// The flag loads asynchronously; the window may already be destroyed when it
				// arrives, which the Unity null check catches.
				if (this == null || CityImg == null)
				{
					return;
				}
				CityImg.sprite = arg1;
				CityImg.enabled = true;
			});

			// Only the weekly kill total is filled in; the other weekly labels keep their prefab
			// text.
			FightTotalLabel.text = user.join.ToString();
			FightKillLabel.text = user.record.ToString();
			FightAssistsLabel.text = user.help.ToString();
			FightDestoryLabel.text = user.die.ToString();

			FightKillWeekLabel.text = user.nrecord.ToString();
		}
	}

	/// <summary>
	/// 返回按钮
	/// </summary>
	public void ReturnBtn()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMCloseWindow(windowName);
	}

	/// <summary>
	/// 发信息按钮
	/// </summary>
	public void SendMsg()
	{
		HelperUtils.hlpPlyButtonSound();
		// The message window expects the "Name" and "Id" keys.
		UIManager.UIMShowWindow("MessageReturnWindow", new Dictionary<string, object> { { "Name", _userName }, { "Id", _userId } });
	}
}
