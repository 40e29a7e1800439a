// Stand-in for the Java side of the Android app: the activity with the channel SDK (com.unity3d.player.UnityPlayer.currentActivity), com.yd.client.AppControl and the telephony service, as the game calls them through AndroidJavaObject/AndroidJavaClass; the SDK answers through UnitySendMessage. It signs a guest in, or the account it keeps (registered or signed in through it, once the game server took it); it registers accounts on the platform (the game's check host); it pays for nothing, unless a test pays (Pay).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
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
            // The account of the sign-in under way (SDKLoginData; null: a guest), kept once the game server took it.
            string signingIn;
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
            // the SDK keeps once the server took it (ydServerLoginSuccess); with none given, the account it keeps, or a
            // guest, who has no channel account or token, so the game signs in with its own guest account.
            public void loginRequest(string ext)
            {
                signingIn = string.IsNullOrEmpty(ext) ? KeptAccount : ext;
                Log(signingIn == null ? "sign in as a guest" : "sign in " + signingIn);
                Reply("onLoginResult", signingIn ?? JsonUtility.ToJson(new LorbeTro.SDKLoginData { userId = "", loginToken = "", ptName = Channel, loginPtName = "guest", email = "" }));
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

            // The SDK's register: the platform's account service (the game's check host) makes the account of a name, a
            // password and an e-mail address, if given, or says why not; the game then signs in with it, and the SDK
            // keeps it once the server took it.
            public void ydRegister(string name, string pw, string email)
            {
                Dictionary<string, string> form = new Dictionary<string, string> { { "name", name }, { "password", pw }, { "email", email }, { "channel", Channel } };
                string answer;
                using (HttpClient http = new HttpClient())
                    answer = http.PostAsync(Environment.GetEnvironmentVariable("TANK_CHECK_HOST") + "/sdk/register", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
                Log("register " + name + ": " + answer);
                if (System.Text.Json.JsonDocument.Parse(answer).RootElement.GetProperty("status_code").GetString() == "0")
                    signingIn = JsonUtility.ToJson(new LorbeTro.SDKLoginData { userId = name, loginToken = pw, ptName = Channel, loginPtName = Channel, email = email });
                Reply("sdkRegisterRespond", answer);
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
                if (signingIn != null)
                    KeptAccount = signingIn;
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
