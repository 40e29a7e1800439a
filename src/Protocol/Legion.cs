// The game's protocol (legions), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    /// <summary>
    /// Legion is the full legion record. It travels whole in the info, join and data-broadcast
    /// messages, and as list items in the search and suggest responses. Members take one of two
    /// shapes. Plain fields (ctime, id, membernum, weekscore) have no way to tell an absent value
    /// from zero. The other members are nullable-backed properties paired with an XxxSpecified
    /// flag, which protobuf-net reads to decide whether to write the member and sets when it reads
    /// one. The ProtoMember numbers are the wire tags, so they must not change; member names can be
    /// renamed without affecting the wire.
    /// </summary>
    [ProtoContract]
    public class Legion
    {
        /// <summary>
        /// The getter falls back to 0 when _active is null, so callers never see a null. Any value
        /// stored through the setter, including 0, counts as present from then on.
        /// </summary>
        [ProtoMember(1)] public int active { get { return _active ?? 0; } set { _active = value; } }
        /// <summary>
        /// activeSpecified reports whether _active holds a value. Setting it to true on an unset
        /// field creates a 0 and leaves an existing value alone, so 7 stays 7. Setting it to false
        /// drops the value, active reads 0 again, and the member is left out of the next write.
        /// Trace: a new Legion has activeSpecified false and active 0; after active = 0,
        /// activeSpecified is true even though the value read is unchanged.
        /// </summary>
        public bool activeSpecified { get { return _active != null; } set { if (!value) _active = null; else if (_active == null) _active = 0; } }
        /// <summary>
        /// A null here means "not present". Every optional member in this file uses the same three
        /// parts (property, Specified flag, backing field), and a new optional member needs all
        /// three with matching names.
        /// </summary>
        private int? _active;
        /// <summary>
        /// Starting as an empty list means a message with no battle entries still gives callers a
        /// list they can loop over without a null check.
        /// </summary>
        [ProtoMember(2)] public List<LegionBattle> battle = new List<LegionBattle>();
        /// <summary>
        /// String members follow the same pattern with "" as the fallback. Assigning null through
        /// the setter clears presence, exactly as countrySpecified = false does.
        /// </summary>
        [ProtoMember(3)] public string country { get { return _country ?? ""; } set { _country = value; } }
        public bool countrySpecified { get { return _country != null; } set { if (!value) _country = null; else if (_country == null) _country = ""; } }
        private string _country;
        /// <summary>
        /// ctime is a plain int with no presence flag, so a 0 read here looks the same whether or
        /// not the sender set it.
        /// </summary>
        [ProtoMember(4)] public int ctime;
        [ProtoMember(5)] public int dactive { get { return _dactive ?? 0; } set { _dactive = value; } }
        public bool dactiveSpecified { get { return _dactive != null; } set { if (!value) _dactive = null; else if (_dactive == null) _dactive = 0; } }
        private int? _dactive;
        /// <summary>
        /// The @ prefix is needed because event is a C# keyword. On the wire the member is
        /// identified only by tag 6, so the name does not matter there.
        /// </summary>
        [ProtoMember(6)] public List<LegionEvent> @event = new List<LegionEvent>();
        /// <summary>
        /// id is a plain long. Other messages that refer to a legion (LegionInfoRequest,
        /// LegionJoinRequest, Ulegion.legionid) use the same long type.
        /// </summary>
        [ProtoMember(7)] public long id;
        [ProtoMember(8)] public int jointype { get { return _jointype ?? 0; } set { _jointype = value; } }
        public bool jointypeSpecified { get { return _jointype != null; } set { if (!value) _jointype = null; else if (_jointype == null) _jointype = 0; } }
        private int? _jointype;
        [ProtoMember(9)] public int lv { get { return _lv ?? 0; } set { _lv = value; } }
        public bool lvSpecified { get { return _lv != null; } set { if (!value) _lv = null; else if (_lv == null) _lv = 0; } }
        private int? _lv;
        /// <summary>
        /// member and membernum are separate wire fields. Nothing in this class keeps the count in
        /// step with the list's length.
        /// </summary>
        [ProtoMember(10)] public List<LegionMember> member = new List<LegionMember>();
        [ProtoMember(11)] public int membernum;
        /// <summary>
        /// money is an int, while the per-member donate totals in LegionMember are longs, so
        /// summing member values into this field needs an explicit narrowing.
        /// </summary>
        [ProtoMember(12)] public int money { get { return _money ?? 0; } set { _money = value; } }
        public bool moneySpecified { get { return _money != null; } set { if (!value) _money = null; else if (_money == null) _money = 0; } }
        private int? _money;
        [ProtoMember(13)] public string name { get { return _name ?? ""; } set { _name = value; } }
        public bool nameSpecified { get { return _name != null; } set { if (!value) _name = null; else if (_name == null) _name = ""; } }
        private string _name;
        [ProtoMember(14)] public string photo { get { return _photo ?? ""; } set { _photo = value; } }
        public bool photoSpecified { get { return _photo != null; } set { if (!value) _photo = null; else if (_photo == null) _photo = ""; } }
        private string _photo;
        [ProtoMember(15)] public int score { get { return _score ?? 0; } set { _score = value; } }
        public bool scoreSpecified { get { return _score != null; } set { if (!value) _score = null; else if (_score == null) _score = 0; } }
        private int? _score;
        [ProtoMember(16)] public string sign { get { return _sign ?? ""; } set { _sign = value; } }
        public bool signSpecified { get { return _sign != null; } set { if (!value) _sign = null; else if (_sign == null) _sign = ""; } }
        private string _sign;
        [ProtoMember(17)] public int weekactive { get { return _weekactive ?? 0; } set { _weekactive = value; } }
        public bool weekactiveSpecified { get { return _weekactive != null; } set { if (!value) _weekactive = null; else if (_weekactive == null) _weekactive = 0; } }
        private int? _weekactive;
        /// <summary>
        /// weeklegionscore has a presence flag but weekscore, just below, does not. Only the first
        /// can distinguish "not sent" from zero.
        /// </summary>
        [ProtoMember(18)] public int weeklegionscore { get { return _weeklegionscore ?? 0; } set { _weeklegionscore = value; } }
        public bool weeklegionscoreSpecified { get { return _weeklegionscore != null; } set { if (!value) _weeklegionscore = null; else if (_weeklegionscore == null) _weeklegionscore = 0; } }
        private int? _weeklegionscore;
        [ProtoMember(19)] public int weekscore;
    }

    /// <summary>
    /// LegionBaseChangeRequest wraps the common RequestBase plus a Params payload, the same shape
    /// every request in this file uses.
    /// </summary>
    [ProtoContract]
    public class LegionBaseChangeRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        /// <summary>
        /// Params is a type nested in this request. It is not interchangeable with
        /// LegionCreateRequest.Params even though the member names match, because the member shapes
        /// differ.
        /// </summary>
        [ProtoMember(2)] public LegionBaseChangeRequest.Params @params;

        /// <summary>
        /// Only jointype carries a presence flag here. The four strings default to "", so an empty
        /// string and an omitted one look the same to code reading this class.
        /// </summary>
        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string country = "";
            /// <summary>
            /// This works the same way as the Legion members above: jointypeSpecified becomes true
            /// on any assignment, so sending join type 0 stays distinguishable from not sending it.
            /// </summary>
            [ProtoMember(2)] public int jointype { get { return _jointype ?? 0; } set { _jointype = value; } }
            public bool jointypeSpecified { get { return _jointype != null; } set { if (!value) _jointype = null; else if (_jointype == null) _jointype = 0; } }
            private int? _jointype;
            [ProtoMember(3)] public string name = "";
            [ProtoMember(4)] public string photo = "";
            [ProtoMember(5)] public string sign = "";
        }
    }

    /// <summary>
    /// LegionBattle records one battle between an "a" side and a "b" side. Only the a side has an
    /// id (aid); the b side carries a name, photo and kill count but no id. time is a
    /// single-precision float, unlike the int ctime fields elsewhere.
    /// </summary>
    [ProtoContract]
    public class LegionBattle
    {
        [ProtoMember(1)] public long aid;
        [ProtoMember(2)] public int akill;
        [ProtoMember(3)] public string aname = "";
        [ProtoMember(4)] public string aphoto = "";
        [ProtoMember(5)] public int bkill;
        [ProtoMember(6)] public string bname = "";
        [ProtoMember(7)] public string bphoto = "";
        [ProtoMember(8)] public float time;
    }

    /// <summary>
    /// The broadcast wrappers in this file each hold one message reference with no initializer.
    /// That reference stays null unless the sender sets it, so handlers must check it before use.
    /// </summary>
    [ProtoContract]
    public class LegionBattleBroadcast
    {
        [ProtoMember(1)] public LegionBattle battle;
    }

    /// <summary>
    /// A chat request carries a single string. Its response, just below, holds only the common
    /// status block and returns no data.
    /// </summary>
    [ProtoContract]
    public class LegionChatRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionChatRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string chat = "";
        }
    }

    [ProtoContract]
    public class LegionChatResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// The create request mirrors the base-change request's fields, but here jointype is a plain
    /// int. A create therefore always sends some join type, with 0 when the caller leaves it unset.
    /// </summary>
    [ProtoContract]
    public class LegionCreateRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionCreateRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string country = "";
            [ProtoMember(2)] public int jointype;
            [ProtoMember(3)] public string name = "";
            [ProtoMember(4)] public string photo = "";
            [ProtoMember(5)] public string sign = "";
        }
    }

    [ProtoContract]
    public class LegionCreateResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class LegionDataBroadcast
    {
        [ProtoMember(1)] public Legion legion;
    }

    /// <summary>
    /// donate is an int in this request, while LegionMember.donate and weekdonate are longs.
    /// </summary>
    [ProtoContract]
    public class LegionDonateRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionDonateRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int donate;
        }
    }

    /// <summary>
    /// LegionEvent holds a free-form list of string parameters (cparam) alongside a type string.
    /// The event id is a string, while guid is a long. The list starts empty, so an event without
    /// parameters still yields a usable list.
    /// </summary>
    [ProtoContract]
    public class LegionEvent
    {
        [ProtoMember(1)] public List<string> cparam = new List<string>();
        [ProtoMember(2)] public int ctime;
        [ProtoMember(3)] public string etype = "";
        [ProtoMember(4)] public long guid;
        [ProtoMember(5)] public string id = "";
    }

    /// <summary>
    /// This broadcast carries a single LegionEvent reference, named with @ for the same keyword
    /// reason as Legion.@event.
    /// </summary>
    [ProtoContract]
    public class LegionEventBroadcast
    {
        [ProtoMember(1)] public LegionEvent @event;
    }

    /// <summary>
    /// The remove broadcast identifies its target only by a string id, which has the same type as
    /// LegionEvent.id.
    /// </summary>
    [ProtoContract]
    public class LegionEventRemoveBroadcast
    {
        [ProtoMember(1)] public string id = "";
    }

    /// <summary>
    /// The info request names a legion by a long id, matching the type of Legion.id.
    /// </summary>
    [ProtoContract]
    public class LegionInfoRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionInfoRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long id;
        }
    }

    /// <summary>
    /// The response nests its payload: both data and data.legion are references without
    /// initializers. Either can be null when the sender leaves it out, so a reader needs two checks
    /// before touching the legion.
    /// </summary>
    [ProtoContract]
    public class LegionInfoResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public Legion legion;
        }
    }

    /// <summary>
    /// The examine request takes a member guid (long) and an int type. The meaning of type is not
    /// defined in this class.
    /// </summary>
    [ProtoContract]
    public class LegionJoinExamineRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionJoinExamineRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long guid;
            [ProtoMember(2)] public int type;
        }
    }

    [ProtoContract]
    public class LegionJoinExamineResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// The join request mirrors the info request: one long id, and a response that returns a Legion
    /// inside a nested Data.
    /// </summary>
    [ProtoContract]
    public class LegionJoinRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionJoinRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long id;
        }
    }

    [ProtoContract]
    public class LegionJoinResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public Legion legion;
        }
    }

    /// <summary>
    /// LegionMember is one roster entry. id and vip are plain; everything else is optional with a
    /// Specified flag. donate, militaryrank, score and weekdonate are longs, so score here is wider
    /// than Legion.score and User.score, which are ints.
    /// </summary>
    [ProtoContract]
    public class LegionMember
    {
        [ProtoMember(1)] public int active { get { return _active ?? 0; } set { _active = value; } }
        public bool activeSpecified { get { return _active != null; } set { if (!value) _active = null; else if (_active == null) _active = 0; } }
        private int? _active;
        [ProtoMember(2)] public string country { get { return _country ?? ""; } set { _country = value; } }
        public bool countrySpecified { get { return _country != null; } set { if (!value) _country = null; else if (_country == null) _country = ""; } }
        private string _country;
        [ProtoMember(3)] public int dactive { get { return _dactive ?? 0; } set { _dactive = value; } }
        public bool dactiveSpecified { get { return _dactive != null; } set { if (!value) _dactive = null; else if (_dactive == null) _dactive = 0; } }
        private int? _dactive;
        /// <summary>
        /// donate is a long?, so its Specified flag is set to false by clearing to null and set to
        /// true by seeding a long 0. The logic is otherwise identical to the int members.
        /// </summary>
        [ProtoMember(4)] public long donate { get { return _donate ?? 0; } set { _donate = value; } }
        public bool donateSpecified { get { return _donate != null; } set { if (!value) _donate = null; else if (_donate == null) _donate = 0; } }
        private long? _donate;
        [ProtoMember(5)] public long id;
        [ProtoMember(6)] public int job { get { return _job ?? 0; } set { _job = value; } }
        public bool jobSpecified { get { return _job != null; } set { if (!value) _job = null; else if (_job == null) _job = 0; } }
        private int? _job;
        [ProtoMember(7)] public int lv { get { return _lv ?? 0; } set { _lv = value; } }
        public bool lvSpecified { get { return _lv != null; } set { if (!value) _lv = null; else if (_lv == null) _lv = 0; } }
        private int? _lv;
        [ProtoMember(8)] public long militaryrank { get { return _militaryrank ?? 0; } set { _militaryrank = value; } }
        public bool militaryrankSpecified { get { return _militaryrank != null; } set { if (!value) _militaryrank = null; else if (_militaryrank == null) _militaryrank = 0; } }
        private long? _militaryrank;
        [ProtoMember(9)] public string nickname { get { return _nickname ?? ""; } set { _nickname = value; } }
        public bool nicknameSpecified { get { return _nickname != null; } set { if (!value) _nickname = null; else if (_nickname == null) _nickname = ""; } }
        private string _nickname;
        [ProtoMember(10)] public long score { get { return _score ?? 0; } set { _score = value; } }
        public bool scoreSpecified { get { return _score != null; } set { if (!value) _score = null; else if (_score == null) _score = 0; } }
        private long? _score;
        [ProtoMember(11)] public int state { get { return _state ?? 0; } set { _state = value; } }
        public bool stateSpecified { get { return _state != null; } set { if (!value) _state = null; else if (_state == null) _state = 0; } }
        private int? _state;
        [ProtoMember(12)] public int termscore { get { return _termscore ?? 0; } set { _termscore = value; } }
        public bool termscoreSpecified { get { return _termscore != null; } set { if (!value) _termscore = null; else if (_termscore == null) _termscore = 0; } }
        private int? _termscore;
        [ProtoMember(13)] public int vip;
        [ProtoMember(14)] public int wactive { get { return _wactive ?? 0; } set { _wactive = value; } }
        public bool wactiveSpecified { get { return _wactive != null; } set { if (!value) _wactive = null; else if (_wactive == null) _wactive = 0; } }
        private int? _wactive;
        [ProtoMember(15)] public long weekdonate { get { return _weekdonate ?? 0; } set { _weekdonate = value; } }
        public bool weekdonateSpecified { get { return _weekdonate != null; } set { if (!value) _weekdonate = null; else if (_weekdonate == null) _weekdonate = 0; } }
        private long? _weekdonate;
        [ProtoMember(16)] public int weeklegionscore { get { return _weeklegionscore ?? 0; } set { _weeklegionscore = value; } }
        public bool weeklegionscoreSpecified { get { return _weeklegionscore != null; } set { if (!value) _weeklegionscore = null; else if (_weeklegionscore == null) _weeklegionscore = 0; } }
        private int? _weeklegionscore;
    }

    /// <summary>
    /// This broadcast carries one LegionMember reference, null when absent.
    /// </summary>
    [ProtoContract]
    public class LegionMemberBroadcast
    {
        [ProtoMember(1)] public LegionMember member;
    }

    /// <summary>
    /// A job change targets a member by long guid and sends the new job as an int. That value lands
    /// in the same numeric space as LegionMember.job and Ulegion.job, which are also ints.
    /// </summary>
    [ProtoContract]
    public class LegionMemberJobChangeRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionMemberJobChangeRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long guid;
            [ProtoMember(2)] public int jobtype;
        }
    }

    [ProtoContract]
    public class LegionMemberJobChangeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// Member removal is announced with only a long guid, the same type as LegionMember.id.
    /// </summary>
    [ProtoContract]
    public class LegionMemberRemoveBroadcast
    {
        [ProtoMember(1)] public long guid;
    }

    /// <summary>
    /// The leave request names a long guid. Its response carries only the status block.
    /// </summary>
    [ProtoContract]
    public class LegionOutRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionOutRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long guid;
        }
    }

    [ProtoContract]
    public class LegionOutResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// LegionRank is a slim ranking row: id, level, name, photo and one int value, all plain fields
    /// with no presence flags.
    /// </summary>
    [ProtoContract]
    public class LegionRank
    {
        [ProtoMember(1)] public long id;
        [ProtoMember(2)] public int lv;
        [ProtoMember(3)] public string name = "";
        [ProtoMember(4)] public string photo = "";
        [ProtoMember(5)] public int value;
    }

    /// <summary>
    /// The rank request selects a page of rankings by place, term and a type string. The response's
    /// Data repeats all three under the same names and types.
    /// </summary>
    [ProtoContract]
    public class LegionRankRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionRankRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int place;
            [ProtoMember(2)] public int term;
            [ProtoMember(3)] public string type = "";
        }
    }

    [ProtoContract]
    public class LegionRankResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// end and my are plain ints. Their meaning is not set by this class.
            /// </summary>
            [ProtoMember(1)] public int end;
            [ProtoMember(2)] public List<LegionRank> legion = new List<LegionRank>();
            [ProtoMember(3)] public int my;
            /// <summary>
            /// myvalue is a string, while each LegionRank.value is an int, so comparing the
            /// caller's own value with list entries needs a parse.
            /// </summary>
            [ProtoMember(4)] public string myvalue = "";
            [ProtoMember(5)] public int place;
            [ProtoMember(6)] public int term;
            [ProtoMember(7)] public string type = "";
        }
    }

    [ProtoContract]
    public class LegionSearchRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionSearchRequest.Params @params;

        /// <summary>
        /// In the search request, id is an int, while Legion.id is a long. Filling it from a Legion
        /// needs a narrowing cast.
        /// </summary>
        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int id;
            [ProtoMember(2)] public string name = "";
            [ProtoMember(3)] public int page;
        }
    }

    [ProtoContract]
    public class LegionSearchResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        /// <summary>
        /// Search results come as a page of full Legion records, with page and totalpage as plain
        /// ints. The list starts empty, so a page with no hits still iterates cleanly.
        /// </summary>
        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public List<Legion> legion = new List<Legion>();
            [ProtoMember(2)] public int page;
            [ProtoMember(3)] public int totalpage;
        }
    }

    [ProtoContract]
    public class LegionSignChangeRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LegionSignChangeRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string sign = "";
        }
    }

    [ProtoContract]
    public class LegionSignChangeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// The suggest request sends only the common RequestBase, with no Params. The response returns
    /// a list of Legion records that starts empty.
    /// </summary>
    [ProtoContract]
    public class LegionSuggestRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class LegionSuggestResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public List<Legion> legion = new List<Legion>();
        }
    }

    /// <summary>
    /// RoomLegionBattle carries the two team scores as plain ints. winteam is an optional long, so
    /// "no winner sent" and winteam 0 can be told apart through winteamSpecified.
    /// </summary>
    [ProtoContract]
    public class RoomLegionBattle
    {
        [ProtoMember(1)] public int scoreBlue;
        [ProtoMember(2)] public int scoreRed;
        [ProtoMember(3)] public long winteam { get { return _winteam ?? 0; } set { _winteam = value; } }
        public bool winteamSpecified { get { return _winteam != null; } set { if (!value) _winteam = null; else if (_winteam == null) _winteam = 0; } }
        private long? _winteam;
    }

    /// <summary>
    /// Ulegion is the player's own legion membership. id, legionid and job are plain; the three
    /// time members, lv, dactive and dactivelimit are optional with presence flags. legionid is a
    /// long, matching Legion.id.
    /// </summary>
    [ProtoContract]
    public class Ulegion
    {
        [ProtoMember(1)] public long id;
        [ProtoMember(2)] public long legionid;
        [ProtoMember(3)] public int job;
        [ProtoMember(4)] public int jtime { get { return _jtime ?? 0; } set { _jtime = value; } }
        public bool jtimeSpecified { get { return _jtime != null; } set { if (!value) _jtime = null; else if (_jtime == null) _jtime = 0; } }
        private int? _jtime;
        [ProtoMember(5)] public int otime { get { return _otime ?? 0; } set { _otime = value; } }
        public bool otimeSpecified { get { return _otime != null; } set { if (!value) _otime = null; else if (_otime == null) _otime = 0; } }
        private int? _otime;
        [ProtoMember(6)] public int stime { get { return _stime ?? 0; } set { _stime = value; } }
        public bool stimeSpecified { get { return _stime != null; } set { if (!value) _stime = null; else if (_stime == null) _stime = 0; } }
        private int? _stime;
        [ProtoMember(7)] public int lv { get { return _lv ?? 0; } set { _lv = value; } }
        public bool lvSpecified { get { return _lv != null; } set { if (!value) _lv = null; else if (_lv == null) _lv = 0; } }
        private int? _lv;
        [ProtoMember(8)] public int dactive { get { return _dactive ?? 0; } set { _dactive = value; } }
        public bool dactiveSpecified { get { return _dactive != null; } set { if (!value) _dactive = null; else if (_dactive == null) _dactive = 0; } }
        private int? _dactive;
        /// <summary>
        /// dactivelimit sits beside dactive. The two are independent optional ints, and neither
        /// caps the other in this class.
        /// </summary>
        [ProtoMember(9)] public int dactivelimit { get { return _dactivelimit ?? 0; } set { _dactivelimit = value; } }
        public bool dactivelimitSpecified { get { return _dactivelimit != null; } set { if (!value) _dactivelimit = null; else if (_dactivelimit == null) _dactivelimit = 0; } }
        private int? _dactivelimit;
    }
}
