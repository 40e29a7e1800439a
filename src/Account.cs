/*
 * Keeps the signed-in account's state in one lazily created object and links the server login, the
 * local player and an external platform account. `accLogin` records whether the account is bound,
 * starts the player and settings for the user id and subscribes to the bind event; `accLogout`
 * undoes the subscription and logs out. The platform getters forward to `accBindPlatform` and
 * return empty or false while it is null. `accPlatformLogin` asks the server once whether the
 * platform identity is already bound. `accSetPlatformBindId` turns the bound user id into either a
 * bind prompt or a prompt to switch accounts, which saves login data and restarts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using YDPlatformAccout;

public class Account 
{
	/// <summary>
	/// Builds the object on first access; after `Release` the next access builds a fresh one with a
	/// new `LoginCaster` and cleared flags.
	/// </summary>
	public static Account instance
	{
		get
		{
			if(instance_==null)
			{
				instance_=new Account();
			}
			return instance_;
		}
	}
	
	public static void Release()
	{
		instance_=null;
	}
	
	/// <summary>
	/// True when the login response had `hadbind` equal to 1, or after a bind event arrives; read
	/// by `isAccPlatformBind` to decide whether to offer binding.
	/// </summary>
	private bool isAccBind=false;
	/// <summary>
	/// Set to false only in the constructor and to true in the platform login callback, so the bind
	/// check request goes out at most once per `Account` object.
	/// </summary>
	public bool isBindOrRevertShow{get;private set;}
	private BasePlatformAccount accBindPlatform;
	public LoginCaster loginHandle{get;private set;}
	private static Account instance_=null;
	
	private Account()
	{
		loginHandle=new LoginCaster();
		isBindOrRevertShow=false;
	}
	
	~Account()
	{
		Debug.Log("-------> Account destroy");
	}

	
	public void accLoginDebug()
	{
		Player.instance.plyLoginDebug();

		Logger.Log("Account Init Finished");
	}
	
	public void accLogin(EnterGameResponse.Data loginData)
	{
		// Only the value 1 counts as bound; 0 or any other value leaves the account unbound.
		isAccBind = loginData.hadbind == 1;
        NotifyManager.instance.resetTag(loginData.user.id);
		Logger.Log(string.Format("<color=yellow>{0}</color>",loginData.user.id.ToString()));
		Player.instance.plyLogin(loginData);
        SettingUtil.Login(loginData.user.id.ToString());

        // Paired with the removal in `accLogout`, so `msgPlatformBindResponse` only runs while an
        // account is logged in.
        Messenger.AddListener<string>(GameEvents.EVT_ACCOUNT_BIND_ACCOUNT.ToString(), msgPlatformBindResponse);

		Logger.Log("Account Init Finished");
	}

	public void accLogout()
	{
		// Unsubscribed before the player logs out so that a late bind event cannot mark a
		// logged-out account as bound or rewrite its saved login data.
		Messenger.RemoveListener<string>(GameEvents.EVT_ACCOUNT_BIND_ACCOUNT.ToString(), msgPlatformBindResponse);

		loginHandle.lgcLogout();
		Player.instance.plyLogout();
	}
	
	public string accGetPlatformId(){
		if(accBindPlatform != null){
			return accBindPlatform.abpGetPfUserId();
		}
		return string.Empty;
	}
	
	public string accGetPlatformNickName(){
		if(accBindPlatform != null){
			return accBindPlatform.abpGetPfUserName();
		}
		return string.Empty;
	}
	
	public string accGetPlatformName(){
		if(accBindPlatform != null){
			return accBindPlatform.abpGetPlatFormName();
		}
		return string.Empty;
	}
	
	public bool isAccPlatformLogin(){
		if(accBindPlatform != null){
			return accBindPlatform.abpIsLogin();
		}
		return false;
	}
    public bool isAccPlatformBind()
    {
        return isAccBind;
    }

	public void accPlatformLogin(bool checkBind){
		if(accBindPlatform != null)
		{
			accBindPlatform.abpLogin((loginType) =>
			{
				// `&&` binds tighter than `||`: `LOGIN_SUCCESS` always passes, while `LOGINED`
				// passes only when `checkBind` is true. The inner test still needs `checkBind`, so
				// `LOGIN_SUCCESS` with `checkBind` false does nothing.
				if(loginType == LoginType.LOGINED && checkBind || loginType == LoginType.LOGIN_SUCCESS)
				{
					if(checkBind && !isBindOrRevertShow)
					{
						Logger.Log("Check Platform Bind...");
						isBindOrRevertShow = true;
						string platformGuid = accBindPlatform.curPlatformguid;
						// The flag is already set at this point, so an empty platform guid uses up
						// the single check without sending a request.
						if(!String.IsNullOrEmpty(platformGuid))
						{
							Player.instance.socHandle.sevCheckHadBindRequest(accBindPlatform.abpGetPlatFormName(), platformGuid);
						}
					}
				}
			});
		}
	}
	
	/// <summary>
	/// Example with player id 100 and `curBindGameUserId` 50. An id of 0 offers to bind if the
	/// account is unbound. An id of 50 does nothing. An id of 100 passes the outer test but matches
	/// the player, so nothing happens. An id of 200 shows the switch-account dialogs.
	/// </summary>
	public void accSetPlatformBindId(long bindUserId)
	{
		UnityEngine.Debug.Log("~~~~~ accSetPlatformBindId: bindUserId = " + bindUserId);
		if(accBindPlatform != null 
		   && (bindUserId==0 || accBindPlatform.curBindGameUserId != bindUserId))
		{
			if(bindUserId == 0){
                if (!instance.isAccPlatformBind())
                {
                    UIManager.UIMShowInformWindow(Localization.Get("ui_user_bind_account_desc") 
					                              , Localization.Get("ui_makesure")
					                              , delegate(){
						// Sends the bind request with the platform user id and the fixed platform
						// name "gamecenter"; the other fields are empty.
						Player.instance.socHandle.socBindFaceBookRequest(
							instance.accGetPlatformId(), string.Empty, "gamecenter", string.Empty, string.Empty);
					});
                }
			}
			else if(bindUserId != Player.instance.user.id)
			{
				UIManager.UIMShowInformWindow(string.Format(Localization.Get("ui_user_revert_account_desc"), instance.accGetPlatformNickName()) 
				                              , Localization.Get("ui_read")
				                              , delegate(){
					TurManger.instance.CloseTur();
					
					UIManager.UIMShowInformWindow(Localization.Get("ui_account_revert_success")
					                              , Localization.Get("ui_makesure")
					                              , delegate(){
						// A login record is created if none exists, so the restart finds saved
						// data that holds this platform's name and user id.
						if(LoginCaster.localLoginInfo == null){
							LoginCaster.localLoginInfo = new com.yd.server.app.crazytank.protocol.LoginData();
						}
						LoginCaster.localLoginInfo.pltName = instance.accGetPlatformName();
						LoginCaster.localLoginInfo.accountId = instance.accGetPlatformId();
						LoginCaster.lgcSaveLoginData(LoginCaster.localLoginInfo);
						GameManager.gmmRestartGame();
					});
				});
			}
		}
	}

    /// <summary>
    /// Marks the account bound even when no local login info exists; in that case there is nothing
    /// to persist, and only the flag changes.
    /// </summary>
    private void msgPlatformBindResponse(string platform)
    {
        Debug.Log("msgPlatformBindResponse");
        isAccBind = true;
        if (LoginCaster.localLoginInfo != null)
        {
            LoginCaster.localLoginInfo.pltName = platform;
            LoginCaster.lgcSaveLoginData(LoginCaster.localLoginInfo);
        }
    }
}
