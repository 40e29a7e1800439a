/*
 * Keeps the client's list of owned accessories and a map from place number to the accessory at
 * that place. Login and server responses both feed AccessoryUpdate, which merges by id, rebuilds
 * the place map and broadcasts EVT_ACCESSORY_UPDATE. Buy and change requests go out through
 * GameNet with a fresh sequence number. The static response handlers deserialize the reply and, on
 * success, pass each change block to the matching Player handler; accessory changes come back into
 * AccessoryUpdate. RemoveAccessory drops an entry locally and may lead the player to the shop once
 * none remain.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 配件主控
/// </summary>
public class AccessoryCaster
{
    /// <summary>
    /// 加载配件数据
    /// </summary>
    /// <param name="accessorys"></param>
    public void AccessoryLogin(List<Accessory> accessorys)
    {
        // Login uses the merge path, so on an empty store the passed list is adopted as the store
        // itself.
        this.AccessoryUpdate(accessorys);
    }

    /// <summary>
    /// 配件登出
    /// </summary>
    public void AccessoryLogout()
    {
        // Clears the stored list in place; when that list was adopted from a caller in
        // AccessoryUpdate, it is the caller's own list object that is emptied.
        if (this.accessorys_ != null)
        {
            this.accessorys_.Clear();
        }
    }

    /// <summary>
    /// Removes the stored accessory whose id matches and shows the item window, then broadcasts the
    /// update event even when no id matched.
    /// </summary>
    public void RemoveAccessory(string id)
    {
        for (int index = 0; index < accessorys_.Count; index++)
        {
            if (accessorys_[index].id.Equals(id))
            {
                var accessoryNo = accessorys_[index].accessoryno;
                var accessoryInfo = DataAccessor.instance.accessoryGetData().accessoryGet(accessoryNo);

                accessorys_.Remove(accessorys_[index]);

                // Runs when the item window calls back: if no accessories are left, it asks the
                // player to confirm and then opens the shop window through the Lua side.
                Callback cb = () =>
                {
                    if (accessorys_.Count <= 0)
                    {
                       UIManager.UIMShowInformWindow(Localization.Get("ui_ac_buyshop_tip"), Localization.Get("ui_makesure"), () =>
                       {
                           LuaFramework.Util.CallMethodP("LuaUIManager.Open", "ShopMaxWindow", null, null, null, null, null);
                       }, true, true);
                    }
                };

                UIManager.UIMShowWindow("GetItemWindow", new Dictionary<string, object>() { { "callback", cb }, { "title", Localization.Get("ui_getitem_title") } });
            }
        }

        Messenger.Broadcast(GameEvents.EVT_ACCESSORY_UPDATE.ToString());
    }

    /// <summary>
    /// 更新配件数据
    /// </summary>
    /// <param name="accessorys"></param>
    public void AccessoryUpdate(List<Accessory> accessorys)
    {
        // A null or empty store takes the incoming list reference itself rather than a copy, so
        // later merges also change that caller's list.
        if (this.accessorys_ == null || this.accessorys_.Count == 0)
        {
            this.accessorys_ = accessorys;
        }
        else
        {
            // Only entries present before this merge are searched (valCount), so items appended
            // during the loop are not compared again. Example: store [A,B] and incoming [B',C]
            // give [A,B',C].
            var valCount = this.accessorys_.Count;
            var find = false;
            for (int index = 0; index < accessorys.Count; index++)
            {
                find = false;
                for (int findIndex = 0; findIndex < valCount; findIndex++)
                {
                    if (accessorys_[findIndex].id == accessorys[index].id)
                    {
                        accessorys_[findIndex] = accessorys[index];
                        find = true;
                    }
                }
                if (!find)
                {
                    accessorys_.Add(accessorys[index]);
                }
            }
        }


        // The place map is rebuilt from scratch on every update; entries with used 0 or below are
        // left out, and if two share a place, the later one in the list wins.
        placeAccessoryMap_.Clear();
        for (int index = 0; index < accessorys_.Count; index++)
        {
            if (accessorys_[index].used > 0)
            {
                placeAccessoryMap_[accessorys_[index].used] = accessorys_[index];
            }
        }

        Messenger.Broadcast(GameEvents.EVT_ACCESSORY_UPDATE.ToString());
    }


    /// <summary>
    /// Returns null when nothing sits at that place, because TryGetValue leaves the out value at
    /// its default.
    /// </summary>
    public Accessory accGetAccessoryByPlace(int place)
    {
        Accessory retVal = null;
        this.placeAccessoryMap_.TryGetValue(place, out retVal);
        return retVal;
    }

    /// <summary>
    /// Hands out the live dictionary, which AccessoryUpdate clears and refills, so a caller holding
    /// it sees it change and loses any edits it made.
    /// </summary>
    public Dictionary<int, Accessory> accGetPlaceAccessoryMap()
    {
        return this.placeAccessoryMap_;
    }

    public Accessory[] accGetAccessory()
    {
        // Returns a snapshot array; changing the array does not change the stored list.
        return this.accessorys_.ToArray();
    }

    public Accessory accGetAccessoryById(string accessoryId)
    {
        for (int index = 0; index < accessorys_.Count; index++)
        {
            if (accessorys_[index].id == accessoryId)
            {
                return accessorys_[index];
            }
        }
        return null;
    }

    /// <summary>
    /// 购买配件请求
    /// </summary>
    /// <param name="accessoryNo">配件编号</param>
    public void accBuyAccessoryRequest(string accessoryNo)
    {
        Logger.Log("<---accBuyAccessoryRequest");

        var msg = new BuyAccessoryRequest();

        // The header carries the command and a new sequence number from GameNet; the same command
        // is passed again to SvcNetSend.
        msg.requestBase = new RequestBase();
        msg.requestBase.act = Commands.CMD_ACCESSORY_BUY;
        msg.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        msg.@params = new BuyAccessoryRequest.Params();

        GameNet.instance.SvcNetSend(Commands.CMD_ACCESSORY_BUY, msg, 1);
    }

    /// <summary>
    /// 购买配件响应
    /// </summary>
    /// <param name="datas">二进制数据</param>
    public static void accBuyAccessoryResponse(byte[] datas)
    {
        Logger.Log("--->accBuyAccessoryResponse");

        BuyAccessoryResponse rdu = null;

        var ser = new ProtocolSerializer();
        using (MemoryStream reader = new MemoryStream(datas))
        {
            rdu = ser.Deserialize(reader, null, typeof(BuyAccessoryResponse)) as BuyAccessoryResponse;

            // The server time is passed on first, whatever the result code.
            NetResponseBase.nrbResponseBase(rdu.responseBase.time);

            // Code 1 means success: each non-null change block goes to its Player handler in this
            // order, with accessory changes ending up in AccessoryUpdate.
            if (rdu.responseBase.code == 1)
            {
                // A response without a change block has nothing to apply.
                if (rdu.responseBase.change == null)
                {
                    return;
                }
                if (rdu.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(rdu.responseBase.change.equip);
                }
                if (rdu.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(rdu.responseBase.change.skin);
                }
                if (rdu.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(rdu.responseBase.change.user);
                }
                if (rdu.responseBase.change.driver != null)
                {
                    Player.instance.drcHandle.drcUpdate(rdu.responseBase.change.driver);
                }
                if (rdu.responseBase.change.item != null)
                {
                    Player.instance.itmHandle.itmUpdate(rdu.responseBase.change.item);
                }
                if (rdu.responseBase.change.accessory != null)
                {
                    Player.instance.accHandle.AccessoryUpdate(rdu.responseBase.change.accessory);
                }
                if (rdu.responseBase.change != null && rdu.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rdu.responseBase.change.quest);
                }
            }
            else
            {
                // Any other code goes to the shared error helper with the whole response base.
                HelperUtils.hlpResponseError(rdu.responseBase);
            }
        }
    }

    public void accChangeAccessoryRequest(string DownaccessoryId, string UpaccessoryId, int place)
    {
        Logger.Log("<---accAccessoryLvUpRequest");

        var msg = new ChangeAccessoryRequest();

        msg.requestBase = new RequestBase();
        msg.requestBase.act = Commands.CMD_ACCESSORY_CHANGE;
        msg.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        // The two ids and the place are copied into the request unchanged.
        msg.@params = new ChangeAccessoryRequest.Params();
        msg.@params.downid = DownaccessoryId;
        msg.@params.upid = UpaccessoryId;
        msg.@params.place = place;
        GameNet.instance.SvcNetSend(Commands.CMD_ACCESSORY_CHANGE, msg, 1);
    }

    /// <summary>
    /// Handles the change reply the same way as the buy reply; the local list changes only when the
    /// server's accessory change block arrives here.
    /// </summary>
    public static void accChangeAccessoryResponse(byte[] datas)
    {
        Logger.Log("--->accChangeAccessoryResponse");

        ChangeAccessoryResponse rdu = null;

        var ser = new ProtocolSerializer();
        using (MemoryStream reader = new MemoryStream(datas))
        {
            rdu = ser.Deserialize(reader, null, typeof(ChangeAccessoryResponse)) as ChangeAccessoryResponse;

            NetResponseBase.nrbResponseBase(rdu.responseBase.time);

            if (rdu.responseBase.code == 1)
            {
                if (rdu.responseBase.change == null)
                {
                    return;
                }
                if (rdu.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(rdu.responseBase.change.equip);
                }
                if (rdu.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(rdu.responseBase.change.skin);
                }
                if (rdu.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(rdu.responseBase.change.user);
                }
                if (rdu.responseBase.change.driver != null)
                {
                    Player.instance.drcHandle.drcUpdate(rdu.responseBase.change.driver);
                }
                if (rdu.responseBase.change.item != null)
                {
                    Player.instance.itmHandle.itmUpdate(rdu.responseBase.change.item);
                }
                if (rdu.responseBase.change.accessory != null)
                {
                    Player.instance.accHandle.AccessoryUpdate(rdu.responseBase.change.accessory);
                }
                if (rdu.responseBase.change != null && rdu.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rdu.responseBase.change.quest);
                }               
            }
            else
            {
                HelperUtils.hlpResponseError(rdu.responseBase);
            }
        }
    }

    /// <summary>
    /// Store of owned accessories, replaced or merged by AccessoryUpdate.
    /// </summary>
    private List<Accessory> accessorys_ = new List<Accessory>();
    /// <summary>
    /// Keyed by each accessory's used value; derived from accessorys_ and rebuilt on every update.
    /// </summary>
    private Dictionary<int, Accessory> placeAccessoryMap_ = new Dictionary<int, Accessory>();

}
