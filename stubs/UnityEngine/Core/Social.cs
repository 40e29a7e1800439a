// Stand-in for the Unity engine: Social and UnityEngine.SocialPlatforms (no platform account: sign-in fails).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }

    internal sealed class LocalUser : ILocalUser
    {
        public string userName
        {
            get { return ""; }
        }

        public string id
        {
            get { return ""; }
        }

        // No game-service account on this machine: the answer is "not signed in", on the next frame.
        public void Authenticate(Action<bool> callback)
        {
            if (callback != null)
                EngineHost.Post(() => callback(false));
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static readonly ILocalUser s_LocalUser = new LocalUser();

        public static ILocalUser localUser
        {
            get { return s_LocalUser; }
        }
    }
}
