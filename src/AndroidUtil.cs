/*
 * Fetches the current Android activity from the Unity player class on the first read of Activity
 * and caches it in a static field for later reads.
 */
using UnityEngine;

public static class AndroidUtil
{
    private static AndroidJavaObject activity;
    private static AndroidJavaObject analyticsManager;

    public static AndroidJavaObject Activity
    {
        get
        {
            if (activity == null)
            {
                activity = GetActivity();
            }
            return activity;
        }
    }

    static AndroidJavaObject GetActivity()
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return cls.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
