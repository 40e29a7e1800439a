// Stand-in for the JPush push plugin: the event dispatcher that sends each event to the method its listener objects registered.
using System.Collections.Generic;
using UnityEngine;

namespace JPush
{
    public class JPushEventManager
    {
        private static JPushEventManager manager;

        private readonly List<Listener> listeners = new List<Listener>();

        public static JPushEventManager instance
        {
            get
            {
                if (manager == null)
                {
                    manager = new JPushEventManager();
                }
                return manager;
            }
        }

        public void addEventListener(string eventType, GameObject listener, string methodName)
        {
            listeners.Add(new Listener(eventType, listener, methodName));
        }

        public void removeAllEventListeners(GameObject listener)
        {
            listeners.RemoveAll(l => l.target == listener);
        }

        /// <summary>
        /// Sends evt, by SendMessage, to the registered method of every live object listening for
        /// its type, in the order they registered.
        /// </summary>
        public void dispatchEvent(CustomEventObj evt)
        {
            foreach (Listener listener in listeners.ToArray())
            {
                if (listener.eventType == evt.type && listener.target != null)
                {
                    listener.target.SendMessage(listener.methodName, evt, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        private sealed class Listener
        {
            public readonly string eventType;
            public readonly GameObject target;
            public readonly string methodName;

            public Listener(string eventType, GameObject target, string methodName)
            {
                this.eventType = eventType;
                this.target = target;
                this.methodName = methodName;
            }
        }
    }
}
