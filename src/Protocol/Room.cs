// The game's protocol (rooms and battle), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    /// <summary>
    /// Serialized by protobuf-net because of ProtoContract; the number in each ProtoMember is the
    /// wire tag, so renumbering or reusing a tag in any class here breaks decoding against a peer
    /// that still uses the old numbers. Both members start non-null, so a message that omits them
    /// reads back as an empty id and an empty receives list rather than nulls.
    /// </summary>
    [ProtoContract]
    public class BattleWinReward
    {
        [ProtoMember(1)] public string id = "";
        /// <summary>
        /// Repeated field: each string becomes its own tag-2 entry in list order, and an empty list
        /// writes no entries at all.
        /// </summary>
        [ProtoMember(2)] public List<string> receives = new List<string>();
    }

    /// <summary>
    /// Wraps a single reward sub-message; reward stays null when the sender omits tag 1, so readers
    /// must check it before using it.
    /// </summary>
    [ProtoContract]
    public class BattleWinRewardNotice
    {
        [ProtoMember(1)] public BattleWinReward reward;
    }

    /// <summary>
    /// Carries where and what the room is (id, server address and port, scene, type) plus a list of
    /// QueueUser entries; the string and list members are initialized so an omitted field reads
    /// back as empty, never null.
    /// </summary>
    [ProtoContract]
    public class DistributeRoomResponse
    {
        [ProtoMember(1)] public string roomid = "";
        [ProtoMember(2)] public string roomserverip = "";
        /// <summary>
        /// A plain int with no IsRequired, so protobuf-net does not write it when it is 0, and a
        /// reader gets 0 whether the port was sent as 0 or left out.
        /// </summary>
        [ProtoMember(3)] public int roomserverport;
        [ProtoMember(4)] public string scene = "";
        // Always sent (0: no room); an empty message reaches the handler as null.
        [ProtoMember(5, IsRequired = true)] public int server;
        [ProtoMember(6)] public string type = "";
        /// <summary>
        /// Stays an empty list, not null, when no user entries arrive.
        /// </summary>
        [ProtoMember(7)] public List<QueueUser> user = new List<QueueUser>();
    }

    /// <summary>
    /// Full room snapshot, carried whole by RoomInResponse and RoomRestartBroadcast. The
    /// sub-message members (bossbattle, legionbattle, teamcapturebattle, teamflag, teamfreebattle,
    /// teamres) have no initializer and stay null unless their tag is present, while the lists and
    /// strings always read back non-null.
    /// </summary>
    [ProtoContract]
    public class Room
    {
        /// <summary>
        /// Null unless the sender included tag 1; the same holds for legionbattle,
        /// teamcapturebattle, teamflag, teamfreebattle and teamres below, and nothing in this class
        /// forces only one of them to be set.
        /// </summary>
        [ProtoMember(1)] public RoomBossBattle bossbattle;
        [ProtoMember(2)] public List<RoomBuilding> buildings = new List<RoomBuilding>();
        [ProtoMember(3)] public List<RoomBullet> bullets = new List<RoomBullet>();
        /// <summary>
        /// Plain long: a value of 0 is not written, and reading back gives 0 either way; starttime
        /// behaves the same.
        /// </summary>
        [ProtoMember(4)] public long endtime;
        [ProtoMember(5)] public string id = "";
        [ProtoMember(6)] public RoomLegionBattle legionbattle;
        /// <summary>
        /// A long here, while DistributeRoomResponse.server is an int; copying this value into that
        /// member needs an explicit narrowing cast.
        /// </summary>
        [ProtoMember(7)] public long server;
        [ProtoMember(8)] public long starttime;
        /// <summary>
        /// The tank and user lists are independent; nothing in this class pairs an entry in one
        /// with an entry in the other beyond the ids each entry carries.
        /// </summary>
        [ProtoMember(9)] public List<RoomTank> tank = new List<RoomTank>();
        [ProtoMember(10)] public RoomTeamCaptureBattle teamcapturebattle;
        [ProtoMember(11)] public RoomTeamFlag teamflag;
        [ProtoMember(12)] public RoomTeamFreeBattle teamfreebattle;
        [ProtoMember(13)] public RoomTeamRes teamres;
        /// <summary>
        /// Initialized so a room with no triggers reads back as an empty list.
        /// </summary>
        [ProtoMember(14)] public List<RoomTrigger> trigger = new List<RoomTrigger>();
        [ProtoMember(15)] public string type = "";
        [ProtoMember(16)] public List<RoomUser> user = new List<RoomUser>();
    }

    /// <summary>
    /// Flat description of one buff on one tank; every member is a plain field, so zero numbers are
    /// not written and read back as 0, and strings read back as "" when absent.
    /// </summary>
    [ProtoContract]
    public class RoomAddBuffBroadcast
    {
        [ProtoMember(1)] public string buffid = "";
        [ProtoMember(2)] public long cdtime;
        [ProtoMember(3)] public long endtime;
        [ProtoMember(4)] public string extraid = "";
        /// <summary>
        /// Held as an int rather than a bool; any value the sender puts here is kept as is, and 0
        /// is omitted on the wire like the other plain ints.
        /// </summary>
        [ProtoMember(5)] public int istrigger;
        [ProtoMember(6)] public string itemno = "";
        /// <summary>
        /// A long, the same type as RoomTank.id.
        /// </summary>
        [ProtoMember(7)] public long tankid;
    }

    /// <summary>
    /// Wraps one RoomBuilding, which is null when tag 1 is absent.
    /// </summary>
    [ProtoContract]
    public class RoomAddBuildingBroadcast
    {
        [ProtoMember(1)] public RoomBuilding building;
    }

    /// <summary>
    /// Carries a list, so one message can hold several tanks; an empty list is written as nothing.
    /// </summary>
    [ProtoContract]
    public class RoomBornBroadcast
    {
        [ProtoMember(1)] public List<RoomTank> tank = new List<RoomTank>();
    }

    /// <summary>
    /// Holds its values as a list of strings; an omitted list reads back empty.
    /// </summary>
    [ProtoContract]
    public class RoomBossBattle
    {
        [ProtoMember(1)] public List<string> blood = new List<string>();
    }

    /// <summary>
    /// Pairs a guid with a full tank snapshot; tank is null when not sent.
    /// </summary>
    [ProtoContract]
    public class RoomBuffEffectBroadcast
    {
        [ProtoMember(1)] public long guid;
        [ProtoMember(2)] public RoomTank tank;
    }

    /// <summary>
    /// Apart from buffs and id, every member pairs a public property with a nullable backing field
    /// and a &lt;name&gt;Specified flag, which protobuf-net reads to decide whether to write the
    /// member and sets after reading it. This lets a receiver tell a value sent as 0 or "" from one
    /// never sent: the getter returns the default in both cases, but only the flag differs.
    /// </summary>
    [ProtoContract]
    public class RoomBuilding
    {
        [ProtoMember(1)] public long id;
        /// <summary>
        /// The getter turns a null backing field into "", so callers never see null, and assigning
        /// null through the setter clears the value and makes buildingnoSpecified false.
        /// </summary>
        [ProtoMember(2)] public string buildingno { get { return _buildingno ?? ""; } set { _buildingno = value; } }
        /// <summary>
        /// Setting false clears the value; setting true leaves an existing value alone and only
        /// fills in "" when nothing was set. For example, buildingnoSpecified = true on a fresh
        /// instance stores "", and a later buildingno = "b" keeps the flag true.
        /// </summary>
        public bool buildingnoSpecified { get { return _buildingno != null; } set { if (!value) _buildingno = null; else if (_buildingno == null) _buildingno = ""; } }
        private string _buildingno;
        /// <summary>
        /// Traced: on a new RoomBuilding, _x is null, so xSpecified is false and tag 3 is not
        /// written, yet x reads 0. After x = 0f, _x holds 0, xSpecified turns true and tag 3 is
        /// written with 0, so the receiver sees xSpecified true.
        /// </summary>
        [ProtoMember(3)] public float x { get { return _x ?? 0f; } set { _x = value; } }
        public bool xSpecified { get { return _x != null; } set { if (!value) _x = null; else if (_x == null) _x = 0f; } }
        private float? _x;
        [ProtoMember(4)] public float y { get { return _y ?? 0f; } set { _y = value; } }
        public bool ySpecified { get { return _y != null; } set { if (!value) _y = null; else if (_y == null) _y = 0f; } }
        private float? _y;
        [ProtoMember(5)] public float z { get { return _z ?? 0f; } set { _z = value; } }
        public bool zSpecified { get { return _z != null; } set { if (!value) _z = null; else if (_z == null) _z = 0f; } }
        private float? _z;
        /// <summary>
        /// An int, while healthpoint below is a float, so comparing or copying between the two
        /// needs a conversion.
        /// </summary>
        [ProtoMember(6)] public int curHealthpoint { get { return _curHealthpoint ?? 0; } set { _curHealthpoint = value; } }
        public bool curHealthpointSpecified { get { return _curHealthpoint != null; } set { if (!value) _curHealthpoint = null; else if (_curHealthpoint == null) _curHealthpoint = 0; } }
        private int? _curHealthpoint;
        [ProtoMember(7)] public float healthpoint { get { return _healthpoint ?? 0f; } set { _healthpoint = value; } }
        public bool healthpointSpecified { get { return _healthpoint != null; } set { if (!value) _healthpoint = null; else if (_healthpoint == null) _healthpoint = 0f; } }
        private float? _healthpoint;
        /// <summary>
        /// A plain list placed between optional members; the tag, not the declaration order, fixes
        /// its place in the message. It holds RoomBuilding.RoomBuff, not RoomTank.RoomBuff.
        /// </summary>
        [ProtoMember(8)] public List<RoomBuilding.RoomBuff> buffs = new List<RoomBuilding.RoomBuff>();
        [ProtoMember(9)] public float angle { get { return _angle ?? 0f; } set { _angle = value; } }
        public bool angleSpecified { get { return _angle != null; } set { if (!value) _angle = null; else if (_angle == null) _angle = 0f; } }
        private float? _angle;
        /// <summary>
        /// An int here, while id above and RoomBuildingMoveRequest.buildingid are longs.
        /// </summary>
        [ProtoMember(10)] public int buildingid { get { return _buildingid ?? 0; } set { _buildingid = value; } }
        public bool buildingidSpecified { get { return _buildingid != null; } set { if (!value) _buildingid = null; else if (_buildingid == null) _buildingid = 0; } }
        private int? _buildingid;
        /// <summary>
        /// dx, dy and dz are optional on their own and separate from x, y and z, so any subset may
        /// be present in a received building.
        /// </summary>
        [ProtoMember(11)] public float dx { get { return _dx ?? 0f; } set { _dx = value; } }
        public bool dxSpecified { get { return _dx != null; } set { if (!value) _dx = null; else if (_dx == null) _dx = 0f; } }
        private float? _dx;
        [ProtoMember(12)] public float dy { get { return _dy ?? 0f; } set { _dy = value; } }
        public bool dySpecified { get { return _dy != null; } set { if (!value) _dy = null; else if (_dy == null) _dy = 0f; } }
        private float? _dy;
        [ProtoMember(13)] public float dz { get { return _dz ?? 0f; } set { _dz = value; } }
        public bool dzSpecified { get { return _dz != null; } set { if (!value) _dz = null; else if (_dz == null) _dz = 0f; } }
        private float? _dz;
        /// <summary>
        /// A long, the same type as RoomUser.controlby; 0 set explicitly is still written because
        /// the Specified flag is true.
        /// </summary>
        [ProtoMember(14)] public long controlby { get { return _controlby ?? 0; } set { _controlby = value; } }
        public bool controlbySpecified { get { return _controlby != null; } set { if (!value) _controlby = null; else if (_controlby == null) _controlby = 0; } }
        private long? _controlby;

        /// <summary>
        /// Has no members, so each element of RoomBuilding.buffs goes out as a zero-length
        /// sub-message; the count of buffs survives a round trip even though no data inside them
        /// does.
        /// </summary>
        [ProtoContract]
        public class RoomBuff
        {
        }
    }

    /// <summary>
    /// Carries the bullets fired together with the equipno and a fireid; bullets reads back empty,
    /// never null, when none are sent.
    /// </summary>
    [ProtoContract]
    public class RoomBuildingFireRequest
    {
        [ProtoMember(1)] public List<RoomBullet> bullets = new List<RoomBullet>();
        [ProtoMember(2)] public string equipno = "";
        [ProtoMember(3)] public long fireid;
    }

    /// <summary>
    /// The targetid list holds longs; by default protobuf-net writes each one with its own tag 4
    /// rather than packed, and an empty list writes nothing.
    /// </summary>
    [ProtoContract]
    public class RoomBuildingHitRequest
    {
        [ProtoMember(1)] public string bulletid = "";
        [ProtoMember(2)] public long hitid;
        /// <summary>
        /// Null when tag 3 is absent, so handlers need a null check before reading coordinates.
        /// </summary>
        [ProtoMember(3)] public RoomVector3f shotpoint;
        [ProtoMember(4)] public List<long> targetid = new List<long>();
    }

    /// <summary>
    /// Unlike RoomBuilding, these coordinates are plain fields with no Specified flags, so an angle
    /// or position of exactly 0 is not written and cannot be told apart from one that was left out.
    /// </summary>
    [ProtoContract]
    public class RoomBuildingMoveRequest
    {
        [ProtoMember(1)] public float angle;
        [ProtoMember(2)] public long buildingid;
        [ProtoMember(3)] public long starttime;
        [ProtoMember(4)] public float x;
        [ProtoMember(5)] public float y;
        [ProtoMember(6)] public float z;
    }

    /// <summary>
    /// Because RoomBuilding records which members were set, a receiver of this list can check each
    /// entry's Specified flags to see which values that entry actually carried.
    /// </summary>
    [ProtoContract]
    public class RoomBuildingUpdateBroadcast
    {
        [ProtoMember(1)] public List<RoomBuilding> building = new List<RoomBuilding>();
    }

    /// <summary>
    /// direction is a sub-message and stays null when omitted; the string members read back as ""
    /// and the numbers as 0 when absent.
    /// </summary>
    [ProtoContract]
    public class RoomBullet
    {
        [ProtoMember(1)] public RoomVector3f direction;
        [ProtoMember(2)] public string equipno = "";
        [ProtoMember(3)] public string firepart = "";
        [ProtoMember(4)] public string id = "";
        /// <summary>
        /// A plain int, so 0 is the value read both when sent as 0 and when omitted.
        /// </summary>
        [ProtoMember(5)] public int preparetype;
        [ProtoMember(6)] public long targetid;
        [ProtoMember(7)] public string targetpart = "";
    }

    /// <summary>
    /// Counts and scores use the Specified pattern, so a score of 0 sent on purpose stays
    /// distinguishable from one never sent; id is a plain string that reads "" when absent.
    /// </summary>
    [ProtoContract]
    public class RoomCapture
    {
        [ProtoMember(1)] public int bluenum { get { return _bluenum ?? 0; } set { _bluenum = value; } }
        public bool bluenumSpecified { get { return _bluenum != null; } set { if (!value) _bluenum = null; else if (_bluenum == null) _bluenum = 0; } }
        private int? _bluenum;
        [ProtoMember(2)] public int bluescore { get { return _bluescore ?? 0; } set { _bluescore = value; } }
        public bool bluescoreSpecified { get { return _bluescore != null; } set { if (!value) _bluescore = null; else if (_bluescore == null) _bluescore = 0; } }
        private int? _bluescore;
        /// <summary>
        /// Declared between optional members, but its wire position is fixed by tag 3 alone.
        /// </summary>
        [ProtoMember(3)] public string id = "";
        [ProtoMember(4)] public int rednum { get { return _rednum ?? 0; } set { _rednum = value; } }
        public bool rednumSpecified { get { return _rednum != null; } set { if (!value) _rednum = null; else if (_rednum == null) _rednum = 0; } }
        private int? _rednum;
        [ProtoMember(5)] public int redscore { get { return _redscore ?? 0; } set { _redscore = value; } }
        public bool redscoreSpecified { get { return _redscore != null; } set { if (!value) _redscore = null; else if (_redscore == null) _redscore = 0; } }
        private int? _redscore;
        /// <summary>
        /// A long here, the same as RoomUser.teamid, while RoomInRequest.Params.teamid is a string.
        /// </summary>
        [ProtoMember(6)] public long teamid { get { return _teamid ?? 0; } set { _teamid = value; } }
        public bool teamidSpecified { get { return _teamid != null; } set { if (!value) _teamid = null; else if (_teamid == null) _teamid = 0; } }
        private long? _teamid;
    }

    /// <summary>
    /// One message can carry several capture entries; empty reads back as an empty list.
    /// </summary>
    [ProtoContract]
    public class RoomCaptureBroadcast
    {
        [ProtoMember(1)] public List<RoomCapture> capture = new List<RoomCapture>();
    }

    /// <summary>
    /// Holds a list of buffid and target pairs, so one message can name buffs on several different
    /// targets.
    /// </summary>
    [ProtoContract]
    public class RoomDelBuffBroadcast
    {
        [ProtoMember(1)] public List<RoomDelBuffBroadcast.DelBuff> delBuffs = new List<RoomDelBuffBroadcast.DelBuff>();

        /// <summary>
        /// Nested type, so it is named RoomDelBuffBroadcast.DelBuff and does not clash with other
        /// buff classes in this namespace.
        /// </summary>
        [ProtoContract]
        public class DelBuff
        {
            [ProtoMember(1)] public string buffid = "";
            /// <summary>
            /// A long, matching RoomTank.id and RoomAddBuffBroadcast.tankid.
            /// </summary>
            [ProtoMember(2)] public long targetid;
        }
    }

    /// <summary>
    /// No members, so it always serializes to an empty payload.
    /// </summary>
    [ProtoContract]
    public class RoomDropFlagBroadcast
    {
    }

    /// <summary>
    /// Wraps one tank snapshot, null if not sent.
    /// </summary>
    [ProtoContract]
    public class RoomEquipBroadcast
    {
        [ProtoMember(1)] public RoomTank tank;
    }

    /// <summary>
    /// code is a plain int, so a code of 0 is not written and reads back as 0; tank may be null
    /// alongside it.
    /// </summary>
    [ProtoContract]
    public class RoomExceptionResponse
    {
        [ProtoMember(1)] public int code;
        [ProtoMember(2)] public RoomTank tank;
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomExistCheckRequest
    {
    }

    /// <summary>
    /// Carries the bullets, a guid and a skillid; skillid reads "" when absent.
    /// </summary>
    [ProtoContract]
    public class RoomFireBroadcast
    {
        [ProtoMember(1)] public List<RoomBullet> bullets = new List<RoomBullet>();
        [ProtoMember(2)] public long guid;
        [ProtoMember(3)] public string skillid = "";
    }

    /// <summary>
    /// Carries only a guid; a guid of 0 is not written.
    /// </summary>
    [ProtoContract]
    public class RoomFirePrepareRequest
    {
        [ProtoMember(1)] public long guid;
    }

    /// <summary>
    /// fireid is a plain long, so 0 is not written; the bullets list is read back non-null.
    /// </summary>
    [ProtoContract]
    public class RoomFireRequest
    {
        [ProtoMember(1)] public List<RoomBullet> bullets = new List<RoomBullet>();
        [ProtoMember(2)] public long fireid;
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomGetFlagBroadcast
    {
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomGetFlagRequest
    {
    }

    /// <summary>
    /// Carries the bullet id, optional contribute, shot point, and a list of per-target hit
    /// entries.
    /// </summary>
    [ProtoContract]
    public class RoomHitBroadcast
    {
        [ProtoMember(1)] public string bulletid = "";
        /// <summary>
        /// Optional float: contributeSpecified tells whether 0 was actually sent, which a plain
        /// float member could not show.
        /// </summary>
        [ProtoMember(2)] public float contribute { get { return _contribute ?? 0f; } set { _contribute = value; } }
        public bool contributeSpecified { get { return _contribute != null; } set { if (!value) _contribute = null; else if (_contribute == null) _contribute = 0f; } }
        private float? _contribute;
        /// <summary>
        /// One entry per target, so a single hit message can report several targets together.
        /// </summary>
        [ProtoMember(3)] public List<RoomHitBroadcast.HitBroadcastParam> hitBroadcasts = new List<RoomHitBroadcast.HitBroadcastParam>();
        [ProtoMember(4)] public RoomVector3f shotpoint;

        /// <summary>
        /// harm, targethp and targetid are plain fields, while hharm alone uses the Specified
        /// pattern and can be told apart when sent as 0.
        /// </summary>
        [ProtoContract]
        public class HitBroadcastParam
        {
            [ProtoMember(1)] public int harm;
            [ProtoMember(2)] public int hharm { get { return _hharm ?? 0; } set { _hharm = value; } }
            public bool hharmSpecified { get { return _hharm != null; } set { if (!value) _hharm = null; else if (_hharm == null) _hharm = 0; } }
            private int? _hharm;
            /// <summary>
            /// A plain int: a targethp of 0 is not written, yet reads back as 0, so the receiver
            /// gets the same value either way.
            /// </summary>
            [ProtoMember(3)] public int targethp;
            [ProtoMember(4)] public long targetid;
        }
    }

    /// <summary>
    /// Carries bullet and equip ids, harmindex, hitid, hittime, the shot point and the target list;
    /// shotpoint is null if not sent.
    /// </summary>
    [ProtoContract]
    public class RoomHitRequest
    {
        [ProtoMember(1)] public string bulletid = "";
        [ProtoMember(2)] public string equipno = "";
        /// <summary>
        /// A plain int; index 0 is not written and reads back as 0.
        /// </summary>
        [ProtoMember(3)] public int harmindex;
        [ProtoMember(4)] public long hitid;
        [ProtoMember(5)] public long hittime;
        [ProtoMember(6)] public RoomVector3f shotpoint;
        /// <summary>
        /// Each id is written with its own tag 7 in list order; an empty list writes nothing and
        /// reads back empty.
        /// </summary>
        [ProtoMember(7)] public List<long> targetid = new List<long>();
    }

    /// <summary>
    /// Pairs a tank with a user; either one is null if its tag is absent.
    /// </summary>
    [ProtoContract]
    public class RoomInBroadcast
    {
        [ProtoMember(1)] public RoomTank tank;
        [ProtoMember(2)] public RoomUser user;
    }

    [ProtoContract]
    public class RoomInFinishRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RoomInFinishRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Reads "" when the sender leaves it out.
            /// </summary>
            [ProtoMember(1)] public string roomid = "";
        }
    }

    /// <summary>
    /// Same requestBase and Params shape as RoomInFinishRequest; both members may be null after
    /// reading.
    /// </summary>
    [ProtoContract]
    public class RoomInRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RoomInRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Reads back as an empty list when no items are sent.
            /// </summary>
            [ProtoMember(1)] public List<string> items = new List<string>();
            [ProtoMember(2)] public string roomid = "";
            /// <summary>
            /// A long, while DistributeRoomResponse.server is an int, so filling this from that
            /// value widens without loss.
            /// </summary>
            [ProtoMember(3)] public long roomserver;
            [ProtoMember(4)] public string scene = "";
            /// <summary>
            /// A string here, while RoomUser.teamid and RoomCapture.teamid are longs; moving a team
            /// id between them needs a parse or format step.
            /// </summary>
            [ProtoMember(5)] public string teamid = "";
            [ProtoMember(6)] public string type = "";
        }
    }

    /// <summary>
    /// Returns the room snapshot with roomservertime; room is null if the sender left it out.
    /// </summary>
    [ProtoContract]
    public class RoomInResponse
    {
        [ProtoMember(1)] public Room room;
        [ProtoMember(2)] public long roomservertime;
    }

    /// <summary>
    /// Same requestBase and Params shape; Params pairs a guid with a roomid.
    /// </summary>
    [ProtoContract]
    public class RoomInfoRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RoomInfoRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long guid;
            [ProtoMember(2)] public string roomid = "";
        }
    }

    /// <summary>
    /// Holds a list of kill entries, so one message can report several kills.
    /// </summary>
    [ProtoContract]
    public class RoomKilledBroadcast
    {
        [ProtoMember(1)] public List<RoomKilledBroadcast.KilledParam> killeds = new List<RoomKilledBroadcast.KilledParam>();

        /// <summary>
        /// Each entry has slots for both a user and a building on the killer side (killer,
        /// buildingkiller) and on the killed side (killed, killedbuilding). Each one is null when
        /// not sent, and nothing here forces exactly one of each pair to be set, so readers check
        /// both.
        /// </summary>
        [ProtoContract]
        public class KilledParam
        {
            [ProtoMember(1)] public RoomBuilding buildingkiller;
            [ProtoMember(2)] public string equipno = "";
            /// <summary>
            /// Null when there is no helper in the message; helperscore is plain, so 0 is omitted.
            /// </summary>
            [ProtoMember(3)] public RoomUser helper;
            [ProtoMember(4)] public int helperscore;
            [ProtoMember(5)] public int killcrystal;
            [ProtoMember(6)] public RoomUser killed;
            [ProtoMember(7)] public RoomBuilding killedbuilding;
            [ProtoMember(8)] public RoomUser killer;
            /// <summary>
            /// killerdollar, killerexp and killerscore are plain ints, so any of them equal to 0 is
            /// simply not written.
            /// </summary>
            [ProtoMember(9)] public int killerdollar;
            [ProtoMember(10)] public int killerexp;
            [ProtoMember(11)] public int killerscore;
            [ProtoMember(12)] public int revenge;
        }
    }

    /// <summary>
    /// Carries separate tank and user lists; both read back non-null.
    /// </summary>
    [ProtoContract]
    public class RoomMoveBroadcast
    {
        [ProtoMember(1)] public List<RoomTank> tanks = new List<RoomTank>();
        [ProtoMember(2)] public List<RoomUser> users = new List<RoomUser>();
    }

    /// <summary>
    /// All plain fields: chassisAngle, gunAngle, turretAngle and the coordinates are not written
    /// when exactly 0, and the receiver sees 0 either way.
    /// </summary>
    [ProtoContract]
    public class RoomMoveRequest
    {
        [ProtoMember(1)] public float chassisAngle;
        [ProtoMember(2)] public float gunAngle;
        [ProtoMember(3)] public long moveid;
        [ProtoMember(4)] public float turretAngle;
        [ProtoMember(5)] public float x;
        [ProtoMember(6)] public float y;
        [ProtoMember(7)] public float z;
    }

    /// <summary>
    /// Has no gunAngle or moveid, and its tags differ from RoomMoveRequest (x is tag 5 there, tag 3
    /// here), so the two messages cannot be decoded as one another.
    /// </summary>
    [ProtoContract]
    public class RoomMoveResponse
    {
        [ProtoMember(1)] public float chassisAngle;
        [ProtoMember(2)] public float turretAngle;
        [ProtoMember(3)] public float x;
        [ProtoMember(4)] public float y;
        [ProtoMember(5)] public float z;
    }

    /// <summary>
    /// Has the same three members, types and tags as RoomSetAIControl, so bytes written for either
    /// one decode field for field as the other.
    /// </summary>
    [ProtoContract]
    public class RoomOutBroadcast
    {
        [ProtoMember(1)] public long control;
        [ProtoMember(2)] public string roomid = "";
        [ProtoMember(3)] public long userid;
    }

    /// <summary>
    /// Same requestBase and Params shape; Params pairs a guid with a roomid.
    /// </summary>
    [ProtoContract]
    public class RoomOutRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RoomOutRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long guid;
            [ProtoMember(2)] public string roomid = "";
        }
    }

    /// <summary>
    /// End-of-room summary: team scores are plain ints, mvp and winteam are optional, and quest and
    /// users are lists that read back non-null.
    /// </summary>
    [ProtoContract]
    public class RoomOverBroadcast
    {
        [ProtoMember(1)] public int bluescore;
        /// <summary>
        /// A long here, while RoomUser.mvp is an int.
        /// </summary>
        [ProtoMember(2)] public long mvp { get { return _mvp ?? 0; } set { _mvp = value; } }
        public bool mvpSpecified { get { return _mvp != null; } set { if (!value) _mvp = null; else if (_mvp == null) _mvp = 0; } }
        private long? _mvp;
        [ProtoMember(3)] public List<Quest> quest = new List<Quest>();
        [ProtoMember(4)] public int redscore;
        [ProtoMember(5)] public string roomid = "";
        [ProtoMember(6)] public List<RoomUser> users = new List<RoomUser>();
        /// <summary>
        /// winteamSpecified separates a winning team sent as 0 from no winteam field at all, which
        /// a plain long could not do.
        /// </summary>
        [ProtoMember(7)] public long winteam { get { return _winteam ?? 0; } set { _winteam = value; } }
        public bool winteamSpecified { get { return _winteam != null; } set { if (!value) _winteam = null; else if (_winteam == null) _winteam = 0; } }
        private long? _winteam;
    }

    /// <summary>
    /// Carries only the roomid.
    /// </summary>
    [ProtoContract]
    public class RoomOverResultRequest
    {
        [ProtoMember(1)] public string roomid = "";
    }

    /// <summary>
    /// index is a plain int, so reward index 0 is not written and reads back as 0; count, guid and
    /// itemno follow the same rule for their defaults.
    /// </summary>
    [ProtoContract]
    public class RoomOverRewardBroadcast
    {
        [ProtoMember(1)] public int count;
        [ProtoMember(2)] public long guid;
        [ProtoMember(3)] public int index;
        [ProtoMember(4)] public string itemno = "";
    }

    /// <summary>
    /// Carries only an index; 0 is not written.
    /// </summary>
    [ProtoContract]
    public class RoomOverRewardRequest
    {
        [ProtoMember(1)] public int index;
    }

    /// <summary>
    /// Wraps a ChangeData that is null when absent.
    /// </summary>
    [ProtoContract]
    public class RoomOverRewardResponse
    {
        [ProtoMember(1)] public ChangeData change;
    }

    /// <summary>
    /// Carries only an endtime; 0 is not written.
    /// </summary>
    [ProtoContract]
    public class RoomRealStartBroadcast
    {
        [ProtoMember(1)] public long endtime;
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomRebornRequest
    {
    }

    /// <summary>
    /// Wraps a full Room snapshot, null if not sent.
    /// </summary>
    [ProtoContract]
    public class RoomRestartBroadcast
    {
        [ProtoMember(1)] public Room room;
    }

    /// <summary>
    /// guid is the only plain member; all others use the Specified pattern, so a sender writes only
    /// the values it assigns. For example, a reward with guid 7 and only tdollar = 5 set writes
    /// tags 1 and 2, and the receiver reads texp and the rest as 0 with their Specified flags
    /// false.
    /// </summary>
    [ProtoContract]
    public class RoomReward
    {
        [ProtoMember(1)] public long guid;
        /// <summary>
        /// Assigning any value, including 0, sets tdollarSpecified true, so a reward of 0 is still
        /// sent.
        /// </summary>
        [ProtoMember(2)] public int tdollar { get { return _tdollar ?? 0; } set { _tdollar = value; } }
        public bool tdollarSpecified { get { return _tdollar != null; } set { if (!value) _tdollar = null; else if (_tdollar == null) _tdollar = 0; } }
        private int? _tdollar;
        [ProtoMember(3)] public int texp { get { return _texp ?? 0; } set { _texp = value; } }
        public bool texpSpecified { get { return _texp != null; } set { if (!value) _texp = null; else if (_texp == null) _texp = 0; } }
        private int? _texp;
        [ProtoMember(4)] public int tcrystal { get { return _tcrystal ?? 0; } set { _tcrystal = value; } }
        public bool tcrystalSpecified { get { return _tcrystal != null; } set { if (!value) _tcrystal = null; else if (_tcrystal == null) _tcrystal = 0; } }
        private int? _tcrystal;
        [ProtoMember(5)] public int tscore { get { return _tscore ?? 0; } set { _tscore = value; } }
        public bool tscoreSpecified { get { return _tscore != null; } set { if (!value) _tscore = null; else if (_tscore == null) _tscore = 0; } }
        private int? _tscore;
        /// <summary>
        /// One of the two string members in this class; the getter returns "" for absent, and chest
        /// works the same way.
        /// </summary>
        [ProtoMember(6)] public string item { get { return _item ?? ""; } set { _item = value; } }
        public bool itemSpecified { get { return _item != null; } set { if (!value) _item = null; else if (_item == null) _item = ""; } }
        private string _item;
        [ProtoMember(7)] public int kdollar { get { return _kdollar ?? 0; } set { _kdollar = value; } }
        public bool kdollarSpecified { get { return _kdollar != null; } set { if (!value) _kdollar = null; else if (_kdollar == null) _kdollar = 0; } }
        private int? _kdollar;
        [ProtoMember(8)] public int ddollar { get { return _ddollar ?? 0; } set { _ddollar = value; } }
        public bool ddollarSpecified { get { return _ddollar != null; } set { if (!value) _ddollar = null; else if (_ddollar == null) _ddollar = 0; } }
        private int? _ddollar;
        [ProtoMember(9)] public int sdollar { get { return _sdollar ?? 0; } set { _sdollar = value; } }
        public bool sdollarSpecified { get { return _sdollar != null; } set { if (!value) _sdollar = null; else if (_sdollar == null) _sdollar = 0; } }
        private int? _sdollar;
        [ProtoMember(10)] public int idollar { get { return _idollar ?? 0; } set { _idollar = value; } }
        public bool idollarSpecified { get { return _idollar != null; } set { if (!value) _idollar = null; else if (_idollar == null) _idollar = 0; } }
        private int? _idollar;
        [ProtoMember(11)] public int hdollar { get { return _hdollar ?? 0; } set { _hdollar = value; } }
        public bool hdollarSpecified { get { return _hdollar != null; } set { if (!value) _hdollar = null; else if (_hdollar == null) _hdollar = 0; } }
        private int? _hdollar;
        [ProtoMember(12)] public int kexp { get { return _kexp ?? 0; } set { _kexp = value; } }
        public bool kexpSpecified { get { return _kexp != null; } set { if (!value) _kexp = null; else if (_kexp == null) _kexp = 0; } }
        private int? _kexp;
        [ProtoMember(13)] public int dexp { get { return _dexp ?? 0; } set { _dexp = value; } }
        public bool dexpSpecified { get { return _dexp != null; } set { if (!value) _dexp = null; else if (_dexp == null) _dexp = 0; } }
        private int? _dexp;
        [ProtoMember(14)] public int hexp { get { return _hexp ?? 0; } set { _hexp = value; } }
        public bool hexpSpecified { get { return _hexp != null; } set { if (!value) _hexp = null; else if (_hexp == null) _hexp = 0; } }
        private int? _hexp;
        [ProtoMember(15)] public int mcrystal { get { return _mcrystal ?? 0; } set { _mcrystal = value; } }
        public bool mcrystalSpecified { get { return _mcrystal != null; } set { if (!value) _mcrystal = null; else if (_mcrystal == null) _mcrystal = 0; } }
        private int? _mcrystal;
        [ProtoMember(16)] public int kcrystal { get { return _kcrystal ?? 0; } set { _kcrystal = value; } }
        public bool kcrystalSpecified { get { return _kcrystal != null; } set { if (!value) _kcrystal = null; else if (_kcrystal == null) _kcrystal = 0; } }
        private int? _kcrystal;
        [ProtoMember(17)] public int kscore { get { return _kscore ?? 0; } set { _kscore = value; } }
        public bool kscoreSpecified { get { return _kscore != null; } set { if (!value) _kscore = null; else if (_kscore == null) _kscore = 0; } }
        private int? _kscore;
        [ProtoMember(18)] public int iscore { get { return _iscore ?? 0; } set { _iscore = value; } }
        public bool iscoreSpecified { get { return _iscore != null; } set { if (!value) _iscore = null; else if (_iscore == null) _iscore = 0; } }
        private int? _iscore;
        [ProtoMember(19)] public int dscore { get { return _dscore ?? 0; } set { _dscore = value; } }
        public bool dscoreSpecified { get { return _dscore != null; } set { if (!value) _dscore = null; else if (_dscore == null) _dscore = 0; } }
        private int? _dscore;
        [ProtoMember(20)] public int hscore { get { return _hscore ?? 0; } set { _hscore = value; } }
        public bool hscoreSpecified { get { return _hscore != null; } set { if (!value) _hscore = null; else if (_hscore == null) _hscore = 0; } }
        private int? _hscore;
        [ProtoMember(21)] public int tpower { get { return _tpower ?? 0; } set { _tpower = value; } }
        public bool tpowerSpecified { get { return _tpower != null; } set { if (!value) _tpower = null; else if (_tpower == null) _tpower = 0; } }
        private int? _tpower;
        [ProtoMember(22)] public int ipower { get { return _ipower ?? 0; } set { _ipower = value; } }
        public bool ipowerSpecified { get { return _ipower != null; } set { if (!value) _ipower = null; else if (_ipower == null) _ipower = 0; } }
        private int? _ipower;
        [ProtoMember(23)] public int sexp { get { return _sexp ?? 0; } set { _sexp = value; } }
        public bool sexpSpecified { get { return _sexp != null; } set { if (!value) _sexp = null; else if (_sexp == null) _sexp = 0; } }
        private int? _sexp;
        [ProtoMember(24)] public int vexp { get { return _vexp ?? 0; } set { _vexp = value; } }
        public bool vexpSpecified { get { return _vexp != null; } set { if (!value) _vexp = null; else if (_vexp == null) _vexp = 0; } }
        private int? _vexp;
        [ProtoMember(25)] public int vdollar { get { return _vdollar ?? 0; } set { _vdollar = value; } }
        public bool vdollarSpecified { get { return _vdollar != null; } set { if (!value) _vdollar = null; else if (_vdollar == null) _vdollar = 0; } }
        private int? _vdollar;
        [ProtoMember(26)] public int vscore { get { return _vscore ?? 0; } set { _vscore = value; } }
        public bool vscoreSpecified { get { return _vscore != null; } set { if (!value) _vscore = null; else if (_vscore == null) _vscore = 0; } }
        private int? _vscore;
        [ProtoMember(27)] public int pscore { get { return _pscore ?? 0; } set { _pscore = value; } }
        public bool pscoreSpecified { get { return _pscore != null; } set { if (!value) _pscore = null; else if (_pscore == null) _pscore = 0; } }
        private int? _pscore;
        [ProtoMember(28)] public int mscore { get { return _mscore ?? 0; } set { _mscore = value; } }
        public bool mscoreSpecified { get { return _mscore != null; } set { if (!value) _mscore = null; else if (_mscore == null) _mscore = 0; } }
        private int? _mscore;
        [ProtoMember(29)] public int rcrystal { get { return _rcrystal ?? 0; } set { _rcrystal = value; } }
        public bool rcrystalSpecified { get { return _rcrystal != null; } set { if (!value) _rcrystal = null; else if (_rcrystal == null) _rcrystal = 0; } }
        private int? _rcrystal;
        [ProtoMember(30)] public int icrystal { get { return _icrystal ?? 0; } set { _icrystal = value; } }
        public bool icrystalSpecified { get { return _icrystal != null; } set { if (!value) _icrystal = null; else if (_icrystal == null) _icrystal = 0; } }
        private int? _icrystal;
        [ProtoMember(31)] public int ldollar { get { return _ldollar ?? 0; } set { _ldollar = value; } }
        public bool ldollarSpecified { get { return _ldollar != null; } set { if (!value) _ldollar = null; else if (_ldollar == null) _ldollar = 0; } }
        private int? _ldollar;
        [ProtoMember(32)] public int lexp { get { return _lexp ?? 0; } set { _lexp = value; } }
        public bool lexpSpecified { get { return _lexp != null; } set { if (!value) _lexp = null; else if (_lexp == null) _lexp = 0; } }
        private int? _lexp;
        [ProtoMember(33)] public int lscore { get { return _lscore ?? 0; } set { _lscore = value; } }
        public bool lscoreSpecified { get { return _lscore != null; } set { if (!value) _lscore = null; else if (_lscore == null) _lscore = 0; } }
        private int? _lscore;
        [ProtoMember(34)] public int rdollar { get { return _rdollar ?? 0; } set { _rdollar = value; } }
        public bool rdollarSpecified { get { return _rdollar != null; } set { if (!value) _rdollar = null; else if (_rdollar == null) _rdollar = 0; } }
        private int? _rdollar;
        [ProtoMember(35)] public int aexp { get { return _aexp ?? 0; } set { _aexp = value; } }
        public bool aexpSpecified { get { return _aexp != null; } set { if (!value) _aexp = null; else if (_aexp == null) _aexp = 0; } }
        private int? _aexp;
        /// <summary>
        /// Holds an int like the numeric members around it and follows the same Specified rules.
        /// </summary>
        [ProtoMember(36)] public int active { get { return _active ?? 0; } set { _active = value; } }
        public bool activeSpecified { get { return _active != null; } set { if (!value) _active = null; else if (_active == null) _active = 0; } }
        private int? _active;
        [ProtoMember(37)] public int cdollar { get { return _cdollar ?? 0; } set { _cdollar = value; } }
        public bool cdollarSpecified { get { return _cdollar != null; } set { if (!value) _cdollar = null; else if (_cdollar == null) _cdollar = 0; } }
        private int? _cdollar;
        [ProtoMember(38)] public int legionscore { get { return _legionscore ?? 0; } set { _legionscore = value; } }
        public bool legionscoreSpecified { get { return _legionscore != null; } set { if (!value) _legionscore = null; else if (_legionscore == null) _legionscore = 0; } }
        private int? _legionscore;
        [ProtoMember(39)] public int totalmedal { get { return _totalmedal ?? 0; } set { _totalmedal = value; } }
        public bool totalmedalSpecified { get { return _totalmedal != null; } set { if (!value) _totalmedal = null; else if (_totalmedal == null) _totalmedal = 0; } }
        private int? _totalmedal;
        /// <summary>
        /// The last member, tag 40; new members must take a tag number not already used here.
        /// </summary>
        [ProtoMember(40)] public string chest { get { return _chest ?? ""; } set { _chest = value; } }
        public bool chestSpecified { get { return _chest != null; } set { if (!value) _chest = null; else if (_chest == null) _chest = ""; } }
        private string _chest;
    }

    [ProtoContract]
    public class RoomSaveFlagBroadcast
    {
    }

    [ProtoContract]
    public class RoomSaveFlagRequest
    {
    }

    /// <summary>
    /// Same members and tags as RoomOutBroadcast.
    /// </summary>
    [ProtoContract]
    public class RoomSetAIControl
    {
        [ProtoMember(1)] public long control;
        [ProtoMember(2)] public string roomid = "";
        [ProtoMember(3)] public long userid;
    }

    /// <summary>
    /// Pairs a buffid with a guid; both have plain defaults.
    /// </summary>
    [ProtoContract]
    public class RoomShowBuffBroadcast
    {
        [ProtoMember(1)] public string buffid = "";
        [ProtoMember(2)] public long guid;
    }

    /// <summary>
    /// Carries a single clienttime; 0 is not written.
    /// </summary>
    [ProtoContract]
    public class RoomSyncTimeRequest
    {
        [ProtoMember(1)] public long clienttime;
    }

    /// <summary>
    /// Holds clienttime under tag 1, the same tag and type as in the request, along with handletime
    /// and servertime; all three are plain longs, so 0 is not written.
    /// </summary>
    [ProtoContract]
    public class RoomSyncTimeResponse
    {
        [ProtoMember(1)] public long clienttime;
        [ProtoMember(2)] public long handletime;
        [ProtoMember(3)] public long servertime;
    }

    /// <summary>
    /// Only id, movePoint and buffs are plain; every other member uses the Specified pattern, so a
    /// tank in a message can carry any subset of its stats and a receiver can check which ones
    /// arrived.
    /// </summary>
    [ProtoContract]
    public class RoomTank
    {
        /// <summary>
        /// A plain long, so id 0 is not written and reads back as 0.
        /// </summary>
        [ProtoMember(1)] public long id;
        /// <summary>
        /// A list of RoomTank.RoomMovePoint; an empty list writes nothing.
        /// </summary>
        [ProtoMember(2)] public List<RoomTank.RoomMovePoint> movePoint = new List<RoomTank.RoomMovePoint>();
        /// <summary>
        /// Equipment ids are optional strings that read "" when absent; the matching level members
        /// are optional ints.
        /// </summary>
        [ProtoMember(3)] public string chassisEquipno { get { return _chassisEquipno ?? ""; } set { _chassisEquipno = value; } }
        public bool chassisEquipnoSpecified { get { return _chassisEquipno != null; } set { if (!value) _chassisEquipno = null; else if (_chassisEquipno == null) _chassisEquipno = ""; } }
        private string _chassisEquipno;
        [ProtoMember(4)] public int chassisLv { get { return _chassisLv ?? 0; } set { _chassisLv = value; } }
        public bool chassisLvSpecified { get { return _chassisLv != null; } set { if (!value) _chassisLv = null; else if (_chassisLv == null) _chassisLv = 0; } }
        private int? _chassisLv;
        [ProtoMember(5)] public string turretEquipno { get { return _turretEquipno ?? ""; } set { _turretEquipno = value; } }
        public bool turretEquipnoSpecified { get { return _turretEquipno != null; } set { if (!value) _turretEquipno = null; else if (_turretEquipno == null) _turretEquipno = ""; } }
        private string _turretEquipno;
        [ProtoMember(6)] public int turretLv { get { return _turretLv ?? 0; } set { _turretLv = value; } }
        public bool turretLvSpecified { get { return _turretLv != null; } set { if (!value) _turretLv = null; else if (_turretLv == null) _turretLv = 0; } }
        private int? _turretLv;
        [ProtoMember(7)] public string paintEquipno { get { return _paintEquipno ?? ""; } set { _paintEquipno = value; } }
        public bool paintEquipnoSpecified { get { return _paintEquipno != null; } set { if (!value) _paintEquipno = null; else if (_paintEquipno == null) _paintEquipno = ""; } }
        private string _paintEquipno;
        [ProtoMember(8)] public int paintLv { get { return _paintLv ?? 0; } set { _paintLv = value; } }
        public bool paintLvSpecified { get { return _paintLv != null; } set { if (!value) _paintLv = null; else if (_paintLv == null) _paintLv = 0; } }
        private int? _paintLv;
        /// <summary>
        /// An int, while healthpoint is a float, as in RoomBuilding.
        /// </summary>
        [ProtoMember(9)] public int curHealthpoint { get { return _curHealthpoint ?? 0; } set { _curHealthpoint = value; } }
        public bool curHealthpointSpecified { get { return _curHealthpoint != null; } set { if (!value) _curHealthpoint = null; else if (_curHealthpoint == null) _curHealthpoint = 0; } }
        private int? _curHealthpoint;
        [ProtoMember(10)] public int bullet { get { return _bullet ?? 0; } set { _bullet = value; } }
        public bool bulletSpecified { get { return _bullet != null; } set { if (!value) _bullet = null; else if (_bullet == null) _bullet = 0; } }
        private int? _bullet;
        /// <summary>
        /// Holds RoomTank.RoomBuff, which has members, unlike the empty RoomBuilding.RoomBuff.
        /// </summary>
        [ProtoMember(11)] public List<RoomTank.RoomBuff> buffs = new List<RoomTank.RoomBuff>();
        [ProtoMember(12)] public float firerange { get { return _firerange ?? 0f; } set { _firerange = value; } }
        public bool firerangeSpecified { get { return _firerange != null; } set { if (!value) _firerange = null; else if (_firerange == null) _firerange = 0f; } }
        private float? _firerange;
        [ProtoMember(13)] public float fireinterval { get { return _fireinterval ?? 0f; } set { _fireinterval = value; } }
        public bool fireintervalSpecified { get { return _fireinterval != null; } set { if (!value) _fireinterval = null; else if (_fireinterval == null) _fireinterval = 0f; } }
        private float? _fireinterval;
        [ProtoMember(14)] public float attack { get { return _attack ?? 0f; } set { _attack = value; } }
        public bool attackSpecified { get { return _attack != null; } set { if (!value) _attack = null; else if (_attack == null) _attack = 0f; } }
        private float? _attack;
        [ProtoMember(15)] public float hit { get { return _hit ?? 0f; } set { _hit = value; } }
        public bool hitSpecified { get { return _hit != null; } set { if (!value) _hit = null; else if (_hit == null) _hit = 0f; } }
        private float? _hit;
        [ProtoMember(16)] public float turretrotation { get { return _turretrotation ?? 0f; } set { _turretrotation = value; } }
        public bool turretrotationSpecified { get { return _turretrotation != null; } set { if (!value) _turretrotation = null; else if (_turretrotation == null) _turretrotation = 0f; } }
        private float? _turretrotation;
        [ProtoMember(17)] public float armor { get { return _armor ?? 0f; } set { _armor = value; } }
        public bool armorSpecified { get { return _armor != null; } set { if (!value) _armor = null; else if (_armor == null) _armor = 0f; } }
        private float? _armor;
        [ProtoMember(18)] public float healthpoint { get { return _healthpoint ?? 0f; } set { _healthpoint = value; } }
        public bool healthpointSpecified { get { return _healthpoint != null; } set { if (!value) _healthpoint = null; else if (_healthpoint == null) _healthpoint = 0f; } }
        private float? _healthpoint;
        [ProtoMember(19)] public float speed { get { return _speed ?? 0f; } set { _speed = value; } }
        public bool speedSpecified { get { return _speed != null; } set { if (!value) _speed = null; else if (_speed == null) _speed = 0f; } }
        private float? _speed;
        [ProtoMember(20)] public float chassisrotation { get { return _chassisrotation ?? 0f; } set { _chassisrotation = value; } }
        public bool chassisrotationSpecified { get { return _chassisrotation != null; } set { if (!value) _chassisrotation = null; else if (_chassisrotation == null) _chassisrotation = 0f; } }
        private float? _chassisrotation;
        [ProtoMember(21)] public int bulletlife { get { return _bulletlife ?? 0; } set { _bulletlife = value; } }
        public bool bulletlifeSpecified { get { return _bulletlife != null; } set { if (!value) _bulletlife = null; else if (_bulletlife == null) _bulletlife = 0; } }
        private int? _bulletlife;
        [ProtoMember(22)] public int lockoptime { get { return _lockoptime ?? 0; } set { _lockoptime = value; } }
        public bool lockoptimeSpecified { get { return _lockoptime != null; } set { if (!value) _lockoptime = null; else if (_lockoptime == null) _lockoptime = 0; } }
        private int? _lockoptime;
        [ProtoMember(23)] public int fireprepare { get { return _fireprepare ?? 0; } set { _fireprepare = value; } }
        public bool fireprepareSpecified { get { return _fireprepare != null; } set { if (!value) _fireprepare = null; else if (_fireprepare == null) _fireprepare = 0; } }
        private int? _fireprepare;
        [ProtoMember(24)] public float reloadclip { get { return _reloadclip ?? 0f; } set { _reloadclip = value; } }
        public bool reloadclipSpecified { get { return _reloadclip != null; } set { if (!value) _reloadclip = null; else if (_reloadclip == null) _reloadclip = 0f; } }
        private float? _reloadclip;
        [ProtoMember(25)] public int turretdrop { get { return _turretdrop ?? 0; } set { _turretdrop = value; } }
        public bool turretdropSpecified { get { return _turretdrop != null; } set { if (!value) _turretdrop = null; else if (_turretdrop == null) _turretdrop = 0; } }
        private int? _turretdrop;
        [ProtoMember(26)] public float view { get { return _view ?? 0f; } set { _view = value; } }
        public bool viewSpecified { get { return _view != null; } set { if (!value) _view = null; else if (_view == null) _view = 0f; } }
        private float? _view;

        /// <summary>
        /// buffid and endtime are plain, so an endtime of 0 is not written.
        /// </summary>
        [ProtoContract]
        public class RoomBuff
        {
            [ProtoMember(1)] public string buffid = "";
            [ProtoMember(2)] public long endtime;
        }

        /// <summary>
        /// All members except lastMoveTime are optional, so one point can carry only a position,
        /// only angles, or both.
        /// </summary>
        [ProtoContract]
        public class RoomMovePoint
        {
            [ProtoMember(1)] public float chassisAngle { get { return _chassisAngle ?? 0f; } set { _chassisAngle = value; } }
            public bool chassisAngleSpecified { get { return _chassisAngle != null; } set { if (!value) _chassisAngle = null; else if (_chassisAngle == null) _chassisAngle = 0f; } }
            private float? _chassisAngle;
            [ProtoMember(2)] public float gunAngle { get { return _gunAngle ?? 0f; } set { _gunAngle = value; } }
            public bool gunAngleSpecified { get { return _gunAngle != null; } set { if (!value) _gunAngle = null; else if (_gunAngle == null) _gunAngle = 0f; } }
            private float? _gunAngle;
            /// <summary>
            /// A plain long; a lastMoveTime of 0 is not written and reads back as 0.
            /// </summary>
            [ProtoMember(3)] public long lastMoveTime;
            [ProtoMember(4)] public float turretAngle { get { return _turretAngle ?? 0f; } set { _turretAngle = value; } }
            public bool turretAngleSpecified { get { return _turretAngle != null; } set { if (!value) _turretAngle = null; else if (_turretAngle == null) _turretAngle = 0f; } }
            private float? _turretAngle;
            [ProtoMember(5)] public float x { get { return _x ?? 0f; } set { _x = value; } }
            public bool xSpecified { get { return _x != null; } set { if (!value) _x = null; else if (_x == null) _x = 0f; } }
            private float? _x;
            [ProtoMember(6)] public float y { get { return _y ?? 0f; } set { _y = value; } }
            public bool ySpecified { get { return _y != null; } set { if (!value) _y = null; else if (_y == null) _y = 0f; } }
            private float? _y;
            [ProtoMember(7)] public float z { get { return _z ?? 0f; } set { _z = value; } }
            public bool zSpecified { get { return _z != null; } set { if (!value) _z = null; else if (_z == null) _z = 0f; } }
            private float? _z;
        }
    }

    /// <summary>
    /// The scores are plain ints, so a 0 to 0 score writes only the capture list; scoreBlue and
    /// scoreRed read back as 0.
    /// </summary>
    [ProtoContract]
    public class RoomTeamCaptureBattle
    {
        [ProtoMember(1)] public List<RoomCapture> capture = new List<RoomCapture>();
        [ProtoMember(2)] public int scoreBlue;
        [ProtoMember(3)] public int scoreRed;
    }

    /// <summary>
    /// Both scores are plain ints, so a score of 0 is omitted on the wire.
    /// </summary>
    [ProtoContract]
    public class RoomTeamFlag
    {
        [ProtoMember(1)] public int scoreBlue;
        [ProtoMember(2)] public int scoreRed;
    }

    /// <summary>
    /// Same shape and tags as RoomTeamFlag, with both scores plain ints.
    /// </summary>
    [ProtoContract]
    public class RoomTeamFreeBattle
    {
        [ProtoMember(1)] public int scoreBlue;
        [ProtoMember(2)] public int scoreRed;
    }

    /// <summary>
    /// No members; a Room with teamres non-null writes a zero-length sub-message, so the only thing
    /// a reader learns is whether teamres is null.
    /// </summary>
    [ProtoContract]
    public class RoomTeamRes
    {
    }

    /// <summary>
    /// Carries a trigger's id, itemno, num, endtime, position and type; position is null if
    /// omitted.
    /// </summary>
    [ProtoContract]
    public class RoomTrigger
    {
        [ProtoMember(1)] public long endtime;
        [ProtoMember(2)] public string id = "";
        [ProtoMember(3)] public string itemno = "";
        [ProtoMember(4)] public int num;
        [ProtoMember(5)] public RoomVector3f position;
        /// <summary>
        /// An int here, while RoomTriggerNotice.type is a string.
        /// </summary>
        [ProtoMember(6)] public int type;
    }

    /// <summary>
    /// Wraps one RoomTrigger, null if not sent.
    /// </summary>
    [ProtoContract]
    public class RoomTriggerNewBroadcast
    {
        [ProtoMember(1)] public RoomTrigger trigger;
    }

    /// <summary>
    /// Holds a list of positions with a time and type; the list reads back non-null.
    /// </summary>
    [ProtoContract]
    public class RoomTriggerNotice
    {
        [ProtoMember(1)] public List<RoomVector3f> positions = new List<RoomVector3f>();
        [ProtoMember(2)] public int time;
        [ProtoMember(3)] public string type = "";
    }

    /// <summary>
    /// id is a list of strings here, not the single string of RoomTrigger.id; num is plain, while
    /// systemnum is optional.
    /// </summary>
    [ProtoContract]
    public class RoomTriggerOverBroadcast
    {
        [ProtoMember(1)] public long guid;
        [ProtoMember(2)] public List<string> id = new List<string>();
        [ProtoMember(3)] public string itemno = "";
        [ProtoMember(4)] public int num;
        /// <summary>
        /// systemnumSpecified separates a systemnum sent as 0 from one not sent.
        /// </summary>
        [ProtoMember(5)] public int systemnum { get { return _systemnum ?? 0; } set { _systemnum = value; } }
        public bool systemnumSpecified { get { return _systemnum != null; } set { if (!value) _systemnum = null; else if (_systemnum == null) _systemnum = 0; } }
        private int? _systemnum;
    }

    /// <summary>
    /// Pairs a guid with a single trigger id string.
    /// </summary>
    [ProtoContract]
    public class RoomTriggerRequest
    {
        [ProtoMember(1)] public long guid;
        [ProtoMember(2)] public string id = "";
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomTriggerResponse
    {
    }

    /// <summary>
    /// Holds an id with start and end longs; either time at 0 is not written.
    /// </summary>
    [ProtoContract]
    public class RoomType
    {
        [ProtoMember(1)] public long end;
        [ProtoMember(2)] public string id = "";
        [ProtoMember(3)] public long start;
    }

    /// <summary>
    /// Has only requestBase, with no Params member, unlike the other requests here.
    /// </summary>
    [ProtoContract]
    public class RoomTypeListRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    /// <summary>
    /// Pairs responseBase with a nested Data; either may be null after reading.
    /// </summary>
    [ProtoContract]
    public class RoomTypeListResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Reads back as an empty list when no room types are sent.
            /// </summary>
            [ProtoMember(1)] public List<RoomType> roomtype = new List<RoomType>();
        }
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomUseItemByCrystalResponse
    {
    }

    /// <summary>
    /// The position floats are plain, so a coordinate of exactly 0 is omitted and reads back as 0.
    /// </summary>
    [ProtoContract]
    public class RoomUseItemRequest
    {
        [ProtoMember(1)] public string itemid = "";
        [ProtoMember(2)] public float x;
        [ProtoMember(3)] public float y;
        [ProtoMember(4)] public float z;
    }

    /// <summary>
    /// A list of Item entries, read back non-null.
    /// </summary>
    [ProtoContract]
    public class RoomUseItemResponse
    {
        [ProtoMember(1)] public List<Item> item = new List<Item>();
    }

    /// <summary>
    /// Carries only an equipno string.
    /// </summary>
    [ProtoContract]
    public class RoomUseWeaponRequest
    {
        [ProtoMember(1)] public string equipno = "";
    }

    /// <summary>
    /// id is plain; reward is a sub-message that stays null unless sent; item and equip are lists;
    /// every other member uses the Specified pattern, so a user in a message may carry any subset
    /// of these stats.
    /// </summary>
    [ProtoContract]
    public class RoomUser
    {
        [ProtoMember(1)] public long id;
        [ProtoMember(2)] public string name { get { return _name ?? ""; } set { _name = value; } }
        public bool nameSpecified { get { return _name != null; } set { if (!value) _name = null; else if (_name == null) _name = ""; } }
        private string _name;
        /// <summary>
        /// A long, while lv is an int.
        /// </summary>
        [ProtoMember(3)] public long exp { get { return _exp ?? 0; } set { _exp = value; } }
        public bool expSpecified { get { return _exp != null; } set { if (!value) _exp = null; else if (_exp == null) _exp = 0; } }
        private long? _exp;
        [ProtoMember(4)] public int lv { get { return _lv ?? 0; } set { _lv = value; } }
        public bool lvSpecified { get { return _lv != null; } set { if (!value) _lv = null; else if (_lv == null) _lv = 0; } }
        private int? _lv;
        [ProtoMember(5)] public string photo { get { return _photo ?? ""; } set { _photo = value; } }
        public bool photoSpecified { get { return _photo != null; } set { if (!value) _photo = null; else if (_photo == null) _photo = ""; } }
        private string _photo;
        /// <summary>
        /// A long, the same as RoomCapture.teamid, but RoomInRequest.Params.teamid is a string.
        /// </summary>
        [ProtoMember(6)] public long teamid { get { return _teamid ?? 0; } set { _teamid = value; } }
        public bool teamidSpecified { get { return _teamid != null; } set { if (!value) _teamid = null; else if (_teamid == null) _teamid = 0; } }
        private long? _teamid;
        [ProtoMember(7)] public int kill { get { return _kill ?? 0; } set { _kill = value; } }
        public bool killSpecified { get { return _kill != null; } set { if (!value) _kill = null; else if (_kill == null) _kill = 0; } }
        private int? _kill;
        [ProtoMember(8)] public int killing { get { return _killing ?? 0; } set { _killing = value; } }
        public bool killingSpecified { get { return _killing != null; } set { if (!value) _killing = null; else if (_killing == null) _killing = 0; } }
        private int? _killing;
        [ProtoMember(9)] public int assist { get { return _assist ?? 0; } set { _assist = value; } }
        public bool assistSpecified { get { return _assist != null; } set { if (!value) _assist = null; else if (_assist == null) _assist = 0; } }
        private int? _assist;
        [ProtoMember(10)] public int killed { get { return _killed ?? 0; } set { _killed = value; } }
        public bool killedSpecified { get { return _killed != null; } set { if (!value) _killed = null; else if (_killed == null) _killed = 0; } }
        private int? _killed;
        [ProtoMember(11)] public int harm { get { return _harm ?? 0; } set { _harm = value; } }
        public bool harmSpecified { get { return _harm != null; } set { if (!value) _harm = null; else if (_harm == null) _harm = 0; } }
        private int? _harm;
        [ProtoMember(12)] public int flag { get { return _flag ?? 0; } set { _flag = value; } }
        public bool flagSpecified { get { return _flag != null; } set { if (!value) _flag = null; else if (_flag == null) _flag = 0; } }
        private int? _flag;
        [ProtoMember(13)] public long crystal { get { return _crystal ?? 0; } set { _crystal = value; } }
        public bool crystalSpecified { get { return _crystal != null; } set { if (!value) _crystal = null; else if (_crystal == null) _crystal = 0; } }
        private long? _crystal;
        [ProtoMember(14)] public int power { get { return _power ?? 0; } set { _power = value; } }
        public bool powerSpecified { get { return _power != null; } set { if (!value) _power = null; else if (_power == null) _power = 0; } }
        private int? _power;
        [ProtoMember(15)] public long dollar { get { return _dollar ?? 0; } set { _dollar = value; } }
        public bool dollarSpecified { get { return _dollar != null; } set { if (!value) _dollar = null; else if (_dollar == null) _dollar = 0; } }
        private long? _dollar;
        [ProtoMember(16)] public int score { get { return _score ?? 0; } set { _score = value; } }
        public bool scoreSpecified { get { return _score != null; } set { if (!value) _score = null; else if (_score == null) _score = 0; } }
        private int? _score;
        [ProtoMember(17)] public string country { get { return _country ?? ""; } set { _country = value; } }
        public bool countrySpecified { get { return _country != null; } set { if (!value) _country = null; else if (_country == null) _country = ""; } }
        private string _country;
        [ProtoMember(18)] public string platform { get { return _platform ?? ""; } set { _platform = value; } }
        public bool platformSpecified { get { return _platform != null; } set { if (!value) _platform = null; else if (_platform == null) _platform = ""; } }
        private string _platform;
        [ProtoMember(19)] public string accountid { get { return _accountid ?? ""; } set { _accountid = value; } }
        public bool accountidSpecified { get { return _accountid != null; } set { if (!value) _accountid = null; else if (_accountid == null) _accountid = ""; } }
        private string _accountid;
        [ProtoMember(20)] public int termscore { get { return _termscore ?? 0; } set { _termscore = value; } }
        public bool termscoreSpecified { get { return _termscore != null; } set { if (!value) _termscore = null; else if (_termscore == null) _termscore = 0; } }
        private int? _termscore;
        /// <summary>
        /// A long, like RoomBuilding.controlby.
        /// </summary>
        [ProtoMember(21)] public long controlby { get { return _controlby ?? 0; } set { _controlby = value; } }
        public bool controlbySpecified { get { return _controlby != null; } set { if (!value) _controlby = null; else if (_controlby == null) _controlby = 0; } }
        private long? _controlby;
        [ProtoMember(22)] public int totaljoin { get { return _totaljoin ?? 0; } set { _totaljoin = value; } }
        public bool totaljoinSpecified { get { return _totaljoin != null; } set { if (!value) _totaljoin = null; else if (_totaljoin == null) _totaljoin = 0; } }
        private int? _totaljoin;
        [ProtoMember(23)] public int record { get { return _record ?? 0; } set { _record = value; } }
        public bool recordSpecified { get { return _record != null; } set { if (!value) _record = null; else if (_record == null) _record = 0; } }
        private int? _record;
        [ProtoMember(24)] public int nrecord { get { return _nrecord ?? 0; } set { _nrecord = value; } }
        public bool nrecordSpecified { get { return _nrecord != null; } set { if (!value) _nrecord = null; else if (_nrecord == null) _nrecord = 0; } }
        private int? _nrecord;
        [ProtoMember(25)] public int lrecord { get { return _lrecord ?? 0; } set { _lrecord = value; } }
        public bool lrecordSpecified { get { return _lrecord != null; } set { if (!value) _lrecord = null; else if (_lrecord == null) _lrecord = 0; } }
        private int? _lrecord;
        [ProtoMember(26)] public int help { get { return _help ?? 0; } set { _help = value; } }
        public bool helpSpecified { get { return _help != null; } set { if (!value) _help = null; else if (_help == null) _help = 0; } }
        private int? _help;
        [ProtoMember(27)] public int mvp { get { return _mvp ?? 0; } set { _mvp = value; } }
        public bool mvpSpecified { get { return _mvp != null; } set { if (!value) _mvp = null; else if (_mvp == null) _mvp = 0; } }
        private int? _mvp;
        [ProtoMember(28)] public int die { get { return _die ?? 0; } set { _die = value; } }
        public bool dieSpecified { get { return _die != null; } set { if (!value) _die = null; else if (_die == null) _die = 0; } }
        private int? _die;
        [ProtoMember(29)] public int critical { get { return _critical ?? 0; } set { _critical = value; } }
        public bool criticalSpecified { get { return _critical != null; } set { if (!value) _critical = null; else if (_critical == null) _critical = 0; } }
        private int? _critical;
        /// <summary>
        /// Null unless tag 30 is present, so readers check it before using the RoomReward fields.
        /// </summary>
        [ProtoMember(30)] public RoomReward reward;
        [ProtoMember(31)] public int killblood { get { return _killblood ?? 0; } set { _killblood = value; } }
        public bool killbloodSpecified { get { return _killblood != null; } set { if (!value) _killblood = null; else if (_killblood == null) _killblood = 0; } }
        private int? _killblood;
        [ProtoMember(32)] public int criticaling { get { return _criticaling ?? 0; } set { _criticaling = value; } }
        public bool criticalingSpecified { get { return _criticaling != null; } set { if (!value) _criticaling = null; else if (_criticaling == null) _criticaling = 0; } }
        private int? _criticaling;
        [ProtoMember(33)] public int hitrate { get { return _hitrate ?? 0; } set { _hitrate = value; } }
        public bool hitrateSpecified { get { return _hitrate != null; } set { if (!value) _hitrate = null; else if (_hitrate == null) _hitrate = 0; } }
        private int? _hitrate;
        /// <summary>
        /// item and equip read back as empty lists, never null.
        /// </summary>
        [ProtoMember(34)] public List<Item> item = new List<Item>();
        [ProtoMember(35)] public List<Equip> equip = new List<Equip>();
        /// <summary>
        /// An optional float, like RoomHitBroadcast.contribute.
        /// </summary>
        [ProtoMember(36)] public float contribute { get { return _contribute ?? 0f; } set { _contribute = value; } }
        public bool contributeSpecified { get { return _contribute != null; } set { if (!value) _contribute = null; else if (_contribute == null) _contribute = 0f; } }
        private float? _contribute;
        [ProtoMember(37)] public int vip { get { return _vip ?? 0; } set { _vip = value; } }
        public bool vipSpecified { get { return _vip != null; } set { if (!value) _vip = null; else if (_vip == null) _vip = 0; } }
        private int? _vip;
        [ProtoMember(38)] public int viprelive { get { return _viprelive ?? 0; } set { _viprelive = value; } }
        public bool vipreliveSpecified { get { return _viprelive != null; } set { if (!value) _viprelive = null; else if (_viprelive == null) _viprelive = 0; } }
        private int? _viprelive;
        [ProtoMember(39)] public string weapon { get { return _weapon ?? ""; } set { _weapon = value; } }
        public bool weaponSpecified { get { return _weapon != null; } set { if (!value) _weapon = null; else if (_weapon == null) _weapon = ""; } }
        private string _weapon;
        [ProtoMember(40)] public int viptime { get { return _viptime ?? 0; } set { _viptime = value; } }
        public bool viptimeSpecified { get { return _viptime != null; } set { if (!value) _viptime = null; else if (_viptime == null) _viptime = 0; } }
        private int? _viptime;
        [ProtoMember(41)] public long militaryrank { get { return _militaryrank ?? 0; } set { _militaryrank = value; } }
        public bool militaryrankSpecified { get { return _militaryrank != null; } set { if (!value) _militaryrank = null; else if (_militaryrank == null) _militaryrank = 0; } }
        private long? _militaryrank;
        [ProtoMember(42)] public int robcrystal { get { return _robcrystal ?? 0; } set { _robcrystal = value; } }
        public bool robcrystalSpecified { get { return _robcrystal != null; } set { if (!value) _robcrystal = null; else if (_robcrystal == null) _robcrystal = 0; } }
        private int? _robcrystal;
        [ProtoMember(43)] public int robdollar { get { return _robdollar ?? 0; } set { _robdollar = value; } }
        public bool robdollarSpecified { get { return _robdollar != null; } set { if (!value) _robdollar = null; else if (_robdollar == null) _robdollar = 0; } }
        private int? _robdollar;
        [ProtoMember(44)] public string legionname { get { return _legionname ?? ""; } set { _legionname = value; } }
        public bool legionnameSpecified { get { return _legionname != null; } set { if (!value) _legionname = null; else if (_legionname == null) _legionname = ""; } }
        private string _legionname;
        [ProtoMember(45)] public int termlv { get { return _termlv ?? 0; } set { _termlv = value; } }
        public bool termlvSpecified { get { return _termlv != null; } set { if (!value) _termlv = null; else if (_termlv == null) _termlv = 0; } }
        private int? _termlv;
        [ProtoMember(46)] public string skin { get { return _skin ?? ""; } set { _skin = value; } }
        public bool skinSpecified { get { return _skin != null; } set { if (!value) _skin = null; else if (_skin == null) _skin = ""; } }
        private string _skin;
        [ProtoMember(47)] public int maxkilling { get { return _maxkilling ?? 0; } set { _maxkilling = value; } }
        public bool maxkillingSpecified { get { return _maxkilling != null; } set { if (!value) _maxkilling = null; else if (_maxkilling == null) _maxkilling = 0; } }
        private int? _maxkilling;
        [ProtoMember(48)] public int calllv { get { return _calllv ?? 0; } set { _calllv = value; } }
        public bool calllvSpecified { get { return _calllv != null; } set { if (!value) _calllv = null; else if (_calllv == null) _calllv = 0; } }
        private int? _calllv;
        [ProtoMember(49)] public string turretno { get { return _turretno ?? ""; } set { _turretno = value; } }
        public bool turretnoSpecified { get { return _turretno != null; } set { if (!value) _turretno = null; else if (_turretno == null) _turretno = ""; } }
        private string _turretno;
        [ProtoMember(50)] public string chassisno { get { return _chassisno ?? ""; } set { _chassisno = value; } }
        public bool chassisnoSpecified { get { return _chassisno != null; } set { if (!value) _chassisno = null; else if (_chassisno == null) _chassisno = ""; } }
        private string _chassisno;
        [ProtoMember(51)] public long killtime { get { return _killtime ?? 0; } set { _killtime = value; } }
        public bool killtimeSpecified { get { return _killtime != null; } set { if (!value) _killtime = null; else if (_killtime == null) _killtime = 0; } }
        private long? _killtime;
        [ProtoMember(52)] public int dreward { get { return _dreward ?? 0; } set { _dreward = value; } }
        public bool drewardSpecified { get { return _dreward != null; } set { if (!value) _dreward = null; else if (_dreward == null) _dreward = 0; } }
        private int? _dreward;
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomUserChangeBroadcast
    {
    }

    /// <summary>
    /// Carries only a responseBase, which may be null.
    /// </summary>
    [ProtoContract]
    public class RoomUserDataChangeResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// Same requestBase and Params shape; Params pairs a guid with a roomid.
    /// </summary>
    [ProtoContract]
    public class RoomUserInfoRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public RoomUserInfoRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public long guid;
            [ProtoMember(2)] public string roomid = "";
        }
    }

    /// <summary>
    /// Pairs a tank with a user; either one is null if its tag is absent.
    /// </summary>
    [ProtoContract]
    public class RoomUserInfoResponse
    {
        [ProtoMember(1)] public RoomTank tank;
        [ProtoMember(2)] public RoomUser user;
    }

    /// <summary>
    /// Each axis is optional on its own. Traced: after only x = 1.5f, tag 1 alone is written, and
    /// the receiver reads y and z as 0 with ySpecified and zSpecified false. If y = 0f is also set,
    /// tag 2 is written and ySpecified reads true.
    /// </summary>
    [ProtoContract]
    public class RoomVector3f
    {
        [ProtoMember(1)] public float x { get { return _x ?? 0f; } set { _x = value; } }
        public bool xSpecified { get { return _x != null; } set { if (!value) _x = null; else if (_x == null) _x = 0f; } }
        private float? _x;
        [ProtoMember(2)] public float y { get { return _y ?? 0f; } set { _y = value; } }
        public bool ySpecified { get { return _y != null; } set { if (!value) _y = null; else if (_y == null) _y = 0f; } }
        private float? _y;
        [ProtoMember(3)] public float z { get { return _z ?? 0f; } set { _z = value; } }
        public bool zSpecified { get { return _z != null; } set { if (!value) _z = null; else if (_z == null) _z = 0f; } }
        private float? _z;
    }

    /// <summary>
    /// Wraps one RoomUser, null if not sent.
    /// </summary>
    [ProtoContract]
    public class RoomWinFlagBroadcast
    {
        [ProtoMember(1)] public RoomUser user;
    }

    /// <summary>
    /// No members; its payload is always empty.
    /// </summary>
    [ProtoContract]
    public class RoomWinFlagRequest
    {
    }
}
