/*
 * Bridges the game to an Android channel SDK through Unity's AndroidJavaClass. Each request
 * fetches the current activity from the UnityPlayer class and calls a named Java method on it, and
 * the SDK answers by messaging this object's public methods by name. Answers to asynchronous
 * requests go through callbacks kept in fields, so only the latest friends, share or register
 * request is answered. A login result replaces curLoginData, then completes login on the login
 * screen or restarts the game anywhere else. Purchases are priced from the IAP table and sent as
 * order requests to the recharge handle.
 */
using System;
using UnityEngine;
using LorbeTro;
using YDSocialFriend;

/// <summary>
/// Android 渠道SDK的桥接对象
/// </summary>
public class YDSDKAndroidGameObject : BaseSDKGameObject {

    private const string unityPlayerName = "com.unity3d.player.UnityPlayer";
    private const string LOGIN_STATE_SUCCESS = "-1";
    private const string LOGIN_STATE_CANCEL = "0";
    private const string LOGIN_STATE_OTHER = "1";
    private const string ServerId = "1";

    private SFCallback<bool, SocialFriendUserData, SocialFriendUserData[]> friendRequestCallback;
    private SFCallback<bool> sharecallback;
    private SDKCallback<string> registerCallback;
    private bool isShowMenu;
    /// <summary>
    /// Created once with the object; currentActivity is still read fresh on every call rather than
    /// cached.
    /// </summary>
    private AndroidJavaClass gmActiveJavaClass = new AndroidJavaClass(unityPlayerName);
    private string inventoryJsStr = string.Empty;

    public override string PlatformName()
    {
        return curPtName;
    }

    public override void InitSDK(string channelKey)
    {
        curChannelKey = channelKey;
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        string uiLang = HelperUtils.hlpGetUILanguage();
        // Passes the receiver object's name so the SDK knows where to send its replies, along with
        // the current UI language.
        activity.Call("YDSDKInit", SDKGameObjectName, uiLang);
    }

    public override bool isSDKLoginInGame()
    {
        return false;
    }

    public override void onGameLogin(bool isNewUser)
    {
        Debug.Log("**** isNewUser: " + isNewUser);
        // The IAP data call's result is discarded here; the login data is then saved as JSON under
        // "SDKACCOUNT" only when a userId is present, overwriting any earlier save.
        DataAccessor.instance.iapGetData();
        // 非facebook登录时缓存账号信息
        if (curLoginData.loginPtName != "facebook" && !string.IsNullOrEmpty(curLoginData.userId))
        {
            string accountJson = JsonUtility.ToJson(curLoginData);
            PlayerPrefs.SetString("SDKACCOUNT", accountJson);
        }
    }

    public override void sdkQuickGame(SDKCallback<string, string> callback)
    {
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // The callback is not stored and "loginRequest" is called without the ext argument that
        // LoginRequest passes.
        activity.Call("loginRequest");
    }

    public override void sdkRegister(string name, string pw, string email, SDKCallback<string> callback)
    {
        // Each call replaces the stored callback, so only the latest registration gets the answer
        // in sdkRegisterRespond.
        registerCallback = callback;
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ydRegister", name, pw, email);
    }

    // The SDK's answer to ydRegister: no tips when the account was made, else the SDK's message.
    public void sdkRegisterRespond(string respondJs)
    {
        HJRegisterJson respond = JsonUtility.FromJson<HJRegisterJson>(respondJs);
        if (registerCallback != null)
            registerCallback(respond.status_code == "0" ? string.Empty : respond.status_message);
    }

    public override void onRequestOrderId(string requestJson)
    {
        Debug.Log("onRequestOrderId--->" + requestJson);
        if (Player.instance.eccHandle != null)
        {
            SDKRequestOrder order = JsonUtility.FromJson<SDKRequestOrder>(requestJson);
            // Skipped when there is no recharge handle; the price goes on as the string carried in
            // the JSON.
            Player.instance.eccHandle.eccRechargeMakeRequest(order.productId, order.currency, order.price);
        }
    }

    public override void onShowPayByOrderId(string orderId, string productId, string crc)
    {
        // Nothing is shown without a logged-in player; otherwise the product is looked up by
        // postfix and its price, sku, order id, currency and reward are packed into JSON.
        if (Player.instance == null || Player.instance.user == null)
            return;

        IapInfo iapInfo = DataAccessor.instance.iapGetData().IapGetInfoByPostfix(productId);
        SimpleJson.JsonObject payInfo = new SimpleJson.JsonObject();
        payInfo["price"] = iapInfo.currencyValue;
        payInfo["productId"] = iapInfo.sku;
        payInfo["orderId"] = orderId;
        payInfo["currency"] = iapInfo.currencyCode;
        // Reward is IapDDCount + IapOff from the IAP entry, the same combination
        // purchaseProductRequest puts in the order.
        payInfo["reward"] = iapInfo.IapDDCount + iapInfo.IapOff;
        string payJson = SimpleJson.SimpleJson.SerializeObject(payInfo);

        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("onShowPayByOrderId", payJson);
    }

    public override void onPayResult(string resultMsgKey)
    {
        // The SDK receives the localized text for the key, not the key itself.
        string resultMsg = Localization.Get(resultMsgKey, false);
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("sendMsgHandle", resultMsg, "101");
    }

    public void sdkReuqestSelfPay(string productId)
    {
    }

    public override void TestRequest()
    {
        Debug.Log("TestRequest");
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("sdkTest");
    }

    public override void LoginRequest(string ext)
    {
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("loginRequest", ext);
    }

    public void sdkLog(string msg)
    {
        Debug.Log("[SDKLog] " + msg);
    }

    public override void purchaseProductRequest(string requestPId)
    {
        Debug.Log("===> purchaseProductRequest: " + requestPId);
        // The order is built from the IAP table and handed to onRequestOrderId as JSON, so a
        // purchase starts as a server recharge request rather than a direct native call.
        SDKRequestOrder order = new SDKRequestOrder();
        IapInfo iapInfo = DataAccessor.instance.iapGetData().IapGetInfoByPostfix(requestPId);
        order.productId = requestPId;
        order.currency = iapInfo.currencyCode;
        order.price = iapInfo.currencyValue.ToString();
        order.reward = (iapInfo.IapOff + iapInfo.IapDDCount).ToString();
        onRequestOrderId(JsonUtility.ToJson(order));
    }

    public override void onQueryInventorySucceededEvent(string jsonResult)
    {
        Debug.Log("XXXXXX => " + jsonResult);
        // Only the latest inventory JSON is kept; each event replaces the stored string.
        inventoryJsStr = jsonResult;
    }

    public override void onLoginResult(string loginInfos)
    {
        // A null or empty result keeps the previous login data instead of clearing it.
        if (!string.IsNullOrEmpty(loginInfos))
            curLoginData = JsonUtility.FromJson<SDKLoginData>(loginInfos);

        if (GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey() == "gf_login")
        {
            // loginCallback must have been assigned before the SDK replies while the login frame
            // is active.
            loginCallback(true);
        }
        else
        {
            // 不在登录界面时切换了账号，重启游戏
            sdkFBLogout();
            GameManager.gmmRestartGame();
        }
    }

    public override void onSwitchUser()
    {
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ydSwitchUser");
    }

    public override void onUserLoginToServer(string serverId, string serverName, string serverType, string userName, string userId)
    {
        // The struct's field names become the JSON keys that ydServerLoginSuccess receives, so
        // renaming them changes what the SDK reads.
        SDKLoginInfo loginInfo = new SDKLoginInfo();
        loginInfo.ServerId = serverId;
        loginInfo.ServerName = serverName;
        loginInfo.ServerType = serverType;
        loginInfo.UserName = userName;
        loginInfo.UserId = userId;

        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ydServerLoginSuccess", JsonUtility.ToJson(loginInfo));
    }

    public override void sdkFBGetFriendsRequest(SFCallback<bool, SocialFriendUserData, SocialFriendUserData[]> user_friendsCB)
    {
        Debug.Log("sdkFBGetFriendsRequest => ");
        // Stored before the native call because the answer arrives later in ydFBGetFriendRespond.
        friendRequestCallback = user_friendsCB;
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("getFriends");
    }

    public void ydFBGetFriendRespond(string respondJs)
    {
        Debug.Log("ydFBGetFriendRespond: " + respondJs);
        SDK_GetFBFriendRespond respond = JsonUtility.FromJson<SDK_GetFBFriendRespond>(respondJs);
        // The stored callback is never cleared, so a later unsolicited response would reuse the
        // last request's callback.
        if (friendRequestCallback == null)
            return;

        Debug.Log("ydFBGetFriendRespond: " + respond.result);
        if (respond.result)
        {
            Debug.Log("ydFBGetFriendRespond: userJs = " + respond.user);
            Debug.Log("ydFBGetFriendRespond: friendsJs = " + respond.friends);
            friendRequestCallback(respond.result, respond.user, respond.friends);
        }
        else
        {
            // Failure passes a default user and a null array, which callers must not iterate.
            friendRequestCallback(false, default(SocialFriendUserData), null);
        }
    }

    public override void sdkGetFBInvitableFriends(string message)
    {
        Debug.Log("sdkGetFBInvitableFriends => ");
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("getInvitableFriends", message);
    }

    public override void sdkFBShareReuqest(string link, string picture, string name, string desc, SFCallback<bool> callback)
    {
        Debug.Log("sdkFBShareReuqest => ");
        // Kept for sdkShareRespond; a new share replaces any pending callback.
        sharecallback = callback;
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ydFBShare", link, picture, name, desc);
    }

    public void sdkShareRespond(string result)
    {
        // Any non-empty reply counts as success; null or empty reports false.
        if (sharecallback != null)
            sharecallback(!string.IsNullOrEmpty(result));
    }

    public override void sdkShowMenu(bool show)
    {
        // isShowMenu starts false, so a first sdkShowMenu(false) sends nothing, and repeated calls
        // with the same value skip the native call.
        if (isShowMenu == show)
            return;

        isShowMenu = show;
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        if (show)
            activity.Call("sendMsgHandle", "enable", "102");
        else
            activity.Call("sendMsgHandle", "disable", "102");
    }

    public override void sdkFBLogout()
    {
        Debug.Log("sdkFBLogout => ");
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ydFBLogout");
    }

    public override bool sdkFBIsLogin()
    {
        Debug.Log("sdkFBIsLogin => ");
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Synchronous call into Java that blocks until the bool returns; FacebookSocial.isLogin
        // calls it on every read.
        return activity.Call<bool>("ydIsLoginFB");
    }

    public override string sdkFBUID()
    {
        Debug.Log("sdkFBUID => ");
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        return activity.Call<string>("ydFBUID");
    }

    public override void sdkChangeLang(string lang)
    {
        Debug.Log("sdkChangeLang => ");
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ydSwitchSDKLang", lang);
    }

    public override void sdkTrackEvent(string eventName)
    {
        Debug.Log("sdkTrackEvent => " + eventName);
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("ydTrackEvent", eventName);
    }

    public override void sdkRequestExternalStorage()
    {
        Debug.Log("sdkRequestExternalStorage => ");
        AndroidJavaObject activity = gmActiveJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("requestExternalStorage");
    }

    /// <summary>
    /// Field names must match the SDK's JSON keys for JsonUtility; keys missing from the reply
    /// leave their fields null.
    /// </summary>
    [Serializable]
    private struct HJRegisterJson
    {
        public string status_code;
        public string status_message;
        public string token;
        public string token_expired;
        public string user_id;
    }

    [Serializable]
    public struct SDKLoginInfo
    {
        public string ServerId;
        public string ServerName;
        public string ServerType;
        public string UserName;
        public string UserId;
    }

    /// <summary>
    /// Parsed from the friends reply; the keys friends, user and result must match these field
    /// names.
    /// </summary>
    [Serializable]
    private struct SDK_GetFBFriendRespond
    {
        public SocialFriendUserData[] friends;
        public SocialFriendUserData user;
        public bool result;
    }
}
