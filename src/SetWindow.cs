/*
 * This is the main settings panel. Its switches take effect at once: audio through AudioManager,
 * location and vibration through PlayerPrefs, quality and auto-lock through SettingUtil. On open
 * it subscribes five Messenger events, keeps an optional lockRoot object, loads the language map
 * and rebuilds every icon from stored values. Close removes the same five listeners. Social login
 * and logout events re-run FBUIUpdate, so the link and switch-account buttons follow the login
 * state. Sub-dialogs are opened by window name through UIManager, and CloseWindow reactivates
 * lockRoot before closing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.IO;
using System.Collections;
using System.Collections.Generic;

//设置界面
public class SetWindow : Window
{
	/// <summary>
	/// Slider for background volume, kept in the Audio_BG_Volume key; OnVeluechange applies it as
	/// it moves.
	/// </summary>
	public Slider bg_sound;                  //背景音乐设置
	public Slider game_sound;                //游戏音效设置
	/// <summary>
	/// Hidden by every uirefresh call when it is assigned.
	/// </summary>
	public GameObject CityList;
	public ItemPanel LocalSigns;             //当前语言
	public RectTransform Scollrect;

	public Toggle isneedVibrate;             //震动选项

	//绑定部分
	public Button LinkButton;                //链接facebook 平台
	public Text LinkDescText;                //链接文本
	public Text LinkDDCount;                 //链接奖励
	public GameObject LinkDDObj;             //链接奖励
	public Button ChangeUserBtn;             //切换账户按钮

	public Transform LangArrow;              //语言箭头

	public Text VipText;                     //VIP等级
	public GameObject VipObj;                //Vip等级底图


	//新框架针对MAX设置界面
	public Image BgmSoundIsOnIcon;              //背景音乐是否开启
	public Image PlaySoundIsOnIcon;             //游戏音效是否开启
	public Image ShowSelfIsonIcon;              //自己坐标是否可见
	public Image UseShakeIsonIcon;              //震动是否开启
	public Image UseAutoLockIsonIcon;           //自动锁定是否开启
	public Image UseHighQAIsonIcon;             //高画质是否开启

	public GameObject GameCenterPart;           //通过过苹果账号绑定
	public GameObject GooglePlayPart;           //Google play绑定
	public GameObject QuitGamePart;             //退出游戏


	public GameObject CDkeyBtn;                  //兑换码
	public GameObject InviteBtn;                 //邀请好友按钮


	public Text versionObj;

	public Text LogoutText;                      //登出文本

	/// <summary>
	/// Set from the "lockRoot" entry of the open parameters and reactivated by CloseWindow; it
	/// stays null when open gets no parameters.
	/// </summary>
	private GameObject lockRootObj;

	/// <summary>
	/// Filled from configuration on each open.
	/// </summary>
	private List<KeyValuePair<string, string>> langmaps;

	/// <summary>
	/// Each of these mirrors a stored setting; they are read back in uirefresh and flipped by the
	/// matching switch method.
	/// </summary>
	bool isBgmOn;
	bool isPlaysoundOn;
	bool isShowSelf;
	bool isUseShake;
	bool isHasBand;
    bool isCityListOpen;

	/// <summary>
	/// Defines the map.
	/// </summary>
	private static Dictionary<string, int> map;

	/// <summary>
	/// The on platform bind response.
	/// </summary>
	private static Callback OnPlatformBindResponse;

	/// <summary>
	/// The on platform bind cancel.
	/// </summary>
	private static Callback OnPlatformBindCancel;

	/// <summary>
	/// 是否可以销毁
	/// </summary>
	private bool canDestroy = true;
	void Awake()
	{
		WindowLevel = 25;
		// Awake runs once per instance, so the version label is set once, not on each open.
		versionObj.text = string.Format("v{0}", GameManager.instance.getVersion());
	}

	//界面初始化 有传入参数
	//以字典格式传入 
	//	IDictionary windowParams;
	//界面打开执行
	public override void open(IDictionary windowParams)
	{
		// Each listener added here is removed in close with the same event and signature; without
		// that, the handler would still run after the window closes.
		Messenger.AddListener(GameEvents.EVT_ACCOUNT_BIND_FB.ToString(), FBRewardUIUpdate);
		Messenger.AddListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), msgSocialLogin);
		Messenger.AddListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), VipUpdate);
		Messenger.AddListener<string>(GameEvents.EVT_ACCOUNT_BIND_ACCOUNT.ToString(), msgPlatformBindResponse);
		Messenger.AddListener(GameEvents.EVT_SOCIAL_FB_LOGOUT.ToString(), msgSocialLogout);

		base.open(windowParams);

		// The lockRoot entry is read only when parameters are passed.
		if (windowParams != null)
		{
			lockRootObj = (UnityEngine.GameObject)windowParams["lockRoot"];
		}

		langmaps = DataAccessor.instance.configGetData().dtcGetLangMapDatas();

		// uirefresh needs the widgets bound, and VipUpdate then sets the VIP part that uirefresh
		// leaves alone.
		uirefresh();

		VipUpdate();
	}

	//关闭界面
	public override void close(bool playTween)
	{

		// Matches the subscriptions in open one for one.
		Messenger.RemoveListener(GameEvents.EVT_ACCOUNT_BIND_FB.ToString(), FBRewardUIUpdate);
		Messenger.RemoveListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), msgSocialLogin);
		Messenger.RemoveListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), VipUpdate);
		Messenger.RemoveListener<string>(GameEvents.EVT_ACCOUNT_BIND_ACCOUNT.ToString(), msgPlatformBindResponse);
		Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FB_LOGOUT.ToString(), msgSocialLogout);

		base.close(playTween);
	}

	/// <summary>
	/// 被相同级别界面的打开影响
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
	{
		canDestroy = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	/// <summary>
	/// 被更高级界面打开影响
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
	{
		canDestroy = false;
		GetComponent<Animator>().Play(AnimatNameHid);
	}

	/// <summary>
	/// 不会被任何界面影响
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void NochangeOpenOther(GameObject WillOpenObj = null)
	{

	}

	/// <summary>
	/// 当被相同界面影响，然后影响被解除
	/// </summary>
	public override void ChangeShowEqual()
	{
		GetComponent<Animator>().Play(AnimatNameIn);
		canDestroy = true;
	}

	/// <summary>
	/// 当被高级界面影响，然后影响被解除
	/// </summary>
	public override void ChangeShowHigh()
	{
		GetComponent<Animator>().Play(AnimatNameIn);
		canDestroy = true;
	}

	public override void noChangeShow()
	{

	}

	/// <summary>
	/// 不关闭窗口，直接隐藏
	/// </summary>
	/// <param name="WillOpenObj"></param>
	public override void justHidden(GameObject WillOpenObj = null)
	{

	}

	/// <summary>
	/// 不关闭窗口，直接显示
	/// </summary>
	public override void justShow()
	{

	}

	/// <summary>
	/// Messenger回调 登录或者退出 更新按钮显示
	/// </summary>
	/// <param name="fbId"></param>
	/// <param name="isSuccess"></param>
	private void msgSocialLogin(string fbId, bool isSuccess)
	{
		// A failed login leaves the buttons as they are.
		if (isSuccess)
		{
			FBUIUpdate();
		}
	}
	private void msgSocialLogout()
	{
		FBUIUpdate();
	}

	private void uirefresh()
	{
		FBUIUpdate();

		FBRewardUIUpdate();

		if (CityList != null)
		{
			CityList.SetActive(false);
		}

		// Any volume above 0 counts as on; for example, a saved 0.3 shows the switch on, and a
		// missing key defaults to 1.0.
		isBgmOn = PlayerPrefs.GetFloat("Audio_BG_Volume", 1.0f) > 0f ? true : false;
		BgmSoundIsOnIcon.enabled = isBgmOn;

		isPlaysoundOn = PlayerPrefs.GetFloat("Audio_UI_Volume", 1.0f) > 0f ? true : false;
		PlaySoundIsOnIcon.enabled = isPlaysoundOn;
		// The sliders show the volumes kept, as a switch or a slide last set them.
		bg_sound.value = PlayerPrefs.GetFloat("Audio_BG_Volume", 1.0f);
		game_sound.value = PlayerPrefs.GetFloat("Audio_UI_Volume", 1.0f);

		// A missing key defaults to 1, so location counts as visible; this matches
		// SetOtherMaxWindow.
		isShowSelf = PlayerPrefs.GetInt("PPF_ADDRESS_USE", 1) == 1 ? true : false;
		ShowSelfIsonIcon.enabled = isShowSelf;

		// A missing key defaults to 0, so vibration is off until it is turned on.
		isUseShake = PlayerPrefs.GetInt("Vibrate", 0) == 1 ? true : false;

		UseAutoLockIsonIcon.enabled = SettingUtil.isControlAutoLockCs;
		UseShakeIsonIcon.enabled = isUseShake;
		UseHighQAIsonIcon.enabled = !SettingUtil.GetQualityLow();

		// The code and invite buttons are shown only when reviewstate is exactly 0.
		CDkeyBtn.SetActive(TankLoader.instance.ptConfig.reviewstate == 0);
		InviteBtn.SetActive(TankLoader.instance.ptConfig.reviewstate == 0);

		QuitGamePart.SetActive(true);

		BandUIUpdate();

		LogoutText.text = Localization.Get("ui_game_mail");
	}
	private void VipUpdate()
	{
		// Only VipText is null-checked; VipObj is used whenever VipText is set.
		if (VipText != null)
		{
			if (HelperUtils.hlpGetPlyVipIsOn())
			{
				VipObj.SetActive(true);

				VipText.text = string.Format("{0}", Player.instance.user.vip);
			}
			else
			{
				VipObj.SetActive(false);
				VipText.text = null;
			}
		}
	}
	private void msgPlatformBindResponse(string platform)
	{
		BandUIUpdate();
	}
	/// <summary>
	/// Bands the user interface update.
	/// </summary>
	private void BandUIUpdate()
	{

	}
	/// <summary>
	/// Sets the FB button state.
	/// </summary>
	private void FBUIUpdate()
	{
		// Returns early only when neither button is bound.
		if (LinkButton == null && ChangeUserBtn == null)
			return;

		if (SocialManager.instance.isLogin())
		{
			LinkButton.gameObject.SetActive(false);
			ChangeUserBtn.gameObject.SetActive(true);
		}
		else
		{
			LinkButton.gameObject.SetActive(true);
			ChangeUserBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 更新登录奖励部分
	/// </summary>
    private void FBRewardUIUpdate()
    {
        // The reward badge is hidden once the social login reward has been taken.
        if (SocialManager.instance.isGetSocialLoginReward)
        {
            LinkDDObj.SetActive(false);
        }
        else
        {
			LinkDDObj.SetActive(true);
            List<RewardBaseData> list = new List<RewardBaseData>();
            // Finds the first reward entry of type "crystal" and shows its count; for example, a
            // count of 50 shows "+50". If there is no crystal entry, the label keeps its previous
            // text.
            list = DataAccessor.instance.rwdGetData().drbGetReward(DataAccessor.instance.configGetData().dtcGetBindReward());
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].type == "crystal")
                {
                    LinkDDCount.text = string.Format("+{0}", list[i].count);
                    break;
                }
            }
        }
    }

	/// <summary>
	/// 控制背景音乐开关
	/// </summary>
	public void BgmSound()
	{
		// The switch sets the volume to 0 or 1 and ignores the slider position; for example, a
		// slider at 0.4 switched off and on again becomes 1.0. The slider itself is not moved
		// here.
		if (isBgmOn)
		{
			AudioManager.instance.admSetVolumeSetting("Audio_BG_Volume", 0.0f);
			isBgmOn = false;
		}
		else
		{
			AudioManager.instance.admSetVolumeSetting("Audio_BG_Volume", 1.0f);
			isBgmOn = true;
		}
		BgmSoundIsOnIcon.enabled = isBgmOn;
	}

	/// <summary>
	/// 控制画质
	/// </summary>
	public void UseHighQA()
	{
		// The new quality applies at once and the icon is read back from SettingUtil, not from a
		// local flag.
		if (SettingUtil.GetQualityLow())
        {
			SettingUtil.SetQualityLow(false);
		}
		else
		{
			SettingUtil.SetQualityLow(true);
		}
		UseHighQAIsonIcon.enabled = !SettingUtil.GetQualityLow();
	}

	/// <summary>
	/// 控制音效打开关闭
	/// </summary>
	public void PlaySound()
    {
        // The effects switch sets both the UI and the Effect volume, but uirefresh decides on/off
        // from the UI volume alone.
        if (isPlaysoundOn)
        {
            AudioManager.instance.admSetVolumeSetting("Audio_UI_Volume", 0.0f);
            AudioManager.instance.admSetVolumeSetting("Audio_Effect_Volume", 0.0f);
            isPlaysoundOn = false;
        }
        else
        {
            AudioManager.instance.admSetVolumeSetting("Audio_UI_Volume", 1.0f);
            AudioManager.instance.admSetVolumeSetting("Audio_Effect_Volume", 1.0f);
            isPlaysoundOn = true;
        }
        PlaySoundIsOnIcon.enabled = isPlaysoundOn;
    }

	public void ShowSelf()
	{
		// Unlike SetOtherMaxWindow, this applies at once: every toggle writes the key and sends
		// the request, and turning location on also resets the position-exist key and calls
		// LoginCaster.lgcCheckAddress.
		if (isShowSelf)
		{
			PlayerPrefs.SetInt("PPF_ADDRESS_USE", 0);
			isShowSelf = false;
		}
		else
		{
			PlayerPrefs.SetInt("PPF_ADDRESS_USE", 1);
			PlayerPrefs.SetInt("PPF_ADDRESS_POSITION_EXIST", 0);
			isShowSelf = true;
			LoginCaster.lgcCheckAddress();
		}

		LoginCaster.sevUserPositionOpenRequest(isShowSelf);
		ShowSelfIsonIcon.enabled = isShowSelf;
	}

	/// <summary>
	/// 是否开启震动
	/// </summary>
	public void UseShake()
    {
        if (isUseShake)
        {
            PlayerPrefs.SetInt("Vibrate", 0);
            isUseShake = false;
        }
        else
        {
            PlayerPrefs.SetInt("Vibrate", 1);
            isUseShake = true;
        }
        UseShakeIsonIcon.enabled = isUseShake;
        // The new vibration state is broadcast after it is saved, so listeners read the stored
        // value.
        Messenger.Broadcast<bool>(GameEvents.EVT_VIBRATE_UPDATE.ToString(), isUseShake);
    }

	public void UseAutoLock()
	{
		// Flips the auto-lock setting held in SettingUtil; the icon is read back afterwards.
		if (SettingUtil.isControlAutoLockCs)
		{
			SettingUtil.ReSetControlAutoLock(false);
		}
		else
		{
			SettingUtil.ReSetControlAutoLock(true);
		}
		UseAutoLockIsonIcon.enabled = SettingUtil.isControlAutoLockCs;
	}

	/// <summary>
	/// soundName selects the slider; "game_sound" drives both the UI and the Effect volume, and any
	/// other name does nothing. The switch icons are recomputed only in uirefresh.
	/// </summary>
	public void OnVeluechange(string soundName)
	{
		switch (soundName)
		{
			case "bg_sound":
				AudioManager.instance.admSetVolumeSetting("Audio_BG_Volume", bg_sound.value);
				break;
			case "game_sound":
				AudioManager.instance.admSetVolumeSetting("Audio_UI_Volume", game_sound.value);
				AudioManager.instance.admSetVolumeSetting("Audio_Effect_Volume", game_sound.value);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	public void CloseWindow()
	{
		HelperUtils.hlpPlyCloseBtnSound();

		// Reactivates the object passed as lockRoot, if one was given, before the window closes.
		if (lockRootObj != null)
		{
			lockRootObj.SetActive(true);
		}

		UIManager.UIMCloseWindow(windowName, true, false);
	}
	/// <summary>
	/// Links the fb.
	/// </summary>
	public void LinkFB()
	{
		HelperUtils.hlpPlyButtonSound();
        // Starts a login only when no social login is active; otherwise only the button sound
        // plays.
        if (SocialManager.instance.isLogin() == false)
        {
            SocialManager.instance.FBLogin();
        }
	}
	public void ChickOutFB()
	{
		HelperUtils.hlpPlyButtonSound();
		if (SocialManager.instance.isLogin())
		{
            // Logout runs only after the player confirms in the inform window.
            UIManager.UIMShowInformWindow(Localization.Get("ui_outfb_des"), Localization.Get("ui_makesure"), () =>
            {
                SocialManager.instance.somFBLogout();
            }, true, true);
		}
	}

	public void GameCenterBand()
	{
		HelperUtils.hlpPlyButtonSound();
	}
	public void GameCenterAccountClean()
	{
		// Shows the configured service email in an inform window with no confirm action.
		UIManager.UIMShowInformWindow(TankLoader.instance.ptConfig.serviceEmail, Localization.Get("ui_makesure"), null, true, false);
	}

	public void GooglePlayBand()
	{
		HelperUtils.hlpPlyButtonSound();

	}
	public void ChangeFacebookUser()
	{
		HelperUtils.hlpPlyButtonSound();
        // Logs out without asking first; the logout event then calls msgSocialLogout, which
        // updates the buttons.
        if (SocialManager.instance.isLogin())
        {
            SocialManager.instance.somFBLogout();
        }
	}

	public void SendBug()
	{
		HelperUtils.hlpPlyButtonSound();

		Application.OpenURL(ChannelHelper.instance.fbShareURL);
	}

	public void WriteOff()
	{
		// Removes every PlayerPrefs key, including all the settings this window reads, then
		// deletes the account file under the persistent path.
		PlayerPrefs.DeleteAll();
		string path = HelperUtils.hlpGetPersistentPath("crazybaby.acc");
		File.Delete(path);
	}

	/// <summary>
	/// 调出控制界面
	/// </summary>
	public void ShowControlWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		// The window name must match one that UIManager can open.
		UIManager.UIMShowWindow("SetControlMaxWindow");
	}

	/// <summary>
	/// 调出语言切换界面
	/// </summary>
	public void ShowlangWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("SetChangLangMaxWindow");
	}

	/// <summary>
	/// 调出贴图界面
	/// </summary>
	public void ShowPicQAWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("SetPicQAMaxWindow");
	}

	/// <summary>
	/// 调出其他设置
	/// </summary>
	public void ShowOtherWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("SetOtherMaxWindow");
	}

	/// <summary>
	/// 通用按钮点击音效
	/// </summary>
	public void PlayButtonSound()
	{
		HelperUtils.hlpPlyButtonSound();
	}


	/// <summary>
	/// 弹出EULA
	/// </summary>
	public void SetEula()
	{
		HelperUtils.hlpPlyButtonSound();
		ZalrizoManager.PopTermURL(ZalrizoManager.TERM_URL.URL_EULA);
	}

	/// <summary>
	/// 弹出隐私政策
	/// </summary>
	public void SetPrivacypolicy()
	{
		HelperUtils.hlpPlyButtonSound();
		ZalrizoManager.PopTermURL(ZalrizoManager.TERM_URL.URL_PRIVACYPOLICY);
	}

	/// <summary>
	/// 弹出用户协议
	/// </summary>
	public void SetTos()
	{
		HelperUtils.hlpPlyButtonSound();
		ZalrizoManager.PopTermURL(ZalrizoManager.TERM_URL.URL_TOS);
	}


	/// <summary>
	/// 退出游戏
	/// </summary>
	public void QuitGame()
	{
		HelperUtils.hlpPlyButtonSound();
		// Application.Quit runs only if the player confirms the dialog.
		UIManager.UIMShowInformWindow(Localization.Get("ui_game_quit_des"), Localization.Get("ui_makesure"), () =>
		{
			Application.Quit();
		}, true, true, null, false, false, 0L, null, 99);
	}

	/// <summary>
	/// 打开兑换码界面
	/// </summary>
	public void openGiftExchargeWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("GiftExchargeWindow");
	}

	/// <summary>
	/// 打开邀请好友界面
	/// </summary>
	public void OpenInviteWindow()
	{
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMShowWindow("InviteWindow");
	}
}
