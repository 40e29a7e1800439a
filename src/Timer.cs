/*
 * Runs a callback after a delay in milliseconds, optionally repeating. The constructor registers
 * the timer with TimerManager. timUpdate fires the timer once the given tick reaches the trigger
 * time, and pops it from TimerManager when its run count is reached.
 */
using UnityEngine;

public class Timer
{
    private static uint g_timerId = 0;

    private readonly long delayTime_ = 0;
    private CallbackRetBool finishedCallback_ = null;

    public readonly uint timerId = 0;

    private long curTime_ = 0;
    private long triggerTime_ = 0;
    private readonly bool isLog_ = false;

    private bool isValid = true;
    private int loopTimes = 1;
    private int hasLoopTimes = 0;

    /// <summary>
    /// 构造一个Timer对象，loopTimes参数表示执行几次
    /// </summary>
    /// <param name="loopTimes"> 0为无限，1为1次，依次类推 </param>
    public Timer(long delayTime, CallbackRetBool func, int loopTimes = 1, bool isLog = false)
    {
        // Ids come from a shared static counter, so the first timer gets 1.
        timerId = ++g_timerId;

        delayTime_ = delayTime;
        isLog_ = isLog;

        triggerTime_ = delayTime + HelperUtils.hlpGetMilliseconds();
        finishedCallback_ = func;

        this.loopTimes = loopTimes;

        TimerManager.tmmPushTimer(this);
    }

    ~Timer()
    {
        finishedCallback_ = null;
    }

    public void timReset(bool isActive = false)
    {
        if(isActive == true)
        {
            curTime_ = triggerTime_;
        }
        else
        {
            // Moves the trigger time to now, so the next update whose tick is at or past this
            // moment fires.
            triggerTime_ = HelperUtils.hlpGetMilliseconds();
        }
    }

    public void timUpdate(long curTickTime)
    {
        if (isValid)
        {
            if (isLog_)
            {
                Logger.Log("delay time = " + delayTime_ + " curTickTime = " + curTickTime + " triggerTime_ = " + triggerTime_, "white");
            }

           
            if (curTickTime >= triggerTime_)
            {
                // The next trigger is measured from the clock at firing, not from the old trigger
                // time, so a late tick pushes later runs back.
                triggerTime_ = HelperUtils.hlpGetMilliseconds() + delayTime_;

                if (this.finishedCallback_ != null)
                {
                    // A callback returning false skips counting, so that firing does not count
                    // toward loopTimes; the next trigger was already rescheduled above.
                    if (!this.finishedCallback_())
                        return;
                }

                hasLoopTimes++;
                // loopTimes 0 never ends. Example: loopTimes 2 fires twice, then marks the timer
                // invalid and removes it from TimerManager.
                if (this.loopTimes > 0 && hasLoopTimes >= this.loopTimes)
                {
                    this.isValid = false;
                    TimerManager.tmmPopTimer(this);
                }
            }
        }
    }
}
