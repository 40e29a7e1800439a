/*
 * Keeps the client's list of owned equipment and exchanges equipment commands with the game
 * server. Lookup methods search the list by equipno or by id, and derive remaining timers from the
 * player's current server time. Each request method builds a protobuf request stamped with a
 * sequence number from GameNet and sends it. The matching static response method deserializes the
 * reply, syncs server time and, on code 1, passes each changed section to its handler on
 * Player.instance; equipment goes back through eqcUpdate. Static collections keyed by sequence
 * number or equip id carry request details over to the reply.
 */
using System;
using UnityEngine;

using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using com.yd.server.app.crazytank.protocol;

public class EquipCaster
{
    //装备列表
    private List<Equip> equips_;
    private Entity entity_;

    public EquipCaster()
    {

    }

    //装备升级请求
    static Dictionary<int, string[]> requestLvupQuickFinishMap = new Dictionary<int, string[]>();

    /// <summary>
    /// Seeds the list with two owned, equipped (used = 1), one-star entries; it expects equips_ to
    /// be assigned already, which eqcLoginDebug makes sure of before calling.
    /// </summary>
    private void eqcDebug()
    {
        Equip e = new Equip();
        e.equipno = "1001";
        e.used = 1;
        e.star = 1;
        equips_.Add(e);

        Equip e2 = new Equip();
        e2.equipno = "2001";
        e2.used = 1;
        e2.star = 1;
        this.equips_.Add(e2);
    }

    public void eqcLoginDebug()
    {
        // An empty list makes eqcUpdate return at once, so this call changes nothing and sends no
        // broadcast; the list is created and seeded below only when nothing is stored yet.
        this.eqcUpdate(new List<Equip>());

        if (null == this.equips_)
            this.equips_ = new List<Equip>();
        if (this.equips_.Count == 0)
            eqcDebug();
    }

    /// <summary>
    /// 登录完成时调用
    /// </summary>
    public void eqcLogin(List<Equip> equips)
    {
        // Login data goes through the same merge as later server changes; a null or empty list
        // leaves the stored list as it was and fires no update event.
        this.eqcUpdate(equips);
    }

    public void eqcLogout()
    {
        // Lua is told about the logout before the list is emptied.
        LuaFramework.Util.CallMethodP("EquipCaster.EquipLogout", null, null, null, null, null, null);

        // Clear keeps the same list object, so the next eqcUpdate sees a count of 0 and adopts the
        // incoming list wholesale. The static request maps and the expiry id list are not touched
        // here.
        if (null != equips_) { equips_.Clear(); }
    }

    /// <summary>
    /// Merges a batch into the stored list, keyed by equipno. Example: stored [1001, 2001] and
    /// incoming [2001', 3001] give [1001, 2001', 3001]: the stored 2001 is replaced in place and
    /// 3001 is appended. Null or empty input returns before the broadcast and the Lua call.
    /// </summary>
    public void eqcUpdate(List<Equip> equips)
    {
        var eqCount = 0;

        if (null == equips || 0 == equips.Count)
        {
            return;
        }
        else if (null == this.equips_ || 0 == this.equips_.Count)
        {
            // The incoming list object itself becomes the stored list, so from here on the
            // caller's list and equips_ are the same object, and later appends land in it too.
            this.equips_ = equips;
        }
        else
        {
            // The count is taken before appending, so entries added during this loop are never
            // compared with later incoming ones; two entries with the same new equipno in one
            // batch are therefore both appended.
            eqCount = this.equips_.Count;

            bool findExisted = false;
            for (int i = 0; i < equips.Count; i++)
            {
                findExisted = false;
                for (int j = 0; j < eqCount; j++)
                {
                    // String == compares contents, and there is no break, so every stored entry
                    // with a matching equipno is overwritten by the incoming one.
                    if (this.equips_[j].equipno == equips[i].equipno)
                    {
                        //用最新数据进行数据更新
                        this.equips_[j] = equips[i];
                        findExisted = true;
                    }
                }
                if (!findExisted)
                {
                    //新装备加入
                    this.equips_.Add(equips[i]);
                }
            }
        }
        // One broadcast per non-empty batch, sent after the merge, so listeners read the merged
        // list.
        Messenger.Broadcast(GameEvents.EVT_EQP_UPDATE.ToString());

        // Lua receives only the incoming batch, not the merged list.
        LuaFramework.Util.CallMethodP("EquipCaster.EquipUpdate", equips, null, null, null, null, null);
    }

    /// <summary>
    /// Returns a new array holding the stored entries; equips_ must be assigned first.
    /// </summary>
    public Equip[] eqcGetEquips()
    {
        return this.equips_.ToArray();
    }


    /// <summary>
    /// 获取当前的损坏时间
    /// </summary>
    /// <returns></returns>
    public int eqcGetLeftTime(string equipno)
    {
        // Remaining breakdown time, with server time divided by 1000 before the subtraction.
        // Example: lefttime 5000 and server time 4,990,000 give 5000 − 4990 = 10; a result below
        // zero is clamped to 0. A lefttime of zero or less is returned unchanged, and an unknown
        // equipno returns 0.
        var equip = this.eqcGetEquip(equipno);

        if (equip == null)
        {
            return 0;
        }

        if (equip.lefttime > 0)
        {
            var leftTime = equip.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);

            if (leftTime < 0)
                leftTime = 0;

            return leftTime;
        }

        return equip.lefttime;
    }

    /// <summary>
    /// 获取当前的升级结束时间
    /// </summary>
    /// <param name="equipno"></param>
    /// <returns></returns>
    public int eqcGetLvUpTime(string equipno)
    {
        // Same calculation as eqcGetLeftTime but on uptime; an unknown equipno returns -1, which
        // differs from the 0 of a finished upgrade and from an unchanged uptime of zero or less.
        var equip = this.eqcGetEquip(equipno);

        if (equip == null)
        {
            return -1;
        }

        if (equip.uptime > 0)
        {
            var leftTime = equip.uptime - (int)(Player.instance.plyGetCurSeverTime() / 1000);

            if (leftTime < 0)
                leftTime = 0;

            return leftTime;
        }

        return equip.uptime;
    }

    /// <summary>
    /// 根据装备编号，和装备部件id，获取装备的升级属性
    /// </summary>
    /// <param name="equipno"></param>
    /// <returns></returns>
    public EquipPart eqcGetEquipPartByEquipno(string equipno, string equippartno)
    {
        // Parts are scanned without a break, so when several parts share the id the last one wins;
        // null parts are skipped, and null comes back when the equipment or part is absent. A
        // found equipment must have a non-null part list.
        EquipPart ret = null;

        Equip equip = this.eqcGetEquip(equipno);
        if (equip != null)
        {
            for (int i = 0; i < equip.part.Count; i++)
            {
                if (equip.part[i] != null && equip.part[i].id == equippartno)
                {
                    ret = equip.part[i];
                }
            }
        }

        return ret;
    }

    public EquipPart eqcGetEquipPart(string equipid, string equippartno)
    {
        // Same part scan as eqcGetEquipPartByEquipno, but the equipment is found by its id through
        // eqcGetEquipById instead of by equipno.
        EquipPart ret = null;

        Equip equip = this.eqcGetEquipById(equipid);
        if (equip != null)
        {
            for (int i = 0; i < equip.part.Count; i++)
            {
                if (equip.part[i] != null && equip.part[i].id == equippartno)
                {
                    ret = equip.part[i];
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Returns the first entry whose equipno matches, or null when the list is unassigned or has no
    /// match; null entries are skipped.
    /// </summary>
    public Equip eqcGetEquip(string equipno)
    {
        if (null != equips_)
        {
            for (int i = 0; i < this.equips_.Count; i++)
            {
                if (null != equips_[i] && this.equips_[i].equipno == equipno)
                {
                    return equips_[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取玩家是否拥有副本临时道具
    /// </summary>
    /// <returns>临时道具</returns>
    public bool eqcHasSuperEquip()
    {
        // True if any entry, equipped or not, counts as temporary equipment per
        // HelperUtils.hlpIsTempEquip; each equipno must parse as an int, or int.Parse throws.
        if (null != equips_)
        {
            for (int i = 0; i < equips_.Count; i++)
            {
                if (null != equips_[i] && HelperUtils.hlpIsTempEquip(int.Parse(equips_[i].equipno)))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the equipno of the first equipped (used = 1) temporary equipment, or an empty string
    /// if there is none; equips_ must be assigned.
    /// </summary>
    public string eqcGetCurSuperEquip()
    {
        string result = string.Empty;
        for (int i = 0; i < equips_.Count; i++)
        {
            if (equips_[i] != null && equips_[i].used == 1 && HelperUtils.hlpIsTempEquip(int.Parse(equips_[i].equipno)))
            {
                result = equips_[i].equipno;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Matches on the per-instance id rather than equipno and reads equips_ directly, so the list
    /// must already be assigned; returns null when no entry matches.
    /// </summary>
    public Equip eqcGetEquipById(string equipid)
    {
        for (int i = 0; i < this.equips_.Count; i++)
        {
            if (null != equips_[i] && equips_[i].id == equipid)
            {
                return equips_[i];
            }
        }
        return null;
    }


    //@method
    //@brief: 获取当前坦克上的装备
    //@ret: Object对象集合
    public Equip[] eqcGetCurTankEquips(bool isInoreTmpEquip = true)
    {
        // Reads the list through Player.instance.eqcHandle, not through this instance. Returns
        // null when nothing is stored; otherwise a three-slot array (0 chassis, 1 turret, 2
        // coating) whose slots may stay null, and other item types are ignored.
        var eqp = Player.instance.eqcHandle.eqcGetEquips();

        if (eqp.Length == 0)
        {
            return null;
        }

        Equip[] curTank = new Equip[3];
        Equip obj;
        int eno;
        bool isTempEquip = false;
        for (int i = 0; i < eqp.Length; i++)
        {
            obj = eqp[i];
            if (obj.used == 1)
            {
                eno = int.Parse(obj.equipno);
                isTempEquip = HelperUtils.hlpIsTempEquip(eno);
                // With the flag set, which is the default, temporary equipment is skipped
                // entirely.
                if (isTempEquip && isInoreTmpEquip)
                {
                    continue;
                }
                switch (HelperUtils.hlpGetItemType(eno))
                {
                    case "itm_type_pd_chassis":
                        // A regular equipment fills an empty slot only, so the first one found
                        // wins, while a temporary one always overwrites. Example: with the flag
                        // false, a used regular chassis followed by a used temporary chassis
                        // leaves the temporary one in slot 0.
                        if (null == curTank[0] || isTempEquip)
                        {
                            curTank[0] = obj;
                        }
                        break;
                    case "itm_type_pd_turret":
                        if (null == curTank[1] || isTempEquip)
                        {
                            curTank[1] = obj;
                        }
                        break;
                    case "itm_type_coating":
                        if (null == curTank[2] || isTempEquip)
                        {
                            curTank[2] = obj;
                        }
                        break;
                }
            }
        }

        return curTank;
    }

    /// <summary>
    /// Sends a level-up for the given equip id; eqphEquipLvUpResponse handles the reply without any
    /// stored request state.
    /// </summary>
    public void eqphEquipLvUpRequest(string equipId)
    {
        Logger.Log("<---eqphEquipLvUpRequest", "white");

        EquipLvUpRequest request = new EquipLvUpRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.CLIENTMSG_EQUIP_LVUP;
        // The sequence number identifies this request; other requests in this class use it as the
        // key that ties their reply back to stored details.
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new EquipLvUpRequest.Params();
        request.@params.equipid = equipId;

        GameNet.instance.SvcNetSend(Commands.CLIENTMSG_EQUIP_LVUP, request);
    }

    /// <summary>
    /// Server time is synced before the result code is checked, so it is applied on failures as
    /// well. On code 1 the user, equip, quest and active sections are each applied when present;
    /// any other code goes to HelperUtils.hlpResponseError.
    /// </summary>
    public static void eqphEquipLvUpResponse(byte[] datas)
    {
        Logger.Log("--->eqphEquipLvUpResponse", "white");
        EquipLvUpResponse response = null;
        ProtocolSerializer protocolSerializer = new ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = protocolSerializer.Deserialize(stream, null, typeof(EquipLvUpResponse)) as EquipLvUpResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                // change may be missing, so every access to it checks it first.
                if (response.responseBase.change != null && response.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(response.responseBase.change.user);
                }

                if (response.responseBase.change != null && response.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                }
                if (response.responseBase.change != null && response.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                }
                if (response.responseBase.change != null && response.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active,null);
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// 装备升星请求
    /// </summary>
    /// <param name="equipId"></param>
    public void eqphEquipStarUpRequest(string equipId)
    {
        Logger.Log("<---eqphEquipStarUpRequest", "white");

        // Star-up request with the equip id only; nothing is stored for the reply.
        EquipStarUpRequest request = new EquipStarUpRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.CLIENTMSG_EQUIP_STAR_UP;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new EquipStarUpRequest.Params();
        request.@params.equipid = equipId;

        GameNet.instance.SvcNetSend(Commands.CLIENTMSG_EQUIP_STAR_UP, request);
    }

    /// <summary>
    /// The star-up reply applies user, equip, skin, item and quest changes, but not the active
    /// section that the level-up reply applies.
    /// </summary>
    public static void eqphEquipStarUpResponse(byte[] datas)
    {
        Logger.Log("--->eqphEquipStarUpResponse", "white");
        EquipStarUpResponse response = null;
        ProtocolSerializer protocolSerializer = new ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = protocolSerializer.Deserialize(stream, null, typeof(EquipStarUpResponse)) as EquipStarUpResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);

            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null && response.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(response.responseBase.change.user);
                }

                if (response.responseBase.change != null && response.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                }

                if (response.responseBase.change != null && response.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                }

                if (response.responseBase.change != null && response.responseBase.change.item != null)
                {
                    Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                }
                if (response.responseBase.change != null && response.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// 逐一升级装备部件请求
    /// </summary>
    /// <param name="equipId"></param>
    /// <param name="partId"></param>
    public void eqphEquipPartLvUpRequest(string equipId, string partid)
    {
        Logger.Log("<---eqphEquipPartLvUpRequest", "white");

        EquipPartLvUpRequest request = new EquipPartLvUpRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.CLIENTMSG_EQUIPPART_LVUP;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new EquipPartLvUpRequest.Params();
        request.@params.equipid = equipId;
        request.@params.partid = partid;
        // Records the equip id and part id under this request's seq so the reply can report them
        // to statistics; Dictionary.Add throws if that seq is already a key. Entries leave the map
        // only on a successful reply carrying this seq.
        requestLvupQuickFinishMap.Add(request.requestBase.seq, new string[] { equipId, partid });
        GameNet.instance.SvcNetSend(Commands.CLIENTMSG_EQUIPPART_LVUP, request);
    }

    /// <summary>
    /// On success the stored details, looked up by responseBase.seq, are logged as
    /// EVENT_EQUIP_PART_LVUP and removed before the user, equip, skin, quest and active sections
    /// are applied. The lookup only finds the entry when the reply carries the request's seq.
    /// </summary>
    public static void eqphEquipPartLvUpResponse(byte[] datas)
    {
        Logger.Log("--->eqphEquipPartLvUpResponse", "white");
        EquipPartLvUpResponse response = null;
        ProtocolSerializer protocolSerializer = new ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = protocolSerializer.Deserialize(stream, null, typeof(EquipPartLvUpResponse)) as EquipPartLvUpResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                string[] part;
                if (requestLvupQuickFinishMap.TryGetValue(response.responseBase.seq, out part))
                {
                    StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_EQUIP_PART_LVUP.ToString(),
                        new Dictionary<string, string>{ { "equipId" , part[0] }, {"partId", part[1] } });
                    requestLvupQuickFinishMap.Remove(response.responseBase.seq);
                }

                if (response.responseBase.change != null && response.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(response.responseBase.change.user);
                }

                if (response.responseBase.change != null && response.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                }

                if (response.responseBase.change != null && response.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                }

                if (response.responseBase.change != null && response.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                }
                if (response.responseBase.change != null && response.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active,null);
                }

            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// 立即完成装备部件升级请求
    /// </summary>
    /// <param name="equipId"></param>
    /// <param name="partid"></param>
    /// <param name="itemid"></param>
    public void eqphEquipPartLvSpeedRequest(string equipId, string partid, string itemno = "", int itemnum = 0)
    {
        // Asks for a part upgrade to finish at once, optionally paying with items.
        Logger.Log("<---eqphEquipPartLvSpeedRequest", "white");

        EquipPartLvSpeedRequest request = new EquipPartLvSpeedRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.CLIENTMSG_EQUIPPART_LVSPEED;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new EquipPartLvSpeedRequest.Params();
        request.@params.equipid = equipId;
        request.@params.partid = partid;
        // itemno and itemnum go into the request only when itemnum is nonzero; with the defaults
        // it carries just the equip and part ids.
        if (itemnum != 0)
        {
            request.@params.itemno = itemno;
            request.@params.itemnum = itemnum;
        }
        // All four values are recorded even when itemnum is 0, so statistics then receive "0" for
        // itemnum and itemno as passed (empty by default).
        requestLvupQuickFinishMap.Add(request.requestBase.seq, new string[]{ equipId, partid, itemno, itemnum.ToString() });
        GameNet.instance.SvcNetSend(Commands.CLIENTMSG_EQUIPPART_LVSPEED, request);
    }

    /// <summary>
    /// Unlike the other handlers, success also broadcasts the tutorial trigger key with value 6
    /// after all sections are applied, and a failure is reported through hlpResponseError only
    /// while TurManger.instance.isTuring is false.
    /// </summary>
    public static void eqphEquipPartLvSpeedResponse(byte[] datas)
    {
        Logger.Log("--->eqphEquipPartLvSpeedResponse", "white");
        EquipPartLvSpeedResponse response = null;
        ProtocolSerializer protocolSerializer = new ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = protocolSerializer.Deserialize(stream, null, typeof(EquipPartLvSpeedResponse)) as EquipPartLvSpeedResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);

            if (response.responseBase.code == 1)
            {
                string[] part;
                // A found entry is logged as EVENT_EQUIP_PART_LVUP_QUICK with the four values
                // stored by the speed request, then removed.
                if (requestLvupQuickFinishMap.TryGetValue(response.responseBase.seq, out part))
                {
                    StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_EQUIP_PART_LVUP_QUICK.ToString(),
                        new Dictionary<string, string>{ { "equipId" , part[0] }, {"partId", part[1] }, {"itemno", part[2] }, {"itemnum", part[3] } });
                    requestLvupQuickFinishMap.Remove(response.responseBase.seq);
                }

                if (response.responseBase.change != null && response.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(response.responseBase.change.user);
                }

                if (response.responseBase.change != null && response.responseBase.change.item != null)
                {
                    Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                }

                if (response.responseBase.change != null && response.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                }

                if (response.responseBase.change != null && response.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                }

                if (response.responseBase.change != null && response.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                }

                if (response.responseBase.change != null && response.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active,null);
                }
                Messenger.Broadcast<int>(GameEvents.EVT_TUTORIAL_TRIGGER_KEY.ToString(), 6);
            }
            else
            {
                if (!TurManger.instance.isTuring)
                {
                    HelperUtils.hlpResponseError(response.responseBase);
                }
            }
        }
    }

    /// <summary>
    /// 立即完成装备升星请求
    /// </summary>
    /// <param name="equipId"></param>
    public void eqphEquipLvSpeedRequest(string equipId)
    {
        // The equipment speed-up request stores nothing for its reply, and neither side logs.
        EquipLvSpeedRequest request = new EquipLvSpeedRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.CLIENTMSG_EQUIP_LVSPEED;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new EquipLvSpeedRequest.Params();
        request.@params.equipid = equipId;

        GameNet.instance.SvcNetSend(Commands.CLIENTMSG_EQUIP_LVSPEED, request);
    }

    /// <summary>
    /// Applies user, equip, skin, quest and active sections on success, otherwise reports the
    /// error.
    /// </summary>
    public static void eqphEquipLvSpeedResponse(byte[] datas)
    {
        EquipLvSpeedResponse response = null;
        ProtocolSerializer protocolSerializer = new ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = protocolSerializer.Deserialize(stream, null, typeof(EquipLvSpeedResponse)) as EquipLvSpeedResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);

            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null && response.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(response.responseBase.change.user);
                }

                if (response.responseBase.change != null && response.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                }

                if (response.responseBase.change != null && response.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                }

                if (response.responseBase.change != null && response.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                }

                if (response.responseBase.change != null && response.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active,null);
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// Purchase details keyed by request seq, held from eqphBuyEquipRequest until a successful
    /// reply names the bought equipment.
    /// </summary>
    static Dictionary<int, ItemCaster.BuyItemInfo> buyEquipInfo = new Dictionary<int, ItemCaster.BuyItemInfo>();
    /// <summary>
    /// Buys one unit of a shop product; unitPrice and isDD are only kept for the purchase
    /// statistics and are not sent, and buyCount is always 1.
    /// </summary>
    public void eqphBuyEquipRequest(string shopno, int buy_type, int unitPrice, bool isDD = false)
    {
        BuyEquipRequest request = new BuyEquipRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.CLIENTMSG_BUY_EQUIP;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new BuyEquipRequest.Params();
        request.@params.productid = shopno;
        request.@params.buytype = buy_type;
        var buyInfo = new ItemCaster.BuyItemInfo();
        buyInfo.shopno = shopno;
        buyInfo.buyCount = 1;
        buyInfo.price = unitPrice;
        buyInfo.isDD = isDD;
        Debug.Log("buy " + shopno);
        // Add throws if this seq is already a key.
        buyEquipInfo.Add(request.requestBase.seq, buyInfo);

        GameNet.instance.SvcNetSend(Commands.CLIENTMSG_BUY_EQUIP, request);
    }

    /// <summary>
    /// On code 1 the stored purchase is matched first: the shop product is mapped to its equipno,
    /// and a changed equipment with that equipno records the purchase and drops the stored entry;
    /// if it is temporary and arrives equipped (used = 1), the shopno is also set as the fight
    /// item. The change sections follow, then the success message.
    /// </summary>
    public static void eqphBuyEquipResponse(byte[] datas)
    {
        BuyEquipResponse response = null;
        ProtocolSerializer protocolSerializer = new ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = protocolSerializer.Deserialize(stream, null, typeof(BuyEquipResponse)) as BuyEquipResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                ItemCaster.BuyItemInfo buyInfo;
                if (buyEquipInfo.TryGetValue(response.responseBase.seq, out buyInfo))
                {
                    string equipno = DataAccessor.instance.shopGetData().datGetItemno(buyInfo.shopno);
                    // This loop reads change.equip directly, so a reply that has a stored entry
                    // must carry a change with an equip list.
                    for (int i = 0; i < response.responseBase.change.equip.Count; i++)
                    {
                        if (equipno.Equals(response.responseBase.change.equip[i].equipno))
                        {
                            if (HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(equipno)) && response.responseBase.change.equip != null && response.responseBase.change.equip[i].used == 1)
                            {
                                Player.instance.itmHandle.itmSetFightItem(buyInfo.shopno);
                            }
                            StatisticsManager.OnPurchase(buyInfo.shopno, buyInfo.buyCount, buyInfo.price, buyInfo.isDD);
                            buyEquipInfo.Remove(response.responseBase.seq);
                        }
                    }
                }

                if (response.responseBase.change != null)
                {
                    if (response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active, null);
                    }

                    //获得道具
                    if (!LuaFramework.LuaHelper.isGuided())
                    {
                        // The item-gain display runs only when LuaHelper.isGuided() is false, and
                        // its callback closes the window named SignInDayWindow; it runs before the
                        // item, user and equipment sections below are applied.
                        NetResponseBase.nrbGetItems(response.responseBase.change, delegate()
                        {
                            Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "SignInDayWindow");
                        });
                    }

                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }
                }

                // The success popup is broadcast on every code-1 reply, even when change is null.
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_shop_successbuy_add1"));
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// Equip ids whose wear request replaces an expired equipment; an id stays listed until a
    /// successful wear reply includes it.
    /// </summary>
    static List<String> replaceExpireEquipIds = new List<string>();
    /// <summary>
    /// Wears an equipment; with isReplaceExpire the id is remembered so the reply can raise the
    /// expiry event.
    /// </summary>
    public void eqphWareEquipRequest(string equipId, bool isReplaceExpire = false)
    {
        WareEquipRequest request = new WareEquipRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.CLIENTMSG_WARE_EQUIP;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new WareEquipRequest.Params();
        request.@params.equipid = equipId;
        if (isReplaceExpire)
        {
            replaceExpireEquipIds.Add(equipId);
        }
        GameNet.instance.SvcNetSend(Commands.CLIENTMSG_WARE_EQUIP, request);
    }

    public static void eqphWareEquipResponse(byte[] datas)
    {
        WareEquipResponse response = null;
        ProtocolSerializer protocolSerializer = new ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = protocolSerializer.Deserialize(stream, null, typeof(WareEquipResponse)) as WareEquipResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null && response.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(response.responseBase.change.user);
                }

                if (response.responseBase.change != null && response.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active,null);
                }
                
                if (response.responseBase.change != null && response.responseBase.change.equip != null)
                {
                    // The stored list is merged first, then the changed entries are checked
                    // against the remembered ids.
                    Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);

                    //替换到期道具需要特殊处理
                    int equipLen = response.responseBase.change.equip.Count;
                    // Each remembered id found in the change is removed, and a temporary one also
                    // clears SettingUtil.curShowSWeaponShopno. Example: remembered [a, b] and a
                    // change containing a: a is removed, b stays, and one EVT_EQP_EXPIRE broadcast
                    // follows.
                    string id = string.Empty;
                    bool isFindExpireEquipId = false;
                    for (int i = 0; i < equipLen; i++)
                    {
                        id = response.responseBase.change.equip[i].id;
                        if (replaceExpireEquipIds.Contains(id))
                        {
                            isFindExpireEquipId = true;
                            //最近购买的如果是临时装备替换为当前装备，那么情况购买记录
                            if (HelperUtils.hlpIsTempEquip(int.Parse(response.responseBase.change.equip[i].equipno)))
                            {
                                SettingUtil.curShowSWeaponShopno = string.Empty;
                            }
                            replaceExpireEquipIds.Remove(id);
                        }
                    }

                    // The expiry event fires once per reply, however many ids matched.
                    if (isFindExpireEquipId)
                    {
                        Messenger.Broadcast(GameEvents.EVT_EQP_EXPIRE.ToString());
                    }
                }

                if (response.responseBase.change != null && response.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }
}
