/*
 * Image that draws a cooldown as a radial fill and tracks elapsed time itself in FixedUpdate.
 * cdPlay or cdPlayLua records the total and already-passed time, sets the starting fill and marks
 * the cooldown as running. Each FixedUpdate then adds the frame time and recomputes the fill. When
 * the fill reaches its end (0 when reversed, 1 otherwise), it stops and invokes the C# callback
 * and/or the Lua function, disposing the Lua function. cdStop, cdEnterWait and cdLeaveWait set the
 * fill directly, and ResetSprite configures the Image for radial filling.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;
using LuaFramework;

public class CDComponent : Image
{
    public bool disableKeep = false;
    private uint cdTimerId_ = 0;
    private Callback finishCallback_;
    private LuaFunction finishLuafunc_;
    private float passTime_;
    private float totleTime_;
    private bool isRunning = false;
    private float playRealTime = 0;
    private bool reverse_ = true;

    private void OnDisable()
    {
        base.OnDisable();
    }

    private void OnEnable()
    {
        base.OnEnable();

        // FixedUpdate does not run while disabled, so elapsed time is rebuilt from the clock. For
        // example, with playRealTime 8, re-enabling at Time.time 15 gives passTime_ 7.
        if (disableKeep && isRunning)
        {
            passTime_ = Time.time - playRealTime; //no need to fix loop timer
        }
    }

    public void cdPlay(float totalTime, float passTime, bool reverse = false, Callback finishCB = null, int tickCount = 360, bool isFocus = false)
    {
        // A running cooldown ignores new calls unless isFocus is true.
        if (isRunning && !isFocus)
        {
            return;
        }

        // A zero total finishes immediately and leaves the state and fill untouched, which also
        // avoids dividing by zero below.
        if (totalTime == 0)
        {
            if (finishCB != null)
            {
                finishCB();
            }
            return;
        }

        if (cdTimerId_ != 0)
        {
			TimerManager.tmmPopTimer(cdTimerId_);
        }

        reverse_ = reverse;
        // Backdates the start by the passed time so OnEnable can recompute progress from
        // Time.time.
        playRealTime = Time.time - passTime;
        totleTime_ = totalTime;
        passTime_ = passTime;
        finishCallback_ = finishCB;

        if (reverse_)
        {
            // With total 10 and passed 4, the reversed fill is 0.6 and the forward fill below is
            // 0.4. A passed time over the total clamps to 0 or 1.
            this.fillAmount = Mathf.Max(0, 1 - passTime / totalTime);
        }
        else
        {
            this.fillAmount = Mathf.Min(1, passTime / totalTime);
        }

        isRunning = true;
    }

    public void cdPlayLua(float totalTime, float passTime, bool reverse, LuaFunction func, int tickCount = 360, bool isFocus = false)
    {
        if (isRunning && !isFocus)
        {
            return;
        }

        if (totalTime == 0)
        {
            if (func != null)
            {
                Util.CallMethodP(func, null, null, null, null, null);
				// On a zero total the Lua function is called once and disposed right away.
				func.Dispose();
                func = null;
            }
            return;
        }

        if (cdTimerId_ != 0)
        {
			TimerManager.tmmPopTimer(cdTimerId_);
        }

        reverse_ = reverse;
        playRealTime = Time.time - passTime;
        totleTime_ = totalTime;
        passTime_ = passTime;
        finishLuafunc_ = func;
        // Clears any C# callback, so a completion from this call reaches only the Lua function.
        finishCallback_ = null;

        if (reverse_)
        {
            this.fillAmount = Mathf.Max(0, 1 - passTime / totalTime);
        }
        else
        {
            this.fillAmount = Mathf.Min(1, passTime / totalTime);
        }

        isRunning = true;
    }

    public void ResetSprite(Sprite newsprite)
    {
        if (this == null)
        {
            return;
        }

        this.sprite = newsprite;

        type = Type.Filled;
        fillMethod = FillMethod.Radial360;
        // For a radial-360 fill, origin 2 is the top, and the fill runs counterclockwise.
        fillOrigin = 2;
        fillClockwise = false;
    }

    public void cdStop(bool isSet = false, float value = 1)
    {
        isRunning = false;
        // A pending Lua function is disposed without being called, and the C# callback is not
        // called either.
        if (finishLuafunc_ != null)
        {
            finishLuafunc_.Dispose();
            finishLuafunc_ = null;
        }
        if (isSet)
        {
            this.fillAmount = value;
        }
        else
        {
            if (reverse_)
            {
                this.fillAmount = 0;
            }
            else
            {
                this.fillAmount = 1;
            }
        }
    }

    public void cdEnterWait()
    {
        if (reverse_)
        {
            this.fillAmount = 1;
        }
        else
        {
            this.fillAmount = 0;
        }
    }

    public void cdLeaveWait()
    {
        if (reverse_)
        {
            this.fillAmount = 0;
        }
        else
        {
            this.fillAmount = 1;
        }
    }

    public bool cdIsRunning()
    {
        return isRunning;
    }


    public float cdLeftTime(float limitNum = 0, bool ignoreTotalTimeLessLimit = false)
    {
        // This equals total minus passed, so total 10 and passed 4 give 6. With the flag set, any
        // cooldown whose total is below limitNum reports 0.
        float result = (1 - passTime_ / totleTime_) * totleTime_;
        if (ignoreTotalTimeLessLimit && totleTime_ < limitNum)
        {
            return 0;
        }
        return result;
    }

    private void FixedUpdate()
    {
        if (isRunning)
        {
            passTime_ += Time.deltaTime;

            if (reverse_)
            {
                this.fillAmount = Mathf.Max(0, 1 - passTime_ / totleTime_);
                // The fill clamps at its end once passTime_ reaches totleTime_, which is what ends
                // the run.
                isRunning = this.fillAmount != 0;
            }
            else
            {
                this.fillAmount = Mathf.Min(1, passTime_ / totleTime_);
                isRunning = this.fillAmount != 1;
            }
            
            // isRunning is already false here, so a callback can start a new cdPlay without
            // isFocus.
            if (!isRunning && finishCallback_ != null)
            {
                finishCallback_();
            }

            if (!isRunning && finishLuafunc_ != null)
            {
                Util.CallMethodP(finishLuafunc_, null, null, null, null, null);
                finishLuafunc_.Dispose();
                finishLuafunc_ = null;
            }
        }
    }
}
