using UnityEngine;

/// <summary>
/// A float tween for MTweenRunner: TweenValue(p) reports the value p of the way from startValue to
/// targetValue, together with p, to the changed callbacks.
/// </summary>
public struct MFloatTween : IMTweenValue
{
    float m_StartValue;
    float m_TargetValue;
    float m_Duration;
    bool m_IgnoreTimeScale;
    FloatTweenCallback m_Target;

    public float startValue { get { return m_StartValue; } set { m_StartValue = value; } }
    public float targetValue { get { return m_TargetValue; } set { m_TargetValue = value; } }
    public float duration { get { return m_Duration; } set { m_Duration = value; } }
    public bool ignoreTimeScale { get { return m_IgnoreTimeScale; } }

    public void TweenValue(float floatPercentage)
    {
        if (!ValidTarget())
            return;

        m_Target.Invoke(Mathf.Lerp(m_StartValue, m_TargetValue, floatPercentage), floatPercentage);
    }

    public void AddOnChangedCallback(UnityEngine.Events.UnityAction<float, float> callback)
    {
        if (m_Target == null)
            m_Target = new FloatTweenCallback();

        m_Target.AddListener(callback);
    }

    public bool ValidTarget()
    {
        return m_Target != null;
    }

    public class FloatTweenCallback : UnityEngine.Events.UnityEvent<float, float> { }
}
