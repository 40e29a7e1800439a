/*
 * Image that animates fillAmount linearly from a start value to a goal over runTime seconds,
 * stepping once per fixed update in a coroutine. Run stores the range and start time, sets the
 * starting fill, optionally shows an "effect" child image, and restarts the coroutine. _Run
 * computes the fill from elapsed time and ends on reaching the goal. Along the way it rotates and
 * fills the effect image, then hides it at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageSP : Image
{
    public bool isRunning = false;

    private float mStartTime;
    private float mEndTime;
    private double mStartVal;
    private double mEndVal;
    private float mRunTime;
    private Coroutine mRunRoutine;

    //added for mvp medal effect
    public Image effectObj = null;
    public float defaultEular = 0;

    public void Run(double goalValue, double startValue = 0, float runTime = 1, bool isTake = false)
    {
        mStartVal = startValue;
        mEndVal = goalValue;
        mRunTime = runTime;

        fillAmount = (float)startValue;
        mStartTime = Time.time;
        mEndTime = mStartTime + runTime;
        isRunning = true;

        // Without isTake, an effectObj already assigned is still animated.
        if (isTake)
        {
            // Requires a child named "effect" that has an Image component.
            effectObj = rectTransform.FindChild("effect").GetComponent<Image>();
            effectObj.gameObject.SetActive(true);
            defaultEular = effectObj.transform.localEulerAngles.z;
        }
        
        if (mRunRoutine != null)
        {
            // Stops the earlier run so two coroutines never write fillAmount at once.
            StopCoroutine(mRunRoutine);
        }
        mRunRoutine = StartCoroutine(_Run());
    }

    IEnumerator _Run()
    {
        double diffVal = mEndVal - mStartVal;
        double curFillAmount;

        while (isRunning)
        {
            // For start 0, goal 0.8 and runTime 2, one second in gives 0.4. At two seconds the
            // factor caps at 1, giving 0.8, which ends the run.
            curFillAmount = mStartVal + Mathf.Min(1, (Time.time - mStartTime) / mRunTime) * diffVal;

            if (diffVal > 0)
            {
                if (curFillAmount >= mEndVal)
                {
                    curFillAmount = mEndVal;
                    isRunning = false;
                }
            }
            else if (diffVal < 0)
            {
                if (curFillAmount <= mEndVal)
                {
                    curFillAmount = mEndVal;
                    isRunning = false;
                }
            }
            else
            {
                // Equal start and goal finish on the first step.
                curFillAmount = mEndVal;
                isRunning = false;
            }
            fillAmount = (float)curFillAmount;

            if (effectObj != null)
            {
                // Turns the effect 360 degrees per whole unit of fill, backward from its starting
                // angle; a fill of 0.5 gives defaultEular minus 180.
                effectObj.transform.localEulerAngles = new Vector3(0, 0, (float)(defaultEular - 360 * curFillAmount));
                if (curFillAmount <= 0.25)
                {
                    // The effect fills four times as fast and is full at a fill of 0.25. Above
                    // that it stays at its last value; for example, a fill of 0.1 gives 0.4.
                    effectObj.fillAmount = (float)(curFillAmount * 4);
                }
            }

            yield return new WaitForFixedUpdate();
        }

        if (effectObj != null)
        {
            effectObj.gameObject.SetActive(false);
        }
    }
}
