// Stand-in for the JPush push plugin: the event dispatcher, with the listener objects and methods the game registers. With no push service no event comes, so none is sent.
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
