/*
 * Loads room definitions from JSON into RoomInfo records and answers per-room queries by room id.
 * jsdInit stores each room and also groups room ids by room type, so rooms of one type can be
 * listed without a scan. Most getters return null or 0 for an unknown id instead of throwing. A
 * few treat the id "random" specially: its cost type is "power", its cost comes from the config
 * table, and its level limit is the lowest among rooms of the requested type. Scene lists are kept
 * as JSON array text and parsed on request.
 */
using System;
using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

/// <summary>
/// One room's settings, parsed once from its JSON object; the int.Parse fields throw on non-numeric
/// text, which stops the whole load.
/// </summary>
public class RoomInfo
{
    public readonly string RoomId;
    public readonly string RoomName;
    public readonly string RoomDesp;
    public readonly string RoomType;
    public readonly string battleRoomType;
    public readonly int randomType;
    public readonly int RoomLimitLv;
    public readonly int RoomIdx;
    public readonly int RoomIsLimitTime;
    public readonly string RoomShowTime;
    public readonly long RoomShowDiration;
    public readonly long RoomOpenDiration;
    public readonly string RoomCostType;
    public readonly int RoomCost;
    public readonly int RoomTime;
    public readonly string RoomScenes;
    public readonly bool isLocalRoom;
    public readonly object overCondition;
    public readonly string modIcon;
    public readonly string limittype;
    public readonly int reborntime;
    public readonly int invite; //! 0： 未开启， 2：邀请码
    public readonly int isnew;
    public readonly int LimitLv;
    public readonly string rulecontent;
    public readonly string ruletitle;
    
    public RoomInfo(object jsd)
    {
        var obj = jsd as JsonObject;
        RoomId = obj["id"].ToString().Trim();
        RoomName = obj["name"].ToString().Trim();
        // reborntime, showduration, openduration and isLocalRoom go through HelperUtils converters
        // rather than int.Parse.
        this.reborntime = HelperUtils.hlpObjectToInt(obj["reborntime"].ToString().Trim());
        RoomDesp = obj["desp"].ToString().Trim();
        RoomType = obj["type"].ToString().Trim();
        this.battleRoomType = obj["battletype"].ToString().Trim();
        this.randomType = int.Parse(obj["random"].ToString().Trim());
        RoomIdx = int.Parse(obj["idx"].ToString().Trim());
        RoomIsLimitTime = int.Parse(obj["istimer"].ToString().Trim());
        // showtime is the only string field stored without trimming.
        RoomShowTime = obj["showtime"].ToString();
        RoomShowDiration = HelperUtils.hlpObjectToLong(obj["showduration"]);
        RoomOpenDiration = HelperUtils.hlpObjectToLong(obj["openduration"]);
        RoomCostType = obj["costtype"].ToString().Trim();
        RoomCost = int.Parse(obj["cost"].ToString().Trim());
        RoomTime = int.Parse(obj["time"].ToString().Trim());
        RoomScenes = obj["scenes"].ToString().Trim();
        // Only a value that converts to exactly 1 marks a room as local.
        isLocalRoom = HelperUtils.hlpObjectToInt(obj["isLocalRoom"]) == 1;
        // Kept as the raw JSON value for callers to interpret.
        overCondition = obj["overCondition"];
        modIcon = obj["modicon"].ToString().Trim();
        limittype = obj["limittype"].ToString().Trim();
        invite = int.Parse(obj["invite"].ToString().Trim());
        isnew = int.Parse(obj["isnew"].ToString().Trim());
        rulecontent = obj["rulecontent"].ToString().Trim();
        ruletitle = obj["ruletitle"].ToString().Trim();

        //! 房间等级
        LimitLv = int.Parse(obj["lv"].ToString().Trim());
    }
}

public class DataRoom : JsonDataObjBase
{
    private Dictionary<string, RoomInfo> dataRoom_ = new Dictionary<string, RoomInfo>();
    /// <summary>
    /// Room type to the keys of rooms of that type, in load order.
    /// </summary>
    private Dictionary<string, List<string>> typeToRoomIds = new Dictionary<string, List<string>>();
    private List<string> roomScenes = new List<string>();

    public DataRoom()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> pitem in jsd)
        {
            var rmInfo = new RoomInfo(pitem.Value);
            dataRoom_[pitem.Key] = rmInfo;

            List<string> typeRooms = null;
            // The first room of a type creates its list; later rooms of that type are appended.
            if (typeToRoomIds.TryGetValue(rmInfo.RoomType, out typeRooms))
            {
                typeRooms.Add(pitem.Key);
            }
            else
            {
                typeToRoomIds[rmInfo.RoomType] = new List<string>(){pitem.Key};
            }
        }
    }

    public RoomInfo GetRoomInfo(string roomid)
    {
        RoomInfo item = null;
        // Leaves item null for an unknown id, so callers must check for null.
        this.dataRoom_.TryGetValue(roomid, out item);
        return item;
    }

    public List<RoomInfo> dtrGetRoomInfos()
    {
        var lstRmInfo = new List<RoomInfo>();
        foreach (var roomInfo in this.dataRoom_)
        {
            lstRmInfo.Add(roomInfo.Value);
        }
        return lstRmInfo;
    }

    public string dtrGetRoomName(string roomid)
    {
        if (dataRoom_.ContainsKey(roomid))
        {
            // The "scene_random" id returns itself instead of its stored name, but only when it is
            // a loaded key.
            if (roomid.Equals("scene_random"))
            {
                return "scene_random";
            }
            return dataRoom_[roomid].RoomName;
        }
        return null;
    }

    public string dtrGetRoomBattleType(string roomid)
    {
        if (dataRoom_.ContainsKey(roomid))
        {
            return dataRoom_[roomid].battleRoomType;
        }

        return null;
    }

    public string dtrGetRoomDesp(string roomid)
    {
        if (dataRoom_.ContainsKey(roomid))
        {
            return dataRoom_[roomid].RoomDesp;
        }
        return null;
    }

    public string dtrGetRoomCostType(string roomid)
    {
        if (dataRoom_.ContainsKey(roomid))
        {
            return dataRoom_[roomid].RoomCostType;
        }
        else if (roomid.Equals("random"))
        {
            return "power";
        }
        return null;
    }

    /// <param name="roomid">Scene Id</param>
    /// <param name="bigtype">Room type, random, action,...</param>
    public int dtrGetRoomCost(string roomid, string bigtype)
    {
        if (dataRoom_.ContainsKey(roomid))
        {
            return dataRoom_[roomid].RoomCost;
        }
        else if (roomid.Equals("random"))
        {
            // For "random" the cost depends on bigtype and is looked up in the config table; other
            // unknown ids cost 0.
            return DataAccessor.instance.configGetData().dtcGetRoomRandomPowerCount(bigtype);
        }
        return 0;
    }

    /// <summary>
    /// Gives 0 for a null id, for an unknown id other than "random", and for "random" when no room
    /// has the requested type.
    /// </summary>
    public int dtrGetRoomLimitLv(string roomid, string type)
    {
        int result = 0;
        if (roomid != null)
        {
            if (dataRoom_.ContainsKey(roomid))
            {
                result = dataRoom_[roomid].LimitLv;
            }
            else if (roomid.Equals("random"))
            {
                string[] keyArray = new string[dataRoom_.Count];
                dataRoom_.Keys.CopyTo(keyArray, 0);
                for (var idx = 0; idx < keyArray.Length; ++idx)
                {
                    // For "random" the result is the lowest LimitLv among rooms whose type equals
                    // type; e.g. levels 5, 3, 8 give 3. Zero means nothing found yet, so a
                    // matching room with level 0 is replaced by the next match's level.
                    if (dataRoom_[keyArray[idx]].RoomType.Equals(type))
                    {
                        if (result == 0)
                        {
                            result = dataRoom_[keyArray[idx]].LimitLv;
                        }
                        else
                        {
                            result = Mathf.Min(result, dataRoom_[keyArray[idx]].LimitLv);
                        }
                    }
                }
            }
        }

        return result;
    }
    
    public string dtrGetRoomLimitType(string roomid)
    {
        string result = null;
        if (dataRoom_.ContainsKey(roomid))
        {
            result = dataRoom_[roomid].limittype;
        }
        
        return result;
    }

    public string dtrGetCurRoomLimitType(string roomid)
    {
          string result = null;
         switch (dtrGetRoomLimitType(roomid))
         {
             default:
                 break;
         }            
        
        return result; 
    }

    public int dtrGetRoomTime(string roomid)
    {
        if (dataRoom_.ContainsKey(roomid))
        {
            return dataRoom_[roomid].RoomTime;
        }
        return 0;
    }
    
    /// <summary>
    /// Get Room Ids via room type
    /// </summary>
    /// <param name="roomType">Room type</param>
    public string[] dtrGetRoomIdsByType(string roomType)
    {
        // Returns null, not an empty array, for a type with no rooms; the array is a copy, so
        // changing it leaves the type index intact.
        string[] result = null;
        List<string> outResult;
        if (typeToRoomIds.TryGetValue(roomType, out outResult))
        {
            result = outResult.ToArray();
        }
        
        return result;
    }

    public void dtrGetRoomScene(string roomid, out List<string> result)
    {
        // result always starts as a new empty list, which stays empty for an unknown id or empty
        // scenes text.
        result = new List<string>();

        if (dataRoom_.ContainsKey(roomid)
            && !string.IsNullOrEmpty(dataRoom_[roomid].RoomScenes))
        {
            // The scenes text is a JSON array, e.g. ["s1","s2"] gives s1 and s2 in order.
            JsonArray roomsObj = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataRoom_[roomid].RoomScenes);
            for (int index = 0; index < roomsObj.Count; ++index)
            {
                result.Add(roomsObj[index].ToString());
            }
        }
    }

    public long dtrGetRoomShowDiration(string roomid)
    {
        // Returns 0 for an unknown id, which callers cannot tell apart from a stored duration of
        // 0.
        if (dataRoom_.ContainsKey(roomid))
        {
            return dataRoom_[roomid].RoomShowDiration;
        }
        return 0;
    }

    /// <summary>
    /// 房间查看规则
    /// </summary>
    public string dtrGetRoomRuleContent(string roomid)
    {
        string result = null;
        // Empty rule text is returned as null, the same as for an unknown id.
        if (dataRoom_.ContainsKey(roomid) && !string.IsNullOrEmpty(dataRoom_[roomid].rulecontent))
        {
            result = dataRoom_[roomid].rulecontent;
        }
        
        return result;
    }
    
    /// <summary>
    /// 房间查看规则
    /// </summary>
    public string dtrGetRoomRuleTitle(string roomid)
    {
        string result = null;
        // An empty rule title also comes back as null, matching dtrGetRoomRuleContent.
        if (dataRoom_.ContainsKey(roomid) && !string.IsNullOrEmpty(dataRoom_[roomid].ruletitle))
        {
            result = dataRoom_[roomid].ruletitle;
        }
        return result;
    }
}
