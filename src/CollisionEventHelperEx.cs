/*
 * Lets inspector-configured UnityEvents react to this collider's physics messages. Each Unity
 * trigger message is mapped to an event type. Every entry whose type matches is then invoked with
 * the other collider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

[AddComponentMenu("Event/GameObjectEventHelperEx")]
public class CollisionEventHelperEx : MonoBehaviour
{
    [System.Serializable]
    public class TriggerEvent : UnityEvent<Collider> { }

    [System.Serializable]
    public class CollisionEvent : UnityEvent<Collision> { }

    public enum CollisionEventType
    {
        ET_Collision_Enter,
        ET_Collision_Stay,
        ET_Collision_Leave,
    }

    public enum TriggerEventType
    {
        ET_Trigger_Enter,
        ET_Trigger_Stay,
        ET_Trigger_Leave,
    }

    [System.Serializable]
    public class TriggerEntry
    {
        public TriggerEventType eventID;
        public TriggerEvent callback = new TriggerEvent();
    }
    /// <summary>
    /// Null until assigned, normally by serialization; ExecuteTrigger treats null as having no
    /// entries.
    /// </summary>
    public List<TriggerEntry> triggerDelegates;

    [System.Serializable]
    public class CollisionEntry
    {
        public CollisionEventType eventID;
        public CollisionEvent callback = new CollisionEvent();
    }

    public List<CollisionEntry> collisionDelegates;

    protected CollisionEventHelperEx()
    {
    }

    private void ExecuteTrigger(TriggerEventType id, Collider argObj)
    {
        if (triggerDelegates != null)
        {
            // Count is read once before the loop, so entries added by a callback during dispatch
            // are not reached in this call.
            for (int i = 0, cnt = triggerDelegates.Count; i < cnt; i++)
            {
                TriggerEntry v = triggerDelegates[i];
                // Entries are matched by eventID alone, so several entries with the same type all
                // fire, in list order.
                if (v.eventID == id && v.callback != null)
                    v.callback.Invoke(argObj);
            }
        }
    }

    private void ExecuteCollison(CollisionEventType id, Collision argObj)
    {
        if (collisionDelegates != null)
        {
            for (int i = 0, cnt = collisionDelegates.Count; i < cnt; i++)
            {
                CollisionEntry v = collisionDelegates[i];
                if (v.eventID == id && v.callback != null)
                    v.callback.Invoke(argObj);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        ExecuteTrigger(TriggerEventType.ET_Trigger_Stay, other);
    }

    void OnTriggerEnter(Collider other)
    {
        ExecuteTrigger(TriggerEventType.ET_Trigger_Enter, other);
    }

    void OnTriggerExit(Collider other)
    {
        // Unity's exit message is reported as the Leave type.
        ExecuteTrigger(TriggerEventType.ET_Trigger_Leave, other);
    }
}
