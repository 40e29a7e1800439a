/*
 * Keeps the player's four currency balances in memory and runs the in-app purchase exchange with
 * the server. eccUpdate overwrites a balance with a server value and, when it changed, broadcasts
 * the difference, either at once per currency or as one delayed generic event. Purchasing takes
 * two round trips: eccRechargeMakeRequest asks the server for an order, and
 * eccRechargeMakeResponse passes the returned transaction to the active SDK's payment screen.
 * After the store purchase, eccRechargeRequest submits the receipt, and eccRechargeResponse
 * applies the granted changes to the player's handlers. The response methods are static and decode
 * raw bytes.
 */
using com.yd.server.app.crazytank.protocol;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LorbeTro;

public class EconomicCaster
{
	private static Callback ue;

	/// <summary>
	/// Only these four keys are present, so any other key makes eccUpdate, eccAdd and eccGetValue
	/// throw KeyNotFoundException. Balances stay at zero until a value is written.
	/// </summary>
	private Dictionary<string, long> coinMaps_ = new Dictionary<string, long>()
	{
		{"crystal", 0},
		{"dollar", 0},
		{"medal", 0},
		{"chestkey", 0}
	};

	public EconomicCaster()
	{
	}

	/// <summary>
	/// value is the new absolute balance, not an amount to add; listeners receive the computed
	/// difference.
	/// </summary>
	public void eccUpdate(string key, long value, bool broadEvent = true, float isDelay = 0f)
	{
		// Example: with 100 stored and value 130, num is 30; with value 80, num is -20.
		long num = value - this.coinMaps_[key];
		// An unchanged balance is neither logged, stored nor broadcast.
		if (num == 0L)
		{
			return;
		}
		Logger.Log(string.Format("[MONEY] key = {0}, value = {1}", key, value), "white");
		// The balance is stored before any broadcast, so listeners calling eccGetValue already see
		// the new amount.
		this.coinMaps_[key] = value;
		if (broadEvent)
		{
			// Any nonzero delay skips the per-currency events and statistics and sends a single
			// event carrying the difference, the key and the delay.
			if (isDelay == 0f)
			{
				if (key == "crystal")
				{
					Logger.Log(num, "white");
					Player.instance.socHandle.ClearCostRankUpdateState();
					Messenger.Broadcast<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), num, false);
					// num cannot be zero here, so a negative difference is recorded as a cost and
					// a positive one as a reward, both as the absolute amount (-20 becomes "20").
					StatisticsManager.OnEvent((num <= 0L) ? StatisticsManager.StatisticsEvents.EVENT_MONEY_DD_COST.ToString() : StatisticsManager.StatisticsEvents.EVENT_MONEY_DD_REWARD.ToString(), new Dictionary<string, string>
					{
						{
							"value",
							Mathf.Abs(num).ToString()
						}
					});
				}
				else if (key == "dollar")
				{
					Messenger.Broadcast<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), num, false);
					StatisticsManager.OnEvent((num <= 0L) ? StatisticsManager.StatisticsEvents.EVENT_MONEY_COIN_COST.ToString() : StatisticsManager.StatisticsEvents.EVENT_MONEY_COIN_REWARD.ToString(), new Dictionary<string, string>
					{
						{
							"value",
							Mathf.Abs(num).ToString()
						}
					});
				}
				else if (key == "medal")
				{
					// Medal and chest key changes are broadcast but not sent to statistics.
					Messenger.Broadcast<long>(GameEvents.EVT_PLY_EDAL_UPDATE.ToString(), num, false);
				}
				else if (key == "chestkey")
				{
					Messenger.Broadcast<long>(GameEvents.EVT_PLY_CHESTKEY_UPDATE.ToString(), num, false);
				}
			}
			else
			{
				Messenger.Broadcast<long, string, float>(GameEvents.EVT_PLY_ECC_UPDATE.ToString(), num, key, isDelay, false);
			}
		}
	}

	/// <summary>
	/// Adjusts the balance by value (negative subtracts) without logging or broadcasting anything.
	/// </summary>
	public void eccAdd(string key, long value, bool broadEvent = true)
	{
		this.coinMaps_[key] += value;
	}

	public long eccGetValue(string key)
	{
		return this.coinMaps_[key];
	}

	public void eccRechargeRequest(string productId, string receiptJson, string platform)
	{
		// An unknown product sends nothing; instead a RECHARGE_MISS_ID event records the product
		// and platform.
		IapInfo iapInfo = DataAccessor.instance.iapGetData().IapGetInfoByPostfix(productId);
		if (iapInfo != null)
		{
			RechargeRequest rechargeRequest = new RechargeRequest();
			rechargeRequest.requestBase = new RequestBase();
			rechargeRequest.requestBase.act = Commands.BILLING_RECHARGE_REQUEST;
			rechargeRequest.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
			rechargeRequest.@params = new RechargeRequest.Params();
			rechargeRequest.@params.data = receiptJson;
			// The platform string is sent as both key and platform.
			rechargeRequest.@params.key = platform;
			rechargeRequest.@params.platform = platform;
			// Currency and amount are chosen by the same test, so a missing currency code always
			// pairs "USD" with the Iapdollar price.
			rechargeRequest.@params.moneytype = ((!string.IsNullOrEmpty(iapInfo.currencyCode)) ? iapInfo.currencyCode : "USD");
			rechargeRequest.@params.money = ((!string.IsNullOrEmpty(iapInfo.currencyCode)) ? iapInfo.currencyValue : iapInfo.Iapdollar);
			GameNet.instance.SvcNetSend(Commands.BILLING_RECHARGE_REQUEST, rechargeRequest, 1, false, false);
		}
		else
		{
			GameManager.instance.eventRecord.record("RECHARGE_MISS_ID", string.Format("productId={0},platform={1}", productId, platform), false);
		}
	}

	public static void eccRechargeResponse(byte[] datas)
	{
		RechargeResponse rechargeResponse = null;
		ProtocolSerializer protocolSerializer = new ProtocolSerializer();
		using (MemoryStream memoryStream = new MemoryStream(datas))
		{
			rechargeResponse = (protocolSerializer.Deserialize(memoryStream, null, typeof(RechargeResponse)) as RechargeResponse);
			// Server time is applied before the result code is checked, so it is updated on
			// failures too.
			NetResponseBase.nrbResponseBase(rechargeResponse.responseBase.time);
			// Code 1 means success; any other code goes to hlpResponseError.
			if (rechargeResponse.responseBase.code == 1)
			{
				// The channel is told the purchase result before the granted changes are applied.
				ChannelManager.onRechargeResult(rechargeResponse.data.productId, rechargeResponse.data.transactionId, rechargeResponse.data.key);
				if (rechargeResponse.responseBase.change != null)
				{
					if (rechargeResponse.responseBase.change.active != null)
					{
						Player.instance.activeHandle.ActiveUpdate(rechargeResponse.responseBase.change.active, null);
					}
					// The callback closes the sign-in day window once the received items have been
					// handled.
					NetResponseBase.nrbGetItems(rechargeResponse.responseBase.change, delegate
					{
						Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "SignInDayWindow", false);
					}, false, null);
					if (rechargeResponse.responseBase.change.item != null)
					{
						Player.instance.itmHandle.itmUpdate(rechargeResponse.responseBase.change.item);
					}
					if (rechargeResponse.responseBase.change.user != null)
					{
						Player.instance.plyUpdateUser(rechargeResponse.responseBase.change.user, 0f);
					}
					if (rechargeResponse.responseBase.change.equip != null)
					{
						Player.instance.eqcHandle.eqcUpdate(rechargeResponse.responseBase.change.equip);
					}
					if (rechargeResponse.responseBase.change.skin != null)
					{
						Player.instance.skinHandle.skinlUpdate(rechargeResponse.responseBase.change.skin);
					}
					if (rechargeResponse.responseBase.change.accessory != null)
					{
						Player.instance.accHandle.AccessoryUpdate(rechargeResponse.responseBase.change.accessory);
					}
					if (rechargeResponse.responseBase.change.driver != null)
					{
						Player.instance.drcHandle.drcUpdate(rechargeResponse.responseBase.change.driver);
					}
					if (rechargeResponse.responseBase.change.quest != null)
					{
						Player.instance.questHandle.QuestUpdate(rechargeResponse.responseBase.change.quest);
					}
				}
				// Returning here keeps a successful response from reaching the error handler.
				return;
			}
			HelperUtils.hlpResponseError(rechargeResponse.responseBase);
		}
	}

	/// <summary>
	/// Only logs; no request is built or sent.
	/// </summary>
	public void eccExchangeDollarRequest()
	{
		Logger.Log("<---ExchangeDollorRequest", "white");
	}

	public static void eccExchangeDollarResponse(byte[] datas)
	{
		Logger.Log("--->ExchangeDollorResponse", "white");
	}

	public void eccRechargeMakeRequest(string productId, string currency, string amount)
	{
		Debug.Log("<<<< eccRechargeMakeRequest");
		// The loading indicator opened here is closed at the start of eccRechargeMakeResponse,
		// whatever the result.
		UIManager.UIMShowLoading("ResLoading", null);
		IapInfo iapInfo = DataAccessor.instance.iapGetData().IapGetInfoByPostfix(productId);
		RechargeMakeRequest rechargeMakeRequest = new RechargeMakeRequest();
		rechargeMakeRequest.requestBase = new RequestBase();
		rechargeMakeRequest.requestBase.act = Commands.BILLING_RECHARGE_MAKE_REQUEST;
		rechargeMakeRequest.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		rechargeMakeRequest.@params = new RechargeMakeRequest.Params();
		rechargeMakeRequest.@params.productid = productId;
		rechargeMakeRequest.@params.moneytype = currency;
		rechargeMakeRequest.@params.amount = amount;
		GameNet.instance.SvcNetSend(Commands.BILLING_RECHARGE_MAKE_REQUEST, rechargeMakeRequest, 1, false, false);
	}

	public static void eccRechargeMakeResponse(byte[] datas)
	{
		Debug.Log(">>>> eccRechargeMakeResponse");
		// Closing first means a failed decode or error code still removes the indicator.
		UIManager.UIMCloseLoading(false);
		RechargeMakeResponse rechargeMakeResponse = null;
		ProtocolSerializer protocolSerializer = new ProtocolSerializer();
		using (MemoryStream memoryStream = new MemoryStream(datas))
		{
			rechargeMakeResponse = (protocolSerializer.Deserialize(memoryStream, null, typeof(RechargeMakeResponse)) as RechargeMakeResponse);
			NetResponseBase.nrbResponseBase(rechargeMakeResponse.responseBase.time);
			if (rechargeMakeResponse.responseBase.code == 1)
			{
				// Payment opens only when an SDK is active and both ids are non-empty; otherwise a
				// successful response does nothing further.
				if (SDKLoader.instance.curActive != null && !string.IsNullOrEmpty(rechargeMakeResponse.data.transactionId) && !string.IsNullOrEmpty(rechargeMakeResponse.data.productId))
				{
					SDKLoader.instance.curActive.onShowPayByOrderId(rechargeMakeResponse.data.transactionId, rechargeMakeResponse.data.productId, rechargeMakeResponse.data.crc);
				}
			}
			else
			{
				HelperUtils.hlpResponseError(rechargeMakeResponse.responseBase);
			}
		}
	}
}
