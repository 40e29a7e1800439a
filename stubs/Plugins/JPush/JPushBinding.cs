// Stand-in for the JPush push plugin: the native binding, kept as state on the device side (no push service is reached).
using System.Collections.Generic;

namespace JPush
{
    /// <summary>
    /// Keeps what the game set: the receiving object, tags, alias, quiet hours, whether push is
    /// stopped, and the scheduled local notifications by id (each with the time it is due).
    /// With no push service there is no registration, so the registration id stays empty.
    /// </summary>
    public class JPushBinding
    {
        public sealed class LocalNotification
        {
            public int builderId;
            public string content;
            public string title;
            public int notificationId;
            public System.DateTime dueTime;
            public string extras;
        }

        public static string receiverObjectName;
        public static string appKey;
        public static string tags = string.Empty;
        public static string alias = string.Empty;
        public static string pushDays;
        public static int pushStartHour;
        public static int pushEndHour;
        public static bool stopped;
        public static bool permissionRequested;
        public static bool quitting;
        public static readonly Dictionary<int, LocalNotification> localNotifications = new Dictionary<int, LocalNotification>();

        public static void initJPush(string gameObjectName, string key)
        {
            receiverObjectName = gameObjectName;
            appKey = key;
            stopped = false;
            quitting = false;
        }

        public static string getRegistrationId()
        {
            return string.Empty;
        }

        public static void requestPermission()
        {
            permissionRequested = true;
        }

        public static void stopJPush()
        {
            stopped = true;
        }

        public static void resumeJPush()
        {
            stopped = false;
        }

        public static void isQuit()
        {
            quitting = true;
        }

        public static void setTags(string newTags)
        {
            tags = newTags ?? string.Empty;
        }

        public static void setAlias(string newAlias)
        {
            alias = newAlias ?? string.Empty;
        }

        public static void setPushTime(string days, int startHour, int endHour)
        {
            pushDays = days;
            pushStartHour = startHour;
            pushEndHour = endHour;
        }

        /// <summary>
        /// Schedules a notification broadcastTime milliseconds from now; an id already scheduled
        /// is replaced.
        /// </summary>
        public static void addLocalNotification(int builderId, string content, string title, int notificationId, int broadcastTime, string extras)
        {
            LocalNotification notification = new LocalNotification();
            notification.builderId = builderId;
            notification.content = content;
            notification.title = title;
            notification.notificationId = notificationId;
            notification.dueTime = System.DateTime.Now.AddMilliseconds(broadcastTime);
            notification.extras = extras;
            localNotifications[notificationId] = notification;
        }

        public static void removeLocalNotification(int notificationId)
        {
            localNotifications.Remove(notificationId);
        }

        public static void clearLocalNotifications()
        {
            localNotifications.Clear();
        }

        /// <summary>
        /// Clears the notifications shown in the device's notification area; the stand-in shows
        /// none, so there is nothing to clear there.
        /// </summary>
        public static void clearAllNotifications()
        {
        }
    }
}
