/*
 * Turns a Toggle's value changes into separate activated and deactivated events, firing each one
 * only when the state actually changes.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleTriggerHelper : MonoBehaviour {

    [System.Serializable]
    public class ToggleEvent : UnityEngine.Events.UnityEvent { }

    /// <summary>
    /// Only the deactivated event has a public property, so the activated event is set up through
    /// serialization alone.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("onActived")]
    [SerializeField]
    private ToggleEvent m_OnActived = new ToggleEvent();

    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("onDeActived")]
    private ToggleEvent m_OnDeActived = new ToggleEvent();

    /// <summary>
    /// Starts at -1, so the first call fires whichever event matches. After that it holds 1 or 0,
    /// so repeated calls with the same value are ignored.
    /// </summary>
    private int lastSelected = -1;

    public ToggleEvent onDeActived
    {
        get { return m_OnDeActived; }
        set { m_OnDeActived = value; }
    }

    public void OnValueChanged(bool isSelected)
    {
        if (isSelected)
        {
            if (lastSelected != 1)
            {
                m_OnActived.Invoke();
                lastSelected = 1;
            }

        }
        else
        {
            if (lastSelected != 0)
            {
                m_OnDeActived.Invoke();
                lastSelected = 0;
            }
        }

    }


}
