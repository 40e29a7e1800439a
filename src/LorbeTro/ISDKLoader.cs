// android sdk接入必备的SDKLoader，仅android channel sdk需要实现
namespace LorbeTro
{
    public interface ISDKLoader
    {
        /// <summary>
        /// Readiness is reported through sdkReadyCallback rather than a return value, so it can
        /// arrive after onInit returns.
        /// </summary>
        void onInit(string channelKey, Callback<bool> sdkReadyCallback);
        void onRelease();

    }
}
