// Stand-in for the Unity engine: the enums and constant sets the game names, with Unity's numbers.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum SystemLanguage
    {
        Arabic = 1,
        Chinese = 6,
        Dutch = 9,
        English = 10,
        French = 14,
        German = 15,
        Greek = 16,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Polish = 27,
        Portuguese = 28,
        Russian = 30,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    /// <summary>
    /// Unity's LogType also has Assert at 1, which has no member here, so an assert's type shows as
    /// the bare number 1.
    /// </summary>
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        A = 97,
        D = 100,
        E = 101,
        Q = 113,
        R = 114,
        S = 115,
        W = 119,
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
    }

    public enum FilterMode
    {
        Bilinear = 1,
    }

    public enum SpriteMeshType
    {
        Tight = 1,
    }

    public enum CollisionDetectionMode
    {
        Discrete = 0,
    }

    public enum ObstacleAvoidanceType
    {
        HighQualityObstacleAvoidance = 4,
    }

    // The enums below are named only by the generated Lua wraps, which bind none of their values.
    public enum CameraClearFlags
    {
    }

    public enum LightType
    {
    }

    public enum PlayMode
    {
    }

    public enum QueueMode
    {
    }

    public enum WrapMode
    {
    }

    public enum AnimationBlendMode
    {
    }

    public enum BlendWeights
    {
    }
}
