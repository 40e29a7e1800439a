/*
 * Declares the interface a channel SDK wrapper implements, along with the callback delegates and
 * serializable data structs it uses. Game code sends requests for init, login, logout, purchase
 * and IAP updates through the request methods. Results come back as strings, often JSON, through
 * the on-prefixed methods. A separate logic-layer region exposes login state, quick character
 * creation, registration, marketplace code and account name.
 */
using System;


// 所有渠道SDK SDKWrapper必须实现的接口API
namespace LorbeTro
{
    public delegate void SDKCallback<T>(T arg);
    /// <summary>
    /// Two callback shapes with one and two arguments; sdkRegister takes the one-string form and
    /// sdkQuickGame the two-string form.
    /// </summary>
    public delegate void SDKCallback<T, T2>(T arg1, T2 arg2);

    /// <summary>
    /// Marked serializable so that Unity and .NET serializers can read and write these structs.
    /// </summary>
    [Serializable]
    public struct SDKLoginData
    {
        public string userId;
        public string loginToken;

        public string ptName;
        public string loginPtName;
        public string email;
    }
    [Serializable]
    public struct SDKRequestOrder
    {
        public string productId;
        public string currency;
        /// <summary>
        /// Price is kept as a string, so parsing and formatting are left to the code that reads it.
        /// </summary>
        public string price;
        public string reward;
    }

    public interface IYDSDKWrapper
    {
        string ChannelName();

        string PlatformName();
        /// <summary>
        /// 初始化SDK
        /// </summary>
        /// <param name="channelKey">渠道标识</param>
        void InitSDK(string channelKey);

        void TestRequest();

        // 登入请求
        void LoginRequest(string ext = "");

        // 登入返回
        void onLoginResult(string jsonResult);

        // 登出请求
        void LogoutReuqest();

        // 购买请求
        void purchaseProductRequest(string productId);

        // 请求充值订单
        void requestIAPUpdate();

        // 初始化SDK结果返回
        void onInitResult(string result);

        // 查询返回
        void onQueryInventorySucceededEvent(string jsonResult);
        void onRequestPayByChannel(string productId);

        //=================================================
        #region API for logic layer
        void onGameLogin(bool isNewUser);
        bool isSDKLoginInGame();

        //sdk快速创建游戏角色
        void sdkQuickGame(SDKCallback<string, string> callback);

        //sdk注册用户
        void sdkRegister(string name, string pw, string email, SDKCallback<string> callback);
        //1	百度appstore
        //2	360手机助手
        //3	UC应用商店
        //4	PP助手
        //5	木蚂蚁生活助手
        //6	OPPO商店
        //7	AppStore  （这个channel是给苹果sdk用的)
        //8	豌豆荚
        //9	电信天翼空间
        //10	华为
        //11	魅族
        //12	西瓜手机助手
        //13	小米
        //14	安智市场
        //15	酷派
        //16	搜狗市场
        //17	应用宝
        string getSDKMarketPlace();

        //获得渠道账户名
        string getPtName();
        #endregion
        //=================================================
    }


}
