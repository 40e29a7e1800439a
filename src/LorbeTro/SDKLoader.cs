/*
 * Lazily created singleton that owns the one active SDK bridge. After the first onInit sets
 * curActive, later calls return at once. The first call creates a host GameObject, attaches the
 * Android bridge and starts its init with the channel key.
 */
using UnityEngine;

namespace LorbeTro {
    /// <summary>
    /// 负责创建并持有当前激活的SDK对象
    /// </summary>
    public class SDKLoader : ISDKLoader {

        private static SDKLoader _instance = null;

        public static SDKLoader instance {
            get {
                if (_instance == null)
                    _instance = new SDKLoader();
                return _instance;
            }
        }

        public BaseSDKGameObject curActive { get; private set; }

        private SDKLoader() {
        }

        public void onInit(string channelKey, Callback<bool> sdkReadyCallback) {
            Debug.Log("SDKLoader onInit -> " + channelKey);
            if (curActive != null)
                return;

            GameObject sdkHost = new GameObject();
            curActive = sdkHost.AddComponent<YDSDKAndroidGameObject>();
            // Set before InitSDK because onInitResult reads this callback when the SDK reports
            // readiness.
            curActive.sdkReadyCallback = sdkReadyCallback;
            curActive.InitSDK(channelKey);
        }

        public void onRelease() {
        }
    }
}
