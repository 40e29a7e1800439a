/*
 * Logs in through Unity's Social.localUser and reports the outcome to the callback kept in
 * loginReceiver. An account that already holds a platform id reports LOGINED at once. Otherwise
 * Authenticate runs, and HandleAuthenticated maps failure to LOGIN_FAILURE, a new or different id
 * to LOGIN_SUCCESS, and the same id as before to LOGIN_GOBACK.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;

public class GameCenterPlatformAccount : YDPlatformAccout.BasePlatformAccount {
    public GameCenterPlatformAccount() {
    }

    public override void abpLogin(YDPlatformAccout.PlatformAccountCallback callback) {
        this.loginReceiver = callback;
        Debug.Log("==========>>> abpInit");
        if (abpIsLogin()) {
            // 回调已登录的回调
            this.loginReceiver(YDPlatformAccout.LoginType.LOGINED);
        }
        else {
            // 是否已经登录了game center账户
            Social.localUser.Authenticate(HandleAuthenticated);
            return;
        }

    }

    public override string abpGetPfUserName() {
        return Social.localUser.userName;
    }

    public override string abpGetPlatFormName() {
        return "gamecenter";
    }

    // ------
    void HandleAuthenticated(bool success) {
        Logger.Log("GameCenter: HandleAuthenticated: success = " + success);

        if (!success) {
            loginReceiver(YDPlatformAccout.LoginType.LOGIN_FAILURE);
            return;
        }

        string ptId = string.Empty;
        // 获取平台账户id 
        ptId = Social.localUser.id;
        // 就像切换其它账户的时候一样，判断一下
        if (this.abpIsPlatformIdNotExistOrDiff(ptId)) {
            // Storing through the setter also hashes the id, which makes abpIsLogin true from here
            // on.
            this.curPlatformguid = ptId;
            this.loginReceiver(YDPlatformAccout.LoginType.LOGIN_SUCCESS);
        }
        else {
            this.loginReceiver(YDPlatformAccout.LoginType.LOGIN_GOBACK);
        }
    }
}
