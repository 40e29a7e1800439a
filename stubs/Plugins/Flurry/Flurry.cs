// Stand-in for the Flurry analytics plugin: the session and event log, kept on the device (nothing is sent).
using System.Collections.Generic;
using UnityEngine;

namespace Analytics
{
    /// <summary>
    /// The game plays the Android side, so the session takes the Android key (the iOS one when
    /// that is empty). Events are accepted while a session runs (started and not paused), and
    /// written to the log, like the session changes, when the log level is Debug or All; without
    /// a session they fail.
    /// </summary>
    public sealed class Flurry : MonoSingleton<Flurry>, IAnalytics
    {
        private LogLevel logLevel = LogLevel.CriticalOnly;
        private string apiKey;
        private bool sessionActive;
        private string userId;

        public void SetLogLevel(LogLevel level)
        {
            logLevel = level;
        }

        public void StartSession(string iOSApiKey, string androidApiKey)
        {
            apiKey = string.IsNullOrEmpty(androidApiKey) ? iOSApiKey : androidApiKey;
            sessionActive = true;
            Log("session started, key " + apiKey);
        }

        /// <summary>
        /// Whether a session runs; on a paused session this resumes it, as the app coming back
        /// does.
        /// </summary>
        public bool ActiveSessionExists()
        {
            if (apiKey != null)
            {
                sessionActive = true;
            }
            return sessionActive;
        }

        public void PauseBackgroundSession()
        {
            sessionActive = false;
            Log("session paused");
        }

        public void LogUserID(string id)
        {
            userId = id;
            Log("user " + userId);
        }

        public EventRecordStatus LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            if (!sessionActive)
            {
                return EventRecordStatus.Failed;
            }
            Log("event " + eventName + (parameters != null ? " " + string.Join(", ", parameters) : string.Empty));
            return EventRecordStatus.Recorded;
        }

        private void Log(string message)
        {
            if (logLevel >= LogLevel.Debug)
            {
                Debug.Log("[Flurry] " + message);
            }
        }
    }
}
