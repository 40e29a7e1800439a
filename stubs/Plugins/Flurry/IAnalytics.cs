// Stand-in for the Flurry analytics plugin: the analytics service interface (the rest of the plugin's types are in src/Analytics).
namespace Analytics
{
    public interface IAnalytics
    {
        void SetLogLevel(LogLevel logLevel);

        void StartSession(string iOSApiKey, string androidApiKey);
    }
}
