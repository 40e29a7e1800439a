/*
 * Forwards game analytics to Flurry through MonoSingleton<Flurry>. Awake starts the session, and
 * OnApplicationPause pauses it when the app goes to the background and checks it again on resume.
 * The static helpers turn their arguments into string dictionaries and funnel them into
 * OnEvent(string, Dictionary). That method adds user, level, frame-rate and ping fields before
 * logging.
 */
using UnityEngine;
using Analytics;
using System.Collections.Generic;
using System.Linq;

public class StatisticsManager : MonoBehaviour {			

	/// <summary>
	/// Events are sent as the member's ToString() text, so renaming a member changes the event name
	/// that is recorded.
	/// </summary>
	public enum StatisticsEvents
	{
	    EVENT_STARTUP,
	    EVENT_LOAD_STATE_TRACE,
	    EVENT_DOWNLOAD_SERVERLIST,
	    EVENT_DOWNLOAD_UPDATE,
	    EVENT_LOADER_DOWNLOAD_FAILED,
	    EVENT_GET_SERVER_LIST_FAILED,
	    EVENT_SELECT_SERVER,
	    EVENT_CONNECT_TO_SERVER,
	    EVENT_CONNECT_TO_SERVER_FAILED,
	    EVENT_CREATE_ACCOUNT,
	    EVENT_LOGIN_SERVER,
	    EVENT_LOGIN_SERVER_FAILED,
	    EVENT_ENTER_GAME,
	    EVENT_PLAYER_LVUP,
	    EVENT_TUTORIAL_FINISHED,
	    EVENT_BUY_ITEM,
	    EVENT_USE_ITEM,
	    EVENT_EQUIP_PART_LVUP,
	    EVENT_EQUIP_PART_LVUP_QUICK,
	    EVENT_DRIVER_BUY,
	    EVENT_DRIVER_LVUP,
	    EVENT_DRIVER_LVUP_QUICK,
	    EVENT_MAIL_EXTR,
	    EVENT_POWER_REWARD,
	    EVENT_POWER_COST,
	    EVENT_POWER_BUY,
	    EVENT_MONEY_COIN_REWARD,
	    EVENT_MONEY_COIN_COST,
	    EVENT_MONEY_DD_REWARD,
	    EVENT_MONEY_DD_COST,
        EVENT_FB_SHARE,
		EVENT_LOADER_FLAG_FAILED,
		EVENT_GAME_NET_DISCONNECT,
		EVENT_BATTLE_ROOMIN_DISTRIBUTE,
	    EVENT_BATTLE_ROOMIN_REQUEST,
	    EVENT_BATTLE_ROOMINFO_REQUEST,
	    EVENT_BATTLE_ENTER_SUCCESS,
	    EVENT_BATTLE_ROOMINFO_SUCCESS,
	    EVENT_BATTLE_OUT,
	    EVENT_REVERT_BATTLE,
	    EVENT_BATTLE_RESULT,
		EVENT_BATTLE_MATCH_RESULT,
		EVENT_BATTLE_MATCH_TIME,
		EVENT_PLAYER_KILLED,

		IAP_PURCHASE_REQUEST,
		IAP_PURCHASE_SUCCESSFUL,
		IAP_PURCHASE_CANCELLED,
		IAP_PURCHASE_FAILED,

		LEGION_FAILED_ADD,
	};

	public enum AccountOperate
	{
		USER_LEVELUP,
	};

	[SerializeField]
	private string _iosApiKey = string.Empty;
	[SerializeField]
	private string _androidApiKey = string.Empty;

	public static string GetChannelID()
	{
		return string.Empty;
	}

	void Awake()
	{
		// Both platform keys get the same channel id before the session starts; the log level is
		// set before StartSession.
		_iosApiKey = ChannelHelper.instance.FlurryId;
		_androidApiKey = ChannelHelper.instance.FlurryId;
			
		IAnalytics analytics2 = MonoSingleton<Flurry>.Instance;
		FlurryIOS.SetDebugLogEnabled(true);
		analytics2.SetLogLevel(LogLevel.All);
		analytics2.StartSession(_iosApiKey, _androidApiKey);
	}

	void Start()
	{

	}

	void Update()
	{

	}

	public static void OnStart()
	{
		// Every static entry point returns without logging when no Flurry instance exists.
		if(MonoSingleton<Flurry>.Instance == null)
			return;
		Debug.Log("!------- Data Start......");
		// On resume only ActiveSessionExists is called, not StartSession.
		MonoSingleton<Flurry>.Instance.ActiveSessionExists();
	}

	public static void OnEnd()
	{
		if(MonoSingleton<Flurry>.Instance == null)
			return;
		Debug.Log("!------- Data End......");
		MonoSingleton<Flurry>.Instance.PauseBackgroundSession();
	}
	public static void setAccount(string accId)
	{
		if(MonoSingleton<Flurry>.Instance == null)
			return;
		MonoSingleton<Flurry>.Instance.LogUserID(accId);
	}

	public static void OnEvent(string eventName)
	{
		if(MonoSingleton<Flurry>.Instance == null)
			return;
		// With a logged-in user the call goes through the two-argument overload, which adds lv,
		// fps_range and ping_range. Without one, only platform and channel are sent, with none of
		// that extra data.
		if(Player.instance.user != null)
		{
			Dictionary<string, string> eventData = new Dictionary<string, string>(){{"userId", Player.instance.user.id.ToString()}};
			OnEvent(eventName, eventData);
		}
		else
		{
			Debug.Log("!------- Data Event2 ...... " + eventName);
			Dictionary<string, string> eventData = new Dictionary<string, string>();
			eventData.Add("platform", ChannelHelper.instance.ptName);
			eventData.Add("channel", ChannelHelper.instance.chKey);
			MonoSingleton<Flurry>.Instance.LogEvent(eventName, eventData);
		}
	}
	public static void OnEvent(string eventName, Dictionary<string, string> eventData)
	{
		Logger.Log("!------- Data Event ...... " + eventName, "white");
		if(eventData != null)
		{
			// userId and lv are added only when absent. fps_range and ping_range use Add
			// unconditionally, so callers must not pre-fill those keys or reuse a dictionary
			// across calls, since Add throws on an existing key. The caller's dictionary is
			// changed in place.
			if(!eventData.ContainsKey("userId") && Player.instance.user != null)
			{
				eventData.Add("userId", Player.instance.user.id.ToString());
			}
			if(!eventData.ContainsKey("lv") && Player.instance.user != null)
			{
				eventData.Add("lv", Player.instance.user.lv.ToString());
			}
			if(FPS.instance != null)
			{
				eventData.Add("fps_range", FPS.instance.getFPSRange());
			}
			// GameNet.instance is read whenever eventData is non-null, even if Flurry is missing,
			// because this runs before the null check below.
			eventData.Add("ping_range", GameNet.instance.getPingRange());
		}

		// A null eventData skips all the extra fields and is passed straight through.
		if(MonoSingleton<Flurry>.Instance == null)
			return;
		MonoSingleton<Flurry>.Instance.LogEvent(eventName, eventData);
	}


	public static void OnAccountUpdate(AccountOperate ao, object accParams)
	{
		Debug.Log("!------- AccountUpdate ...... " + ao);
		if(MonoSingleton<Flurry>.Instance == null)
			return;

		switch(ao)
		{
		case AccountOperate.USER_LEVELUP:
		{
			// level is accParams.ToString(), so an int 12 becomes "12". The overload also adds lv
			// from the current user, so both keys can appear.
			OnEvent(StatisticsEvents.EVENT_PLAYER_LVUP.ToString(), new Dictionary<string, string>(){{"level", accParams.ToString()}});
			break;
		}
		}
	}

    public static void OnPurchase(string shopno, int itemNumber, double priceInVirtualCurrency, bool isDD)
    {
		// isDD selects "crystal", otherwise "dollar". double.ToString follows the current culture,
		// so 1.5 may be sent as "1,5".
		OnEvent(StatisticsEvents.EVENT_BUY_ITEM.ToString(), new Dictionary<string, string>(){{"shopno", shopno}, {"itemNumber", itemNumber.ToString()}, {"coin", priceInVirtualCurrency.ToString()}, {"priceType", isDD ? "crystal" : "dollar"}});
    }

    public static void OnUse(string itemno, int itemNumber)
    {
        OnEvent(StatisticsEvents.EVENT_USE_ITEM.ToString(), new Dictionary<string, string>(){{"itemno", itemno}, {"itemNumber", itemNumber.ToString()}});
    }

	public static void OnChargeRequest(string iapId)
    {
		OnEvent(StatisticsEvents.IAP_PURCHASE_REQUEST.ToString(), new Dictionary<string, string>() {{"iapId", iapId}});
    }

    public static void OnChargeSucess(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string virtualCurrencyType)
    {
		Debug.Log(string.Format("OnChargeSucess --> iapId = {0}, currencyAmount = {1}, currencyType = {2}", iapId, currencyAmount, currencyType));
		OnEvent(StatisticsEvents.IAP_PURCHASE_SUCCESSFUL.ToString(), new Dictionary<string, string>() {{"orderId", orderId}, {"iapId", iapId}, {"currencyAmount", currencyAmount.ToString()}, {"currencyType", currencyType}, {"virtualCurrencyAmount", virtualCurrencyAmount.ToString()}});
    }

	public static void OnReward(double virtualCurrencyAmount, string virtualCurrentcyType, string reason)
    {
    }

	void OnApplicationPause(bool pauseStatus)
	{
        Logger.Log("==StatisticsManager:" + pauseStatus, "white");

		// true means the app is going to the background and ends the session; false means it is
		// resuming.
		if(pauseStatus)
			OnEnd();
		else
			OnStart();
	}
}
