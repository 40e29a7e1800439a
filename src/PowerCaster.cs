/*
 * Keeps the client's copy of the player's power count, power update time and bought-power count,
 * and turns server responses into updates. Login and logout set or zero the three fields.
 * porUpdate writes changes through to Player.instance.user, records a statistics event and
 * broadcasts EVT_PLY_POWER_UPDATE. The static response handlers reach the live instance through
 * Player.instance.powerHandle. PorGetMaxLeftTime computes how long until power is full.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class PowerCaster
{
	private int _PowerCount;
	private int _PowerUpdateTime;
	private int _BuyPowerCount;
	
	public PowerCaster()
	{
	
	}

	public void porLogin(int PowerCount, int PowerUpdateTime, int BuyPowerCount)
	{
		_PowerCount = PowerCount;
		_PowerUpdateTime = PowerUpdateTime;
		_BuyPowerCount = BuyPowerCount;
	}

	public void porLogout()
	{
		_PowerCount = 0;
		_PowerUpdateTime = 0;
		_BuyPowerCount = 0;
	}

	/// <summary>
	/// Returns false and does nothing when all three values match the cache. Otherwise it logs a
	/// reward event when power rose and a cost event in every other case, including an unchanged
	/// count, with the absolute difference. For example, 8 → 5 logs a cost with value 3. It then
	/// updates the cache and Player.instance.user, broadcasts, and returns true.
	/// </summary>
	public bool porUpdate(int PowerCount, int PowerUpdateTime, int BuyPowerCount)
	{
		if(_PowerCount == PowerCount && _PowerUpdateTime == PowerUpdateTime && _BuyPowerCount == BuyPowerCount)
		{
			return false;
		}

        int diffValue = PowerCount - _PowerCount;

        Dictionary<string, string> parse = new Dictionary<string, string>();
        parse["value"] = Mathf.Abs(diffValue).ToString();

        StatisticsManager.OnEvent(diffValue > 0 ? StatisticsManager.StatisticsEvents.EVENT_POWER_REWARD.ToString() : StatisticsManager.StatisticsEvents.EVENT_POWER_COST.ToString(), parse);
        _PowerCount = PowerCount;
        Player.instance.user.power = _PowerCount;
        _BuyPowerCount = BuyPowerCount;
        Player.instance.user.buypower = _BuyPowerCount;
        _PowerUpdateTime = PowerUpdateTime;
        Messenger.Broadcast(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), false);
		return true;
	}

    /// <summary>
    /// Changes only the cached count: unlike the three-argument form, it leaves
    /// Player.instance.user, the update time and the bought count untouched, and it always
    /// broadcasts.
    /// </summary>
    public void porUpdate(int powercount)
    {
        int diffValue = powercount - _PowerCount;

        Dictionary<string, string> parse = new Dictionary<string, string>();
        parse["value"] = Mathf.Abs(diffValue).ToString();

        StatisticsManager.OnEvent(diffValue > 0 ? StatisticsManager.StatisticsEvents.EVENT_POWER_REWARD.ToString() : StatisticsManager.StatisticsEvents.EVENT_POWER_COST.ToString(), parse);
        _PowerCount = powercount;
        Messenger.Broadcast(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), false);
    }

	public int PorGetPower()
	{
		return _PowerCount;
	}

	/// <summary>
	/// Seconds until power reaches powerlimit: first the time left on the current interval, then
	/// one full interval for each other missing point. For example, with interval 300, update time
	/// 1000, server time 1100000 (1100 after dividing by 1000), power 7 and limit 10: max(0, 1000 +
	/// 300 - 1100) = 200, plus (10 - 7 - 1) × 300 = 800. It returns 0 at or above the limit.
	/// </summary>
	public int PorGetMaxLeftTime()
	{
		int porTimeFix = HelperUtils.GetPowerBetweenTime();

		int porUpdateTime =  Player.instance.powerHandle.PorGetPowerUpdateTime();
		int porLeftTime = Math.Max(0, porUpdateTime + porTimeFix - (int)(Player.instance.plyGetCurSeverTime()/ 1000));
		
		int porMaxLimit = Player.instance.user.powerlimit;
		if(Player.instance.powerHandle.PorGetPower() < porMaxLimit)
		{
			porLeftTime += (porMaxLimit-Player.instance.powerHandle.PorGetPower() - 1)*porTimeFix;
			return porLeftTime;
		}
		else
		{
			return 0;
		}
	}

	public int PorGetPowerUpdateTime()
	{
		return _PowerUpdateTime;
	}

	public int PorGetPowerCurBuyConut()
	{
		return _BuyPowerCount;
	}

	public int PorGetPowerMaxAdd()
	{
		return 0;
	}

	public void PorGetAutoPowerRequest()
	{
		Logger.Log("<---PorGetAutoPowerRequest", "white");
		
        GetAutoPowerRequest request = new GetAutoPowerRequest();
		request.requestBase = new RequestBase();
        request.requestBase.act = Commands.POWER_EXTERN;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		
        GameNet.instance.SvcNetSend(Commands.POWER_EXTERN, request, 1, false, false);
	}
	
	/// <summary>
	/// Applies any user, quest and active changes on code 1 and reports errors otherwise. It
	/// broadcasts EVT_PLY_POWER_UPDATE itself whenever porUpdate did not, so listeners get one
	/// refresh whether or not the values changed or the request failed.
	/// </summary>
	public static void PorGetAutoPowerResponse(byte[] datas)
	{
		Logger.Log("--->PorGetAutoPowerResponse", "white");

		GetAutoPowerResponse getAutoPowerResponse = null;
		ProtocolSerializer ds = new ProtocolSerializer();
		bool porHasUpdate = false;
		using (MemoryStream ms = new MemoryStream(datas))
		{
			getAutoPowerResponse = (GetAutoPowerResponse)ds.Deserialize(ms, null, typeof(GetAutoPowerResponse));

			NetResponseBase.nrbResponseBase(getAutoPowerResponse.responseBase.time);
			
			if(getAutoPowerResponse.responseBase.code == 1)
			{
				if(getAutoPowerResponse.responseBase.change != null)
				{
					User user = getAutoPowerResponse.responseBase.change.user;
					if(user != null)
					{
						porHasUpdate = Player.instance.powerHandle.porUpdate(user.power, user.powertime, user.buypower);
					}
					if(getAutoPowerResponse.responseBase.change.quest != null)
					{
						Player.instance.questHandle.QuestUpdate(getAutoPowerResponse.responseBase.change.quest);
					}

					if(getAutoPowerResponse.responseBase.change != null
					   && getAutoPowerResponse.responseBase.change.active != null)
					{
						Player.instance.activeHandle.ActiveUpdate(getAutoPowerResponse.responseBase.change.active);
					}
				}
			}
			else
			{
				HelperUtils.hlpResponseError(getAutoPowerResponse.responseBase);
			}
			
			if(!porHasUpdate)
			{
				Messenger.Broadcast(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), false);
			}
        }
    }

	public void PorBuyPowerRequest()
	{
		Logger.Log("<---PorBuyPowerRequest", "white");
		
		BuyPowerRequest request = new BuyPowerRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = (Commands)Commands.POWER_BUY;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        GameNet.instance.SvcNetSend(Commands.POWER_BUY, request, 1, false, false);
	}
	
	public static void PorBuyPowerResponse(byte[] datas)
	{
		Logger.Log("--->PorBuyPowerResponse", "white");

		BuyPowerResponse buyPowerResponse = null;
		ProtocolSerializer ds = new ProtocolSerializer();
		using (MemoryStream ms = new MemoryStream(datas))
		{
            buyPowerResponse = (BuyPowerResponse)ds.Deserialize(ms, null, typeof(BuyPowerResponse));

			NetResponseBase.nrbResponseBase(buyPowerResponse.responseBase.time);
			
			if(buyPowerResponse.responseBase.code == 1)
			{
				if(buyPowerResponse.responseBase.change != null)
				{
					User user = buyPowerResponse.responseBase.change.user;
					if(user != null)
					{
                        if (Player.instance.user != null)
                        {
                            // The bought amount is computed before porUpdate, because porUpdate
                            // overwrites Player.instance.user.power; swapping the order would
                            // always record 0.
                            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_POWER_BUY.ToString(), new Dictionary<string, string>
                            {
                                { "event", "buy" },
                                { "count", (user.power - Player.instance.user.power).ToString() }
                            });
                        }

                        Player.instance.powerHandle.porUpdate(user.power, user.powertime, user.buypower);
						Player.instance.eccHandle.eccUpdate("crystal",user.crystal);
                        Player.instance.eccHandle.eccUpdate("dollar", user.dollar);
                        Player.instance.eccHandle.eccUpdate("medal", user.medal);
                        Player.instance.eccHandle.eccUpdate("chestkey", user.chestkey);
					}
				}

				if(buyPowerResponse.responseBase.change != null
				   && buyPowerResponse.responseBase.change.quest != null)
				{
					Player.instance.questHandle.QuestUpdate(buyPowerResponse.responseBase.change.quest);
				}

				if(buyPowerResponse.responseBase.change != null
				   && buyPowerResponse.responseBase.change.active != null)
				{
					Player.instance.activeHandle.ActiveUpdate(buyPowerResponse.responseBase.change.active);
				}
				
				Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(),  string.Format("{0}", Localization.Get("ui_shop_successbuy_add1")));
				
				// Moves the power tutorial from state 0 to 1 after the first successful purchase;
				// any other state is left alone.
				if(TurManger.instance.GetStateByTutorialID(TUR_KEY.tutorial_power.ToString()) == 0)
				{
					TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_power.ToString(), 1);
				}
			}
			else
			{
				HelperUtils.hlpResponseError(buyPowerResponse.responseBase);
				// Broadcast on failure as well, so views waiting on the purchase refresh with the
				// unchanged values.
				Messenger.Broadcast(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), false);
			}
        }
    }
}
