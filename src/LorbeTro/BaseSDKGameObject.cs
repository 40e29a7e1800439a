/*
 * Base MonoBehaviour for channel SDK bridges. It renames its GameObject to SDKGameObjectName and
 * survives scene loads, so native code can address it by name and deliver results as string
 * messages. Subclasses supply init, login, purchase and inventory handling; most other hooks are
 * virtual no-ops or return false or empty strings, so a bridge overrides only what its channel
 * supports. Shared state is the channel key, the platform name set by onInitResult, the current
 * login data and the login and ready callbacks. It also answers invite results and serves
 * localized SDK strings from a JSON resource cached in a static table.
 */
using System.Collections;
using UnityEngine;

namespace LorbeTro {
	/// <summary>
	/// SDK 统一接口， 玩家数据接口等
	/// </summary>
	public abstract class BaseSDKGameObject : MonoBehaviour, IYDSDKWrapper {

		// 注入在SDK里GameObject的名称， SDK会找到这个GameObject, 并SendMessage对应的方法 名称
        public const string SDKGameObjectName = "YDSDKGameObject";

        protected string curChannelKey = string.Empty;
		protected string curPtName = string.Empty;
		

		/// <summary>
		/// Static, so the decoded language table is loaded once and shared by every bridge instance
		/// for the life of the process.
		/// </summary>
		private static Hashtable loadingLang = null;

		public Callback<bool> loginCallback;
		public Callback<bool> sdkReadyCallback;

		/// <summary>
		/// 当前活动游戏账号
		/// </summary>
		public SDKLoginData curLoginData { get; protected set; }

        public void sdkClean()
        {
            // Replaces the login data with a fresh empty instance instead of null, so later field
            // reads such as loginPtName do not fail on a missing object.
            curLoginData = new SDKLoginData();
        }

		#region IYDSDKWrapper
		private void Awake()
        {
            // Without DontDestroyOnLoad a scene change would destroy the receiver, and native
            // messages sent by name would find no target.
            DontDestroyOnLoad(this);
            gameObject.name = BaseSDKGameObject.SDKGameObjectName;
        }

        private void OnDestroy()
        {
            // Lets subclasses release native resources through onFini when the object is
            // destroyed.
            onFini();
        }

        public string ChannelName()
        {
            return curChannelKey;
        }

        public void onRequestPayByChannel(string productId)
        {
        }

        public virtual bool isSDKLoginInGame()
        {
            return false;
        }

        public virtual void sdkQuickGame(LorbeTro.SDKCallback<string, string> callback)
        {
            
        }

		public virtual void sdkRegister(string name, string pw, string email, LorbeTro.SDKCallback<string> callback)
		{

		}

		public abstract string PlatformName();
		public abstract void InitSDK(string channelKey);
		public abstract void TestRequest();
		
		public abstract void LoginRequest(string ext = "");
		public virtual void LogoutReuqest()
		{
			
		}

		// 当 onLoginResult( )方法返回的json里不含用户的特殊切登陆成功时，需要调用这个方法来请求成功
		public abstract void onGameLogin(bool isNewUser);

		public abstract void onLoginResult(string jsonResult);
		public virtual void onFini() {

		}
		/// <summary>
		/// 返回此SDK的应用市场：比如 googleplay, huawei, 360, waqu
		/// </summary>
		/// <returns>The sD kmarket place.</returns>
		public virtual string getSDKMarketPlace()
		{
			return string.Empty;
		}
		



        public abstract void purchaseProductRequest(string productId);
        public virtual void purchaseProductResult(string productId,  string transactionId, string platform)
		{

		}

        public virtual void requestIAPUpdate() 
        {

        }

        public abstract void onQueryInventorySucceededEvent(string jsonResult);




		/// <summary>
		/// init结果
		/// </summary>
		public virtual void onInitResult(string ptName) {
			// Both branches report true to sdkReadyCallback; an empty or null ptName only leaves
			// curPtName at its previous value, which starts empty.
			if (!string.IsNullOrEmpty(ptName))
			{
                curPtName = ptName;
                Debug.Log("onInitResult: channel name = " + curPtName);
				if (sdkReadyCallback != null)
				{
					
					sdkReadyCallback(true);
				}
			}
			else if (sdkReadyCallback != null)
                sdkReadyCallback(true);
		}

        public virtual void onRequestOrderId(string requestJson)
        {

        }

        /// <summary>
        /// 显示支付窗
        /// </summary>
        public virtual void onShowPayByOrderId(string orderId, string productId, string crc)
        {
        }

        public virtual void onPayResult(string resultMsgKey) {
        }

        /// <summary>
        /// 用于统计：登陆到服务器完成后调用
        /// </summary>
        public virtual void onUserLoginToServer(string serverId, string serverName, string serverType, string userName, string userId) {

        }

        /// <summary>
        /// productId -> GameCurrencyId
        /// </summary>
        public virtual string getPIdToGameIAPId(string pId) {
            return string.Empty;
        }

        public virtual void onSwitchUser()
        {
        }

		// sdk登陆验证成功
		public virtual void onLoginValid(string loginData)
		{

		}

        #endregion

		#region FBFriends

		public virtual void sdkFBLoginReuqest()
		{

		}

		public virtual void sdkFBLogout()
		{

		}

		public virtual bool sdkFBIsLogin()
		{
			return false;
		}

		public virtual string sdkFBUID()
		{
			return string.Empty;
		}

		public virtual void sdkFBShareReuqest(string link, string picture, string name, string desc, YDSocialFriend.SFCallback<bool> callback) {

        }

		public virtual void sdkFBGetFriendsRequest(YDSocialFriend.SFCallback<bool, YDSocialFriend.SocialFriendUserData, YDSocialFriend.SocialFriendUserData[]> user_friendsCB)
        {

        }

        public virtual void sdkGetFBInvitableFriends(string message)
        {

        }

		#endregion

		#region 语言切换

		public virtual void sdkChangeLang(string lang)
		{
			
		}

		#endregion

		#region sdkTrack

		public virtual void sdkTrackEvent(string eventName)
		{
			
		}

		public virtual void sdkTrackRevenue(string eventName)
		{
			
		}

		#endregion


		#region 菜单显示
        public virtual void sdkShowMenu(bool show)
        {

        }
		#endregion


		#region ExternalStorage
		/// <summary>
		/// 如果是android， 通过SDK申请对应的权限
		/// </summary>
		public virtual void sdkRequestExternalStorage()
		{

		}
		/// <summary>
		/// 返回SDK的处理成功消息
		/// </summary>
		/// <param name="param">Parameter.</param>
		public void ExternalStorageSuccess(string param)
		{
			if (InitGame.curInitGame != null)
			{
				InitGame.curInitGame.ExternalStorageSuccess();
			}
		}

		#endregion

        public virtual string getPtName()
        {
            // Joins the helper's platform name and channel key with an underscore, e.g. ptName
            // "gp" and chKey "01" give "gp_01".
            return string.Format("{0}_{1}", ChannelHelper.instance.ptName, ChannelHelper.instance.chKey);
        }

		public void sdkInviteRespond(string result)
        {
			// A null or empty result is ignored; any other value shows the already-invited message
			// and, when the social handle exists, sends the invite request to the server.
			if (!string.IsNullOrEmpty(result))
			{
				Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friendinvite_button_hasinvite", false), false);

				if (Player.instance.socHandle != null)
					Player.instance.socHandle.sevPlatFormInviteRequest();
			}
        }

		public static string GetSDKText(string key)
        {
            string uiLang = HelperUtils.hlpGetUILanguage();
			// Lazy load on first use; the resource must decode into a table keyed by language
			// code, each entry a table of text keys.
			if (loadingLang == null)
			{
				TextAsset text = Resources.Load("Lang/lang_sdk") as TextAsset;
				Hashtable nodes = MiniJSON.jsonDecode(text.text) as Hashtable; ;
				loadingLang = nodes; 
			}
			// A UI language missing from the table falls back to "en", e.g. "de" with no "de"
			// entry reads the "en" table.
			if (!loadingLang.ContainsKey(uiLang))
                uiLang = "en";
            // The key itself is returned when no translation exists, so a missing entry shows its
            // key rather than an empty string.
            string defaultValue = key;
			Hashtable node = loadingLang[uiLang] as Hashtable;
            if (node.ContainsKey(key))
            {
                defaultValue = node[key].ToString();
            }

            return defaultValue;
        }
    }

}
