using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Advances registered timers once per distinct millisecond and keeps a list of disabled timer ids
/// that are skipped.
/// </summary>
public class TimerManager : MonoBehaviour {

	public int curTimerCount = 0;

	public static TimerManager instance = null;
	//collection of timers
	static List<Timer> timerList_ = new List<Timer>();
	static List<uint> deActiveList_ = new List<uint>();

	private long lastClientTime_;
	private long lastTickTime = 0;

	private void Awake() {
		instance = this;
	}

	private void Start () {

	}
	
	private void Update () {

		long curTime = HelperUtils.hlpGetMilliseconds();

		// Skips a frame whose millisecond clock has not moved, so a timer never gets the same time
		// twice.
		if(curTime == lastTickTime)
			return;

		lastTickTime = curTime;

		for(int i = 0; i < timerList_.Count; i++)
		{
			Timer curTimer = timerList_[i];
			if(deActiveList_.Contains(curTimer.timerId))
				continue;

			timerList_[i].timUpdate(curTime);
		}
	}

	//push new timer to update collection
	public static void tmmPushTimer(Timer timeObj)
	{
		timerList_.Add(timeObj);
		// instance must already be set by Awake, or this throws.
		instance.curTimerCount = timerList_.Count;
	}
	//removes timer from update collection
	public static void tmmPopTimer(Timer timeObj)
	{
		timerList_.Remove(timeObj);
		instance.curTimerCount = timerList_.Count;
	}

	//remove all timers from update collection
	public static void tmmPopAll()
	{
		// curTimerCount and the disabled id list are left as they are.
		timerList_.Clear();
	}

	//removes timer from update collection by timer id
	public static void tmmPopTimer(uint timerId)
	{
		// Removing inside foreach is only valid because the loop breaks right after.
		foreach(Timer timer in timerList_)
		{
			if(timer.timerId == timerId)
			{
				timerList_.Remove(timer);
				instance.curTimerCount = timerList_.Count;
				break;
			}
		}

		return;
	}

	static Timer _ttmGetTimer(uint timerId)
	{
		foreach(Timer timer in timerList_)
		{
			if(timer.timerId == timerId)
			{
				return timer;
			}
		}
		
		return null;
	}

	//timer reset. when isActive == true, then timer is reset in active state, otherwise in inactive state
	public static void tmmTimerReset(uint timerId, bool isActive = false)
	{
		Timer newTimer = _ttmGetTimer(timerId);
		
		if(newTimer != null)
		{
			newTimer.timReset(isActive);
		}
	}

	/// <summary>
	/// Returns true only when the state changes. Enabling a disabled timer resets it inactive
	/// first; disabling an enabled id adds it even if no such timer exists.
	/// </summary>
	public static bool tmmTimerActiveState(uint timerId, bool active)
	{
		bool ret = false;
		bool bDeActive = deActiveList_.Contains(timerId); // 禁用状态
		if(bDeActive)
		{
			if(active) // 启用后，才可以reset
			{
				Timer newTimer = _ttmGetTimer(timerId);
				if(newTimer != null)
				{
					newTimer.timReset(false);
				}
				
				deActiveList_.Remove(timerId); // 启用
				ret = true;
			}
		}
		else
		{
			if(!active)
			{
				deActiveList_.Add(timerId); // 禁用
				ret = true;
			}
		}

		return ret;
	}
}
