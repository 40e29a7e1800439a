// Stand-in for the Java side of the Android app: the activity with the channel SDK (com.unity3d.player.UnityPlayer.currentActivity), com.yd.client.AppControl and the telephony service, as the game calls them through AndroidJavaObject/AndroidJavaClass; the SDK answers through UnitySendMessage. It signs a guest in, or the account it keeps (registered or signed in through it); it pays for nothing, unless a test pays (Pay).
using System;
using System.IO;
using UnityEngine;

namespace Host
{
    public static class AndroidSdk
    {
        // The store's payment of the order on the pay screen (the screen's JSON), true when paid: none, so the player
        // pays nothing; only a test sets it.
        public static Func<string, bool> Pay;

        // The app's version name and the SIM's country, as the device would report them.
        public static void Register(string versionName, string simCountry)
        {
            EngineHost.RegisterJavaClass("com.unity3d.player.UnityPlayer", new UnityPlayer { currentActivity = new Activity(simCountry) });
            EngineHost.RegisterJavaClass("com.yd.client.AppControl", new AppControl { versionName = versionName });
        }

        class UnityPlayer
        {
            public Activity currentActivity;
        }

        class AppControl
        {
            public string versionName;

            public string GetVersionName()
            {
                return versionName;
            }
        }

        class Telephony
        {
            public string simCountry;

            public string getSimCountryIso()
            {
                return simCountry;
            }
        }

        class Activity
        {
            const string Channel = "google";

            readonly Telephony telephony;
            string target = "YDSDKGameObject";
            string lang = "en";
            // The account the SDK keeps signed in (SDKLoginData), in its own file on the device; none: a guest.
            static string AccountFile
            {
                get { return Path.Combine(Application.persistentDataPath, "sdk_account.json"); }
            }

            static string KeptAccount
            {
                get { return File.Exists(AccountFile) ? File.ReadAllText(AccountFile) : null; }
                set
                {
                    if (value == null)
                        File.Delete(AccountFile);
                    else
                        File.WriteAllText(AccountFile, value);
                }
            }

            public Activity(string simCountry)
            {
                telephony = new Telephony { simCountry = simCountry };
            }

            void Reply(string method, string message)
            {
                EngineHost.UnitySendMessage(target, method, message);
            }

            static void Log(string what)
            {
                Debug.Log("[Android SDK] " + what);
            }

            public void YDSDKInit(string gameObjectName, string uiLang)
            {
                target = gameObjectName;
                lang = uiLang;
                Reply("onInitResult", Channel);
            }

            // The SDK's sign-in: the account the game gives (ext, SDKLoginData), which the game server checks, and which
            // the SDK then keeps; with none given, the account it keeps, or a guest, who has no channel account or token,
            // so the game signs in with its own guest account.
            public void loginRequest(string ext)
            {
                if (!string.IsNullOrEmpty(ext))
                    KeptAccount = ext;
                Log(KeptAccount == null ? "sign in as a guest" : "sign in " + KeptAccount);
                Reply("onLoginResult", KeptAccount ?? JsonUtility.ToJson(new LorbeTro.SDKLoginData { userId = "", loginToken = "", ptName = Channel, loginPtName = "guest", email = "" }));
            }

            // The quick game: a guest; the SDK no longer keeps an account.
            public void loginRequest()
            {
                KeptAccount = null;
                loginRequest("");
            }

            public void ydSwitchUser()
            {
                loginRequest("");
            }

            // The SDK's register: it takes a name and a password (and an e-mail address, if given, that has an @); the
            // account is made when the game signs in with it.
            public void ydRegister(string name, string pw, string email)
            {
                string message = string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pw) ? "Enter a name and a password."
                    : !string.IsNullOrEmpty(email) && !email.Contains("@") ? "The e-mail address is not valid." : null;
                Log("register " + name + ": " + (message ?? "ok"));
                if (message == null)
                    KeptAccount = JsonUtility.ToJson(new LorbeTro.SDKLoginData { userId = name, loginToken = pw, ptName = Channel, loginPtName = Channel, email = email });
                Reply("sdkRegisterRespond", "{\"status_code\":\"" + (message == null ? "0" : "1") + "\",\"status_message\":\"" + (message ?? "") + "\",\"user_id\":\"" + name + "\"}");
            }

            public void requestExternalStorage()
            {
                Reply("ExternalStorageSuccess", "");
            }

            // The pay window: the player does not pay.
            public void onShowPayByOrderId(string payJson)
            {
                if (Pay != null && Pay(payJson))
                {
                    Reply("sdkLog", "paid: " + payJson);
                    return;
                }
                Reply("sdkLog", "payment cancelled, nothing paid: " + payJson);
            }

            public void sendMsgHandle(string message, string code)
            {
                Log("message " + code + ": " + message);
            }

            public void sdkTest()
            {
                Log("test");
            }

            public void ydServerLoginSuccess(string loginInfoJson)
            {
                Log("signed in to the game server: " + loginInfoJson);
            }

            public void ydTrackEvent(string eventName)
            {
                Log("event " + eventName);
            }

            public void ydSwitchSDKLang(string uiLang)
            {
                lang = uiLang;
                Log("language " + lang);
            }

            // No Facebook account is signed in here: no friends, nothing shared or sent.
            public void getFriends()
            {
                Reply("ydFBGetFriendRespond", "{\"result\":false}");
            }

            public void getInvitableFriends(string message)
            {
                Reply("sdkInviteRespond", "");
            }

            public void ydFBShare(string link, string picture, string name, string desc)
            {
                Reply("sdkShareRespond", "");
            }

            public void ydFBLogout()
            {
            }

            public bool ydIsLoginFB()
            {
                return false;
            }

            public string ydFBUID()
            {
                return "";
            }

            public object getSystemService(string name)
            {
                return name == "phone" ? telephony : null;
            }

            public void CopyStringToClipboard(string text)
            {
                Log("copied to the clipboard: " + text);
            }
        }
    }
}
