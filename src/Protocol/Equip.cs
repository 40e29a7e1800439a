// The game's protocol (equipment, crew, skins and items), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    /// <summary>
    /// In every message here except Chest, the tags follow the alphabetical order of the field
    /// names, so check each message's numbers rather than inferring them. Accessory is one entry of
    /// ChangeData.accessory.
    /// </summary>
    [ProtoContract]
    public class Accessory
    {
        [ProtoMember(1)] public string accessoryno = "";
        [ProtoMember(2)] public string id = "";
        [ProtoMember(3)] public int used;
    }

    /// <summary>
    /// Requests here share one frame: RequestBase at tag 1, then the message's own Params, if any,
    /// at tag 2. Responses put ResponseBase at tag 1.
    /// </summary>
    [ProtoContract]
    public class BuyAccessoryRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        /// <summary>
        /// This Params has no fields. A non-null instance is still written as tag 2 with length 0,
        /// and a null one is left off entirely.
        /// </summary>
        [ProtoMember(2)] public BuyAccessoryRequest.Params @params;

        [ProtoContract]
        public class Params
        {
        }
    }

    [ProtoContract]
    public class BuyAccessoryResponse
    {
        /// <summary>
        /// The reply has no Data, so only responseBase can carry results, through its change field.
        /// </summary>
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class BuyDriverRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        /// <summary>
        /// BuyDriverRequest, BuyEquipRequest and BuySkinRequest share this Params layout, with
        /// buytype at tag 1 and productid at tag 2, so their Params bytes are identical for the
        /// same values.
        /// </summary>
        [ProtoMember(2)] public BuyDriverRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int buytype;
            [ProtoMember(2)] public string productid = "";
        }
    }

    [ProtoContract]
    public class BuyDriverResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class BuyEquipRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public BuyEquipRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int buytype;
            [ProtoMember(2)] public string productid = "";
        }
    }

    [ProtoContract]
    public class BuyEquipResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class BuyItemRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public BuyItemRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// num takes tag 1 and productid tag 2, the same positions as the buytype layouts, but
            /// with a count where buytype would be.
            /// </summary>
            [ProtoMember(1)] public int num;
            [ProtoMember(2)] public string productid = "";
        }
    }

    [ProtoContract]
    public class BuyItemResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class BuyLimitRefreshRequest
    {
        /// <summary>
        /// Only the frame, because the refresh needs no input.
        /// </summary>
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class BuyLimitRefreshResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class BuyLimitRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public BuyLimitRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// The reply echoes limitid at tag 1 of its Data, so a response can be matched to the
            /// item asked for.
            /// </summary>
            [ProtoMember(1)] public string limitid = "";
        }
    }

    [ProtoContract]
    public class BuyLimitResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        /// <summary>
        /// data is null when the server leaves tag 2 out, so read limitid behind a null check.
        /// </summary>
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public string limitid = "";
        }
    }

    [ProtoContract]
    public class BuyPowerRequest
    {
        /// <summary>
        /// Like the refresh, a frame-only request with no Params.
        /// </summary>
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class BuyPowerResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class BuySkinRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public BuySkinRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Same fields and tags as BuyDriverRequest.Params.
            /// </summary>
            [ProtoMember(1)] public int buytype;
            [ProtoMember(2)] public string productid = "";
        }
    }

    [ProtoContract]
    public class BuySkinResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class ChangeAccessoryRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        /// <summary>
        /// ChangeDriverRequest.Params uses the same three fields at the same tags: downid 1, place
        /// 2, upid 3.
        /// </summary>
        [ProtoMember(2)] public ChangeAccessoryRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string downid = "";
            /// <summary>
            /// place is the only int; the two ids are strings.
            /// </summary>
            [ProtoMember(2)] public int place;
            [ProtoMember(3)] public string upid = "";
        }
    }

    [ProtoContract]
    public class ChangeAccessoryResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class ChangeDriverRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public ChangeDriverRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string downid = "";
            [ProtoMember(2)] public int place;
            [ProtoMember(3)] public string upid = "";
        }
    }

    [ProtoContract]
    public class ChangeDriverResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// The exception to alphabetical tags: id is tag 1 and chestno is tag 2, while in Accessory and
    /// Driver the field ending in no comes first.
    /// </summary>
    [ProtoContract]
    public class Chest
    {
        [ProtoMember(1)] public string id = "";
        [ProtoMember(2)] public string chestno = "";
        [ProtoMember(3)] public int time;
        [ProtoMember(4)] public int used;
    }

    [ProtoContract]
    public class Driver
    {
        [ProtoMember(1)] public string driverno = "";
        [ProtoMember(2)] public string id = "";
        /// <summary>
        /// Driver keeps its level and lvtime as plain ints, while the DriverLvUp and DriverLvSpeed
        /// requests send only a string id.
        /// </summary>
        [ProtoMember(3)] public int lv;
        [ProtoMember(4)] public int lvtime;
        [ProtoMember(5)] public int used;
    }

    [ProtoContract]
    public class DriverLvSpeedRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public DriverLvSpeedRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Named id here but driverid in DriverLvUpRequest.Params; both are tag 1 strings, so
            /// their bytes match.
            /// </summary>
            [ProtoMember(1)] public string id = "";
        }
    }

    [ProtoContract]
    public class DriverLvSpeedResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class DriverLvUpRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public DriverLvUpRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string driverid = "";
        }
    }

    [ProtoContract]
    public class DriverLvUpResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class DriverSkill
    {
        [ProtoMember(1)] public string id = "";
        /// <summary>
        /// DriverSkill pairs a string id with an int lv, the same first two tags as EquipPart.
        /// </summary>
        [ProtoMember(2)] public int lv;
    }

    [ProtoContract]
    public class Equip
    {
        [ProtoMember(1)] public string equipno = "";
        [ProtoMember(2)] public string id = "";
        /// <summary>
        /// lefttime, uptime and used are plain ints at tags 3, 7 and 8, and star sits at 6, between
        /// part and uptime.
        /// </summary>
        [ProtoMember(3)] public int lefttime;
        [ProtoMember(4)] public int lv;
        /// <summary>
        /// part is a repeated nested EquipPart at tag 5, and the list starts empty, so equipment
        /// without parts decodes to an empty list.
        /// </summary>
        [ProtoMember(5)] public List<EquipPart> part = new List<EquipPart>();
        [ProtoMember(6)] public int star;
        [ProtoMember(7)] public int uptime;
        [ProtoMember(8)] public int used;
    }

    [ProtoContract]
    public class EquipLvSpeedRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public EquipLvSpeedRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// EquipLvSpeedRequest, EquipLvUpRequest, EquipStarUpRequest and WareEquipRequest all
            /// send just equipid at tag 1.
            /// </summary>
            [ProtoMember(1)] public string equipid = "";
        }
    }

    [ProtoContract]
    public class EquipLvSpeedResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class EquipLvUpRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public EquipLvUpRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string equipid = "";
        }
    }

    [ProtoContract]
    public class EquipLvUpResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class EquipPart
    {
        /// <summary>
        /// Each part carries its own lv and uptime, separate from those of the owning Equip.
        /// </summary>
        [ProtoMember(1)] public string id = "";
        [ProtoMember(2)] public int lv;
        [ProtoMember(3)] public int uptime;
    }

    [ProtoContract]
    public class EquipPartLvSpeedRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public EquipPartLvSpeedRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Tags follow the names: equipid 1, itemno 2, itemnum 3, partid 4.
            /// </summary>
            [ProtoMember(1)] public string equipid = "";
            [ProtoMember(2)] public string itemno = "";
            /// <summary>
            /// itemnum is the only int among the four.
            /// </summary>
            [ProtoMember(3)] public int itemnum;
            [ProtoMember(4)] public string partid = "";
        }
    }

    [ProtoContract]
    public class EquipPartLvSpeedResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class EquipPartLvUpRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public EquipPartLvUpRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string equipid = "";
            /// <summary>
            /// partid is tag 2 here but tag 4 in EquipPartLvSpeedRequest.Params, so the two Params
            /// cannot be swapped.
            /// </summary>
            [ProtoMember(2)] public string partid = "";
        }
    }

    [ProtoContract]
    public class EquipPartLvUpResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class EquipStarUpRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public EquipStarUpRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string equipid = "";
        }
    }

    [ProtoContract]
    public class EquipStarUpResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetAutoPowerRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class GetAutoPowerResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class Item
    {
        /// <summary>
        /// expiry and total are ints and guid is a long, so guid is the one field here that can
        /// exceed the 32-bit range.
        /// </summary>
        [ProtoMember(1)] public int expiry;
        [ProtoMember(2)] public long guid;
        [ProtoMember(3)] public string id = "";
        [ProtoMember(4)] public string itemno = "";
        [ProtoMember(5)] public int total;
    }

    [ProtoContract]
    public class OpenChestRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public OpenChestRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string id = "";
            /// <summary>
            /// type is an int here, while GetWeekCardRewardRequest sends its type as a string.
            /// </summary>
            [ProtoMember(2)] public int type;
        }
    }

    [ProtoContract]
    public class OpenChestResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class RoomChestNotice
    {
        /// <summary>
        /// Shaped like a response, with only the frame at tag 1.
        /// </summary>
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class PrizeRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public PrizeRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Both are ints, and a 0 in either is not written under protobuf-net's defaults.
            /// </summary>
            [ProtoMember(1)] public int num;
            [ProtoMember(2)] public int type;
        }
    }

    [ProtoContract]
    public class PrizeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        /// <summary>
        /// data is null when the reply has no tag 2.
        /// </summary>
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// result starts empty, so a reply with no results decodes to an empty list.
            /// </summary>
            [ProtoMember(1)] public List<string> result = new List<string>();
        }
    }

    [ProtoContract]
    public class Skin
    {
        [ProtoMember(1)] public string id = "";
        /// <summary>
        /// lefttime is an int, like Equip.lefttime, and skinno sits at tag 3 after it.
        /// </summary>
        [ProtoMember(2)] public int lefttime;
        [ProtoMember(3)] public string skinno = "";
        [ProtoMember(4)] public int used;
    }

    [ProtoContract]
    public class UseSkinRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public UseSkinRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string skinid = "";
        }
    }

    [ProtoContract]
    public class UseSkinResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class WareEquipRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public WareEquipRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Same single equipid field at tag 1 as the level and star requests.
            /// </summary>
            [ProtoMember(1)] public string equipid = "";
        }
    }

    [ProtoContract]
    public class WareEquipResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }
}
