/*
 * Slider whose displayed value moves toward a target, RValue, one step per physics tick rather
 * than jumping; setPoint jumps straight there instead. With CanGoBack it eases a tenth of the gap
 * per tick either way. Without CanGoBack it moves only forward in ten equal steps, wrapping from 1
 * to 0 to reach a lower target.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 血条漂移
/// </summary>
public class UISliderRun : Slider
{
    /// <summary>
    /// 增加是否往回走选项，如果往回走就是线性就行，不是往回走分两个方向走
    /// </summary>
    public bool CanGoBack;

    public float stepcount;

    protected float rvalue;

    public bool IsNeedRun = true;

    private bool isvaluechange;
    private float progress;
    private bool isstop = true;
    public float RValue
    {
        get
        {
            return rvalue;
        }
        set
        {
            // Clamps to 0..1 and flags the change so the next forward step size is recomputed.
            isstop = false;
            rvalue = Mathf.Clamp(value, 0.0f, 1f);
            isvaluechange = true;
        }
    }

    public void setPoint(float pointcout)
    {
        rvalue =  Mathf.Clamp(pointcout, 0, 1f);

        progress = rvalue;
        value = rvalue;
    }

    void FixedUpdate()
    {
        if (isstop)
        {
            return;
        }

        if (IsNeedRun)
        {
            // Stops once progress is approximately the target; while IsNeedRun is false, nothing
            // moves and the slider never stops.
            if (Mathf.Approximately(progress, RValue))
            {
                isstop = true;
            }
            else
            {
                if (!CanGoBack)
                {
                    if (progress == 1)
                    {
                        progress = 0;
                    }
                    else
                    {
                        if (RValue > progress)
                        {
                            if (isvaluechange)
                            {
                                stepcount = (RValue - progress) / 10f;
                                isvaluechange = false;
                            }
                            progress += stepcount;
                        }
                        else
                        {
                            if (isvaluechange)
                            {
                                // Lower target: the distance is counted forward through the wrap;
                                // e.g. progress 0.8 and target 0.3 give steps of 0.05, reaching 1,
                                // then 0, then 0.3.
                                stepcount = (1 + RValue - progress) / 10f;
                                isvaluechange = false;
                            }
                            progress += stepcount;
                        }
                    }
                }
                else
                {
                    // Easing from 0 toward 1 goes 0.1, 0.19, 0.271 and so on.
                    progress += (RValue - progress) / 10;
                }
                // Clamping makes an overshoot past 1 land exactly on 1, which the wrap test above
                // needs.
                progress = Mathf.Clamp(progress, 0f, 1f);
                value = progress;
            }
        }
    }
}
