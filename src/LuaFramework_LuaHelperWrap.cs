/// <summary>
/// The LuaHelper calls Lua makes: LuaUIManager reaches the PanelManager through GetPanelManager, and the Lua
/// windows send their requests through the casters (buys, rewards, sign-in, quests, friends, leaving a room).
/// Each request takes exactly its C# arguments, but for AttemptCostCoin's callback, which may be left out.
/// </summary>
public class LuaFramework_LuaHelperWrap
{
	/// <summary>
	/// Opens a static Lua table named LuaHelper, binds each quoted name to its C# callback, then
	/// closes the table. EndStaticLibs must come before another class or library is begun. The
	/// quoted strings are the names Lua code calls, so renaming one breaks its Lua callers.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("LuaHelper");
		L.RegFunction("GetPanelManager", new LuaInterface.LuaCSFunction(GetPanelManager));
		L.RegFunction("CallActiveGoTo", new LuaInterface.LuaCSFunction(CallActiveGoTo));
		L.RegFunction("GetCardReward", new LuaInterface.LuaCSFunction(GetCardReward));
		L.RegFunction("BuyIAP", new LuaInterface.LuaCSFunction(BuyIAP));
		L.RegFunction("AttemptCostDD", new LuaInterface.LuaCSFunction(AttemptCostDD));
		L.RegFunction("AttemptCostCoin", new LuaInterface.LuaCSFunction(AttemptCostCoin));
		L.RegFunction("RefreshLimitItem", new LuaInterface.LuaCSFunction(RefreshLimitItem));
		L.RegFunction("BuyLimitItemRequest", new LuaInterface.LuaCSFunction(BuyLimitItemRequest));
		L.RegFunction("BuyItemRequest", new LuaInterface.LuaCSFunction(BuyItemRequest));
		L.RegFunction("BuyEquipRequest", new LuaInterface.LuaCSFunction(BuyEquipRequest));
		L.RegFunction("EquipPartLvSpeedRequest", new LuaInterface.LuaCSFunction(EquipPartLvSpeedRequest));
		L.RegFunction("actGetCommonActiveRewardRequest", new LuaInterface.LuaCSFunction(actGetCommonActiveRewardRequest));
		L.RegFunction("actGetContinueRewardRequest", new LuaInterface.LuaCSFunction(actGetContinueRewardRequest));
		L.RegFunction("actActiveCfgListRequest", new LuaInterface.LuaCSFunction(actActiveCfgListRequest));
		L.RegFunction("qstGetQuestRewardRequest", new LuaInterface.LuaCSFunction(qstGetQuestRewardRequest));
		L.RegFunction("actSignRequest", new LuaInterface.LuaCSFunction(actSignRequest));
		L.RegFunction("actGetGoldFactoryRewardRequest", new LuaInterface.LuaCSFunction(actGetGoldFactoryRewardRequest));
		L.RegFunction("actGetTermRewardRequest", new LuaInterface.LuaCSFunction(actGetTermRewardRequest));
		L.RegFunction("actGetTotalCostRewardRequest", new LuaInterface.LuaCSFunction(actGetTotalCostRewardRequest));
		L.RegFunction("exitRequest", new LuaInterface.LuaCSFunction(exitRequest));
		L.RegFunction("sevFriendApplyRequest", new LuaInterface.LuaCSFunction(sevFriendApplyRequest));
		L.RegFunction("GoToQuest", new LuaInterface.LuaCSFunction(GoToQuest));
		L.RegFunction("qstGetQuestTimeRequest", new LuaInterface.LuaCSFunction(qstGetQuestTimeRequest));
		L.RegFunction("GetDayOnLineReward", new LuaInterface.LuaCSFunction(GetDayOnLineReward));
		L.EndStaticLibs();
	}

	/// <summary>
	/// Reads stack slot idx (1-based), checked against T, and casts it. A mismatch throws inside
	/// the caller's try, so it reaches Lua as an error instead of escaping into native code.
	/// </summary>
	static T Arg<T>(System.IntPtr L, int idx)
	{
		return (T)LuaInterface.ToLua.CheckObject(L, idx, typeof(T));
	}

	// Calls request with argCount arguments on the stack (-1: any count); a wrong argument becomes a Lua error.
	static int Request(System.IntPtr L, int argCount, System.Action request)
	{
		try
		{
			// A negative count skips this check, so the call accepts any number of arguments and
			// reads only the slots it needs. Otherwise the stack size must match exactly, and a
			// colon call such as LuaHelper:exitRequest() fails because the table itself arrives as
			// an extra first argument.
			if (argCount >= 0)
			{
				LuaInterface.ToLua.CheckArgsCount(L, argCount);
			}
			// Arguments are read inside the lambda, so conversion errors only surface after the
			// count check has passed.
			request();
			// Zero results, because these requests push nothing back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			// toluaL_exception raises the exception as a Lua error, and its return value is passed
			// through to meet the C function contract.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The attribute lets ahead-of-time compiled builds such as IL2CPP hand this static method to
	/// native Lua as a callback, and every callback here carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPanelManager(System.IntPtr L)
	{
		try
		{
			// GetPanelManager takes no arguments and returns exactly one value, so it cannot use
			// Request, which always reports zero results.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaInterface.ToLua.Push(L, LuaFramework.LuaHelper.GetPanelManager());
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CallActiveGoTo(System.IntPtr L)
	{
		// Exactly two arguments: a string in slot 1, then an int in slot 2.
		return Request(L, 2, () => LuaFramework.LuaHelper.CallActiveGoTo(Arg<string>(L, 1), Arg<int>(L, 2)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCardReward(System.IntPtr L)
	{
		// Exactly one string argument, as in the other single-string calls.
		return Request(L, 1, () => LuaFramework.LuaHelper.GetCardReward(Arg<string>(L, 1)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyIAP(System.IntPtr L)
	{
		return Request(L, 1, () => LuaFramework.LuaHelper.BuyIAP(Arg<string>(L, 1)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AttemptCostDD(System.IntPtr L)
	{
		// Unlike AttemptCostCoin, the count is fixed at two, so Lua must fill the callback slot
		// here.
		return Request(L, 2, () => LuaFramework.LuaHelper.AttemptCostDD(Arg<long>(L, 1), Arg<LuaInterface.LuaFunction>(L, 2)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AttemptCostCoin(System.IntPtr L)
	{
		// With count -1, Lua may pass the amount alone and anything past slot 2 is ignored, but
		// slot 1 must still read as a long.
		return Request(L, -1, () => LuaFramework.LuaHelper.AttemptCostCoin(Arg<long>(L, 1), Arg<LuaInterface.LuaFunction>(L, 2)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshLimitItem(System.IntPtr L)
	{
		// Takes no arguments, so passing even one extra nil fails the count check.
		return Request(L, 0, () => LuaFramework.LuaHelper.RefreshLimitItem());
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyLimitItemRequest(System.IntPtr L)
	{
		return Request(L, 1, () => LuaFramework.LuaHelper.BuyLimitItemRequest(Arg<string>(L, 1)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyItemRequest(System.IntPtr L)
	{
		// Four arguments in the order string, int, int, bool, and a missing bool fails the count
		// check instead of defaulting to false.
		return Request(L, 4, () => LuaFramework.LuaHelper.BuyItemRequest(Arg<string>(L, 1), Arg<int>(L, 2), Arg<int>(L, 3), Arg<bool>(L, 4)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyEquipRequest(System.IntPtr L)
	{
		// Same argument shape as BuyItemRequest: string, int, int, bool.
		return Request(L, 4, () => LuaFramework.LuaHelper.BuyEquipRequest(Arg<string>(L, 1), Arg<int>(L, 2), Arg<int>(L, 3), Arg<bool>(L, 4)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int EquipPartLvSpeedRequest(System.IntPtr L)
	{
		// Three strings, then an int that must come last.
		return Request(L, 4, () => LuaFramework.LuaHelper.EquipPartLvSpeedRequest(Arg<string>(L, 1), Arg<string>(L, 2), Arg<string>(L, 3), Arg<int>(L, 4)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetCommonActiveRewardRequest(System.IntPtr L)
	{
		// Two strings, both required.
		return Request(L, 2, () => LuaFramework.LuaHelper.actGetCommonActiveRewardRequest(Arg<string>(L, 1), Arg<string>(L, 2)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetContinueRewardRequest(System.IntPtr L)
	{
		return Request(L, 0, () => LuaFramework.LuaHelper.actGetContinueRewardRequest());
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actActiveCfgListRequest(System.IntPtr L)
	{
		return Request(L, 0, () => LuaFramework.LuaHelper.actActiveCfgListRequest());
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int qstGetQuestRewardRequest(System.IntPtr L)
	{
		return Request(L, 1, () => LuaFramework.LuaHelper.qstGetQuestRewardRequest(Arg<string>(L, 1)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actSignRequest(System.IntPtr L)
	{
		// An int, then a bool; both are required, so Lua cannot leave the bool out as false.
		return Request(L, 2, () => LuaFramework.LuaHelper.actSignRequest(Arg<int>(L, 1), Arg<bool>(L, 2)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetGoldFactoryRewardRequest(System.IntPtr L)
	{
		return Request(L, 0, () => LuaFramework.LuaHelper.actGetGoldFactoryRewardRequest());
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetTermRewardRequest(System.IntPtr L)
	{
		// Takes one int, not a string, unlike the other one-argument reward calls.
		return Request(L, 1, () => LuaFramework.LuaHelper.actGetTermRewardRequest(Arg<int>(L, 1)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetTotalCostRewardRequest(System.IntPtr L)
	{
		// Strings and ints alternate: string in slot 1, int in 2, string in 3, int in 4.
		return Request(L, 4, () => LuaFramework.LuaHelper.actGetTotalCostRewardRequest(Arg<string>(L, 1), Arg<int>(L, 2), Arg<string>(L, 3), Arg<int>(L, 4)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int exitRequest(System.IntPtr L)
	{
		// Takes no arguments, and any extra value fails the count check before exitRequest runs.
		return Request(L, 0, () => LuaFramework.LuaHelper.exitRequest());
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int sevFriendApplyRequest(System.IntPtr L)
	{
		// The single argument is read as a long.
		return Request(L, 1, () => LuaFramework.LuaHelper.sevFriendApplyRequest(Arg<long>(L, 1)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GoToQuest(System.IntPtr L)
	{
		return Request(L, 1, () => LuaFramework.LuaHelper.GoToQuest(Arg<string>(L, 1)));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int qstGetQuestTimeRequest(System.IntPtr L)
	{
		return Request(L, 0, () => LuaFramework.LuaHelper.qstGetQuestTimeRequest());
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetDayOnLineReward(System.IntPtr L)
	{
		return Request(L, 0, () => LuaFramework.LuaHelper.GetDayOnLineReward());
	}
}
