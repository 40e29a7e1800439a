/*
 * Text that counts a number up or down toward a target over time. setStartToGoalValue2
 * interpolates a long value linearly over a run time and shows it inside a color tag after a
 * prefix. setStartToGoalValue instead steps an int by powers of ten every 0.1 s and appends a
 * suffix. Both stop any running count first, and both set isOver once the target is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextSP : Text{
    private int startText = 0;
    private int goalText = 0;
    private int defaultdeltaValue = 0;
    private int differenceValue = 0;//差值，与目标值
    public bool isOver = false;
    public bool isRunning = false;
    /// <summary>
    /// Holds the exponents 0..maxDigit set through MaxDigit. The stepping coroutines scan it from
    /// the top to pick the largest power of ten that does not exceed the remaining gap.
    /// </summary>
    List<int> _dightList = new List<int>();

    float mStartTime = 0;
    float mEndTime = 0;
    int mStartVal = 0;
    int mEndVal = 0;
    long mlStartVal = 0;
    long mlEndVal = 0;
    float mRunTime = 0;

    string curColor = "";
    string str;

    /// <summary>
    /// 处理最大位数
    /// </summary>
    int MaxDigit
    {
        set
        {
            _dightList.Clear();
            for (int i = 0; i <= value; i++)
            {
                _dightList.Add(i);
            }
        }
    }

    public void setStartToGoalValue2(long goalValue, long startValue = 0, float runTime = 1.0f, string curColor = "#ffffffff", string str = "")
    {
        StopAllCoroutines();
        mlStartVal = startValue;
        mlEndVal = goalValue;
        mRunTime = runTime;
        this.curColor = curColor;
        this.str = str;
        text = string.Format("{0}<color={1}>{2}</color>", str, this.curColor, startValue.ToString());
        isOver = false;
        this.mStartTime = Time.time;
        this.mEndTime = Time.time + runTime;
        // _Runl clears isRunning once the goal is shown, and then sets isOver.
        isRunning = true;
        StartCoroutine(_Runl());
    }

    IEnumerator _Runl()
    {
        var diffVal = this.mlEndVal - this.mlStartVal;
        long curValue = 0;

        while (isRunning)
        {
            // Linear progress capped at 1. Example: with start 0, goal 500 and a run time of 2 s,
            // the value is 250 after 1 s; past 2 s the goal is clamped and the loop ends.
            curValue = (long)(this.mlStartVal + Mathf.Min(1, (Time.time - mStartTime) / this.mRunTime) * diffVal);

            if (diffVal > 0)
            {
                if (curValue >= this.mlEndVal) {
                    curValue = this.mlEndVal;
                    isRunning = false;
                }

            }
            else if (diffVal < 0)
            {
                if (curValue < this.mlEndVal)
                {
                    curValue = this.mlEndVal;
                    isRunning = false;
                }
            }
            else
            {
                // When start and goal are equal, the count ends after one update that shows the
                // goal.
                curValue = this.mlEndVal;
                isRunning = false;
            }

            if (curValue == this.mlEndVal)
            {
                isRunning = false;
            }

            text = string.Format("{0}<color={1}>{2}</color>", this.str, this.curColor, curValue.ToString());
            yield return new WaitForFixedUpdate();
        }

        isOver = true;
    }

    public void setStartToGoalValue(int goalValue, int startValue = 0, int maxDight = 0, string str = null)
    {
        StopAllCoroutines();
        isOver = false;
        MaxDigit = maxDight;
        startText = startValue;
        goalText = goalValue;
        if (startText < goalText)
        {
            StartCoroutine(AddNum(goalText, startText, str));
        }
        else if (startText > goalText)
        {
            StartCoroutine(ReduceNum(goalText, startText, str));
        }
        else if (startText == goalValue)
        {
            text = goalText.ToString() + str;
            isOver = true;
        }
    }

    IEnumerator AddNum(int goalValue, int startValue, string str)
    {
        this.text = startValue.ToString();
        while (startValue < goalValue)
        {
            differenceValue = goalValue - startValue;
            // Example: with maxDigit 2 and a gap of 1234 from 0, steps of 100 reach 1200, steps of
            // 10 reach 1230, and steps of 1 reach 1234. With maxDigit 0 every step is 1.
            for (int i = _dightList.Count; i > 0; i--)
            {
                if (differenceValue >= (int)Mathf.Pow(10, _dightList[i - 1]))
                {
                    defaultdeltaValue = (int)Mathf.Pow(10, _dightList[i - 1]);
                    break;
                }
            }


            startValue += defaultdeltaValue;
            this.text = startValue.ToString() + str;
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }

        isOver = true;
    }
    /// <summary>
    /// Mirror of AddNum that counts down, choosing its step size the same way.
    /// </summary>
    IEnumerator ReduceNum(int goalValue, int startValue, string str)
    {
        this.text = startValue.ToString();
        while (startValue > goalValue)
        {
            differenceValue = startValue - goalValue;
            for (int i = _dightList.Count; i > 0; i--)
            {
                if (differenceValue >= (int)Mathf.Pow(10, _dightList[i - 1]))
                {
                    defaultdeltaValue = (int)Mathf.Pow(10, _dightList[i - 1]);
                    break;
                }
            }
            startValue -= defaultdeltaValue;
            this.text = startValue.ToString() + str;
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }

        isOver = true;
    }
}
