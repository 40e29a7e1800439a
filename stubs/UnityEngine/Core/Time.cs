// Stand-in for the Unity engine: Time, driven by the player loop (EngineHost.Step).
using System.Diagnostics;

namespace UnityEngine
{
    public sealed class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        internal static float unscaledTime { get; set; }
        public static float unscaledDeltaTime { get; internal set; }
        internal static float fixedTime { get; set; }
        public static float fixedDeltaTime { get; } = 0.02f;
        internal static float maximumDeltaTime { get; } = 1f / 3f;
        public static int frameCount { get; internal set; }
        // Wall-clock seconds since the engine started, as on a device.
        public static float realtimeSinceStartup
        {
            get { return (float)s_Clock.Elapsed.TotalSeconds; }
        }
    }
}
