/// <summary>
/// The LuaHelper calls Lua makes: LuaUIManager reaches the PanelManager through GetPanelManager, and the Lua
/// windows send their requests through the casters (buys, rewards, sign-in, quests, friends, leaving a room).
/// An argument marked optional in C# may be left out or nil.
/// </summary>
public class LuaFramework_LuaHelperWrap
{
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

	static T Arg<T>(System.IntPtr L, int idx)
	{
		return (T)LuaInterface.ToLua.CheckObject(L, idx, typeof(T));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPanelManager(System.IntPtr L)
	{
		try
		{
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
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaHelper.CallActiveGoTo(Arg<string>(L, 1), Arg<int>(L, 2));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCardReward(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaHelper.GetCardReward(Arg<string>(L, 1));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyIAP(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaHelper.BuyIAP(Arg<string>(L, 1));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AttemptCostDD(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaHelper.AttemptCostDD(Arg<long>(L, 1), Arg<LuaInterface.LuaFunction>(L, 2));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AttemptCostCoin(System.IntPtr L)
	{
		try
		{
			LuaFramework.LuaHelper.AttemptCostCoin(Arg<long>(L, 1), Arg<LuaInterface.LuaFunction>(L, 2));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RefreshLimitItem(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.LuaHelper.RefreshLimitItem();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyLimitItemRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaHelper.BuyLimitItemRequest(Arg<string>(L, 1));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyItemRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.LuaHelper.BuyItemRequest(Arg<string>(L, 1), Arg<int>(L, 2), Arg<int>(L, 3), Arg<bool>(L, 4));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuyEquipRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.LuaHelper.BuyEquipRequest(Arg<string>(L, 1), Arg<int>(L, 2), Arg<int>(L, 3), Arg<bool>(L, 4));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int EquipPartLvSpeedRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.LuaHelper.EquipPartLvSpeedRequest(Arg<string>(L, 1), Arg<string>(L, 2), Arg<string>(L, 3), Arg<int>(L, 4));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetCommonActiveRewardRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaHelper.actGetCommonActiveRewardRequest(Arg<string>(L, 1), Arg<string>(L, 2));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetContinueRewardRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.LuaHelper.actGetContinueRewardRequest();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actActiveCfgListRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.LuaHelper.actActiveCfgListRequest();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int qstGetQuestRewardRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaHelper.qstGetQuestRewardRequest(Arg<string>(L, 1));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actSignRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaHelper.actSignRequest(Arg<int>(L, 1), Arg<bool>(L, 2));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetGoldFactoryRewardRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.LuaHelper.actGetGoldFactoryRewardRequest();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetTermRewardRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaHelper.actGetTermRewardRequest(Arg<int>(L, 1));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int actGetTotalCostRewardRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.LuaHelper.actGetTotalCostRewardRequest(Arg<string>(L, 1), Arg<int>(L, 2), Arg<string>(L, 3), Arg<int>(L, 4));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int exitRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.LuaHelper.exitRequest();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int sevFriendApplyRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaHelper.sevFriendApplyRequest(Arg<long>(L, 1));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GoToQuest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaHelper.GoToQuest(Arg<string>(L, 1));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int qstGetQuestTimeRequest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.LuaHelper.qstGetQuestTimeRequest();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetDayOnLineReward(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.LuaHelper.GetDayOnLineReward();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
