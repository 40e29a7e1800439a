// Stand-in for the JPush push plugin: the native binding, kept as state on the device side (no push service is reached).
using System.Collections.Generic;

namespace JPush
{
    /// <summary>
    /// Keeps the scheduled local notifications by id. With no push service there is no
    /// registration, so the registration id stays empty, and the rest the game sets (the receiving
    /// object, tags, alias, quiet hours, stop and resume) reaches nothing.
    /// </summary>
    public class JPushBinding
    {
        public sealed class LocalNotification
        {
            public string content;
        }

        public static readonly Dictionary<int, LocalNotification> localNotifications = new Dictionary<int, LocalNotification>();

        public static void initJPush(string gameObjectName, string key)
        {
        }

        public static string getRegistrationId()
        {
            return string.Empty;
        }

        public static void requestPermission()
        {
        }

        public static void stopJPush()
        {
        }

        public static void resumeJPush()
        {
        }

        public static void isQuit()
        {
        }

        public static void setTags(string newTags)
        {
        }

        public static void setAlias(string newAlias)
        {
        }

        public static void setPushTime(string days, int startHour, int endHour)
        {
        }

        /// <summary>
        /// Schedules a notification (broadcastTime milliseconds from now); an id already scheduled
        /// is replaced.
        /// </summary>
        public static void addLocalNotification(int builderId, string content, string title, int notificationId, int broadcastTime, string extras)
        {
            LocalNotification notification = new LocalNotification();
            notification.content = content;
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
