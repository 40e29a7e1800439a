/*
 * iOS implementation of the SDK bridge that forwards login, payment, sharing, friends, menu,
 * language and event calls to native functions bound with DllImport("__Internal"). Requests that
 * expect an answer store a callback first, and public single-string methods such as
 * ydFBGetFriendRespond and sdkShareRespond take the reply and invoke that callback. Purchases run
 * in two stages: purchaseProductRequest asks the game server for an order through eccHandle, and
 * onShowPayByOrderId then hands the order to native payment as JSON. Login results update
 * curLoginData, which onGameLogin may save to PlayerPrefs.
 */
using UnityEngine;

using LorbeTro;
using YDSocialFriend;
using System;
using System.Runtime.InteropServices;

public class YDSDKiOSGameObject : BaseSDKGameObject
{

	/// <summary>
	/// Bound to symbols in the statically linked native code by the exact EntryPoint names, so
	/// renaming a C# method does not change the symbol it calls.
	/// </summary>
	[DllImport("__Internal",EntryPoint="YDSDK_Init")]
    private static extern void YDSDK_Init(string sdkName , string lang);
    [DllImport("__Internal",EntryPoint="YDSDK_loginRequest")]
    private static extern void YDSDK_loginRequest();
    [DllImport("__Internal",EntryPoint="YDSDK_ydLogout")]
    private static extern void YDSDK_ydLogout();
    [DllImport("__Internal",EntryPoint="YDSDK_ydSwitchUser")]
    private static extern void YDSDK_ydSwitchUser();
    [DllImport("__Internal",EntryPoint="YDSDK_onShowPayByOrderId")]
    private static extern void YDSDK_onShowPayByOrderId(string purchaseJson);
	[DllImport("__Internal",EntryPoint="YDSDK_ydTrackEvent")]
    private static extern void YDSDK_ydTrackEvent(string eventName);
	[DllImport("__Internal",EntryPoint="YDSDK_TrackRevenue")]
    private static extern void YDSDK_TrackRevenue(string amountInCents , string currency);
    [DllImport("__Internal",EntryPoint="YDSDK_ydSwitchSDKLang")]
	private static extern void YDSDK_ydSwitchSDKLang(string langCode);
    [DllImport("__Internal",EntryPoint="YDSDK_ydIsLoginFB")]
    private static extern bool YDSDK_ydIsLoginFB();
    [DllImport("__Internal",EntryPoint="YDSDK_ydFBlogout")]
    private static extern void YDSDK_ydFBlogout();
    [DllImport("__Internal",EntryPoint="YDSDK_ydFBUID")]
    private static extern string YDSDK_ydFBUID();
    [DllImport("__Internal",EntryPoint="YDSDK_ydFBShare")]
    private static extern void YDSDK_ydFBShare(string link , string picture , string name, string desc );
	[DllImport("__Internal",EntryPoint="YDSDK_getFriend")]
    private static extern void YDSDK_getFriend();
    [DllImport("__Internal",EntryPoint="YDSDK_getInvitableFriends")]
    private static extern void YDSDK_getInvitableFriends(String message);
    [DllImport("__Internal",EntryPoint="YDSDK_ydServerLoginSuccess")]
    private static extern void YDSDK_ydServerLoginSuccess(String loginInfo);
    [DllImport("__Internal",EntryPoint="YDSDK_ydShowMenu")]
    private static extern void YDSDK_ydShowMenu(string show);
    private const string LOGIN_STATE_SUCCESS = "-1";
    private const string LOGIN_STATE_CANCEL = "0";
    private const string LOGIN_STATE_OTHER = "1";
    private const string ServerId = "1";
    public override string PlatformName(){
        return curPtName;
    }
    /// <summary>
    /// Passes SDKGameObjectName and the current UI language to native init; the channel key is only
    /// stored.
    /// </summary>
    public override void InitSDK(string channelKey)
    {
        curChannelKey = channelKey;
        string lang = HelperUtils.hlpGetUILanguage();
        YDSDK_Init(SDKGameObjectName, lang );
	}

	//SDK登录请求
    public override void LoginRequest(string ext){
        YDSDK_loginRequest();
    }
	public override void TestRequest(){
		UnityEngine.Debug.Log ("TestRequest");
	}
    //SDK账号登出请求
    public override void LogoutReuqest(){
        YDSDK_ydLogout();
    }

    /// <summary>
    /// Returns false unconditionally on iOS.
    /// </summary>
    public override bool isSDKLoginInGame(){
        return false;
    }
    // 进入游戏时归属统计，为新用户还是老用户
    public override void onGameLogin(bool isNewUser)
    {
        // Saves curLoginData as JSON under SDKACCOUNT only when loginPtName is not "facebook" and
        // userId is set. isNewUser is only logged.
        Debug.Log("**** isNewUser: " + isNewUser);
        if (curLoginData.loginPtName != "facebook")
        {
            if (!string.IsNullOrEmpty(curLoginData.userId))
            {
				string acc = JsonUtility.ToJson(curLoginData);
				PlayerPrefs.SetString("SDKACCOUNT", acc);
            }
        }
    }

    public override void sdkQuickGame(SDKCallback<string, string> callback)
    {
        // Starts the same native login as LoginRequest.
        YDSDK_loginRequest();
    }

    public void sdkLog(string msg)
    {
        Debug.Log("[SDKLog] " + msg);
    }

    public override void onRequestOrderId(string requestJson)
	{
        // Turns the order JSON into an SDKRequestOrder and asks the server for an order by
        // product, currency and price. Nothing happens when eccHandle is null.
        Debug.Log ("onRequestOrderId--->" + requestJson);
		if (Player.instance.eccHandle != null) {
			SDKRequestOrder tmpROrder = JsonUtility.FromJson<SDKRequestOrder>(requestJson);
			Player.instance.eccHandle.eccRechargeMakeRequest(tmpROrder.productId, tmpROrder.currency, tmpROrder.price);
		}
	}
	
	//GCAPI 根据下单的结果请求支付
    public override void onShowPayByOrderId(string orderId, string productId, string crc)
	{
		// Second purchase stage: returns early without a player or user, otherwise looks up the
		// product by postfix and sends its price, its sku as productId, the order id and the user
		// id to native payment.
		if (Player.instance == null || Player.instance.user == null) {
			return;
		}

        IapInfo iap = DataAccessor.instance.iapGetData().IapGetInfoByPostfix(productId);
		SimpleJson.JsonObject obj = new SimpleJson.JsonObject();
		obj["price"] = iap.currencyValue;
		obj["productId"] = iap.sku;
		obj["orderId"] = orderId;
		obj["uid"] = Player.instance.user.id;
		string purchaseJson = SimpleJson.SimpleJson.SerializeObject(obj);

        YDSDK_onShowPayByOrderId(purchaseJson);
	}

    //app store请求购买某种商品
    public override void purchaseProductRequest(string requestPId)
	{
		// First purchase stage: fills an order with the requested id and the configured currency
		// code and value, then passes it through onRequestOrderId as JSON.
		SDKRequestOrder tmpInventoryPurchase =new SDKRequestOrder();
        IapInfo iap = DataAccessor.instance.iapGetData().IapGetInfoByPostfix(requestPId);
		tmpInventoryPurchase.productId = requestPId;
		tmpInventoryPurchase.currency = iap.currencyCode;
		tmpInventoryPurchase.price = iap.currencyValue.ToString ();
		onRequestOrderId (JsonUtility.ToJson (tmpInventoryPurchase));
	}

    public override void onQueryInventorySucceededEvent(string jsonResult)
    {
        inventoryJsStr = jsonResult;
    }

    /// <summary>
    /// JsonUtility writes these field names as JSON keys, so they form the payload sent by
    /// onUserLoginToServer.
    /// </summary>
    [Serializable]
    public struct SDKLoginInfo_IOS
    {
        public string ServerId;
        public string ServerName;
        public string ServerType;
        public string UserName;
        public string UserId;
    }

    public override void onLoginResult(string loginInfos)
    {
        // Stores the parsed login data when any is given. On the gf_login frame it completes the
        // login callback; on any other frame it logs out of FB and restarts the game. An empty
        // string still reaches this branch, with curLoginData unchanged.
        if (!string.IsNullOrEmpty(loginInfos))
        {
            curLoginData = JsonUtility.FromJson<SDKLoginData>(loginInfos);
        }
        if (GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey() == "gf_login")
        {
            loginCallback.Invoke(true);
        }
        else
        {
            sdkFBLogout();
            GameManager.gmmRestartGame();
        }
    }

    public override void onSwitchUser()
    {
        YDSDK_ydSwitchUser();
    }

    public override void onUserLoginToServer(string serverId, string serverName, string serverType, string userName, string userId)
    {
        // Sends the server, user name and user id to native code as one SDKLoginInfo_IOS JSON
        // object.
        YDSDK_ydServerLoginSuccess(JsonUtility.ToJson(new SDKLoginInfo_IOS()
        {
            ServerId = serverId,
            ServerName = serverName,
            ServerType = serverType,
            UserName = userName,
            UserId = userId
        }));
    }
    /// <summary>
    /// Holds the latest friends callback. A newer request replaces it, and it is not cleared after
    /// a reply.
    /// </summary>
    SFCallback<bool, SocialFriendUserData, SocialFriendUserData[]> friendRequestCallback;
    public override void sdkFBGetFriendsRequest(SFCallback<bool, SocialFriendUserData, SocialFriendUserData[]> user_friendsCB)
    {
        Debug.Log("sdkFBGetFriendsRequest => ");
        friendRequestCallback = user_friendsCB;
        YDSDK_getFriend();
    }
    
    /// <summary>
    /// Shape of the native friends reply. JsonUtility needs [Serializable] and field names that
    /// match the JSON keys.
    /// </summary>
    [Serializable]
    struct SDK_GetFBFriendRespond
    {
        public SocialFriendUserData[] friends;
        public SocialFriendUserData user;
        public bool result;
    }

    public void ydFBGetFriendRespond(string respondJs)
    {
        Debug.Log("ydFBGetFriendRespond: " + respondJs);
        // Parses the reply, then, if a callback is waiting, passes the user and friends on
        // success, or false with an empty user and null friends otherwise.
        SDK_GetFBFriendRespond respondData = JsonUtility.FromJson<SDK_GetFBFriendRespond>(respondJs);
        if (friendRequestCallback != null)
        {
            Debug.Log("ydFBGetFriendRespond: " + respondData.result);
            if (respondData.result)
            {
                Debug.Log("ydFBGetFriendRespond: userJs = " + respondData.user);
                Debug.Log("ydFBGetFriendRespond: friendsJs = " + respondData.friends);
                friendRequestCallback(respondData.result, respondData.user, respondData.friends);
            }
            else
            {
                friendRequestCallback(false, new SocialFriendUserData(), null);
            }
        }
    }

    public override void sdkGetFBInvitableFriends(string message)
    {
        Debug.Log("sdkGetFBInvitableFriends => ");
        YDSDK_getInvitableFriends(message);
    }

    SFCallback<bool> sharecallback;
    public override void sdkFBShareReuqest(string link, string picture, string name, string desc, SFCallback<bool> callback)
    {
        Debug.Log("sdkFBShareReuqest => ");
        sharecallback = callback;
        YDSDK_ydFBShare(link, picture, name, desc);
    }

    public void sdkShareRespond(string result)
    {
        // Any non-empty reply counts as a successful share; null or empty counts as failure.
        if (sharecallback != null)
        {
            sharecallback(!string.IsNullOrEmpty(result));
        }
    }

    /// <summary>
    /// Last menu state sent. It starts false, so a first request to hide sends nothing.
    /// </summary>
    bool isShowMenu = false;
    public override void sdkShowMenu(bool show)
    {
        // Repeating the current state is ignored, so native code gets a call only on a change.
        if (isShowMenu == show)
        {
            return;
        }
        isShowMenu = show;
        if (show)
        {
            YDSDK_ydShowMenu("enable");
        }
        else {
            YDSDK_ydShowMenu("disable");
        }
    }

    public override void sdkFBLogout()
    {
        Debug.Log("sdkFBLogout => ");
        YDSDK_ydFBlogout();
    }

    public override bool sdkFBIsLogin()
    {
        Debug.Log("sdkFBIsLogin => ");
        return YDSDK_ydIsLoginFB();
    }

    public override string sdkFBUID()
    {
        Debug.Log("sdkFBUID => ");
        return YDSDK_ydFBUID();
    }

    public override void sdkChangeLang(string lang)
    {
        Debug.Log("sdkChangeLang => ");
        YDSDK_ydSwitchSDKLang(lang);
    }

    public override void sdkTrackEvent(string eventName)
    {
        Debug.Log("sdkTrackEvent => " + eventName);
		YDSDK_ydTrackEvent(eventName);
    }

    string tmpInventoryStr = "[{\"sku\":\"com.yd.crazytank.gold_t60\",\"pricevalue\":\"3500\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.gold_t10\",\"pricevalue\":\"350\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.dollar_t5\",\"pricevalue\":\"180\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.vip_30\",\"pricevalue\":\"350\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.dollar_t20\",\"pricevalue\":\"680\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.gold_t50\",\"pricevalue\":\"1700\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.gold_t20\",\"pricevalue\":\"680\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.dollar_t60\",\"pricevalue\":\"3500\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.dollar_t50\",\"pricevalue\":\"1700\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.gold_t1\",\"pricevalue\":\"40\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.dollar_t1\",\"pricevalue\":\"40\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.gold_t5\",\"pricevalue\":\"180\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.vip_7\",\"pricevalue\":\"200\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.dollar_t10\",\"pricevalue\":\"350\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.vip_3\",\"pricevalue\":\"150\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.newbie_bag\",\"pricevalue\":\"40\",\"price\":\"TWD\"},{\"sku\":\"com.yd.crazytank.vip_1\",\"pricevalue\":\"40\",\"price\":\"TWD\"}]";

    /// <summary>
    /// Last raw result passed to onQueryInventorySucceededEvent.
    /// </summary>
    string inventoryJsStr = string.Empty;
}
