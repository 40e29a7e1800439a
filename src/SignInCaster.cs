/*
 * Tracks the player's sign-in counts for the current month, including make-up sign-ins. Setters
 * store values only when they differ from the current ones, and logout resets every count to 0.
 */
using UnityEngine;

/// <summary>
/// 签到类.
/// </summary>
public class SignInCaster
{
	//玩家当月签到天数
	private int DaySignInDays = 0;
	//玩家月签到天数
	private int MonthSignInDays = 0;
	//玩家月补签天数
	private int MonthReSignInDays = 0;

	public SignInCaster()
	{
	}

	//玩家当月签到天数
	public int SignInDay
	{
		get{return DaySignInDays;}
	}

	//玩家月签到天数
	public int SignInMonth
	{
		get{ return MonthSignInDays; }
	}

	//玩家月补签天数
	public int ReSignInMonth
	{
		get{ return MonthReSignInDays; }
	}

	//更新玩家当月签到天数
	public void siUpdate(int value)
	{
		if (DaySignInDays != value)
		{
			DaySignInDays = value;
		}
	}

	//更新玩家月签到天数和月补签天数
	public void siUpdate(int HsValue, int Canrevalue, bool broadEvent = true)
	{
		// The event fires only when either monthly count actually changes. Callers can pass false
		// to update silently.
		if (MonthSignInDays != HsValue || MonthReSignInDays != Canrevalue)
		{
			MonthSignInDays = HsValue;
			MonthReSignInDays = Canrevalue;
			
			
			if(broadEvent)
				Messenger.Broadcast(GameEvents.EVT_USER_SIGN_UPDATE.ToString());
		}
	}

	//账号登出
	public void siLogOut()
	{
		// Zeroes all counts so the next account starts clean.
		DaySignInDays = 0;
		MonthSignInDays = 0;
		MonthReSignInDays = 0;
	}
}
