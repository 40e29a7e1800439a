/*
 * Slider that animates toward queued target values. setGoalValue clamps each target to 0..1 and
 * queues it, and FixedUpdate raises the value by 0.01 per fixed step until the head target is
 * reached, wrapping to 0 after it reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class SliderSP : Slider
{
    private float defaultdeltaValue = 0.01f;
    private float curValue = 0;
    private float goalValue = 0;
    private bool startSliderChange = false;
    List<float> valueList = new List<float>();
    public void setGoalValue(float newValue)
    {
        curValue = this.value;
        goalValue = Mathf.Clamp(newValue, 0, 1);
        if (goalValue != this.value)
        {
            valueList.Add(goalValue);
        }
    }

    void FixedUpdate()
    {
        if (valueList.Count != 0)
        {
            if (curValue >= valueList[0])
            {
                value = valueList[0];
                valueList.RemoveAt(0);
                // Example: starting at 0.5 with targets 1 and then 0.3, it climbs to 1, drops to
                // 0, then climbs to 0.3.
                if (value >= 1)
                {
                    value = 0;
                    curValue = 0;

                }
            }
            else
            {
                curValue += defaultdeltaValue;
                this.value = curValue;
            }
        }
    }
}
