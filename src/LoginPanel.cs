/*
 * Runs the game's start-up screen. It checks connectivity and lets the channel SDK sign the player
 * in, or shows the account form. It then prepares assets, connects to the login server and waits
 * for login, and finally resumes a battle room or loads the garage or a tutorial battle. Control
 * runs DelayStart → onLoginCallback or OnStart → checkPrepareOk → onSelectRegion → StartLoad.
 * Failures go through OnPopMsgAndQuitGame, whose retry button calls DelayStart again.
 * SetProcessBar and OnSliderValueChange share curLoginProcess as a floor for the bar, and
 * per-account failed-login cooldowns live in loginCDMap, saved as JSON in PlayerPrefs under
 * "LOGINCD".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using LorbeTro;

public class LoginPanel : Window
{
	//--------- Member Variable ---------
	public GameObject loadingPart;
	public GameObject serverPart;

	public GameObject loadingBar;

	public GameObject serverItem;

	public Toggle newGusetToggle;

	public UnityEngine.UI.Image blackMask;

	public UISliderRun uiBar;
	public Text loadingDesc;
	public Text updateDesc;
	public Text uiLoadTextObj;


	public Text versionObj;

	public UnityEngine.UI.Button loginBtn;
	bool tweenOver = false;

	/// <summary>
	/// Current loading stage; its enum name is the key passed to LoginAsset.GetLoginPhaseText and
	/// Localization.Get.
	/// </summary>
	LoginPhase loginPhase;

	bool prepareOk = false;

	public GameObject loginAccPart;

	/// <summary>
	/// Set by DelayLoginByFacebook so a second call exits at once; nothing in this class clears it.
	/// </summary>
	bool waitFacebookLogin = false;

	float sceneProgress = 0.0f;
	/// <summary>
	/// Floor for the progress bar: OnSliderValueChange ignores values below it, and only
	/// SetProcessBar with isFocus true moves it, up or down.
	/// </summary>
	float curLoginProcess = 0f;

	//账号登录相关
	string lastLoginUserName;
	/// <summary>
	/// Cooldown lengths from config, filled in StartLoad after assets load; indexed by
	/// LoginCD.nextCDTime and added to HelperUtils.GetTimeStampLong, so they share its unit.
	/// </summary>
	int[] cdTimes = null;
	#region 内部类

	/// <summary>
	/// One user's failed-login record: attemptLoginGameCount counts failures since the last
	/// cooldown, attemptLoginGameMaxCount is the threshold, attempLoginCDTime is the timestamp when
	/// login is allowed again, nextCDTime indexes cdTimes.
	/// </summary>
	[System.Serializable]
	class LoginCD
	{
		public string userName;
		public int nextCDTime;
		public long attempLoginCDTime;
		public int attemptLoginGameCount;
		public int attemptLoginGameMaxCount;
	}

	/// <summary>
	/// Wrapper class because JsonUtility only serializes an object at the top level, not a bare
	/// array or list.
	/// </summary>
	[System.Serializable]
	class LoginCDMap
	{
		public LoginCD[] loginCDs;
	}
	#endregion

	/// <summary>
	/// In-memory cooldown records, one per user name; getLoginCD returns references into it, so
	/// edits to a found record change the list directly.
	/// </summary>
	List<LoginCD> loginCDMap = new List<LoginCD>();

	#region 记录账号输入框
	public InputField registerUserObj;
	public InputField registerPwdObj;
	public InputField registerConfirmPwdObj;
	public InputField registerEmailObj;
	public GameObject resLoadingObj;

	public InputField loginUserObj;
	public InputField loginPwdObj;
	#endregion

	/// <summary>
	/// Seconds left in the TimeOut countdown; TimeOut restores it to 10 when it finishes.
	/// </summary>
	float outTime = 10;

	//--------- Member Method ---------
	void Awake()
	{
		versionObj.text = string.Format("v{0}",GameManager.instance.getVersion());
	}

	void Start()
	{
		Debug.Log("LoginPanel::Start");

		loginAccPart.SetActive(false);

		loadingPart.SetActive(false);
		serverPart.SetActive(false);

		// Fades the mask's alpha to zero over one second, ignoring time scale.
		blackMask.CrossFadeAlpha(0,1.0f,true);
		DelayStart();
	}

	/// <summary>
	/// Entry and retry point for the whole login flow. When online it routes login through the
	/// active channel SDK, or goes straight to loading when there is none. Offline, it shows a
	/// dialog whose retry button calls it again.
	/// </summary>
	void DelayStart()
	{
		Debug.Log("LoginPanel::DelayStart123");

		loadingPart.SetActive(false);

		loginAccPart.SetActive(false);
		blackMask.enabled = false;

		if (DeviceInterface.DevHasInternet())
		{
			//已经安装了渠道SDK，SDK可能已经在后台把当前账号登陆起来了，所以需要直接进入游戏

			if (SDKLoader.instance.curActive != null)
			{
				// The callback is set before any login request so the SDK's result reaches
				// onLoginCallback.
				SDKLoader.instance.curActive.loginCallback = onLoginCallback;

				if (SDKLoader.instance.curActive.isSDKLoginInGame())
				{

					//上次登陆用的账号，需要在首界面显示
					string cacheLoginData = PlayerPrefs.GetString("SDKACCOUNT");
					// SDKACCOUNT holds the JSON that ConfirmRegister saved, used to prefill the
					// account form.
					if (!string.IsNullOrEmpty(cacheLoginData))
					{
						SDKLoginData curLogin = JsonUtility.FromJson<SDKLoginData>(cacheLoginData);
						loginUserObj.text = curLogin.userId;
						loginPwdObj.text = curLogin.loginToken;
					}

					Debug.Log("************: " + SettingUtil.autoLoginType);

					// None, guest and internal types show the form; ALT_ACCOUNT submits the
					// prefilled fields at once through LoginBtn; ALT_FB starts
					// DelayLoginByFacebook.
					switch (SettingUtil.autoLoginType)
					{
						case SettingUtil.AutoLoginType.ALT_NONE:
						case SettingUtil.AutoLoginType.ALT_GUEST1:
						case SettingUtil.AutoLoginType.ALT_GUEST2:
						case SettingUtil.AutoLoginType.ALT_INTERNAL_PLATFORM:
						{
							// Loaded before the form appears so isAllowLogin sees cooldowns saved
							// by earlier sessions; duplicates are skipped on repeat calls.
							loadLoginCD();
							loginBtn.interactable = true;

							loginAccPart.SetActive(true);

						}
							break;
						case SettingUtil.AutoLoginType.ALT_ACCOUNT:
						{
							LoginBtn();
						}
							break;
						case SettingUtil.AutoLoginType.ALT_FB:
						{
							StartCoroutine(DelayLoginByFacebook());
						}
							break;
					}
				}
				else
				{
					// With an empty payload the SDK runs its own login; the result arrives through
					// loginCallback.
					SDKLoader.instance.curActive.LoginRequest(string.Empty);

					loginAccPart.SetActive(false);
				}
			}
			else
			{
				loginAccPart.SetActive(false);
				OnStart();
			}
		}
		else
		{
			Debug.Log("ui_check_internet_tip");

			UIManager.UIMShowInformWindow(Localization.Get("ui_check_internet_tip", true),
				Localization.Get("ui_retry", true),
				() =>
				{
					DelayStart();
				},
				false, false, null, false, false, 0L, null, -1
			);
		}
	}
	IEnumerator DelayLoginByFacebook()
	{
		if (waitFacebookLogin)
		{
			yield break;
		}

		waitFacebookLogin = true;
	}



	/// <summary>
	/// On success hides the form and starts loading. On failure re-enables the button that LoginBtn
	/// disabled and shows the message keyed by the LOGIN_FAILURE name.
	/// </summary>
	void onLoginCallback(bool success)
	{
		Debug.Log("LoginPanel::onLoginCallback: " + success);
		if (success)
		{
			loginAccPart.SetActive(false);
			OnStart();
		}
		else
		{
			loginBtn.interactable = true;
			UIManager.UIMShowInformWindow(Localization.Get(LoginPhase.LOGIN_FAILURE.ToString(), true),
				Localization.Get("ui_makesure", true), null, true, false, null, false, false, 0L, null, -1);
		}
	}

	void OnStart()
	{
		Debug.Log("LoginPanel::OnStart");
		// A sign-in the SDK reports while one is under way starts over from it, not beside it.
		StopAllCoroutines();

		loadingPart.SetActive(true);
		serverPart.SetActive(false);

		//统计： 开始启动游戏
		StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_STARTUP.ToString());

		// The phase is set before its text is looked up, since the text key is the phase name.
		loginPhase = LoginPhase.APP_CHECK_VERSION;
		loadingDesc.text = LoginAsset.GetLoginPhaseText(loginPhase.ToString());

		StartCoroutine(checkPrepareOk());
	}

	/// <summary>
	/// Waits for TankLoader.loaderPrepare. The callback records success, and on failure shows the
	/// loader's message with retry. On success loading continues through onSelectRegion with an
	/// empty server area.
	/// </summary>
	IEnumerator checkPrepareOk()
	{
		bool isSuccess = false;
		yield return StartCoroutine(TankLoader.instance.loaderPrepare(new Callback<bool, string>((arg1, loadState) =>			{
					isSuccess = arg1;
					if (arg1)
					{
						checkDebugLogin(true);
					}
					else
					{
						OnPopMsgAndQuitGame(loadState);
					}
				})));

		// Read after the nested coroutine ends, so this relies on loaderPrepare having invoked the
		// callback by then.
		if (isSuccess)
		{
			onSelectRegion("");
		}
	}

	void checkDebugLogin(bool isOpen)
	{
		if(DeviceInterface.DevGetBunbleVersion() == "1.11")
		{

		}
	}

	private void RessetBar()
	{
		uiBar.RValue = 0f;
	}

	/// <summary>
	/// With isFocus the floor moves too. For example SetProcessBar(0.3f, true) makes 0.3 the floor
	/// even if the bar was higher, while unforced calls leave the floor alone.
	/// </summary>
	public void SetProcessBar(float newValue,bool isFocus = false)
	{
		if (isFocus)
		{
			curLoginProcess = newValue;
		}
		uiBar.setPoint(newValue);
	}

	/// <summary>
	/// The area is stored in the static TankLoader.serverArea before StartLoad begins loading.
	/// </summary>
	public void onSelectRegion(string serverArea)
	{
		checkDebugLogin(false);
		TankLoader.serverArea = serverArea;
		serverPart.SetActive(false);
		loadingPart.SetActive(true);
		StartCoroutine(StartLoad());
	}


	public override void close(bool playTween = true)
	{
		base.close(playTween);
	}

	/// <summary>
	/// Main loading pipeline: platform config check, asset init, server connect, login, then room
	/// check and scene choice. Each failure branch ends in OnPopMsgAndQuitGame.
	/// </summary>
	IEnumerator StartLoad()
	{
		TankLoader.LoadState loaderState = TankLoader.LoadState.LS_FAILURE;

		//重新load场景先把，已经load的百分比变没
		curLoginProcess = 0f;

		// Only code 0 continues loading; code 2 takes the update-window branch and any other
		// nonzero code shows the config's message.
		if (TankLoader.instance.ptConfig.code == 2)
		{
			//应用商店升级的强制的回调，这里直接更新
			SetProcessBar(1f, true);

			//弹出渠道升级提示
			UIManager.UIMShowWindow("UpdateWindow", new Dictionary<string, string>(), WindowType.WT_WINDOW, TweenType.ZOOM,
				false, true, true, 0, null, null, true, false, null);

		}
		else
		{
			if (TankLoader.instance.ptConfig.code != 0)
			{
				OnPopMsgAndQuitGame(TankLoader.instance.ptConfig.message);
			}
			else
			{

				// loaderState keeps the last state reported by the progress callback, and that
				// value picks the branch below.
				yield return StartCoroutine(TankLoader.instance.loaderInit(new Callback<float, TankLoader.LoadState>((arg1, arg2) =>
					{
						loaderState = arg2;
						SetProcessBar(arg1);
					})
					,new Callback<string>((strLoadingDesc)=>
					{
						loadingDesc.text = "";
						updateDesc.text = strLoadingDesc;

					})
					));

				updateDesc.text = "";

				if (loaderState == TankLoader.LoadState.LS_OK)
				{
					// cdTimes is filled only on this path, so the cooldown arithmetic in
					// attemptLoginResult depends on loading having reached LS_OK.
					cdTimes = DataAccessor.instance.configGetData().dtcGetLoginFailedLimit();

					SetProcessBar(1f, true);

					yield return new WaitForSeconds(0.5f);

					loginPhase = LoginPhase.CONNECT_TO_SERVER;
					loadingDesc.text = LoginAsset.GetLoginPhaseText(loginPhase.ToString());

					GameNet.instance.ConnectToLoginServer();
					bool connectServerResult = false;

					// Trace: the bar starts at 0.1 and each one-second poll adds 0.01, capped at
					// 0.3. After the wait it is forced to 0.3 whether or not the connect
					// succeeded.
					float curP = 0.1f;
					SetProcessBar(curP,true);
					yield return StartCoroutine(CheckServerConnection(
							new Callback<bool>((arg1) =>
								{
									connectServerResult = arg1;
								}),
							new Callback(() =>
								{
									curP = System.Math.Min(0.3f, curP + 0.01f);
									SetProcessBar(curP);
								})));

					curP = 0.3f;
					SetProcessBar(curP,true);

					StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_CONNECT_TO_SERVER.ToString(),
						new Dictionary<string,string>{ {"result",connectServerResult ? "success" : "failed" } });

					if (connectServerResult)
					{
						// Sends the quick-login request; CheckLogin then polls the login state
						// while the bar climbs by 0.01 per second toward 0.6.
						Account.instance.loginHandle.lghQuickLogin();

						bool loginServerResult = false;
						loginPhase = LoginPhase.LOGIN;
						loadingDesc.text = LoginAsset.GetLoginPhaseText(loginPhase.ToString());

						yield return StartCoroutine(CheckLogin(
							new Callback<bool>((arg1) =>
								{
									loginServerResult = arg1;
								}),
							new Callback(() =>
								{
									curP = System.Math.Min(0.6f, curP + 0.01f);
									SetProcessBar(curP);
								})));

						StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_LOGIN_SERVER.ToString(),
							new Dictionary<string,string>{ {"result",loginServerResult ? "success" : "failed" } });

						Debug.Log("Login status: " + loginServerResult);

						curP = 0.7f;
						if (loginServerResult)
						{
							//登陆成功之后，再检测是否有房间,有房间的话直接进入战斗
							SetProcessBar(curP,true);

							// A non-empty roomid on the user means the player was in a room, so
							// its existence is checked before choosing a scene.
							bool hasRoom = !string.IsNullOrEmpty(Player.instance.user.roomid);
							loginPhase = hasRoom ? LoginPhase.REVERT_BATTLE : LoginPhase.CHECK_ROOM;
							loadingDesc.text = LoginAsset.GetLoginPhaseText(loginPhase.ToString());

							bool isEnterBattleTimeout = false;
							if (hasRoom)
							{
								Player.instance.roomHandle.sevRoomExistCheckRequest();
								float startTime = Time.time;

								// Polls every 0.25 s until the room is reported INVALID or the
								// player is in it, giving up after 30 s. Each poll adds 0.02, so
								// from 0.7 the bar reaches 1 after 15 polls.
								while (Player.instance.roomHandle.roomState != RoomCaster.RoomState.INVALID
								       && !Player.instance.roomHandle.isInRoom())
								{

									if (Time.time - startTime > 30f)
									{
										isEnterBattleTimeout = true;
										break;
									}

									yield return new WaitForSeconds(0.25f);
									curP = System.Math.Min(1f, curP + 0.02f);
									SetProcessBar(curP);
								}
							}

							// The garage is loaded when there was no room, the room is invalid or
							// the wait timed out; otherwise this panel only logs the revert-battle
							// event.
							bool isEnterGarage = !hasRoom || Player.instance.roomHandle.roomState == RoomCaster.RoomState.INVALID || isEnterBattleTimeout;
							if (isEnterGarage)
							{
								loginPhase = LoginPhase.ENTER_GAME;
								loadingDesc.text = LoginAsset.GetLoginPhaseText(loginPhase.ToString());
							}

							SetProcessBar(1f,true);
							yield return new WaitForSeconds(1f);

							if (isEnterGarage)
							{
								//首先判定玩家是否未完成教程
								bool isGuided = TurManger.instance.getLastTutorialGUID() != 0 && !TurManger.instance.isIgnoreTutorial();
								// An unfinished tutorial whose current step is
								// tutorial_battle_test enters a local battle instead of the
								// garage; enterLocalRoomId is set only around that request and
								// cleared right after.
								int turIdxId = TurManger.instance.GetCurTutorialID();
								string turNameId = DataAccessor.instance.tutGetData().getTurName(turIdxId);
								if (isGuided && !string.IsNullOrEmpty(turNameId) && turNameId.Equals(TUR_KEY.tutorial_battle_test.ToString()))
								{
									TurManger.instance.battleTur = true;
									string ModName = DataAccessor.instance.tutGetData().getTurBattleMod(turIdxId);

									OfflinePackage.enterLocalRoomId = ModName;
									Player.instance.teamHandle.sevTurEnterSceneRequest();
									OfflinePackage.enterLocalRoomId = string.Empty;
								}
								else
								{
									StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_ENTER_GAME.ToString());
									GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_garage");
								}
							}
							else
							{
								StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_REVERT_BATTLE.ToString());
							}

						}
						else
						{
							Debug.Log("Account.instance.loginHandle.loginState = " + Account.instance.loginHandle.loginState);
							if (Account.instance != null)
							{
								// CheckLogin resets every failure state except LS_VERIFY_FAILED to
								// LS_NONE, so a verify failure shows no popup here.
								if (Account.instance.loginHandle.loginState == LoginCaster.LoginState.LS_LOGGING ||
								    Account.instance.loginHandle.loginState == LoginCaster.LoginState.LS_NONE)
								{
									OnPopMsgAndQuitGame(Localization.Get(LoginPhase.LOGIN_FAILURE.ToString(),true));
								}
							}
						}
					}
					else
					{
						// Forced to zero so the floor drops and a retry can fill the bar from the
						// start.
						SetProcessBar(0.0f,true);
						loginPhase = LoginPhase.CONNECT_TO_SERVER_FAILURE;
						OnPopMsgAndQuitGame(Localization.Get(loginPhase.ToString(),true));
					}
				}
				else if (loaderState == TankLoader.LoadState.LS_NET_EXCEPTION)
				{
					OnPopMsgAndQuitGame(Localization.Get("ui_check_internet_tip",true));
				}
				else
				{
					OnPopMsgAndQuitGame(Localization.Get(loaderState.ToString(),true));
				}
			}
		}
	}

	/// <summary>
	/// Fills the bar without moving the floor, then shows msg with a retry button that re-runs
	/// DelayStart; an empty msg shows nothing.
	/// </summary>
	void OnPopMsgAndQuitGame(string msg)
	{
		SetProcessBar(1f,false);

		if (!string.IsNullOrEmpty(msg))
		{
			UIManager.UIMShowInformWindow(msg,
				Localization.Get("ui_retry",true),
				() =>
				{
					DelayStart();
				},
				false, false, null, false, false, 0L, null, -1
			);
		}
	}

	public void OnClickResetGameButton()
	{
	}

	/// <summary>
	/// 检查与服务器的连接情况
	/// </summary>
	/// <returns>The server connection.</returns>
	IEnumerator CheckServerConnection(Callback<bool> resultCallback,Callback updateCallback)
	{
		Debug.Log("LoginPanel::CheckServerConnection");

		int curTimeCount = 0;
		bool result = true;
		while (!GameNet.instance.isLoginServerConnect())
		{
			curTimeCount++;

			if (curTimeCount >= 30)
			{
				result = false;
				break;
			}

			yield return new WaitForSeconds(1f);

			updateCallback.Invoke();
		}

		resultCallback.Invoke(result);
	}

	/// <summary>
	/// 检查登录状态
	/// </summary>
	/// <returns>The login.</returns>
	IEnumerator CheckLogin(Callback<bool> resultCallback,Callback updateCallback)
	{
		int passTime = 0;
		bool result = true;
		while (true)
		{
			passTime++;
			if (Account.instance.loginHandle.loginState == LoginCaster.LoginState.LS_SUCCESS)
			{
				result = true;
				break;
			}

			if (passTime >= 30)
			{
				result = false;
				break;
			}

			if (Account.instance.loginHandle.loginState != LoginCaster.LoginState.LS_LOGGING)
			{
				result = false;
				break;
			}

			yield return new WaitForSeconds(1f);
			updateCallback.Invoke();
		}

		if (result)
		{
			attemptLoginResult(true);
		}
		else
		{
			//未发登录协议前，玩家通过账号登录可以解锁登录按钮，可以操作
			loginBtn.interactable = true;


			if (Account.instance.loginHandle.loginState == LoginCaster.LoginState.LS_VERIFY_FAILED )
			{
				attemptLoginResult(false);
			}
			else
			{//重置，以免无法获取账号error
				// Other failure states go back to LS_NONE so the next login attempt starts from a
				// clean state.
				Account.instance.loginHandle.loginState = LoginCaster.LoginState.LS_NONE;
			}

		}

		resultCallback.Invoke(result);
	}

	public void testHintWindow()
	{
		List<HintWindowButtonObj> buttons = new List<HintWindowButtonObj>();

		HintWindowButtonObj hint1 = new HintWindowButtonObj();
		hint1.labelKey = "ui_button_label_confirm";
		buttons.Add(hint1);

		hint1 = new HintWindowButtonObj();
		hint1.labelKey = "ui_button_label_cancel";
		buttons.Add(hint1);

		UIManager.UIMShowHintWindow("123213123",buttons, true, false, null, 0f);
	}

	/// <summary>
	/// Values below curLoginProcess are ignored so the bar never moves back. The text is hidden
	/// under 3%; otherwise its alpha is 5 × value, reaching 1 at 20% (0.1 gives 0.5). The
	/// percentage is truncated, so 0.457 shows "45%".
	/// </summary>
	public void OnSliderValueChange(float value)
	{
		if (value >= curLoginProcess)
		{
			curLoginProcess = value;
			uiBar.RValue = value;

			if (uiLoadTextObj == null)
				return;
			if (value < 0.03f)
			{
				uiLoadTextObj.color = new Color(uiLoadTextObj.color.r, uiLoadTextObj.color.g, uiLoadTextObj.color.b, 0);
			} else
			{
				uiLoadTextObj.color = new Color(uiLoadTextObj.color.r, uiLoadTextObj.color.g, uiLoadTextObj.color.b, 5f * value);
			}

			uiLoadTextObj.text = string.Format("{0}%",(int)(value * 100f));
		}
	}

	#region 登录等待CD管理

	/// <summary>
	/// Applies a login result to lastLoginUserName, the user that isAllowLogin recorded. Success
	/// with an existing record removes it, and success without one changes nothing.
	/// </summary>
	void attemptLoginResult(bool isSuccess)
	{
		LoginCD loginCD = new LoginCD();
		if (getLoginCD(lastLoginUserName,ref loginCD))
		{
			if (isSuccess)
			{
				//服务器验证正确，去除cd时间
				removeLoginCD(lastLoginUserName);
			}
			else
			{
				//3次不尝试直接cd，cd时间增长
				loginCD.attemptLoginGameCount++;
				// Trace with cdTimes {60, 300}: the third failure sets a 60 wait and moves to
				// index 1. The threshold drops to 1, so each later failure sets 300, and the index
				// stays at the last entry.
				if (loginCD.attemptLoginGameCount >= loginCD.attemptLoginGameMaxCount)
				{
					loginCD.attempLoginCDTime = HelperUtils.GetTimeStampLong() + cdTimes[loginCD.nextCDTime];
					loginCD.nextCDTime = System.Math.Min(cdTimes.Length - 1,loginCD.nextCDTime + 1);

					loginCD.attemptLoginGameCount = 0;
					loginCD.attemptLoginGameMaxCount = 1;
				}

				saveLoginCD();
			}
		}
		else
		{
			// A first failure creates a record with count 1 and threshold 3; it reaches
			// PlayerPrefs on the next saveLoginCD call, for example from isAllowLogin.
			if (!isSuccess)
			{
				loginCD.userName = lastLoginUserName;
				loginCD.attemptLoginGameCount = 1;
				loginCD.attemptLoginGameMaxCount = 3;
				loginCD.nextCDTime = 0;
                
				loginCDMap.Add(loginCD);
			}
		}
	}
    
    /// <summary>
    /// Merges saved records into the list, skipping user names already present, so calling it on
    /// every DelayStart adds no duplicates.
    /// </summary>
    void loadLoginCD()
	{
		string strCD = PlayerPrefs.GetString("LOGINCD");
		if (!string.IsNullOrEmpty(strCD))
		{
			LoginCDMap allMap = JsonUtility.FromJson<LoginCDMap>(strCD);
			foreach (LoginCD cd in allMap.loginCDs)
			{
				LoginCD existing = null;
				if (!getLoginCD(cd.userName, ref existing))
				{
					loginCDMap.Add(cd);
				}
			}
		}
	}

	/// <summary>
	/// Overwrites the whole saved list with the current in-memory records.
	/// </summary>
	void saveLoginCD()
	{
		LoginCDMap allMap = new LoginCDMap();
        allMap.loginCDs = loginCDMap.ToArray();
        string strCD = JsonUtility.ToJson(allMap);

        PlayerPrefs.SetString("LOGINCD",strCD);
	}

	/// <summary>
	/// Exact, case-sensitive match on the first record; on a miss loginCD keeps whatever the caller
	/// passed in.
	/// </summary>
	bool getLoginCD(string userName,ref LoginCD loginCD)
	{
		for (int i = 0; i < loginCDMap.Count; i++)
		{
			if (loginCDMap[i].userName == userName)
			{
				loginCD = loginCDMap[i];
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Removes the first matching record and saves, even when nothing matched.
	/// </summary>
	void removeLoginCD(string userName)
	{
		for (int i = 0; i < loginCDMap.Count; i++)
		{
			if (loginCDMap[i].userName == userName)
			{
				loginCDMap.RemoveAt(i);
				break;
			}
		}
		saveLoginCD();
	}

	/// <summary>
	/// Records userName as lastLoginUserName for the later attemptLoginResult. It blocks login and
	/// shows the remaining time while attempLoginCDTime is still in the future; users with no
	/// record are always allowed.
	/// </summary>
	bool isAllowLogin(string userName)
	{
		LoginCD loginCD = new LoginCD();
		lastLoginUserName = userName;

		bool allowLogin = false;
		if (getLoginCD(userName,ref loginCD))
		{
			int leftCDTime = (int)(loginCD.attempLoginCDTime - HelperUtils.GetTimeStampLong());
			Logger.Log(string.Format("isAllowLogin leftCDTime = {0}",leftCDTime),"red");
			if (leftCDTime > 0)
			{
				UIManager.UIMShowInformWindow(string.Format(Localization.Get("ui_login_cd",true),leftCDTime),
					Localization.Get("ui_makesure",true),
					null,
					true, false, null, false, false, 0L, null, -1
				);


				allowLogin = false;
			}
			else
			{
				allowLogin = true;
			}

			getLoginCD(userName,ref loginCD);
		}
		else
		{
			allowLogin = true;
		}
		saveLoginCD();
		return allowLogin;
	}

	#endregion

	public void ForgetPwBtn()
	{

	}

	public void Return()
	{

	}

	/// <summary>
	/// Shows the loading overlay, with TimeOut hiding it after 10 seconds. On SDK success it saves
	/// the account JSON as SDKACCOUNT, which DelayStart prefills from, and hands it to
	/// onLoginResult; a "skip" tip suppresses the dialog.
	/// </summary>
	public void ConfirmRegister()
	{

		string loginUser = registerUserObj.text;
		string loginPwd = registerPwdObj.text;
		string confirmPwd = registerConfirmPwdObj.text;

		resLoadingObj.SetActive(true);
		StartCoroutine(TimeOut());

		if (loginPwd.Equals(confirmPwd))
		{
			string user = registerUserObj.text.Trim();
			string pwd = registerPwdObj.text.Trim();
			string email = registerEmailObj.text.Trim();

			SDKLoader.instance.curActive.sdkRegister(user, pwd,email, (tips) =>
				{
					resLoadingObj.SetActive(false);
					if (string.IsNullOrEmpty(tips))
					{
						SDKLoginData data = new SDKLoginData();
						data.loginPtName = SDKLoader.instance.curActive.PlatformName();
						data.ptName = SDKLoader.instance.curActive.PlatformName();
						data.userId = loginUser;
						data.loginToken = loginPwd;
						data.email = email;

						string str = JsonUtility.ToJson(data);
						PlayerPrefs.SetString("SDKACCOUNT", str);

						SDKLoader.instance.curActive.onLoginResult(str);
					}
					else if(tips != "skip")
					{
						UIManager.UIMShowInformWindow(tips, Localization.Get("ui_makesure", true), null, true, false, null, false, false, 0L, null, -1);
					}
				});
		}
		else
		{
			resLoadingObj.SetActive(false);
			UIManager.UIMShowInformWindow(Localization.Get("ui_login_pwd_dif", true), Localization.Get("ui_makesure", true), null, true, false, null, false, false, 0L, null, -1);
		}
	}

	/// <summary>
	/// Counts outTime down once per second, then restores it to 10 and hides the overlay, whether
	/// or not the register callback already hid it.
	/// </summary>
	public IEnumerator TimeOut()
	{
		while (outTime>0)
		{
			yield return new WaitForSeconds(1);
			outTime--;
		}
		outTime = 10;
		resLoadingObj.SetActive(false);
	}


	public void ShowPwBtn()
	{

	}




	public void PersonBtn()
	{

	}

	public void ChangeAccountBtn()
	{
	}

	public void ChangePwBtn()
	{
	}

	public void BindAccountBtn()
	{
	}

	public void ConfirmChangePw()
	{

	}

	public void ConfirmBindAccount()
	{

	}


#region FaceBook Login
	/// <summary>
	/// On a successful social login it builds login data with the Facebook user's guid and token
	/// and feeds it to the channel SDK's onLoginResult; failures are only logged.
	/// </summary>
	public void LoginByFacebook()
	{
		SocialManager.instance.curActive.sfLogin((arg1) =>
			{
				if(arg1.result == YDSocialFriend.SFResultType.SFR_SUCCESS)
				{
					
                    SDKLoginData sdkLoginData = new SDKLoginData();
					sdkLoginData.loginPtName = "facebook";
					sdkLoginData.ptName = ChannelHelper.instance.ptName;
					sdkLoginData.userId = SocialManager.instance.curActive.user.guid;
					sdkLoginData.loginToken = SocialManager.instance.curActive.getUserToken();

                    string str = JsonUtility.ToJson(sdkLoginData);

                    SDKLoader.instance.curActive.onLoginResult(str);
				}else{
					Debug.Log("FB login error: " + arg1.error);
				}
			});
	}
#endregion

	//游戏账号登陆

	public void LoginByGameAccount()
	{
	}

	public void onClickQucikGame()
	{
		// Only a non-empty tips string is shown; an empty one means success.
		SDKLoader.instance.curActive.sdkQuickGame((uid,tips) => 
			{
				if (string.IsNullOrEmpty(tips))
				{
					//登陆回调
				}
				else
				{
					UIManager.UIMShowInformWindow(tips,Localization.Get("ui_makesure",true), null, true, false, null, false, false, 0L, null, -1);
				}
			});
	}

	public void RegisterBtn()
	{

	}

	public void LoginBtn()
	{
		// Empty fields reset autoLoginType to ALT_NONE before re-running DelayStart; otherwise the
		// ALT_ACCOUNT branch would call LoginBtn again with the same empty fields, endlessly.
		if (string.IsNullOrEmpty(loginUserObj.text) ||
		    string.IsNullOrEmpty(loginPwdObj.text))
		{
			UIManager.UIMShowInformWindow(Localization.Get("ui_input_logininfo",true),
				Localization.Get("ui_makesure",true), null, true, false, null, false, false, 0L, null, -1);

			SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_NONE;
			DelayStart();
			return;
		}

		if (!isAllowLogin(loginUserObj.text))
		{
			return;
		}
	
		// Stays disabled until onLoginCallback or CheckLogin re-enables it after a failure.
		loginBtn.interactable = false;

		SDKLoginData input = new SDKLoginData();
		input.loginPtName = ChannelHelper.instance.ptName;
		input.ptName = ChannelHelper.instance.ptName;
		input.userId = loginUserObj.text;
		input.loginToken = loginPwdObj.text;

		string str = JsonUtility.ToJson(input);

		Debug.Log("****** loginstr: " + input.userId);
		SDKLoader.instance.curActive.LoginRequest(str);
	}
}
