// The game's protocol (teams and matchmaking), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    [ProtoContract]
    public class AddTeamRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        /// <summary>
        /// The @ prefix lets the field be named params, which is a C# keyword. Only tag 2 reaches
        /// the wire, so renaming the field leaves the encoding unchanged, while renumbering it
        /// breaks every peer.
        /// </summary>
        [ProtoMember(2)] public AddTeamRequest.Params @params;

        /// <summary>
        /// The nested class needs its own ProtoContract for protobuf-net to encode it as an
        /// embedded message under tag 2.
        /// </summary>
        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// String fields start as "" rather than null, so code that reads a freshly constructed
            /// Params before filling it gets an empty string, not a null reference.
            /// </summary>
            [ProtoMember(1)] public string bigtype = "";
            /// <summary>
            /// Not IsRequired, so under protobuf-net's implicit zero default a queue of 0 is not
            /// written, and a receiver cannot tell 0 from absent.
            /// </summary>
            [ProtoMember(2)] public long queue;
            [ProtoMember(3)] public string roomtype = "";
            [ProtoMember(4)] public string team = "";
        }
    }

    /// <summary>
    /// Carries only the ResponseBase header; no Data message is defined for this reply.
    /// </summary>
    [ProtoContract]
    public class AddTeamResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// Unlike the response types, this notice has no ResponseBase header; its two longs are the
    /// whole message.
    /// </summary>
    [ProtoContract]
    public class BeKickOutTeamNotice
    {
        // Always sent (0 and 0: the team is disbanded); an empty message reaches the handler as null.
        [ProtoMember(1, IsRequired = true)] public long guid;
        [ProtoMember(2, IsRequired = true)] public long target;
    }

    [ProtoContract]
    public class CreateTeamRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public CreateTeamRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string bigtype = "";
            [ProtoMember(2)] public string type = "";
        }
    }

    /// <summary>
    /// Data stays null when tag 2 is absent, so callers check it before reading teamid or users.
    /// </summary>
    [ProtoContract]
    public class CreateTeamResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public long create;
            [ProtoMember(2)] public string teamid = "";
            /// <summary>
            /// protobuf-net appends decoded items to this list, so a new instance starts empty and
            /// a reply without users leaves it empty rather than null.
            /// </summary>
            [ProtoMember(3)] public List<QueueUser> users = new List<QueueUser>();
        }
    }

    /// <summary>
    /// Consists of the header alone; no Params message is defined for it.
    /// </summary>
    [ProtoContract]
    public class DistributeInfoRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class GetTeamInfoRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetTeamInfoRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long queue;
            [ProtoMember(2)] public string team = "";
        }
    }

    [ProtoContract]
    public class GetTeamInfoResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        /// <summary>
        /// Same rule as the other responses: data is null when tag 2 is missing from the reply.
        /// </summary>
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public string bigtype = "";
            [ProtoMember(2)] public long create;
            /// <summary>
            /// A repeated int64 not marked IsPacked, so each element is written with its own tag;
            /// an empty list writes nothing.
            /// </summary>
            [ProtoMember(3)] public List<long> prepare = new List<long>();
            [ProtoMember(4)] public long queue;
            [ProtoMember(5)] public string room = "";
            [ProtoMember(6)] public string teamid = "";
            /// <summary>
            /// Uses the same QueueUser record as CreateTeamResponse.Data, so both replies decode
            /// members identically.
            /// </summary>
            [ProtoMember(7)] public List<QueueUser> users = new List<QueueUser>();
        }
    }

    /// <summary>
    /// A notice with five plain fields and no header; any field that is not sent reads as "" or 0.
    /// </summary>
    [ProtoContract]
    public class InviteTeamNotice
    {
        [ProtoMember(1)] public string bigtype = "";
        [ProtoMember(2)] public string name = "";
        [ProtoMember(3)] public long queue;
        [ProtoMember(4)] public string room = "";
        [ProtoMember(5)] public string teamid = "";
    }

    [ProtoContract]
    public class InviteTeamRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public InviteTeamRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string bigtype = "";
            /// <summary>
            /// guid is a long, matching the long guid carried by QueueUser and the notices in this
            /// file.
            /// </summary>
            [ProtoMember(2)] public long guid;
            [ProtoMember(3)] public string roomtype = "";
        }
    }

    [ProtoContract]
    public class InviteTeamResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// Header plus Params; kickid and teamid travel together in the nested message.
    /// </summary>
    [ProtoContract]
    public class KickOutTeamRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public KickOutTeamRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long kickid;
            [ProtoMember(2)] public string teamid = "";
        }
    }

    /// <summary>
    /// Has no header, only the teamid covered by the existing comment.
    /// </summary>
    [ProtoContract]
    public class MateTeamBroadcast
    {
        // The team sent to matching; the broadcast must not be empty, which reaches the handler as null.
        [ProtoMember(1)] public string teamid = "";
    }

    /// <summary>
    /// The request holds only the header, unlike MateTeamBroadcast, which carries a teamid.
    /// </summary>
    [ProtoContract]
    public class MateTeamRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class MateTeamResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class OnLineStateRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public OnLineStateRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Starts empty and is filled in place on decode, so a request built without guids
            /// encodes no tag 1 entries.
            /// </summary>
            [ProtoMember(1)] public List<long> guids = new List<long>();
        }
    }

    [ProtoContract]
    public class OnLineStateResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// A repeated string that starts empty; entries are appended in wire order.
            /// </summary>
            [ProtoMember(1)] public List<string> states = new List<string>();
        }
    }

    /// <summary>
    /// Header plus a Params message that holds only the teamid.
    /// </summary>
    [ProtoContract]
    public class OutTeamRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public OutTeamRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string teamid = "";
        }
    }

    [ProtoContract]
    public class OutTeamResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class PrepareTeamBroadcast
    {
        /// <summary>
        /// A repeated int64, unpacked; a broadcast whose list is empty encodes to an empty message.
        /// </summary>
        [ProtoMember(1)] public List<long> guids = new List<long>();
    }

    [ProtoContract]
    public class PrepareTeamRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public PrepareTeamRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// prepare is an int, unlike the long ids elsewhere, and teamId is capitalised
            /// differently from the teamid fields. Only tag 2 reaches the wire, so the spelling
            /// does not affect encoding.
            /// </summary>
            [ProtoMember(1)] public int prepare;
            [ProtoMember(2)] public string teamId = "";
        }
    }

    [ProtoContract]
    public class QueueAddTeamBroadcast
    {
        /// <summary>
        /// user stays null when tag 1 is absent, because the field has no initialiser.
        /// </summary>
        [ProtoMember(1)] public QueueUser user;
    }

    /// <summary>
    /// Every member is backed by a nullable field, so that "never set" and "set to the default"
    /// stay distinct. protobuf-net consults each xxxSpecified property and writes the member only
    /// when it returns true.
    /// </summary>
    [ProtoContract]
    public class QueueUser
    {
        /// <summary>
        /// The getter maps a null backing value to 0. For example, on a new instance guid reads 0
        /// and guidSpecified is false. After guid = 0, the backing value becomes 0, guidSpecified
        /// turns true, and the zero is then written on the wire.
        /// </summary>
        [ProtoMember(1)] public long guid { get { return _guid ?? 0; } set { _guid = value; } }
        /// <summary>
        /// Setting false clears the backing value, so the member is skipped on encode. Setting true
        /// while it is null stores 0, and an existing value is kept.
        /// </summary>
        public bool guidSpecified { get { return _guid != null; } set { if (!value) _guid = null; else if (_guid == null) _guid = 0; } }
        private long? _guid;
        [ProtoMember(2)] public int lv { get { return _lv ?? 0; } set { _lv = value; } }
        public bool lvSpecified { get { return _lv != null; } set { if (!value) _lv = null; else if (_lv == null) _lv = 0; } }
        private int? _lv;
        /// <summary>
        /// String members follow the same pattern, with "" in place of 0. A null backing value
        /// reads as "" but is reported as not specified.
        /// </summary>
        [ProtoMember(3)] public string nickname { get { return _nickname ?? ""; } set { _nickname = value; } }
        public bool nicknameSpecified { get { return _nickname != null; } set { if (!value) _nickname = null; else if (_nickname == null) _nickname = ""; } }
        private string _nickname;
        [ProtoMember(4)] public string country { get { return _country ?? ""; } set { _country = value; } }
        public bool countrySpecified { get { return _country != null; } set { if (!value) _country = null; else if (_country == null) _country = ""; } }
        private string _country;
        [ProtoMember(5)] public int vip { get { return _vip ?? 0; } set { _vip = value; } }
        public bool vipSpecified { get { return _vip != null; } set { if (!value) _vip = null; else if (_vip == null) _vip = 0; } }
        private int? _vip;
        [ProtoMember(6)] public int termscore { get { return _termscore ?? 0; } set { _termscore = value; } }
        public bool termscoreSpecified { get { return _termscore != null; } set { if (!value) _termscore = null; else if (_termscore == null) _termscore = 0; } }
        private int? _termscore;
        [ProtoMember(7)] public int fight { get { return _fight ?? 0; } set { _fight = value; } }
        public bool fightSpecified { get { return _fight != null; } set { if (!value) _fight = null; else if (_fight == null) _fight = 0; } }
        private int? _fight;
        [ProtoMember(8)] public long logic { get { return _logic ?? 0; } set { _logic = value; } }
        public bool logicSpecified { get { return _logic != null; } set { if (!value) _logic = null; else if (_logic == null) _logic = 0; } }
        private long? _logic;
        [ProtoMember(9)] public long sid { get { return _sid ?? 0; } set { _sid = value; } }
        public bool sidSpecified { get { return _sid != null; } set { if (!value) _sid = null; else if (_sid == null) _sid = 0; } }
        private long? _sid;
        [ProtoMember(10)] public long militaryScore { get { return _militaryScore ?? 0; } set { _militaryScore = value; } }
        public bool militaryScoreSpecified { get { return _militaryScore != null; } set { if (!value) _militaryScore = null; else if (_militaryScore == null) _militaryScore = 0; } }
        private long? _militaryScore;
        /// <summary>
        /// Doubles use 0d as their unset value and are encoded as 64-bit fixed fields; lon below
        /// behaves the same way.
        /// </summary>
        [ProtoMember(11)] public double lat { get { return _lat ?? 0d; } set { _lat = value; } }
        public bool latSpecified { get { return _lat != null; } set { if (!value) _lat = null; else if (_lat == null) _lat = 0d; } }
        private double? _lat;
        [ProtoMember(12)] public double lon { get { return _lon ?? 0d; } set { _lon = value; } }
        public bool lonSpecified { get { return _lon != null; } set { if (!value) _lon = null; else if (_lon == null) _lon = 0d; } }
        private double? _lon;
        [ProtoMember(13)] public long legionid { get { return _legionid ?? 0; } set { _legionid = value; } }
        public bool legionidSpecified { get { return _legionid != null; } set { if (!value) _legionid = null; else if (_legionid == null) _legionid = 0; } }
        private long? _legionid;
        [ProtoMember(14)] public string turretEquipNo { get { return _turretEquipNo ?? ""; } set { _turretEquipNo = value; } }
        public bool turretEquipNoSpecified { get { return _turretEquipNo != null; } set { if (!value) _turretEquipNo = null; else if (_turretEquipNo == null) _turretEquipNo = ""; } }
        private string _turretEquipNo;
        [ProtoMember(15)] public int turretLv { get { return _turretLv ?? 0; } set { _turretLv = value; } }
        public bool turretLvSpecified { get { return _turretLv != null; } set { if (!value) _turretLv = null; else if (_turretLv == null) _turretLv = 0; } }
        private int? _turretLv;
        [ProtoMember(16)] public string chassisEquipNo { get { return _chassisEquipNo ?? ""; } set { _chassisEquipNo = value; } }
        public bool chassisEquipNoSpecified { get { return _chassisEquipNo != null; } set { if (!value) _chassisEquipNo = null; else if (_chassisEquipNo == null) _chassisEquipNo = ""; } }
        private string _chassisEquipNo;
        [ProtoMember(17)] public int chassisLv { get { return _chassisLv ?? 0; } set { _chassisLv = value; } }
        public bool chassisLvSpecified { get { return _chassisLv != null; } set { if (!value) _chassisLv = null; else if (_chassisLv == null) _chassisLv = 0; } }
        private int? _chassisLv;
        [ProtoMember(18)] public int inviteexp { get { return _inviteexp ?? 0; } set { _inviteexp = value; } }
        public bool inviteexpSpecified { get { return _inviteexp != null; } set { if (!value) _inviteexp = null; else if (_inviteexp == null) _inviteexp = 0; } }
        private int? _inviteexp;
        [ProtoMember(19)] public string skin { get { return _skin ?? ""; } set { _skin = value; } }
        public bool skinSpecified { get { return _skin != null; } set { if (!value) _skin = null; else if (_skin == null) _skin = ""; } }
        private string _skin;
        [ProtoMember(20)] public int termlv { get { return _termlv ?? 0; } set { _termlv = value; } }
        public bool termlvSpecified { get { return _termlv != null; } set { if (!value) _termlv = null; else if (_termlv == null) _termlv = 0; } }
        private int? _termlv;
        [ProtoMember(21)] public int losing { get { return _losing ?? 0; } set { _losing = value; } }
        public bool losingSpecified { get { return _losing != null; } set { if (!value) _losing = null; else if (_losing == null) _losing = 0; } }
        private int? _losing;
        [ProtoMember(22)] public int winning { get { return _winning ?? 0; } set { _winning = value; } }
        public bool winningSpecified { get { return _winning != null; } set { if (!value) _winning = null; else if (_winning == null) _winning = 0; } }
        private int? _winning;
        [ProtoMember(23)] public int remainPve { get { return _remainPve ?? 0; } set { _remainPve = value; } }
        public bool remainPveSpecified { get { return _remainPve != null; } set { if (!value) _remainPve = null; else if (_remainPve == null) _remainPve = 0; } }
        private int? _remainPve;
        [ProtoMember(24)] public int elo { get { return _elo ?? 0; } set { _elo = value; } }
        public bool eloSpecified { get { return _elo != null; } set { if (!value) _elo = null; else if (_elo == null) _elo = 0; } }
        private int? _elo;
        [ProtoMember(25)] public int calllv { get { return _calllv ?? 0; } set { _calllv = value; } }
        public bool calllvSpecified { get { return _calllv != null; } set { if (!value) _calllv = null; else if (_calllv == null) _calllv = 0; } }
        private int? _calllv;
        /// <summary>
        /// Carries a teamid inside each user record, using the same specified/unspecified handling
        /// as the other strings.
        /// </summary>
        [ProtoMember(26)] public string teamid { get { return _teamid ?? ""; } set { _teamid = value; } }
        public bool teamidSpecified { get { return _teamid != null; } set { if (!value) _teamid = null; else if (_teamid == null) _teamid = ""; } }
        private string _teamid;
        /// <summary>
        /// The last member follows the same nullable-backing pattern; adding a member means adding
        /// the property, its Specified twin and a backing field under a fresh tag.
        /// </summary>
        [ProtoMember(27)] public int haspower { get { return _haspower ?? 0; } set { _haspower = value; } }
        public bool haspowerSpecified { get { return _haspower != null; } set { if (!value) _haspower = null; else if (_haspower == null) _haspower = 0; } }
        private int? _haspower;
    }

    /// <summary>
    /// Header plus a Params message holding three strings, each defaulting to "".
    /// </summary>
    [ProtoContract]
    public class RandomUserRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RandomUserRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string bigtype = "";
            [ProtoMember(2)] public string room = "";
            [ProtoMember(3)] public string scene = "";
        }
    }

    [ProtoContract]
    public class RandomUserResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Starts empty and is filled in place on decode; a reply without users leaves it
            /// empty, but data itself may still be null.
            /// </summary>
            [ProtoMember(1)] public List<User> users = new List<User>();
        }
    }

    /// <summary>
    /// Unlike BeKickOutTeamNotice, guid is not IsRequired, so a notice carrying 0 encodes as an
    /// empty message.
    /// </summary>
    [ProtoContract]
    public class TeamCreaterChangeNotice
    {
        [ProtoMember(1)] public long guid;
    }

    /// <summary>
    /// Consists of the header alone; the reply type TeamExistResponse carries no ResponseBase.
    /// </summary>
    [ProtoContract]
    public class TeamExistCheckRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class TeamExistResponse
    {
        /// <summary>
        /// Optional, so an empty bigtype is indistinguishable from one that was not sent.
        /// </summary>
        [ProtoMember(1)] public string bigtype = "";
        // Always sent ("": no team); an empty message reaches the handler as null.
        [ProtoMember(2, IsRequired = true)] public string teamid = "";
        /// <summary>
        /// Optional, like bigtype; only teamid is forced onto the wire.
        /// </summary>
        [ProtoMember(3)] public string type = "";
    }
}
