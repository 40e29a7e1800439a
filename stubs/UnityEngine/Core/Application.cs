// Stand-in for the Unity engine: Application (paths set through EngineHost; an Android device in English on a local network; levels, quit, log event).
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler == null)
                return;
            try
            {
                handler(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("logMessageReceived handler failed: " + e);
            }
        }

        static string Dir(string path)
        {
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static string streamingAssetsPath
        {
            get { return EngineHost.StreamingAssetsPath.Replace('\\', '/'); }
        }

        public static string persistentDataPath
        {
            get { return Dir(EngineHost.PersistentDataPath); }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string productName
        {
            get { return "TankClient"; }
        }

        public static string bundleIdentifier
        {
            get { return "com.example.tankclient"; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static bool runInBackground { get; set; }

        public static string loadedLevelName
        {
            get { return PlayerLoop.LoadedLevel; }
        }

        // The scene switch happens at the end of this frame (there are no scene files: see EngineHost.RegisterLevel).
        public static void LoadLevel(string name)
        {
            PlayerLoop.RequestLevel(name, false);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return PlayerLoop.RequestLevel(levelName, false);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            return PlayerLoop.RequestLevel(levelName, true);
        }

        // No browser here: the request is logged.
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        // Ends the run at the end of this frame (OnApplicationPause(true), then OnApplicationQuit are sent first); see
        // EngineHost.QuitRequested.
        public static void Quit()
        {
            PlayerLoop.RequestQuit();
        }
    }
}
