// Stand-in for the Flurry analytics plugin: the iOS-only switches.
namespace Analytics
{
    public static class FlurryIOS
    {
        private static bool debugLogEnabled;

        public static void SetDebugLogEnabled(bool enabled)
        {
            debugLogEnabled = enabled;
        }
    }
}
