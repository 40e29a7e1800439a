/*
 * Holds the player's driver list in memory, with an index from place number to the driver in use
 * there, and sends level-up, speed-up, change and buy requests. Each static response handler
 * deserializes the reply, passes the server time to NetResponseBase, and on success hands each
 * changed part (equipment, skins, user, items, drivers, quests, active) to the matching
 * Player.instance handler. Changed drivers go back into drcUpdate, which merges them into the
 * list, rebuilds the place index and broadcasts EVT_DRV_UPDATE. Drivers first seen during a merge
 * are collected as new until NewDriverClear. The readers use drivers_ directly, so drcUpdate must
 * have set it before they are called.
 */
using System.Collections.Generic;
using System;
using com.yd.server.app.crazytank.protocol;
using ProtoBuf;
using System.IO;

public class DriverCaster
{
	/// <summary>
	/// Null until the first drcUpdate, which takes over the caller's list object rather than
	/// copying it.
	/// </summary>
	private List<Driver> drivers_;

	/// <summary>
	/// Maps each driver's used value, when it is above 0, to that driver; only drcUpdate rebuilds
	/// it, so drcRmoveDriver and drcLogout leave it as it was.
	/// </summary>
	private Dictionary<int, Driver> placeDriverMap_ = new Dictionary<int, Driver>();
    /// <summary>
    /// Drivers appended by a merge into a non-empty list; the first load never adds to it, and only
    /// NewDriverClear empties it.
    /// </summary>
    private List<Driver> newDrivers = new List<Driver>();
    

    /// <summary>
    /// Login is a plain update; with nothing stored yet, the list is adopted as is.
    /// </summary>
    public void drcLogin(List<Driver> drivers)
	{
        drcUpdate(drivers);
    }

	/// <summary>
	/// Empties the list but keeps the same object; the place map and new-driver list are kept. The
	/// empty list makes the next drcUpdate adopt its input wholesale.
	/// </summary>
	public void drcLogout()
	{
		if (null != drivers_)
		{
			drivers_.Clear();
		}
	}

    /// <summary>
    /// update driver data
    /// </summary>
    /// <param name="drivers"></param>
    public void drcUpdate(List<Driver> drivers)
    {
        // With nothing stored, the incoming list becomes the store, and none of its drivers count
        // as new.
        if (null == drivers_ || drivers_.Count == 0)
        {
            drivers_ = drivers;
        }
        else
        {
            // The stored count is taken before the loop, so appended drivers are not matched
            // against later incoming ones. Example: stored [a,b], incoming [b',c] gives [a,b',c],
            // and c is recorded as new.
            int count = drivers_.Count;
            bool update;
            for (int i = 0; i < drivers.Count; i++)
            {
                update = false;
                // The inner loop does not stop at the first hit, so every stored entry with that
                // id is replaced.
                for (int j = 0; j < count; j++)
                {
                    if (drivers_[j].id == drivers[i].id)
                    {
                        drivers_[j] = drivers[i];
                        update = true;
                    }
                }
                if (!update)
                {
                    drivers_.Add(drivers[i]);
                    newDrivers.Add(drivers[i]);
                }
            }
        }

        // The map is rebuilt from scratch after each merge; if two drivers share a used value, the
        // later one in the list wins.
        placeDriverMap_.Clear();

        for (int i = 0; i < drivers_.Count; i++)
        {
            if (drivers_[i].used > 0)
            {
                placeDriverMap_[drivers_[i].used] = drivers_[i];
            }
        }

        Messenger.Broadcast(GameEvents.EVT_DRV_UPDATE.ToString(), false);
    }

    /// <summary>
    /// Removes every driver whose id is listed, scanning backwards so removals do not shift entries
    /// that are still to be checked. The place map is not rebuilt here, and the update event fires
    /// even if nothing matched.
    /// </summary>
    public void drcRmoveDriver(List<string> driverIds)
    {
        for (int i = 0; i < driverIds.Count; i++)
        {
            for (int j = drivers_.Count - 1; j >= 0; j--)
            {
                if (drivers_[j].id == driverIds[i])
                {
                    drivers_.Remove(drivers_[j]);
                }
            }
        }
        Messenger.Broadcast(GameEvents.EVT_DRV_UPDATE.ToString(), false);
    }


    /// <summary>
    /// get all driver data
    /// </summary>
    /// <returns></returns>
    public Driver[] drcGetDrivers()
	{
		// A copy, so changes to the array leave the store alone.
		return drivers_.ToArray();
	}

    /// <summary>
    /// get used driver data
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Driver> drcGetUsedDrivers()
    {
        // The live map, which changes on the next drcUpdate.
        return placeDriverMap_;
    }

    /// <summary>
    /// new driver
    /// </summary>
    /// <returns></returns>
    public List<Driver> drcGetNewDrivers()
    {
        // The live list, shared with NewDriverClear.
        return newDrivers;
    }
    // new driver clear
    public void NewDriverClear()
    {
        if(newDrivers != null && newDrivers.Count != 0)
        {
            newDrivers.Clear();
        }
    }
    /// <summary>
    /// get driver data by place
    /// </summary>
    /// <returns></returns>
    public Driver drcGetDriverByPlace(int place)
    {
        // Null when no driver is placed at that number.
        Driver d = null;
        placeDriverMap_.TryGetValue(place, out d);
        return d;
    }

    /// <summary>
    /// get driver is used or not by driverNo
    /// </summary>
    /// <returns></returns>
    public bool drcGetIsDriverUsed(string driverNo)
    {
        // True only when a driver with that number exists and is placed (used above 0).
        for (int i = 0; i < drivers_.Count; i++)
        {
            if (drivers_[i].driverno == driverNo && drivers_[i].used > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// get driver data by driverNo
    /// </summary>
    /// <returns></returns>
    public Driver drcGetDriver(string driverNo)
    {
        // First driver with that number, or null.
        for (int i = 0; i < drivers_.Count; i++)
        {
            if (drivers_[i].driverno == driverNo)
            {
                return drivers_[i];
            }
        }
        return null;
    }

    /// <summary>
    /// get all driver data by effect key
    /// </summary>
    /// <returns></returns>
    public Driver[] drcGetDriversByEffectKey(string effectKey)
    {
        // Collects placed drivers whose skills include a buff with the given effect key. Each
        // placed driver's static info is looked up by driver number, and each skill key, as a
        // string, gives a BuffInfo. The first match adds the driver once, and then its other
        // skills are skipped. Unplaced drivers are never considered.
        List<Driver> res = new List<Driver>();

        DataDriver driverData = DataAccessor.instance.driverGetData();

        DataBuff bufData = DataAccessor.instance.bufGetData();

        for (int i = 0; i < drivers_.Count; i++)
        {
            if (drivers_[i].used > 0)
            {
                DriverInfo drvInfo = driverData.driverGet(drivers_[i].driverno);

                for(int j=0;j< drvInfo.driverSkillKey.Length; j++)
                {
                    BuffInfo bufInfo = bufData.buffGet(drvInfo.driverSkillKey[j].ToString());
                    if(bufInfo.effectKey == effectKey)
                    {
                        res.Add(drivers_[i]);
                        break;
                    }
                }
            }
        }

        return res.ToArray();
    }

    /// <summary>
    /// Sends a level-up for one driver id; the result arrives in drcDriverLvUpResponse.
    /// </summary>
    public void drcDriverLvUpRequest(String driverid)
	{
		Logger.Log("<---drcDriverLvUpRequest");
		DriverLvUpRequest requestBody = new DriverLvUpRequest();
		requestBody.requestBase = new RequestBase();
		requestBody.requestBase.act = Commands.DRIVER_LVUP_REQUEST;
		requestBody.requestBase.seq 	= GameNet.instance.SvcGetRequestSeq();
		requestBody.@params = new DriverLvUpRequest.Params();
        requestBody.@params.driverid = driverid;
		GameNet.instance.SvcNetSend(Commands.DRIVER_LVUP_REQUEST, (object)requestBody);
	}
	
	public static void drcDriverLvUpResponse(byte[] datas)
	{
        Logger.Log("--->drcDriverLvUpResponse");
        DriverLvUpResponse response;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(DriverLvUpResponse)) as DriverLvUpResponse;
            // Server time is recorded before the status is examined.
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            switch (response.responseBase.code)
            {
                case ProConfig.SUCCEED_STATUS:
                    // On success, changes are applied in this order: equipment, skins, user,
                    // items, drivers, quests, active.
                    if (null != response.responseBase.change.equip)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (null != response.responseBase.change.skin)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (null != response.responseBase.change.user)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (null != response.responseBase.change.item)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    if ((null != response.responseBase.change.driver))
                    {
                        for (int i = 0; i < response.responseBase.change.driver.Count; ++i)
                        {
                            Driver drv = response.responseBase.change.driver[i];

                            // One level-up statistics event is sent per changed driver, tagged
                            // with its driver number, before the merge.
                            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_DRIVER_LVUP.ToString(), new Dictionary<string, string>() { { "driverno", drv.driverno } });
                        }

                        // Merging fires EVT_DRV_UPDATE, so views refresh after the statistics are
                        // sent.
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }
                    if (null != response.responseBase.change && null != response.responseBase.change.quest)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    if (null != response.responseBase.change && null != response.responseBase.change.active)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }

                    break;
                default:
                    // On a failure code no local state changes; the response goes to
                    // hlpResponseError.
                    HelperUtils.hlpResponseError(response.responseBase);
                    break;
            }
        }
    }

    /// <summary>
    /// Sends a speed-up for one driver; the protocol carries the id in a field named id, not
    /// driverid.
    /// </summary>
    public void drcDriverLvSpeedRequest(String driverid)
    {
        Logger.Log("<---drcDriverLvSpeedRequest");
        DriverLvSpeedRequest requestBody = new DriverLvSpeedRequest();
        requestBody.requestBase = new RequestBase();
        requestBody.requestBase.act = Commands.DRIVER_LVSPEED_REQUEST;
        requestBody.requestBase.seq     = GameNet.instance.SvcGetRequestSeq();
        requestBody.@params = new DriverLvSpeedRequest.Params();
        requestBody.@params.id = driverid;
        GameNet.instance.SvcNetSend(Commands.DRIVER_LVSPEED_REQUEST, (object)requestBody);
    }

    /// <summary>
    /// Handled like the level-up response, but each changed driver logs EVENT_DRIVER_LVUP_QUICK.
    /// </summary>
    public static void drcDriverLvSpeedResponse(byte[] datas)
    {
        Logger.Log("--->drcDriverLvSpeedResponse");
        DriverLvSpeedResponse response;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(DriverLvSpeedResponse)) as DriverLvSpeedResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            switch (response.responseBase.code)
            {
                case ProConfig.SUCCEED_STATUS:
                    if (null != response.responseBase.change.equip)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (null != response.responseBase.change.skin)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (null != response.responseBase.change.user)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (null != response.responseBase.change.item)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    if ((null != response.responseBase.change.driver))
                    {
                        for (int i = 0; i < response.responseBase.change.driver.Count; ++i)
                        {
                            Driver drv = response.responseBase.change.driver[i];

                            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_DRIVER_LVUP_QUICK.ToString(), new Dictionary<string, string>() { { "driverno", drv.driverno } });
                        }

                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (null != response.responseBase.change && null != response.responseBase.change.quest)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    if (null != response.responseBase.change && null != response.responseBase.change.active)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                    break;
                default:
                    HelperUtils.hlpResponseError(response.responseBase);
                    break;
            }
        }
    }
	
	/// <summary>
	/// Asks the server to put updriverid into place curplace and take downdriverid out; the local
	/// place map changes only when the response's drivers pass through drcUpdate.
	/// </summary>
	public void drcChangeDriverRequest(String updriverid,String downdriverid, int curplace)
	{
		Logger.Log("<---drcChangeDriverRequest");
		ChangeDriverRequest requestBody = new ChangeDriverRequest();
		requestBody.requestBase = new RequestBase();
		requestBody.requestBase.act = Commands.DRIVER_CHANGE_DRV_REQUEST;
		requestBody.requestBase.seq 	= GameNet.instance.SvcGetRequestSeq();
		requestBody.@params = new ChangeDriverRequest.Params();
		requestBody.@params.upid = updriverid;
		requestBody.@params.downid = downdriverid;
		requestBody.@params.place = curplace;
		GameNet.instance.SvcNetSend(Commands.DRIVER_CHANGE_DRV_REQUEST, (object)requestBody);
	}

    /// <summary>
    /// Unlike the other handlers, every change is inside a null check on change, no statistics are
    /// sent, and drivers are merged before items.
    /// </summary>
    public static void drcChangeDriverResponse(byte[] datas)
	{
        Logger.Log("--->drcChangeDriverResponse");
        ChangeDriverResponse response;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(ChangeDriverResponse)) as ChangeDriverResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            switch (response.responseBase.code)
            {
                case ProConfig.SUCCEED_STATUS:
                    if (null != response.responseBase.change)
                    {
                        if (null != response.responseBase.change.equip)
                        {
                            Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                        }
                        if (null != response.responseBase.change.skin)
                        {
                            Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                        }
                        if (null != response.responseBase.change.user)
                        {
                            Player.instance.plyUpdateUser(response.responseBase.change.user);
                        }
                        if ((null != response.responseBase.change.driver))
                        {
                            Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                        }
                        if (null != response.responseBase.change.item)
                        {
                            Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                        }

                        if (null != response.responseBase.change && null != response.responseBase.change.quest)
                        {
                            Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                        }

                        if (null != response.responseBase.change && null != response.responseBase.change.active)
                        {
                            Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                        }
                    }
                    break;
                default:
                    HelperUtils.hlpResponseError(response.responseBase);
                    break;
            }
        }
    }
	
	/// <summary>
	/// Sends a purchase with the driver number as the product id and the given buy type.
	/// </summary>
	public void drcBuyDriverRequest(String driverNo,int buytype)
	{
		Logger.Log("<---drcBuyDriverRequest");
		BuyDriverRequest requestBody = new BuyDriverRequest();
		requestBody.requestBase = new RequestBase();
		requestBody.requestBase.act = Commands.DRIVER_BUY_REQUEST;
		requestBody.requestBase.seq 	= GameNet.instance.SvcGetRequestSeq();
		requestBody.@params = new BuyDriverRequest.Params();
		requestBody.@params.productid = driverNo;
		requestBody.@params.buytype = buytype;
		GameNet.instance.SvcNetSend(Commands.DRIVER_BUY_REQUEST, (object)requestBody);
	}
	
	/// <summary>
	/// Each bought driver logs EVENT_DRIVER_BUY. When the list already holds drivers, drcUpdate
	/// adds the bought ones to the new-driver list.
	/// </summary>
	public static void drcBuyDriverResponse(byte[] datas)
	{
        Logger.Log("--->drcBuyDriverResponse");
        BuyDriverResponse response;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(BuyDriverResponse)) as BuyDriverResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            switch (response.responseBase.code)
            {
                case ProConfig.SUCCEED_STATUS:
                    if (null != response.responseBase.change.equip)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }
                    if (null != response.responseBase.change.skin)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }
                    if (null != response.responseBase.change.user)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }
                    if ((null != response.responseBase.change.driver))
                    {
                        for (int i = 0; i < response.responseBase.change.driver.Count; ++i)
                        {
                            Driver drv = response.responseBase.change.driver[i];

                            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_DRIVER_BUY.ToString(), new Dictionary<string, string>() { { "driverno", drv.driverno } });
                        }
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }
                    if (null != response.responseBase.change.item)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    if (null != response.responseBase.change && null != response.responseBase.change.quest)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    if (null != response.responseBase.change && null != response.responseBase.change.active)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                    break;
                default:
                    // A failed purchase changes nothing locally; the error goes to
                    // hlpResponseError.
                    HelperUtils.hlpResponseError(response.responseBase);
                    break;
            }
        }
    }
}
