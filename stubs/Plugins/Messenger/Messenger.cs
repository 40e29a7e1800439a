// Stand-in for the messenger plugin: a static event table keyed by event name over the Callback delegates of src/Base.cs.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Listeners are kept per event name in the order they were added. A broadcast calls, in that
/// order, every listener whose delegate type matches the broadcast's argument types (Callback for
/// no argument, Callback&lt;T&gt; for one, and so on up to five). A listener added or removed
/// during a broadcast takes effect from the next broadcast. An exception thrown by a listener
/// stops the broadcast and reaches the caller, as with a multicast delegate.
///
/// The trailing bool of Broadcast says whether the event requires a listener: when it is true and
/// nobody listens, the broadcast is reported as an error. Listeners of the event whose types do
/// not match the broadcast are skipped and reported. Neither report stops the caller.
/// </summary>
public static class Messenger
{
    private static readonly Dictionary<string, List<Delegate>> eventTable = new Dictionary<string, List<Delegate>>();

    public static void AddListener(string eventType, Callback handler)
    {
        OnListenerAdding(eventType, handler);
    }

    public static void AddListener<T>(string eventType, Callback<T> handler)
    {
        OnListenerAdding(eventType, handler);
    }

    public static void AddListener<T, U>(string eventType, Callback<T, U> handler)
    {
        OnListenerAdding(eventType, handler);
    }

    public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        OnListenerAdding(eventType, handler);
    }

    public static void AddListener<T, U, V, X>(string eventType, Callback<T, U, V, X> handler)
    {
        OnListenerAdding(eventType, handler);
    }

    public static void AddListener<T, U, V, X, N>(string eventType, Callback<T, U, V, X, N> handler)
    {
        OnListenerAdding(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        OnListenerRemoving(eventType, handler);
    }

    public static void RemoveListener<T>(string eventType, Callback<T> handler)
    {
        OnListenerRemoving(eventType, handler);
    }

    public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
    {
        OnListenerRemoving(eventType, handler);
    }

    public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        OnListenerRemoving(eventType, handler);
    }

    public static void RemoveListener<T, U, V, X>(string eventType, Callback<T, U, V, X> handler)
    {
        OnListenerRemoving(eventType, handler);
    }

    public static void RemoveListener<T, U, V, X, N>(string eventType, Callback<T, U, V, X, N> handler)
    {
        OnListenerRemoving(eventType, handler);
    }

    public static void Broadcast(string eventType, bool requireListener = false)
    {
        foreach (Callback callback in Listeners<Callback>(eventType, requireListener))
        {
            callback();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1, bool requireListener = false)
    {
        foreach (Callback<T> callback in Listeners<Callback<T>>(eventType, requireListener))
        {
            callback(arg1);
        }
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2, bool requireListener = false)
    {
        foreach (Callback<T, U> callback in Listeners<Callback<T, U>>(eventType, requireListener))
        {
            callback(arg1, arg2);
        }
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3, bool requireListener = false)
    {
        foreach (Callback<T, U, V> callback in Listeners<Callback<T, U, V>>(eventType, requireListener))
        {
            callback(arg1, arg2, arg3);
        }
    }

    public static void Broadcast<T, U, V, X>(string eventType, T arg1, U arg2, V arg3, X arg4, bool requireListener = false)
    {
        foreach (Callback<T, U, V, X> callback in Listeners<Callback<T, U, V, X>>(eventType, requireListener))
        {
            callback(arg1, arg2, arg3, arg4);
        }
    }

    public static void Broadcast<T, U, V, X, N>(string eventType, T arg1, U arg2, V arg3, X arg4, N arg5, bool requireListener = false)
    {
        foreach (Callback<T, U, V, X, N> callback in Listeners<Callback<T, U, V, X, N>>(eventType, requireListener))
        {
            callback(arg1, arg2, arg3, arg4, arg5);
        }
    }

    /// <summary>
    /// Forgets every listener of every event.
    /// </summary>
    public static void Cleanup()
    {
        eventTable.Clear();
    }

    private static void OnListenerAdding(string eventType, Delegate handler)
    {
        if (handler == null)
        {
            return;
        }
        List<Delegate> listeners;
        if (!eventTable.TryGetValue(eventType, out listeners))
        {
            listeners = new List<Delegate>();
            eventTable.Add(eventType, listeners);
        }
        listeners.Add(handler);
    }

    /// <summary>
    /// Removes the last listener equal to handler (same method on the same target); removing one
    /// that is not there does nothing.
    /// </summary>
    private static void OnListenerRemoving(string eventType, Delegate handler)
    {
        List<Delegate> listeners;
        if (handler == null || !eventTable.TryGetValue(eventType, out listeners))
        {
            return;
        }
        int index = listeners.LastIndexOf(handler);
        if (index >= 0)
        {
            listeners.RemoveAt(index);
        }
        if (listeners.Count == 0)
        {
            eventTable.Remove(eventType);
        }
    }

    private static List<D> Listeners<D>(string eventType, bool requireListener) where D : Delegate
    {
        List<D> result = new List<D>();
        List<Delegate> listeners;
        if (!eventTable.TryGetValue(eventType, out listeners) || listeners.Count == 0)
        {
            if (requireListener)
            {
                Debug.LogError(string.Format("Messenger: broadcasting \"{0}\" but nobody listens", eventType));
            }
            return result;
        }
        foreach (Delegate listener in listeners)
        {
            D typed = listener as D;
            if (typed != null)
            {
                result.Add(typed);
            }
            else
            {
                Debug.LogError(string.Format("Messenger: \"{0}\" is broadcast as {1} but a listener is {2}",
                    eventType, typeof(D), listener.GetType()));
            }
        }
        return result;
    }
}
