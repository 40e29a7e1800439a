// Stand-in for the JPush push plugin: an event as the plugin delivers it to the listeners of JPushEventManager (with no push service, none comes).
using System.Collections.Generic;

namespace JPush
{
    public class CustomEventObj
    {
        public const string EVENT_INIT_JPUSH = "initJPush";
        public const string EVENT_STOP_JPUSH = "stopJPush";
        public const string EVENT_RESUME_JPUSH = "resumeJPush";
        public const string EVENT_REQUEST_PERMISSION = "requestPermission";
        public const string EVENT_SET_TAGS = "setTags";
        public const string EVENT_SET_ALIAS = "setAlias";
        public const string EVENT_ADD_LOCAL_NOTIFICATION = "addLocalNotification";

        /// <summary>
        /// The event's named values; whole numbers are kept as int.
        /// </summary>
        public readonly Dictionary<string, object> arguments = new Dictionary<string, object>();
    }
}
