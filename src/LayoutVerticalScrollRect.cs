/*
 * Holds two separate pieces: a Vector3 tween value and a component that fires a named UnityEvent.
 * TweenVector3 stores start, target, duration and a time-scale flag. TweenValue interpolates
 * between start and target by the fraction it is given, then passes the point and that fraction to
 * every listener added through AddOnChangedCallback. Until a listener has been added it does
 * nothing. FunctionTriggerHelper searches its serialized events array for a matching name and
 * invokes that entry's event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public struct TweenVector3 : IMTweenValue
{
    /// <summary>
    /// Tween's current float.
    /// </summary>
    float m_FinishedPercent;

    /// <summary>
    /// Tween's current float.
    /// </summary>
    public float finishedPercent
    {
        get
        {
            return this.m_FinishedPercent;
        }
        set
        {
            this.m_FinishedPercent = value;
        }
    }

    Vector3TweenCallback m_Target;
    Vector3 m_StartVector3;  //开始值
    Vector3 m_TargetVector3;  //目标值
    float m_Duration;

    bool m_IgnoreTimeScale;

    /// <summary>
    /// Tween's start vector3.
    /// </summary>
    public Vector3 startVector3 { get { return m_StartVector3; } set { m_StartVector3 = value; } }
    /// <summary>
    /// Tween's target vector3.
    /// </summary>
    public Vector3 targetVector3 { get { return m_TargetVector3; } set { m_TargetVector3 = value; } }
    /// <summary>
    /// Tween's duration.
    /// </summary>
    public float duration { get { return m_Duration; } set { m_Duration = value; } }
    /// <summary>
    /// Ignore TimeScale or not.
    /// </summary>
    public bool ignoreTimeScale { get { return m_IgnoreTimeScale; } set { m_IgnoreTimeScale = value; } }

    /// <summary>
    /// Tweening Value.
    /// </summary>
    /// <param name="floatPercentage">Identity.</param>
    public void TweenValue(float floatPercentage)
    {
        if (!ValidTarget())
            return;

        // Vector3.Lerp clamps the fraction to 0..1, while the raw fraction is still passed on to
        // listeners. Example: start (0,0,0), target (10,0,0) and 0.25 give (2.5,0,0).
        var newValue = Vector3.Lerp(m_StartVector3, m_TargetVector3, floatPercentage);
        m_Target.Invoke(newValue, floatPercentage);
    }

    public void AddOnChangedCallback(UnityEngine.Events.UnityAction<Vector3, float> callback)
    {
        // The callback object is created on first use. Because the struct is a value type, copies
        // made before this call keep a null target, while copies made after it share the same
        // event object.
        if (m_Target == null)
            m_Target = new Vector3TweenCallback();

        m_Target.AddListener(callback);
    }

    public void RemoveAllCallback()
    {
        if (m_Target != null)
        {
            m_Target.RemoveAllListeners();
        }
    }

    public bool GetIgnoreTimescale()
    {
        return m_IgnoreTimeScale;
    }
    public float GetDuration()
    {
        return m_Duration;
    }
    public bool ValidTarget()
    {
        return m_Target != null;
    }

    public class Vector3TweenCallback : UnityEngine.Events.UnityEvent<Vector3, float> { }
}



public class FunctionTriggerHelper : MonoBehaviour
{
    public EventInfos[] events;
    public void attemptTrigger(string eventName)
    {
        // Only the first entry with a matching name fires. If no name matches, nothing happens.
        for (int i = 0; i < events.Length; ++i)
        {
            if (events[i].eventName == eventName)
            {
                events[i].triggerEvent.Invoke();
                break;
            }
        }
    }

    /// <summary>
    /// Serializable so the event list can be edited in the inspector.
    /// </summary>
    [Serializable]
    public class ToggleEvent : UnityEngine.Events.UnityEvent { }
    [Serializable]
    public struct EventInfos
    {
        public string eventName;
        public ToggleEvent triggerEvent;
    }

}
