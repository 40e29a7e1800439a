/*
 * Declares a platform account contract in which login reports its progress through a callback
 * carrying a LoginType. The service also exposes the user id, nickname, login state and platform
 * name.
 */
using UnityEngine;

namespace YDPlatformAccout
{
    // 平台登入回调函数定义
    public delegate void PlatformAccountCallback(LoginType loginType);

    public enum LoginType
    {
        NONE, //无登录请求
        LOGINED, //请求登录中
        LOGIN_SUCCESS,
        LOGIN_FAILURE,
        LOGIN_GOBACK
    }

    public struct PlatformLoginInfo
    {
        public long ptUserId;
        public string platformguid;
    }

    public interface IPlatformAccout
    {
        void abpLogin(PlatformAccountCallback callback);
        string abpGetPfUserId();
        string abpGetPfUserName(); //NickName
        bool abpIsLogin();

        // 返回平台名称
        string abpGetPlatFormName();
    }
}
