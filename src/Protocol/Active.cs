// The game's protocol (activities, quests and purchases), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    /// <summary>
    /// On the wire, fields are known by their tags, not their names. A field can be renamed freely,
    /// but changing or reusing a ProtoMember number breaks decoding on the other side. Active
    /// appears in ChangeData.active; its tags 3 to 5 track presence apart from value, while
    /// activeno and rewardnum are plain fields.
    /// </summary>
    [ProtoContract]
    public class Active
    {
        [ProtoMember(1)] public string activeno = "";
        [ProtoMember(2)] public int rewardnum;
        /// <summary>
        /// Reads as "" when nothing arrived, so only optioninfoSpecified tells an absent field from
        /// one sent empty.
        /// </summary>
        [ProtoMember(3)] public string optioninfo { get { return _optioninfo ?? ""; } set { _optioninfo = value; } }
        /// <summary>
        /// protobuf-net checks this XxxSpecified property to decide whether to write the field.
        /// Setting it false clears the backing field, setting it true on an unset field stores ""
        /// so an empty string is written, and assigning a non-null optioninfo marks it specified
        /// too.
        /// </summary>
        public bool optioninfoSpecified { get { return _optioninfo != null; } set { if (!value) _optioninfo = null; else if (_optioninfo == null) _optioninfo = ""; } }
        private string _optioninfo;
        /// <summary>
        /// Example: a new Active has hasdone 0 and hasdoneSpecified false, so tag 4 is not written.
        /// After hasdone = 0 the field is specified and 0 goes out explicitly, and hasdoneSpecified
        /// = false drops it again.
        /// </summary>
        [ProtoMember(4)] public int hasdone { get { return _hasdone ?? 0; } set { _hasdone = value; } }
        public bool hasdoneSpecified { get { return _hasdone != null; } set { if (!value) _hasdone = null; else if (_hasdone == null) _hasdone = 0; } }
        private int? _hasdone;
        [ProtoMember(5)] public string extra { get { return _extra ?? ""; } set { _extra = value; } }
        public bool extraSpecified { get { return _extra != null; } set { if (!value) _extra = null; else if (_extra == null) _extra = ""; } }
        private string _extra;
    }

    [ProtoContract]
    public class ActiveCfgListRequest
    {
        /// <summary>
        /// Carries only the common frame, because a request with no input needs no Params at tag 2.
        /// </summary>
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class ActiveCfgListResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        /// <summary>
        /// data stays null when the server leaves tag 2 out, so check it before reading activecfgs.
        /// </summary>
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Created by the initializer, which runs when protobuf-net builds the object, so a
            /// reply with no configs decodes to an empty list, not null.
            /// </summary>
            [ProtoMember(1)] public List<ClientActive> activecfgs = new List<ClientActive>();
        }
    }

    [ProtoContract]
    public class ActiveChangeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// start and endtime use the same presence pattern as Active, so a value left out reads as 0.
    /// Check startSpecified or endtimeSpecified before treating 0 as sent.
    /// </summary>
    [ProtoContract]
    public class ClientActive
    {
        [ProtoMember(1)] public string id = "";
        [ProtoMember(2)] public int start { get { return _start ?? 0; } set { _start = value; } }
        public bool startSpecified { get { return _start != null; } set { if (!value) _start = null; else if (_start == null) _start = 0; } }
        private int? _start;
        [ProtoMember(3)] public int endtime { get { return _endtime ?? 0; } set { _endtime = value; } }
        public bool endtimeSpecified { get { return _endtime != null; } set { if (!value) _endtime = null; else if (_endtime == null) _endtime = 0; } }
        private int? _endtime;
    }

    [ProtoContract]
    public class GetBattleWinRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetBattleWinRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// An int written as a varint. With protobuf-net's default settings a 0 is not written,
            /// so the receiver cannot tell 0 from unset.
            /// </summary>
            [ProtoMember(1)] public int type;
        }
    }

    [ProtoContract]
    public class GetBattleWinRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// A single nested message rather than a list, and null when absent.
            /// </summary>
            [ProtoMember(1)] public BattleWinReward reward;
        }
    }

    [ProtoContract]
    public class GetCollectRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetCollectRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string id = "";
        }
    }

    [ProtoContract]
    public class GetCollectRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetCommonActiveRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetCommonActiveRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string id = "";
            /// <summary>
            /// Both id and info are strings, at tags 1 and 2.
            /// </summary>
            [ProtoMember(2)] public string info = "";
        }
    }

    [ProtoContract]
    public class GetCommonActiveRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// The reply carries back a single string at tag 1.
            /// </summary>
            [ProtoMember(1)] public string extr = "";
        }
    }

    [ProtoContract]
    public class GetContinueRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class GetContinueRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetDayOnlineRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class GetDayOnlineRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Each reward is one string entry, and the list starts empty, so a reply with no
            /// rewards decodes as an empty list.
            /// </summary>
            [ProtoMember(1)] public List<string> reward = new List<string>();
        }
    }

    [ProtoContract]
    public class GetGoldFactoryRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class GetGoldFactoryRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Same shape as the day-online reply, though the field is named rewards; only tag 1
            /// matters on the wire.
            /// </summary>
            [ProtoMember(1)] public List<string> rewards = new List<string>();
        }
    }

    [ProtoContract]
    public class GetInviteRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetInviteRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string code = "";
        }
    }

    [ProtoContract]
    public class GetInviteRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetNewBagRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class GetNewBagRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetQuestRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetQuestRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// A string key at tag 1, unlike Quest.id, which is a long.
            /// </summary>
            [ProtoMember(1)] public string quested = "";
        }
    }

    [ProtoContract]
    public class GetQuestRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetQuestTimeRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class GetQuestTimeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            // When the daily quests end, in seconds; QuestCaster multiplies it by 1000 into a long.
            [ProtoMember(1)] public long time;
        }
    }

    [ProtoContract]
    public class GetTermScoreRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetTermScoreRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// An int level at tag 1, sent as a varint, so the zero rule noted on
            /// GetBattleWinRewardRequest.Params.type applies here too.
            /// </summary>
            [ProtoMember(1)] public int lv;
        }
    }

    [ProtoContract]
    public class GetTermScoreRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetTotalCostRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetTotalCostRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Request and reply disagree on one tag: tmp is 4 here but 3 in
            /// GetTotalCostRewardResponse.Data, which has no num. So these Params and that Data
            /// cannot be decoded as each other.
            /// </summary>
            [ProtoMember(1)] public string id = "";
            [ProtoMember(2)] public int index;
            [ProtoMember(3)] public int num;
            [ProtoMember(4)] public string tmp = "";
        }
    }

    [ProtoContract]
    public class GetTotalCostRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Echoes id, index and tmp from the request, but not num.
            /// </summary>
            [ProtoMember(1)] public string id = "";
            [ProtoMember(2)] public int index;
            [ProtoMember(3)] public string tmp = "";
        }
    }

    [ProtoContract]
    public class GetWeekCardRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetWeekCardRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// type is a string here, unlike the int type in GetBattleWinRewardRequest.Params.
            /// </summary>
            [ProtoMember(1)] public string type = "";
        }
    }

    [ProtoContract]
    public class GetWeekCardRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// ChangeData holds a single Quest, not a list. Its id is a long, while completed and schedule
    /// are strings.
    /// </summary>
    [ProtoContract]
    public class Quest
    {
        [ProtoMember(1)] public string completed = "";
        [ProtoMember(2)] public long id;
        [ProtoMember(3)] public string schedule = "";
    }

    [ProtoContract]
    public class RechargeMakeRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RechargeMakeRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// All three values, amount included, are sent as strings.
            /// </summary>
            [ProtoMember(1)] public string amount = "";
            [ProtoMember(2)] public string moneytype = "";
            [ProtoMember(3)] public string productid = "";
        }
    }

    [ProtoContract]
    public class RechargeMakeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// These field names mix camelCase with lowercase, but names do not matter on the wire;
            /// only tags 1 to 3 do.
            /// </summary>
            [ProtoMember(1)] public string crc = "";
            [ProtoMember(2)] public string productId = "";
            [ProtoMember(3)] public string transactionId = "";
        }
    }

    [ProtoContract]
    public class RechargeRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RechargeRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string data = "";
            [ProtoMember(2)] public string key = "";
            /// <summary>
            /// money is a float sent as a fixed 4-byte field, so a decimal price is held only
            /// approximately; for example, 6.99 is held as 6.98999977.
            /// </summary>
            [ProtoMember(3)] public float money;
            [ProtoMember(4)] public string moneytype = "";
            [ProtoMember(5)] public string platform = "";
        }
    }

    [ProtoContract]
    public class RechargeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Shares productId and transactionId at tags 2 and 3 with RechargeMakeResponse.Data,
            /// but tag 1 is key here and crc there.
            /// </summary>
            [ProtoMember(1)] public string key = "";
            [ProtoMember(2)] public string productId = "";
            [ProtoMember(3)] public string transactionId = "";
        }
    }

    /// <summary>
    /// SignExtraRequest.Params and SignRequest.Params have the same single int day at tag 1, so
    /// their Params encode alike and only the message sent tells them apart.
    /// </summary>
    [ProtoContract]
    public class SignExtraRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public SignExtraRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int day;
        }
    }

    [ProtoContract]
    public class SignExtraResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class SignRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public SignRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int day;
        }
    }

    [ProtoContract]
    public class SignResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }
}
