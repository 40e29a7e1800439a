/*
 * Runs the client's account login in two server steps and keeps the saved guest account on disk.
 * lghQuickLogin picks credentials, then lghLoginRequest sends LOGIN and caches the request. The
 * static lghLoginRespond stores the token and moves to the logic server, which leads to
 * lghEnterGameRequest. The static lghEnterGameRespond completes the login and saves or deletes the
 * encrypted account file. isLogin, the cached request, the loaded LoginData and the token are
 * static and shared by every instance, while the static handlers reach the per-instance loginState
 * through Account.instance.loginHandle.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using ProtoBuf.Meta;
using com.yd.server.app.crazytank.protocol;

public class LoginCaster
{
    /// <summary>
    /// Static, so every LoginCaster and the static response handlers share one flag; only
    /// lghEnterGameRespond sets it true and only lgcLogout clears it.
    /// </summary>
    static bool isLogin = false;
	public enum LoginState
	{
		LS_NONE,
		LS_LOGGING,
		LS_SUCCESS,
		LS_FAILED,
		LS_VERIFY_FAILED,
	}

	public bool lgcIsLogin()
	{
		return isLogin;
	}

	public string focusLoginUserName;
	public string focusLoginPasswold;
	public bool debugLogin;
	/// <summary>
	/// Per-instance progress of the current attempt; the static handlers write the copy held by
	/// Account.instance.loginHandle, and LS_LOGGING blocks a second lghLoginRequest until a
	/// response moves it on.
	/// </summary>
	public LoginState loginState;

	public void lgcLogin()
	{
	}

	/// <summary>
	/// Resets the cached request, the loaded account, the focus credentials and the flags so the
	/// next quick login starts over; the saved account file on disk is left in place.
	/// </summary>
	public void lgcLogout()
	{
		cacheLoginInfo = null;
		localLoginInfo = null;

		focusLoginUserName = null;
		focusLoginPasswold = null;
		
		isLogin = false;

		debugLogin = false;

        UnityEngine.Debug.Log("================ logout!!!!!!!!");

		loginState = LoginState.LS_NONE;
	}

	public static bool lgcIsBindFBSocial()
	{
		// Reads localLoginInfo directly, so it may only be called once an account has been loaded
		// or built; a non-empty accountId counts as bound.
		return string.IsNullOrEmpty(localLoginInfo.accountId) == false;
	}

// ------------------------------------------------------------------------
	static LoginRequest cacheLoginInfo = null;

	/// <summary>
	/// The account loaded from disk in lghQuickLogin or built after a successful enter-game; null
	/// means a fresh guest login.
	/// </summary>
	static public LoginData localLoginInfo = null;
	

	/// <summary>
	/// Token from a successful login response, sent back in lghEnterGameRequest.
	/// </summary>
	public static string loginToken = null;

	/// <summary>
	/// Returns null when the account file does not exist; otherwise the whole file is decrypted
	/// with the device routine and deserialized as LoginData, the reverse of lgcSaveLoginData.
	/// </summary>
	public static LoginData lgcGetLoginData()
	{
		LoginData localInfo = null;

		string filePath = HelperUtils.hlpGetPersistentPath("crazybaby.acc");

		if (File.Exists(filePath))
		{
			byte[] data = File.ReadAllBytes(filePath);
			byte[] decodeData = DeviceInterface.DevDecryptBytes(data.Length, data);

			using (MemoryStream ms = new MemoryStream(decodeData))
			{
				ProtocolSerializer ds = new ProtocolSerializer();
				localInfo = (LoginData)ds.Deserialize(ms, null, typeof(LoginData));
			}
		}

		return localInfo;
	}

	/// <summary>
	/// Serializes through GameNet, encrypts with the device routine and overwrites the account
	/// file, the format lgcGetLoginData reads back.
	/// </summary>
	public static void lgcSaveLoginData(LoginData loginData)
	{
        
        string filePath = HelperUtils.hlpGetPersistentPath("crazybaby.acc");

		byte[] accData = GameNet.instance.SvcSerializeData(loginData);
		byte[] enCodeData = DeviceInterface.DevEncryptBytes(accData.Length, accData);
		File.WriteAllBytes(filePath, enCodeData);
	}

	/// <summary>
	/// Chooses credentials in order: the focus user name and password when a focus name is set,
	/// else the saved account unless useNewAccount is set, else an empty user name with a new
	/// password. The new password is fixed when debugLogin is set and generated with length 20
	/// otherwise.
	/// </summary>
	public void lghQuickLogin()
	{
		if(isLogin)
			return;
		// Cleared first so a focus login, or a run with useNewAccount set, is not treated later as
		// the saved account.
		localLoginInfo = null;
		string userName = string.Empty;
		string passwd = string.Empty;

		if(string.IsNullOrEmpty(focusLoginUserName))
		{
			localLoginInfo = useNewAccount ? null : lgcGetLoginData();
			if(localLoginInfo != null && !useNewAccount)
			{
				userName = localLoginInfo.userName;
				passwd = localLoginInfo.passwd;
                UnityEngine.Debug.Log(string.Format("load login info: username = {0}", localLoginInfo.userName));
			}
			else
			{
				if(debugLogin)
				{
					passwd = "123456";
				}
				else
				{
					PasswordGenerater pwd = new PasswordGenerater(20);
					passwd = pwd.Generater();
				}
                UnityEngine.Debug.Log(string.Format("new login info"));
			}
		}
		else
		{
			userName = focusLoginUserName;
			passwd = focusLoginPasswold;
		}

		lghLoginRequest(userName, passwd);
	}	

	/// <summary>
	/// Sends the LOGIN request. Duplicate calls are dropped while logged in or while an attempt is
	/// in progress. The result arrives in lghLoginRespond.
	/// </summary>
	public void lghLoginRequest(string userName, string passwd)
	{
		if(isLogin)
			return;
		
		if (loginState == LoginState.LS_LOGGING)
		{
			return;
		}
		// Cleared after the duplicate-request check, so a second call made while logging keeps
		// the cached request that the enter-game response reads.
		cacheLoginInfo = null;
		loginState = LoginState.LS_LOGGING;

		// A missing password ends the attempt as failed, so later login calls are accepted.
		if(localLoginInfo == null && string.IsNullOrEmpty(passwd))
		{
			Logger.LogError("Miss password.","red");
			loginState = LoginState.LS_FAILED;
			return;
		}

		// Kept in the static field, not a local, because lghEnterGameRespond reads its params
		// after the server answers.
		cacheLoginInfo = new LoginRequest();
		cacheLoginInfo.requestBase = new RequestBase();
        cacheLoginInfo.requestBase.act = (Commands)Commands.LOGIN;
		cacheLoginInfo.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

		LoginRequest.Params loginParams = new LoginRequest.Params();

		//登录时必须传入的字段
		loginParams.device = DeviceInterface.DevGetDevice();
		loginParams.os = DeviceInterface.DevGetSystemVersion();
		loginParams.hardware = DeviceInterface.DevGetHardwareInfo();
		loginParams.resourceversion = TankLoader.instance.getCurResourceVersion();//资源版本
		loginParams.gv = GameManager.instance.getVersion();//客户端版本
		loginParams.invite = string.Empty;//邀请码
		loginParams.net = DeviceInterface.DevGetInternetType();//当前网络类型
		loginParams.ptfrom = LorbeTro.SDKLoader.instance.curActive.getPtName();//渠道
		loginParams.language = HelperUtils.hlpGetUILanguage();
		loginParams.country = string.IsNullOrEmpty(GameManager.instance.contryStr) ? DeviceInterface.DevGetCountryName() : GameManager.instance.contryStr;
		loginParams.deviceid = HelperUtils.getUniqueIdentifer();

		string accountId = string.Empty;
		string platformName = string.Empty;
		string platformTokenString = string.Empty;
		string email = string.Empty;
		// Account data from ChannelManager takes priority over the saved account. The branch also
		// picks SettingUtil.autoLoginType: the facebook platform name gives ALT_FB, other channels
		// ALT_ACCOUNT, a saved account with no platform name ALT_GUEST1, one with a platform name
		// ALT_INTERNAL_PLATFORM, and no data at all ALT_GUEST2.
		if(ChannelManager.requestLoginData(out accountId, out platformName, out platformTokenString, out email))
		{
            UnityEngine.Debug.LogFormat("**** accid = {0} loginpt = {1}", accountId, platformName);
			loginParams.loginpt = platformName;
			loginParams.accountid = accountId;
			loginParams.accesstoken = platformTokenString;
			loginParams.email = email;
			if(platformName == "facebook")
			{
				SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_FB;
			}
			else
			{
				SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_ACCOUNT;
			}
		}
		else if(localLoginInfo != null)
		{
			loginParams.loginpt = localLoginInfo.pltName;
			loginParams.accountid = localLoginInfo.accountId;
			if(string.IsNullOrEmpty(loginParams.loginpt))
			{
				SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_GUEST1;
			}
			else
			{
				//曾经绑定渠道
				SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_INTERNAL_PLATFORM;
			}
		}
		else
		{
			SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_GUEST2;
		}


		loginParams.username = userName;
		loginParams.passwd = passwd;
		
		Logger.Log("loginParams.loginpt = " + loginParams.loginpt, "white");
		Logger.Log("loginParams.gv = " + loginParams.gv, "white");
		Logger.Log("loginParams.ptfrom = " + loginParams.ptfrom, "white");
        Logger.Log("loginParams.accountid = " + loginParams.accountid, "white");
        Logger.Log("loginParams.username = " + loginParams.username, "white");
		Logger.Log("loginParams.deviceid = " + loginParams.deviceid, "white");

        UnityEngine.Debug.Log("Login Request...");
		// Reset once a request is actually built, so useNewAccount affects only the next quick
		// login.
		useNewAccount = false;

		cacheLoginInfo.@params = loginParams;
        byte[] data = GameNet.instance.SvcSerializeData(cacheLoginInfo);
        GameNet.instance.SvcNetSendBySerializeData(Commands.LOGIN, data);
	}

	/// <summary>
	/// Handles the LOGIN answer. Code 1 stores the token, points GameNet at the logic server and
	/// closes the login connection. It sends the enter-game request at once if the logic server is
	/// already connected; otherwise it only starts the connection. Code 3 sets LS_VERIFY_FAILED,
	/// and any other code sets LS_FAILED. Every failure clears the auto-login type.
	/// </summary>
	public static void lghLoginRespond(byte[] datas)
	{
		Logger.Log("--->lghLoginRespond", "white");

		LoginResponse loginInfo = null;

		ProtocolSerializer ds = new ProtocolSerializer();
		
		using (MemoryStream ms = new MemoryStream(datas))
		{
			loginInfo = (LoginResponse)ds.Deserialize(ms, null, typeof(LoginResponse));

			// Passes the server time of the response to NetResponseBase before the code is
			// checked, as every response handler in these files does.
			NetResponseBase.nrbResponseBase(loginInfo.responseBase.time);
			
			if(loginInfo.responseBase.code == 1)
			{
				loginToken = loginInfo.data.token;
				GameNet.instance.SetLogicServerInfo(loginInfo.data.logicip, loginInfo.data.logicport);
				GameNet.instance.CloseLoginServerConnection();
                if (GameNet.instance.isLogicServerConnect())
                {
                    Account.instance.loginHandle.lghEnterGameRequest();
                }else{
                    GameNet.instance.ConnectToLogicServer();
                }
				
				// 调用渠道SDK登录成功
				if(LorbeTro.SDKLoader.instance.curActive != null)
				{
					// The flag passed is true only when the server reports create == 1.
					LorbeTro.SDKLoader.instance.curActive.onGameLogin(loginInfo.data.create == 1);
				}
			}
			else
			{
				// 设为调用渠道SDK登录
				SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_NONE;

				// 渠道账号验证失败，需要重新登录
				if(loginInfo.responseBase.code == 3)
				{
					Account.instance.loginHandle.loginState = LoginState.LS_VERIFY_FAILED;
				}
				else
				{
					Account.instance.loginHandle.loginState = LoginState.LS_FAILED;
				}
				UnityEngine.Debug.Log("lghLoginRespond ------ " + loginInfo.responseBase.code);
				
				HelperUtils.hlpResponseError(loginInfo.responseBase);
			}
		}
	}


	/// <summary>
	/// Second step after a successful login. Sends the stored token, the client version, the saved
	/// account's platform name (empty without a saved account), and a JSON report with the current
	/// ping and network type.
	/// </summary>
	public void lghEnterGameRequest()
	{
		Logger.Log("<---lghEnterGameRequest", "white");

        EnterGameRequest request = new EnterGameRequest();
		request.requestBase = new RequestBase();
        request.requestBase.act = (Commands)Commands.ENTER_GAME;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        System.Collections.Hashtable report = new System.Collections.Hashtable();
        report["ping"] = GameNet.instance.getPing();
        report["internetType"] = DeviceInterface.DevGetInternetType();
        Logger.Log(string.Format("<color=yellow> login server ping: {0}</color>", report["ping"]), "white");
        // json object
        request.requestBase.report = MiniJsonExtensions.toJson(report);

        request.@params = new EnterGameRequest.Params();
		request.@params.token = loginToken;
        request.@params.gv = GameManager.instance.getVersion();
        if (localLoginInfo != null)
        {
            request.@params.loginpt = localLoginInfo.pltName;
        }
        else 
        {
            request.@params.loginpt = string.Empty;
        }
        byte[] data = GameNet.instance.SvcSerializeData(request);

        GameNet.instance.SvcNetSendBySerializeData(Commands.ENTER_GAME, data);
	}

	/// <summary>
	/// Starts the address lookup only while PPF_ADDRESS_USE is 1 (default 1) and
	/// PPF_ADDRESS_POSITION_EXIST is not yet 1 (default 0). A successful lookup sets the second
	/// key, so each device reports its position once.
	/// </summary>
	public static void lgcCheckAddress()
	{
		if(PlayerPrefs.GetInt("PPF_ADDRESS_USE", 1) == 1
		   && PlayerPrefs.GetInt("PPF_ADDRESS_POSITION_EXIST", 0) != 1)
		{
			GameManager.instance.StartCoroutine(_checkAddressImp());
		}
	}
	static IEnumerator _checkAddressImp()
	{
		// Skips the lookup when there is no user or the server already has a non-zero
		// userposition; the PlayerPrefs flag is set only when the lookup callback reports success.
		if(Player.instance.user != null && Player.instance.user.userposition == 0)
		{
			Vector2 points = Vector2.zero;
			yield return GameManager.instance.StartCoroutine(AddressTool.GetAddressFromIP(delegate(float lon, float lat, bool isSuccess){ 
				if(isSuccess)
				{
					sevUserPositionRequest(lon, lat);
					PlayerPrefs.SetInt("PPF_ADDRESS_POSITION_EXIST", 1);
				}
			}));
		}
	}
	
	/// <summary>
	/// Sent through SvcNetSend with the same arguments as the other position and power requests; no
	/// handler for its answer appears here.
	/// </summary>
	public static void sevUserPositionRequest(float lon, float lat)
	{
		Logger.Log("<---sevUserPositionRequest", "white");

        UserPositionRequest request = new UserPositionRequest();
		request.requestBase = new RequestBase();
        request.requestBase.act = Commands.POSITION;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        request.@params = new UserPositionRequest.Params();
		request.@params.lon = lon;
		request.@params.lat = lat;

        GameNet.instance.SvcNetSend(Commands.POSITION, request, 1, false, false);
	}

	public static void sevUserPositionOpenRequest(bool open)
	{
		Logger.Log("<---sevUserPositionOpenRequest", "white");

		UserPositionOpenRequest request = new UserPositionOpenRequest();
        request.@params = new UserPositionOpenRequest.Params();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.POSITION_OPEN;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params.open = open ? 1 : 0;

        GameNet.instance.SvcNetSend(Commands.POSITION_OPEN, request, 1, false, false);
	}

	/// <summary>
	/// Any result code other than 1 sets PPF_ADDRESS_USE to 0, which stops lgcCheckAddress from
	/// starting later lookups.
	/// </summary>
	public static void sevUserPositionOpenResponse(byte[] datas)
	{
		Logger.Log("--->socUserPositionOpenResponse", "white");
		
		UserPositionOpenResponse userPositionOpenResponse = null;
		
		ProtocolSerializer ds = new ProtocolSerializer();
		
		using (MemoryStream ms = new MemoryStream(datas))
		{
			userPositionOpenResponse = (UserPositionOpenResponse)ds.Deserialize(ms, null, typeof(UserPositionOpenResponse));
			
			NetResponseBase.nrbResponseBase(userPositionOpenResponse.responseBase.time);
			
			if(userPositionOpenResponse.responseBase.code != 1)
			{
				PlayerPrefs.SetInt("PPF_ADDRESS_USE", 0);
			}
		}
	}
    #region enter game

    /// <summary>
    /// Read by lghQuickLogin to skip the saved account, and reset by lghLoginRequest once a request
    /// is sent.
    /// </summary>
    public bool useNewAccount = false;
    /// <summary>
    /// Completes the login on code 1. It saves or removes the local account, starts the address
    /// check, notifies the SDK, passes the data to Account, then sets isLogin and LS_SUCCESS. A
    /// failure sets LS_FAILED and clears the auto-login type.
    /// </summary>
    public static void lghEnterGameRespond(byte[] datas)
    {
        Logger.Log("--->lghEnterGameRespond", "white");

        EnterGameResponse response = null;

        ProtocolSerializer ds = new ProtocolSerializer();

        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = (EnterGameResponse)ds.Deserialize(ms, null, typeof(EnterGameResponse));

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            
            if(response.responseBase.code == 1)
            {
                StatisticsManager.setAccount(response.data.user.id.ToString());
                // 缓存帐户信息
                if(localLoginInfo == null)
                {
                    // A new account is saved only when the server reports hadbind other than 1.
                    // The password, account id and token come from cacheLoginInfo, which must
                    // still hold the request that led to this response.
                    if(response.data.hadbind != 1)
                    {
                        localLoginInfo = new LoginData();

                        localLoginInfo.userName = response.data.user.name;
                        localLoginInfo.passwd = cacheLoginInfo.@params.passwd;
                        localLoginInfo.accountId = cacheLoginInfo.@params.accountid;
                        localLoginInfo.pltTokenString = cacheLoginInfo.@params.accesstoken;
                        localLoginInfo.pltNickName = response.data.user.nickname;

                        lgcSaveLoginData(localLoginInfo);
                    }
                }
                else
                {
                    // A saved account whose name matches the server user and reports hadbind == 1
                    // has its file deleted; localLoginInfo itself stays set for this session.
                    if (response.data.user.name == localLoginInfo.userName
                        && response.data.hadbind == 1)
                    {
                        // 有自己账号，并且绑定了渠道帐号，则清除本地账号
                        Debug.Log("*** REMOVE GUEST");
                        string filePath = HelperUtils.hlpGetPersistentPath("crazybaby.acc");
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                    }
                }
                lgcCheckAddress();

                if (LorbeTro.SDKLoader.instance.curActive != null
                    && response.data != null && response.data.user != null) 
                {
                    // Uses the nickname when it is non-empty and falls back to the user name; the
                    // server fields come from TankLoader's platform config.
                    LorbeTro.SDKLoader.instance.curActive.onUserLoginToServer(TankLoader.instance.ptConfig.serverid, TankLoader.instance.ptConfig.servername,
                                                                                  TankLoader.instance.ptConfig.servertype, string.IsNullOrEmpty(response.data.user.nickname) ? response.data.user.name : response.data.user.nickname, 
                                                                                  response.data.user.id.ToString() );
                }

                Account.instance.accLogin(response.data);

				isLogin = true;

				Account.instance.loginHandle.loginState = LoginState.LS_SUCCESS;

                ChannelManager.requestIAPUpdate();
                
                if (LorbeTro.SDKLoader.instance.curActive != null) 
                {
                    LorbeTro.SDKLoader.instance.curActive.sdkTrackEvent("login");
                }
            }
			else
			{
				UnityEngine.Debug.Log("lghEnterGameRespond ------ " + response.responseBase.code);
				Account.instance.loginHandle.loginState = LoginState.LS_FAILED;

				// 设为调用渠道SDK登录
				SettingUtil.autoLoginType = SettingUtil.AutoLoginType.ALT_NONE;

                HelperUtils.hlpResponseError(response.responseBase);
			}
        }
    }
    #endregion
    
	#region clean account

	/// <summary>
	/// Deletes the saved account file and then runs lghQuickLogin. With no focus user name this
	/// starts a new guest login, but the call does nothing while isLogin is still true.
	/// </summary>
	public void lghCleanAccount()
	{
		// 清除本地账号;
		string filePath = HelperUtils.hlpGetPersistentPath("crazybaby.acc");
		if (File.Exists(filePath))
		{
			File.Delete(filePath);
		}

		lghQuickLogin();
	}

    #endregion

}
