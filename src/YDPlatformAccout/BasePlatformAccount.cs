/*
 * Keeps a login backend's platform account id, exposing only its MD5 sum through curPlatformguid
 * while the raw id stays private for comparison. Subclasses start login with abpLogin and report
 * through loginReceiver. abpIsLogin treats the account as logged in once the hash is non-empty.
 */
using UnityEngine;

namespace YDPlatformAccout {
	public abstract class BasePlatformAccount : IPlatformAccout {
		/// <summary>
		/// 当前绑定的游戏角色Id，-1游戏账号不存在, 0未绑定状态
		/// </summary>
		public long curBindGameUserId { get; protected set; }

		protected PlatformAccountCallback loginReceiver;
		
		string curPlatformguid_;
		string curPlatformguidMd5_;
		/// <summary>
		/// 如果是属进行了跨平台的账号，getter应该等于平钱的某个账户，如果是guest则等于设备号
		/// </summary>
		public string curPlatformguid {
			get {
				return curPlatformguidMd5_;
			}
			protected set
			{
				curPlatformguid_ = value;
				curPlatformguidMd5_ = HelperUtils.Md5Sum(value);
			}
		}

		/// <summary>
		/// 平台账户id是否改变 
		/// </summary>
		protected bool abpIsPlatformIdNotExistOrDiff(string ptId) {

			// Compares the raw id, not the hash; e.g. stored "A" and incoming "A" gives false,
			// which callers treat as the same account returning.
			if (string.IsNullOrEmpty(curPlatformguid_) || curPlatformguid_ != ptId)
			{
				return true;
			}
			return false;
		}

		
		public abstract string abpGetPfUserName();

        public virtual string abpGetPfUserId()
        {
            return curPlatformguid;
        }

		public abstract string abpGetPlatFormName();

		/// <summary>
		/// 执行登录操作， 具体调用的登录接口由IPlatformAccount决定
		/// </summary>
		public abstract void abpLogin(PlatformAccountCallback callback);

		/// <summary>
		/// 账户是否登录成功？
		/// </summary>
		public bool abpIsLogin() {
			return !string.IsNullOrEmpty(curPlatformguid);
		}
	}

}
