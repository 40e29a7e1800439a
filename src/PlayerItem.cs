/*
 * Renders one pooled row of a player list and runs its team-invite button through a per-row
 * countdown. itemRefresh takes a PlayerItemData, cancels any countdown left from the previous
 * data, resumes or expires the invite timer from the stored inviteTime, then fills name, level,
 * flag, rank icon and online styling through one of four type-specific methods. Pressing invite
 * broadcasts the start time, starts a 60-second ReduceTime coroutine and sends the team request.
 * Messenger events carrying this row's guid mark success or a member leaving. The isBegan and
 * invited flags are shared by the coroutine, the event handlers and the refresh methods.
 */
using System.Collections;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class PlayerItem : ObjectCache, IPanelItem
{
	public Text playerName;

	public Text playerLv;

	public Text rankText;

	public PortraitIcon portrialImage;

	public Button inviteBtnObj;

	public Sprite EnableSprite;

	public Sprite UnableSprite;

	public Text ButtonText;

	public Text reduceTimeTx;

	public Image countryImg;

	public Text rankIdTx;

	public Text OnlineTx;

	public Image militaryImg;

	private PlayerItemData itemdata0;

	private SocialUserData itemdatafb;

	private User itemdata1;

	private User itemdata2;

	private LegionMember itemdata3;

	/// <summary>
	/// Id of the player shown; every event handler compares incoming ids against it, so itemRefresh
	/// sets it before anything else runs.
	/// </summary>
	private long guid;

	/// <summary>
	/// Set by SuccessInvite and read by the ReduceTime coroutine on its next tick to end the
	/// countdown early as a success.
	/// </summary>
	private bool invited;

	private string itemType;

	/// <summary>
	/// True while a ReduceTime countdown started by this row is running; refreshes use it to keep
	/// the button disabled and the countdown visible.
	/// </summary>
	private bool isBegan;

	private SocialManager.SocialOnlineState onLineState;

	/// <summary>
	/// Countdown length in seconds, used both for a fresh invite and to work out the time left on a
	/// resumed one.
	/// </summary>
	private int reduceTime = 60;

	private bool canStart = true;

	/// <summary>
	/// Listeners are added here and removed in objDisable, so a pooled row only reacts to events
	/// while it is active.
	/// </summary>
	public override void objEnable()
	{
		base.objEnable();
		Messenger.AddListener<long>(GameEvents.EVT_FOUCE_INVITE_PLAYER.ToString(), SuccessInvite);
		Messenger.AddListener<long>(GameEvents.EVT_FOUCE_SEND_INVITE_PLAYER.ToString(), SendInviteRes);
		Messenger.AddListener<long>(GameEvents.EVT_MEMBER_LEAVE.ToString(), MemberLeave);
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot)
	{
		Messenger.RemoveListener<long>(GameEvents.EVT_FOUCE_INVITE_PLAYER.ToString(), SuccessInvite);
		Messenger.RemoveListener<long>(GameEvents.EVT_FOUCE_SEND_INVITE_PLAYER.ToString(), SendInviteRes);
		Messenger.RemoveListener<long>(GameEvents.EVT_MEMBER_LEAVE.ToString(), MemberLeave);
		base.objDisable(poolroot);
		// Resetting after removal leaves the button invitable when the row is taken from the pool
		// again.
		UnInvitedSuccessBtnState();
	}

	public void itemRefresh(object value)
	{
		PlayerItemData playerItemData = (PlayerItemData)value;
		guid = playerItemData.guid;
		// A recycled row may still be counting down for the previous player; stopping it keeps
		// that countdown from changing this player's button.
		if (isBegan)
		{
			StopAllCoroutines();
			UnInvitedSuccessBtnState();
			isBegan = false;
		}
		// Runs before the type-specific refresh, so isBegan is already set when those methods
		// choose the button state.
		chkInviteTime(playerItemData.inviteTime);
		itemdata0 = playerItemData;
		itemType = playerItemData.type;
		onLineState = playerItemData.onLineS;
		// A type string outside these four cases leaves the labels, icons and colours from the
		// previous data.
		switch (playerItemData.type)
		{
		case "FaceBook":
			itemRefresh_FaceBook(playerItemData.fbdata);
			break;
		case "Friend":
			itemRefresh_Friend(playerItemData.fdata);
			break;
		case "Player":
			itemRefresh_Player(playerItemData.udata);
			break;
		case "Legion":
			itemRefresh_Legion(playerItemData.ledata);
			break;
		}
	}

	public void itemRefresh_FaceBook(SocialUserData datas)
	{
		itemdatafb = datas;
		// The object name must hold an integer after the first '&'; its value plus one is shown,
		// so a name like "x&4" displays 5.
		string[] array = base.gameObject.name.Split('&');
		rankIdTx.gameObject.SetActive(true);
		rankIdTx.text = (int.Parse(array[1]) + 1).ToString();
		playerName.text = datas.user.nickname;
		playerLv.text = $"Lv{datas.user.lv}";
		TankUtils.tkuLoadFlag(datas.user.country, delegate(Sprite arg1)
		{
			// The flag loads asynchronously; the Unity null check skips the assignment if the row
			// was destroyed before the sprite arrived.
			if (!(this == null) && !(countryImg == null))
			{
				countryImg.sprite = arg1;
				countryImg.enabled = true;
			}
		});
		string id = HelperUtils.scoreIdGet(datas.user.termlv);
		ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(id);
		string scoreIcon = scoreInfo.scoreIcon;
		TankUtils.tkuGetObjectHolderRes("icon_score", scoreIcon, delegate(Sprite arg1)
		{
			if (!(militaryImg == null) && datas.user.calllv == 0)
			{
				militaryImg.sprite = arg1;
				militaryImg.enabled = true;
			}
		});
		// A non-zero calllv requests the gold cup into the same image instead; the score icon load
		// then leaves it alone.
		if (datas.user.calllv != 0)
		{
			TankUtils.tkuGetObjectHolderRes("icon_item", "ui_goldcup", delegate(Sprite arg1)
			{
				if (!(militaryImg == null))
				{
					militaryImg.sprite = arg1;
					militaryImg.enabled = true;
				}
			});
		}
		rankText.text = Localization.Get(scoreInfo.scoreName);
		// Counting down shows the disabled button with its timer; an invite already in successlist
		// with no countdown shows it disabled with the timer hidden.
		if (isBegan || Player.instance.teamHandle.successlist.Contains(guid))
		{
			UnInvitingSuccessBtnState(!isBegan);
		}
		else
		{
			ButtonText.text = Localization.Get("ui_team_friend_invite_button");
		}
		// Online rows are fully opaque with the invite button; any other state dims to half alpha,
		// hides the button and shows a battling or offline label.
		if (onLineState == SocialManager.SocialOnlineState.SOS_ONLINE)
		{
			rankIdTx.color = new Color(1f, 1f, 1f, 1f);
			playerName.color = new Color(1f, 1f, 1f, 1f);
			playerLv.color = new Color(1f, 1f, 1f, 1f);
			countryImg.color = new Color(1f, 1f, 1f, 1f);
			rankText.color = new Color(1f, 1f, 1f, 1f);
			militaryImg.color = new Color(1f, 1f, 1f, 1f);
			inviteBtnObj.gameObject.SetActive(true);
			OnlineTx.gameObject.SetActive(false);
		}
		else
		{
			rankIdTx.color = new Color(1f, 1f, 1f, 0.5f);
			playerName.color = new Color(1f, 1f, 1f, 0.5f);
			// The level text takes a blue tint when offline, unlike the white used by the other
			// types.
			playerLv.color = new Color(0.5803922f, 0.77254903f, 0.99215686f, 0.5f);
			countryImg.color = new Color(1f, 1f, 1f, 0.5f);
			rankText.color = new Color(1f, 1f, 1f, 0.5f);
			militaryImg.color = new Color(1f, 1f, 1f, 0.5f);
			inviteBtnObj.gameObject.SetActive(false);
			OnlineTx.gameObject.SetActive(true);
			if (onLineState == SocialManager.SocialOnlineState.SOS_BATTLE)
			{
				OnlineTx.text = Localization.Get("ui_player_item_battling");
			}
			else
			{
				OnlineTx.text = Localization.Get("ui_button_label_unline");
			}
		}
	}

	/// <summary>
	/// Same layout as the FaceBook row, except the score icon is always applied without checking
	/// calllv.
	/// </summary>
	public void itemRefresh_Friend(User datas)
	{
		itemdata1 = datas;
		string[] array = base.gameObject.name.Split('&');
		rankIdTx.gameObject.SetActive(true);
		rankIdTx.text = (int.Parse(array[1]) + 1).ToString();
		playerName.text = datas.nickname;
		playerLv.text = $"Lv{datas.lv}";
		TankUtils.tkuLoadFlag(datas.country, delegate(Sprite arg1)
		{
			if (!(this == null) && !(countryImg == null))
			{
				countryImg.sprite = arg1;
				countryImg.enabled = true;
			}
		});
		string id = HelperUtils.scoreIdGet(datas.termlv);
		ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(id);
		string scoreIcon = scoreInfo.scoreIcon;
		TankUtils.tkuGetObjectHolderRes("icon_score", scoreIcon, delegate(Sprite arg1)
		{
			if (!(militaryImg == null))
			{
				militaryImg.sprite = arg1;
				militaryImg.enabled = true;
			}
		});
		rankText.text = Localization.Get(scoreInfo.scoreName);
		if (isBegan || Player.instance.teamHandle.successlist.Contains(guid))
		{
			UnInvitingSuccessBtnState(!isBegan);
		}
		else
		{
			ButtonText.text = Localization.Get("ui_team_friend_invite_button");
		}
		if (onLineState == SocialManager.SocialOnlineState.SOS_ONLINE)
		{
			rankIdTx.color = new Color(1f, 1f, 1f, 1f);
			playerName.color = new Color(1f, 1f, 1f, 1f);
			playerLv.color = new Color(1f, 1f, 1f, 1f);
			countryImg.color = new Color(1f, 1f, 1f, 1f);
			rankText.color = new Color(1f, 1f, 1f, 1f);
			militaryImg.color = new Color(1f, 1f, 1f, 1f);
			inviteBtnObj.gameObject.SetActive(true);
			OnlineTx.gameObject.SetActive(false);
		}
		else
		{
			rankIdTx.color = new Color(1f, 1f, 1f, 0.5f);
			playerName.color = new Color(1f, 1f, 1f, 0.5f);
			playerLv.color = new Color(1f, 1f, 1f, 0.5f);
			countryImg.color = new Color(1f, 1f, 1f, 0.5f);
			rankText.color = new Color(1f, 1f, 1f, 0.5f);
			militaryImg.color = new Color(1f, 1f, 1f, 0.5f);
			inviteBtnObj.gameObject.SetActive(false);
			OnlineTx.gameObject.SetActive(true);
			if (onLineState == SocialManager.SocialOnlineState.SOS_BATTLE)
			{
				OnlineTx.text = Localization.Get("ui_player_item_battling");
			}
			else
			{
				OnlineTx.text = Localization.Get("ui_button_label_unline");
			}
		}
	}

	/// <summary>
	/// Random players hide the rank number and always get full opacity and a visible invite button,
	/// whatever onLineState holds.
	/// </summary>
	public void itemRefresh_Player(User datas)
	{
		itemdata2 = datas;
		rankIdTx.gameObject.SetActive(false);
		playerName.text = datas.nickname;
		playerLv.text = $"Lv{datas.lv}";
		TankUtils.tkuLoadFlag(datas.country, delegate(Sprite arg1)
		{
			if (!(this == null) && !(countryImg == null))
			{
				countryImg.sprite = arg1;
				countryImg.enabled = true;
			}
		});
		string id = HelperUtils.scoreIdGet(datas.termlv);
		ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(id);
		string scoreIcon = scoreInfo.scoreIcon;
		TankUtils.tkuGetObjectHolderRes("icon_score", scoreIcon, delegate(Sprite arg1)
		{
			if (!(militaryImg == null))
			{
				militaryImg.sprite = arg1;
				militaryImg.enabled = true;
			}
		});
		rankText.text = Localization.Get(scoreInfo.scoreName);
		if (isBegan || Player.instance.teamHandle.successlist.Contains(guid))
		{
			UnInvitingSuccessBtnState(!isBegan);
		}
		else
		{
			ButtonText.text = Localization.Get("ui_team_friend_invite_button");
		}
		rankIdTx.color = new Color(1f, 1f, 1f, 1f);
		playerName.color = new Color(1f, 1f, 1f, 1f);
		playerLv.color = new Color(1f, 1f, 1f, 1f);
		countryImg.color = new Color(1f, 1f, 1f, 1f);
		rankText.color = new Color(1f, 1f, 1f, 1f);
		militaryImg.color = new Color(1f, 1f, 1f, 1f);
		inviteBtnObj.gameObject.SetActive(true);
		OnlineTx.gameObject.SetActive(false);
	}

	public void itemRefresh_Legion(LegionMember data)
	{
		itemdata3 = data;
		rankIdTx.gameObject.SetActive(false);
		playerName.text = data.nickname;
		playerLv.text = $"Lv{data.lv}";
		TankUtils.tkuLoadFlag(data.country, delegate(Sprite arg1)
		{
			if (!(this == null) && !(countryImg == null))
			{
				countryImg.sprite = arg1;
				countryImg.enabled = true;
			}
		});
		// Legion members pick their score entry from termscore instead of converting termlv.
		string id = DataAccessor.instance.scoGetData().ScoreSelect(data.termscore);
		ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(id);
		string scoreIcon = scoreInfo.scoreIcon;
		TankUtils.tkuGetObjectHolderRes("icon_score", scoreIcon, delegate(Sprite arg1)
		{
			if (!(militaryImg == null))
			{
				militaryImg.sprite = arg1;
				militaryImg.enabled = true;
			}
		});
		rankText.text = Localization.Get(scoreInfo.scoreName);
		if (isBegan || Player.instance.teamHandle.successlist.Contains(guid))
		{
			UnInvitingSuccessBtnState(!isBegan);
		}
		else
		{
			ButtonText.text = Localization.Get("ui_team_friend_invite_button");
		}
		if (onLineState == SocialManager.SocialOnlineState.SOS_ONLINE)
		{
			rankIdTx.color = new Color(1f, 1f, 1f, 1f);
			playerName.color = new Color(1f, 1f, 1f, 1f);
			playerLv.color = new Color(1f, 1f, 1f, 1f);
			countryImg.color = new Color(1f, 1f, 1f, 1f);
			rankText.color = new Color(1f, 1f, 1f, 1f);
			militaryImg.color = new Color(1f, 1f, 1f, 1f);
			inviteBtnObj.gameObject.SetActive(true);
			OnlineTx.gameObject.SetActive(false);
		}
		else
		{
			rankIdTx.color = new Color(1f, 1f, 1f, 0.5f);
			playerName.color = new Color(1f, 1f, 1f, 0.5f);
			playerLv.color = new Color(1f, 1f, 1f, 0.5f);
			countryImg.color = new Color(1f, 1f, 1f, 0.5f);
			rankText.color = new Color(1f, 1f, 1f, 0.5f);
			militaryImg.color = new Color(1f, 1f, 1f, 0.5f);
			inviteBtnObj.gameObject.SetActive(false);
			OnlineTx.gameObject.SetActive(true);
			if (onLineState == SocialManager.SocialOnlineState.SOS_BATTLE)
			{
				OnlineTx.text = Localization.Get("ui_player_item_battling");
			}
			else
			{
				OnlineTx.text = Localization.Get("ui_button_label_unline");
			}
		}
	}

	/// <summary>
	/// invitedTime is a whole-second Time.time value from an earlier invite, or 0 for none. With
	/// reduceTime 60, invitedTime 100 and the clock at 130, 30 seconds have passed and the
	/// countdown resumes at 30; at 160 or later it is treated as expired.
	/// </summary>
	public void chkInviteTime(int invitedTime)
	{
		int num = (int)Time.time;
		int num2 = num - invitedTime;
		if (invitedTime == 0 || num2 >= reduceTime)
		{
			// An expired invite that has already succeeded keeps the disabled button; only others
			// return to invitable.
			if (!Player.instance.teamHandle.successlist.Contains(guid))
			{
				UnInvitedSuccessBtnState();
			}
			Messenger.Broadcast(GameEvents.EVT_REMOVE_TIME.ToString(), guid);
			return;
		}
		int startTime = reduceTime - num2;
		isBegan = true;
		UnInvitingSuccessBtnState(isSuccess: false);
		StartCoroutine(ReduceTime(startTime));
	}

	/// <summary>
	/// Shows "(n)" once per second, counting down from startTime; a start of 3 shows (3), (2), (1)
	/// and finishes after about three seconds.
	/// </summary>
	public IEnumerator ReduceTime(int startTime)
	{
		while (startTime > 0)
		{
			reduceTimeTx.text = $"({startTime})";
			yield return new WaitForSeconds(1f);
			startTime--;
			// The invited flag is only checked after each one-second wait, so a success is
			// reflected up to a second late.
			if (invited)
			{
				break;
			}
		}
		// Ends in the disabled state without a timer on success, otherwise returns the button to
		// invitable.
		if (invited)
		{
			UnInvitingSuccessBtnState(isSuccess: true);
		}
		else
		{
			UnInvitedSuccessBtnState();
		}
		isBegan = false;
		invited = false;
		// Clears flags before broadcasting so a refresh triggered by the removal does not treat
		// the row as still counting.
		Messenger.Broadcast(GameEvents.EVT_REMOVE_TIME.ToString(), guid);
	}

	public void inviteBtn()
	{
		// The broadcast start time is what later comes back as inviteTime, letting chkInviteTime
		// resume the countdown on a refreshed or recycled row.
		Messenger.Broadcast(GameEvents.EVT_RUDUCE_TIME.ToString(), guid, (int)Time.time);
		isBegan = true;
		UnInvitingSuccessBtnState(isSuccess: false);
		// The countdown starts before the server request, so the button is disabled immediately.
		StartCoroutine(ReduceTime(reduceTime));
		Player.instance.teamHandle.sevInviteTeamRequest(guid);
	}

	public void SendInviteRes(long userId)
	{
		if (userId == guid)
		{
		}
	}

	public void SuccessInvite(long userId)
	{
		if (userId == guid)
		{
			// Only sets the flag; the running ReduceTime coroutine applies the success state on
			// its next tick.
			invited = true;
			Messenger.Broadcast(GameEvents.EVT_REMOVE_TIME.ToString(), guid);
		}
	}

	/// <summary>
	/// Returns the button to invitable when the matching player leaves.
	/// </summary>
	public void MemberLeave(long userId)
	{
		if (userId == guid)
		{
			UnInvitedSuccessBtnState();
		}
	}

	/// <summary>
	/// Disabled look shared by pending and accepted invites; isSuccess hides the countdown text,
	/// leaving only the "invited" label.
	/// </summary>
	public void UnInvitingSuccessBtnState(bool isSuccess = false)
	{
		reduceTimeTx.gameObject.SetActive(!isSuccess);
		inviteBtnObj.interactable = false;
		inviteBtnObj.GetComponent<Image>().sprite = UnableSprite;
		ButtonText.color = Color.white;
		ButtonText.GetComponent<Shadow>().enabled = false;
		ButtonText.text = Localization.Get("ui_friendinvite_button_hasinvite");
	}

	/// <summary>
	/// Restores the enabled sprite, dark label with shadow and invite text, and hides the
	/// countdown.
	/// </summary>
	public void UnInvitedSuccessBtnState()
	{
		reduceTimeTx.gameObject.SetActive(value: false);
		inviteBtnObj.interactable = true;
		inviteBtnObj.GetComponent<Image>().sprite = EnableSprite;
		inviteBtnObj.GetComponent<Image>().enabled = true;
		ButtonText.color = new Color(0.17254902f, 0.17254902f, 0.17254902f, 1f);
		ButtonText.GetComponent<Shadow>().enabled = true;
		ButtonText.text = Localization.Get("ui_team_player_invite_button");
	}
}
