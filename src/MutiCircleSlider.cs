/*
 * Animates several ring-fill images one after another, so together they form a segmented circle.
 * Run stores the percentages and flags, then starts the coroutine. For each positive segment, the
 * coroutine rotates that image to begin where the earlier segments ended. It then starts the
 * image's own fill over a share of runTime and waits for it to finish before moving on. Reset
 * zeroes the rotation and fill of every image and its effect image.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MutiCircleSlider : MonoBehaviour {

    public ImageSP[] sliders;
    public double slotAmountValue = 0.005;
    public float runTime=2;

    public bool doTest;

    public double[] targetPercents;
    public bool isRunning;
    bool isTake, isOver;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Inspector test switch: it clears itself and runs one full segment.
        if (doTest)
        {
            doTest = false;
            Run(new double[] { 1 },false,false);
        }
    }

    IEnumerator _Run()
    {
        double totalValue = 0;

        // A lone segment is filled with no gap. The field itself is overwritten here.
        if (targetPercents.Length == 1)
            slotAmountValue = 0;

        for (int i = 0; i < targetPercents.Length; ++i )
        {
            // Zero or negative entries leave their image untouched and do not advance totalValue.
            if(targetPercents[i] <= 0)
                continue;

            // Rotation uses the total from before this segment is added, so each segment starts
            // where the previous one ended.
            sliders[i].rectTransform.localEulerAngles = new Vector3(0, 0, i == 0 ? 0 : -(float)(360 * totalValue));//重置起始位置

            sliders[i].enabled = true;
            double targetValue = 0;
            // Example with {0.5, 0.3} and a gap of 0.005. Without isOver, segment 0 fills to
            // 0.495, and segment 1 is rotated -180° and fills to 0.295. With isOver, the total
            // becomes 0.505, so segment 1 is rotated -181.8° and segment 0 fills the full 0.5.
            if (!isOver)
            {
                totalValue += targetPercents[i];
                
                targetValue = targetPercents[i] - slotAmountValue;
            }
            else
            {
                totalValue += targetPercents[i] + slotAmountValue;

                targetValue = targetPercents[i];
            }
            
            // Time is proportional to the segment's share. For example, 0.5 with runTime 2 lasts 1
            // second.
            double tmpTotalTime =  targetPercents[i]*runTime;

            sliders[i].Run(targetValue, 0, (float)tmpTotalTime,isTake);

            // Polls at the end of each frame until this segment's own animation reports it has
            // stopped.
            while (sliders[i].isRunning)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        // Cleared only after the last segment, so Run calls made while the animation is in
        // progress are ignored.
        isRunning = false;
    }

    /// <summary>
    /// 逐段动画，支持拿完动画和跳过循环动画
    /// 多段颜色需要大于1，拿完并且跳过循环为true数组需要有2个以上的值
    /// </summary>
    /// <param name="percents"></param>
    public void Run(double[] percents,bool isTake=false,bool isOver=false)
    {
        if (this.isRunning)
            return;

        this.isRunning = true;
        this.isOver = isOver;

        this.targetPercents = percents;

        this.isTake = isTake;
        // There must be at least as many sliders as percentages. Otherwise no animation starts and
        // the running flag is dropped straight away.
        if(sliders.Length >= percents.Length)
            StartCoroutine(_Run());
        else
            this.isRunning = false;
    }

    public void Reset()
    {

        for (int i = 0; i < sliders.Length; ++i )
        {
            sliders[i].rectTransform.localEulerAngles = Vector3.zero;
            sliders[i].fillAmount = 0;
            if (sliders[i].effectObj != null)
            {
                sliders[i].effectObj.fillAmount = 0;
                sliders[i].effectObj.rectTransform.localEulerAngles = new Vector3(0, 0, sliders[i].defaultEular);
            }
        }
    }
}
