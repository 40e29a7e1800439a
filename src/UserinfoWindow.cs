/*
 * Shows the player's profile: name, ID, level, flag, current and best rank, military rank, fight
 * statistics, tank count, legion, VIP icon, signature and two gold-cup timers. open subscribes to
 * six events, fills every field through uiwUpdateInfo, and then starts the Refrshgoldcup
 * coroutine, which updates the cup timers every half second. close removes the same six listeners
 * and stops that coroutine. The buttons open child windows or send signature changes to the
 * server. The show and hide overrides play this window's in and hide animations and flip
 * canDestroy when another window covers or uncovers it.
 */
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class UserinfoWindow : Window
{
	public Image city;
	public Text userNameLabel;
	public Text userLvLabel;
	public Image MilitaryIcon;
	public Text MilitaryName;
	public Image rankImg;
	public Image maxRankInIcon;
	public Text rankNameTx;
	public Text scoreTx;
	public Text FightCountTx;
	public GameObject LinkButton;
	public GameObject LinkRewardIcon;
	public GameObject LinkRewardObj;
	public Text LinkRewardCount;
	public GameObject ChangeUserBtn;
	public Text IDTx;
	public Text FightTotalLabel;
	public Text FightKillLabel;
	public Text FightAssistsLabel;
	public Text FightHelpkilldLabel;
	public Text FightAceLabel;
	public Text FightFireLabel;
	public Image LegionIcon;
	public Image LegionIconBig;
	public Sprite LegionDefaultSprite;
	public Text LegionNameLabel;
	public Image vipobj;
	public InputField SignTxt;
	private string lastSignText = string.Empty;
	public Image skinBg;
	private int testCount;
	public Image goldcupicon;
	public Image teamgoldcupicon;
	public Text goldcuptime;
	public Text teamgoldcuptime;
	public Text goldcupcount;
	public Text teamgoldcupcount;
	public Text TankCount;
	/// <summary>
	/// These flags are true while goldcupicon (isgoldhid) or teamgoldcupicon (islgoldhid) is shown
	/// dimmed. They persist across calls, so the dim and restore methods run only when the state
	/// changes.
	/// </summary>
	private bool isgoldhid;
	private bool islgoldhid;
	private bool canDestroy = true;
	/// <summary>
	/// uiwUpdateInfo fills this with the non-temporary turret and chassis equips, and then sums
	/// their attack counts.
	/// </summary>
	private List<Equip> alltanks = new List<Equip>();
	public UserinfoWindow()
	{
	}

	private void Awake()
	{
		base.WindowLevel = 25;
	}

	public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
	{
		// When another window opens over this one, it plays its hide animation and clears
		// canDestroy. The ChangeShow overrides below reverse both.
		this.canDestroy = false;
		base.GetComponent<Animator>().Play(this.AnimatNameHid);
	}

	public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
	{
		this.canDestroy = false;
		base.GetComponent<Animator>().Play(this.AnimatNameHid);
	}

	public override void NochangeOpenOther(GameObject WillOpenObj = null)
	{
	}

	public override void ChangeShowEqual()
	{
		this.canDestroy = true;
		base.GetComponent<Animator>().Play(this.AnimatNameIn);
	}

	public override void ChangeShowHigh()
	{
		this.canDestroy = true;
		base.GetComponent<Animator>().Play(this.AnimatNameIn);
	}

	public override void noChangeShow()
	{
	}

	public override void open(IDictionary windowParams)
	{
		Messenger.AddListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), new Callback(this.msgPlayerNameChanged));
		Messenger.AddListener(GameEvents.EVT_USER_SCORE_UPDATE.ToString(), new Callback(this.msgPlayerLevelChanged));
		Messenger.AddListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), new Callback<string, bool>(this.msgSocialLogin));
		Messenger.AddListener(GameEvents.EVT_USERINFO_SIGNING_UPDATE.ToString(), new Callback(this.msgsigningupdate));
		Messenger.AddListener(GameEvents.EVT_SOCIAL_FB_LOGOUT.ToString(), new Callback(this.msgSocialLogout));
		Messenger.AddListener(GameEvents.EVT_SKIN_UPDATE.ToString(), new Callback(this.skinUpdate));
		// uiwUpdateInfo runs after base.open and before the coroutine starts. It sets islgoldhid
		// from the team-cup time, and the coroutine then reads that flag.
		base.open(windowParams);
		this.uiwUpdateInfo();
		base.StartCoroutine("Refrshgoldcup");
	}

	public override void close(bool playTween)
	{
		Messenger.RemoveListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), new Callback(this.msgPlayerNameChanged));
		Messenger.RemoveListener(GameEvents.EVT_USER_SCORE_UPDATE.ToString(), new Callback(this.msgPlayerLevelChanged));
		Messenger.RemoveListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), new Callback<string, bool>(this.msgSocialLogin));
		Messenger.RemoveListener(GameEvents.EVT_USERINFO_SIGNING_UPDATE.ToString(), new Callback(this.msgsigningupdate));
		Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FB_LOGOUT.ToString(), new Callback(this.msgSocialLogout));
		Messenger.RemoveListener(GameEvents.EVT_SKIN_UPDATE.ToString(), new Callback(this.skinUpdate));
		base.close(playTween);
		// Refrshgoldcup is started by name in open, so it is stopped by name here.
		base.StopCoroutine("Refrshgoldcup");
	}

	public void LinkFB()
	{
		HelperUtils.hlpPlyButtonSound();
		if (!SocialManager.instance.isLogin())
		{
			// The confirmation is shown only when not logged in. Its confirm delegate starts
			// FBLogin, and msgSocialLogin reacts to the result event.
			UIManager.UIMShowInformWindow(Localization.Get("ui_linkfb_des", false), Localization.Get("ui_makesure", false), delegate
			{
				SocialManager.instance.FBLogin();
			}, true, true, null, false, false, 0L, null, -1);
		}
	}

	public void OutFB()
	{
		HelperUtils.hlpPlyButtonSound();
		if (SocialManager.instance.isLogin())
		{
			// When already logged in, only an information window is shown, with no confirm action.
			UIManager.UIMShowInformWindow(Localization.Get("ui_linkedfb_des", false), Localization.Get("ui_makesure", false), null, true, false, null, false, false, 0L, null, -1);
		}
	}

	private void msgSocialLogin(string fbId, bool isSuccess)
	{
		// Failed logins are ignored.
		if (isSuccess)
		{
			this.FBUIUpdate();
		}
	}

	private void msgSocialLogout()
	{
		this.FBUIUpdate();
	}

	private void FBUIUpdate()
	{
	}

	public void CloseWindow()
	{
		HelperUtils.hlpPlyCloseBtnSound();
		UIManager.UIMCloseWindow(this.windowName, true, false);
	}

	private void uiwUpdateInfo()
	{
		User user = Player.instance.user;
		string plyName = Player.instance.plyGetName();
		this.IDTx.text = string.Format("ID: {0}", user.id);
		this.userNameLabel.text = plyName;
		this.userLvLabel.text = string.Format("LV: {0}", user.lv);
		// The flag sprite loads through a callback. The callback checks this and city against
		// null, because the window can be destroyed before the sprite arrives.
		TankUtils.tkuLoadFlag(user.country, delegate(Sprite arg1)
		{
			if (this == null || this.city == null)
			{
				return;
			}
			this.city.sprite = arg1;
		});
		// Rank, best rank, military rank and skin are filled by the same handlers that respond to
		// later events.
		this.msgPlayerLevelChanged();
		this.msgPlayerMilitaryChanged();
		this.skinUpdate();
		long dtcGetUserLevelUpExp = DataAccessor.instance.configGetData().dtcGetUserLevelUpExp(Mathf.Min(user.lv, DataAccessor.instance.configGetData().dtcGetUserMaxLevel() - 1));
		this.FightTotalLabel.text = user.join.ToString();
		this.FightKillLabel.text = user.record.ToString();
		// The Lua function GetKDCount receives kills (record), deaths (die) and a null third
		// argument. Its float result is written to FightAssistsLabel with one decimal, so 2.36
		// shows as 2.4.
		float num = LuaFramework.Util.CallMethodPRet<float>("GetKDCount", new object[]
		{
			user.record,
			user.die,
			null
		});
		this.FightAssistsLabel.text = string.Format("{0:N1}", num);
		this.FightHelpkilldLabel.text = user.help.ToString();
		this.FightAceLabel.text = user.ace.ToString();
		this.FightFireLabel.text = user.mvp.ToString();
		int num2 = 0;
		Equip[] array = Player.instance.eqcHandle.eqcGetEquips();
		// Only equips whose item type is turret or chassis and that are not temporary are counted.
		// TankCount shows the part count halved with integer division: 3 turrets and 2 chassis
		// give 5, which shows as 2.
		for (int i = 0; i < array.Length; i++)
		{
			if (HelperUtils.hlpGetItemType(array[i].equipno) == "itm_type_pd_turret" || HelperUtils.hlpGetItemType(array[i].equipno) == "itm_type_pd_chassis")
			{
				if (!HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(array[i].equipno)))
				{
					this.alltanks.Add(array[i]);
					num2++;
				}
			}
		}
		this.TankCount.text = string.Format("{0}", num2 / 2);
		// With a legion, the icon stays disabled until its sprite loads, and the callback
		// re-enables it only if LegionIcon still exists. Without a legion, the default sprite and
		// a localized placeholder name are shown.
		if (Player.instance.legionHandle.GetCurLegin() != null)
		{
			this.LegionIcon.enabled = false;
			string value = Player.instance.legionHandle.GetCurLegin().photo;
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion".ToString(),value,delegate(Sprite arg1)
			{
				if (this.LegionIcon != null)
				{
					this.LegionIcon.sprite = arg1;
					this.LegionIcon.enabled = true;
				}
			}, false);
			this.LegionNameLabel.text = Player.instance.legionHandle.GetCurLegin().name;
		}
		else
		{
			this.LegionIcon.sprite = this.LegionDefaultSprite;
			this.LegionNameLabel.text = Localization.Get("ui_userinfo_legionname_default", false);
		}
		if (this.vipobj != null)
		{
			this.vipobj.sprite = HelperUtils.GetVipIconSprite(Player.instance.user.vip);
			// The tint is reset to opaque white so the VIP sprite shows its own colors.
			this.vipobj.color = new Color(1f, 1f, 1f, 1f);
		}
		this.SignTxt.text = Player.instance.user.sign;
		// This sums over every entry in alltanks, turrets and chassis alike, so the total is not
		// halved the way TankCount is.
		long value2 = 0L;
		for (int j = 0; j < this.alltanks.Count; j++)
		{
			value2 += HelperUtils.hlpGetTankAttackCount(this.alltanks[j].equipno);
		}
		this.FightCountTx.text = value2.ToString();
		this.FBUIUpdate();
		this.teamgoldcupcount.text = string.Format("x{0}", Player.instance.user.lgoldcup);
		// lgoldcuptime is multiplied by 1000 to compare with plyGetCurSeverTime. For example, 1700
		// becomes 1,700,000. The icon is restored or dimmed only when islgoldhid says the state
		// changed.
		if (Player.instance.user.lgoldcuptime * 1000L > Player.instance.plyGetCurSeverTime())
		{
			if (this.islgoldhid)
			{
				this.outlGoldcupMethod();
				this.islgoldhid = false;
			}
		}
		else if (!this.islgoldhid)
		{
			this.hidlGoldcupMethod();
			this.islgoldhid = true;
		}
	}

	public void skinUpdate()
	{
		// This is also the EVT_SKIN_UPDATE handler, so it runs again whenever that event fires
		// while the window is open.
		Player.instance.skinHandle.skinImageUpdate(this.skinBg, null, false);
	}

	private void msgsigningupdate()
	{
		this.SignTxt.text = Player.instance.user.sign;
	}

	private void msgPlayerLevelChanged()
	{
		this.scoreTx.text = Player.instance.user.termscore.ToString();
		// The current rank comes from scoreIdGet. When calllv is nonzero, the gold-cup icon and
		// the king name replace it. The score-icon callback also checks calllv, so a score icon
		// that loads late cannot overwrite the gold cup.
		string key = HelperUtils.scoreIdGet();
		ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(key);
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", scoreInfo.scoreIcon, delegate(Sprite arg1)
		{
			if (this.rankImg == null || Player.instance.user.calllv != 0)
			{
				return;
			}
			this.rankImg.sprite = arg1;
		}, false);
		this.rankNameTx.text = Localization.Get(scoreInfo.scoreName, false);
		if (Player.instance.user.calllv != 0)
		{
			string value = "ui_goldcup";
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",value,delegate(Sprite arg1)
			{
				if (this.rankImg == null)
				{
					return;
				}
				this.rankImg.sprite = arg1;
			}, false);
			this.rankNameTx.text = Localization.Get("ui_score_name_king", false);
		}
		// maxtermlv chooses the score entry for the best rank, while maxcalllv decides the
		// gold-cup override, matching the current-rank logic above.
		ScoreInfo scoreInfo2 = DataAccessor.instance.scoGetData().ScoreGet(HelperUtils.scoreIdGet(Player.instance.user.maxtermlv));
		// The icon is hidden until loaded; if maxcalllv is nonzero, only the gold cup sets the
		// sprite.
		this.maxRankInIcon.enabled = false;
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", scoreInfo2.scoreIcon, delegate(Sprite arg1)
		{
			if (this.maxRankInIcon == null || Player.instance.user.maxcalllv != 0)
			{
				return;
			}
			this.maxRankInIcon.sprite = arg1;
			this.maxRankInIcon.enabled = true;
		}, false);
		if (Player.instance.user.maxcalllv != 0)
		{
			string value2 = "ui_goldcup";
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",value2,delegate(Sprite arg1)
			{
				if (this.maxRankInIcon == null)
				{
					return;
				}
				this.maxRankInIcon.sprite = arg1;
				this.maxRankInIcon.enabled = true;
			}, false);
		}
	}

	private void msgPlayerMilitaryChanged()
	{
		string key = HelperUtils.scoreIdGet();
		ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(key);
		this.rankNameTx.text = Localization.Get(scoreInfo.scoreName, false);
		this.scoreTx.text = Player.instance.user.termscore.ToString();
		// militaryrank is mapped to a military id, and that id gives the name and icon. The icon
		// stays disabled until its sprite arrives.
		string key2 = DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank);
		MilitaryInfo militaryInfo = DataAccessor.instance.mltGetData().MilitaryGet(key2);
		this.MilitaryName.text = Localization.Get(militaryInfo.militaryName, false);
		this.MilitaryIcon.enabled = false;
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", militaryInfo.militaryIcon, delegate(Sprite arg1)
		{
			if (this.MilitaryIcon != null)
			{
				this.MilitaryIcon.sprite = arg1;
				this.MilitaryIcon.enabled = true;
			}
		}, false);
	}

	public void OpenChangeName()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("ChangNameWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
	}

	private void msgPlayerNameChanged()
	{
		this.userNameLabel.text = Player.instance.plyGetName();
		// The flag is reloaded along with the name. The callback checks city against null in case
		// the window is gone.
		TankUtils.tkuLoadFlag(Player.instance.user.country, delegate(Sprite arg1)
		{
			if (this.city != null)
			{
				this.city.sprite = arg1;
			}
		});
	}

	public void OpenUserIconWindow()
	{
		UIManager.UIMShowWindow("UserIconWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
	}

	public void ChangeSignIng(string value)
	{
		HelperUtils.hlpPlyButtonSound();
		// A null value restores the stored signature in the field, and an unchanged value sends
		// nothing. Any other value goes to the server, and msgsigningupdate rewrites the field
		// when the signing update event is broadcast.
		if (value == null)
		{
			this.SignTxt.text = Player.instance.user.sign;
		}
		else if (value != Player.instance.user.sign)
		{
			Player.instance.socHandle.sevChangeSignInfoRequest(value);
		}
	}

	public void textChange(string msg)
	{
		// The running total adds IsHanZi's result for each character. The scan stops at the first
		// index where the total equals the configured limit or the limit plus one, and keeps the
		// text up to and including that character. For example, with a limit of 4 and each
		// character adding 1, "abcdef" stops at i = 3 and keeps "abcd".
		int num = DataAccessor.instance.configGetData().dtcGetSignlimit();
		int num2 = 0;
		int num3 = 0;
		for (int i = 0; i < msg.Length; i++)
		{
			string item = msg[i].ToString();
			num2 += HelperUtils.IsHanZi(item);
			if (num2 >= num && num2 <= num + 1)
			{
				num3 = i;
				break;
			}
		}
		string text;
		// A stop index of 0, or a total that never lands on the limit or the limit plus one,
		// leaves the text whole.
		if (num3 != 0)
		{
			// When the stop index is the last character, nothing is cut.
			if (num3 + 1 != msg.Length)
			{
				text = msg.Remove(num3 + 1);
			}
			else
			{
				text = msg;
			}
		}
		else
		{
			text = msg;
		}
		this.SignTxt.text = text;
	}

	public void OpenMilitaryInfoWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		// The player's militaryrank is passed so the child window can open on that rank.
		UIManager.UIMShowWindow("MilitaryInforWindow", new Dictionary<string, object>
		{
			{
				"militaryrank",
				Player.instance.user.militaryrank
			}
		}, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
	}

	public void OpenChangeCountryIcon()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("ChangeCountryWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
	}

	public void OpenLegion()
	{
		HelperUtils.hlpPlyButtonSound();
		Player.instance.legionHandle.fristReq = true;
		// toggleId is 1 when GetHostLegionId returns 0, and 0 otherwise. fristReq is set before
		// the window opens.
		int num = 0;
		if (Player.instance.legionHandle.GetHostLegionId() == 0L)
		{
			num = 1;
		}
		UIManager.UIMShowWindow("LegionMaxWindow", new Dictionary<string, int>
		{
			{
				"toggleId",
				num
			}
		}, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, false, false, null);
	}

	private IEnumerator Refrshgoldcup()
	{
		bool isgoldtimeout = false;
		bool islgoldtimeout = false;
		// The loop runs until the later of the two expiry times has passed, updating both cups
		// every half second. Once a cup has expired, its local flag stays set, so within this run
		// it can only be dimmed, never restored. For example, goldcuptime 100 and lgoldcuptime 200
		// loop until server time reaches 200000, and the first cup is dimmed after 100000.
		int time = Mathf.Max(new int[]
		{
			Player.instance.user.goldcuptime,
			Player.instance.user.lgoldcuptime
		});
		while ((long)time * 1000L > Player.instance.plyGetCurSeverTime())
		{
			if (!isgoldtimeout)
			{
				if (Player.instance.user.goldcuptime * 1000L < Player.instance.plyGetCurSeverTime())
				{
					isgoldtimeout = true;
					if (!this.isgoldhid)
					{
						this.goldcupcount.text = string.Format("x{0}", Player.instance.user.goldcup);
						this.hidGoldcupMethod();
						this.isgoldhid = true;
					}
				}
				else
				{
					// Remaining seconds are (expiry × 1000 − now) / 1000, truncated. For example,
					// an expiry of 500 with now at 123400 gives 376.
					int lefttime = (int)(((long)Player.instance.user.goldcuptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000L);
					this.goldcuptime.text = HelperUtils.hlpGetCountDownTimeStringDHMS(lefttime, false);
					if (this.isgoldhid)
					{
						this.goldcupcount.text = string.Format("x{0}", Player.instance.user.goldcup);
						this.outGoldcupMethod();
						this.isgoldhid = false;
					}
				}
			}
			else if (!this.isgoldhid)
			{
				this.goldcupcount.text = string.Format("x{0}", Player.instance.user.goldcup);
				this.hidGoldcupMethod();
				this.isgoldhid = true;
			}
			if (!islgoldtimeout)
			{
				if (Player.instance.user.lgoldcuptime * 1000L < Player.instance.plyGetCurSeverTime())
				{
					islgoldtimeout = true;
					if (!this.islgoldhid)
					{
						this.teamgoldcupcount.text = string.Format("x{0}", Player.instance.user.lgoldcup);
						this.hidlGoldcupMethod();
						this.islgoldhid = true;
					}
				}
				else
				{
					int lefttime = (int)(((long)Player.instance.user.lgoldcuptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000L);
					this.teamgoldcuptime.text = HelperUtils.hlpGetCountDownTimeStringDHMS(lefttime, false);
					if (this.islgoldhid)
					{
						this.teamgoldcupcount.text = string.Format("x{0}", Player.instance.user.lgoldcup);
						this.outlGoldcupMethod();
						this.islgoldhid = false;
					}
				}
			}
			else if (!this.islgoldhid)
			{
				this.teamgoldcupcount.text = string.Format("x{0}", Player.instance.user.lgoldcup);
				this.hidlGoldcupMethod();
				this.islgoldhid = true;
			}
			yield return new WaitForSeconds(0.5f);
		}
		// After the loop, both cups end dimmed. If both times have already passed on entry, the
		// loop body never runs and only this part dims them.
		if (!this.isgoldhid)
		{
			this.hidGoldcupMethod();
			this.isgoldhid = true;
		}
		if (!this.islgoldhid)
		{
			this.hidlGoldcupMethod();
			this.islgoldhid = true;
		}
		yield break;
	}

	private void hidGoldcupMethod()
	{
		// Dimming clears the countdown text and sets the icon to about half alpha. The team
		// version below leaves its countdown text in place.
		this.goldcuptime.text = null;
		this.goldcupicon.color = new Color(1f, 1f, 1f, 0.49803922f);
	}

	private void outGoldcupMethod()
	{
		this.goldcupicon.color = new Color(1f, 1f, 1f, 1f);
	}

	private void hidlGoldcupMethod()
	{
		this.teamgoldcupicon.color = new Color(1f, 1f, 1f, 0.49803922f);
	}

	private void outlGoldcupMethod()
	{
		this.teamgoldcupicon.color = new Color(1f, 1f, 1f, 1f);
	}

	public void OpenSkinWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("SkinWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
	}
}
