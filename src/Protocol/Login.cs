// The game's protocol (login and the player), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    /// <summary>
    /// The enter-game request has the usual RequestBase and Params shape. All three params are
    /// strings that default to "", so an omitted field reads as empty, never null.
    /// </summary>
    [ProtoContract]
    public class EnterGameRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public EnterGameRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string gv = "";
            [ProtoMember(2)] public string loginpt = "";
            [ProtoMember(3)] public string token = "";
        }
    }

    /// <summary>
    /// EnterGameResponse carries the largest payload in this file. It bundles the player's lists of
    /// accessories, actives, chests, drivers, equipment, items, mail and skins, several single
    /// records, and two plain ints.
    /// </summary>
    [ProtoContract]
    public class EnterGameResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public EnterGameResponse.Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// All list members start as empty lists, so a response missing any of them still lets
            /// the handler loop over every list without null checks.
            /// </summary>
            [ProtoMember(1)] public List<Accessory> accessory = new List<Accessory>();
            [ProtoMember(2)] public List<Active> active = new List<Active>();
            [ProtoMember(3)] public List<ClientActive> activecfgs = new List<ClientActive>();
            [ProtoMember(4)] public List<Chest> chest = new List<Chest>();
            [ProtoMember(5)] public List<Driver> driver = new List<Driver>();
            [ProtoMember(6)] public List<Equip> equip = new List<Equip>();
            /// <summary>
            /// hadbind and termend are plain ints without presence flags, so a missing value reads
            /// as 0.
            /// </summary>
            [ProtoMember(7)] public int hadbind;
            /// <summary>
            /// invitecode is a string here, while User.invite is a long and
            /// LoginRequest.Params.invite is a string. Moving a value between these three needs a
            /// conversion.
            /// </summary>
            [ProtoMember(8)] public string invitecode = "";
            [ProtoMember(9)] public List<Item> item = new List<Item>();
            [ProtoMember(10)] public List<Mail> mail = new List<Mail>();
            /// <summary>
            /// quest, relation, ulegion and user have no initializers. Each stays null whenever the
            /// sender omits it, so consumers must check every one before dereferencing it.
            /// </summary>
            [ProtoMember(11)] public Quest quest;
            [ProtoMember(12)] public Relation relation;
            /// <summary>
            /// rewardonce is a plain list of strings, starting empty.
            /// </summary>
            [ProtoMember(13)] public List<string> rewardonce = new List<string>();
            [ProtoMember(14)] public List<Skin> skin = new List<Skin>();
            [ProtoMember(15)] public int termend;
            /// <summary>
            /// ulegion reuses the Ulegion message from the legion protocol, so its optional members
            /// and Specified flags behave as they do there.
            /// </summary>
            [ProtoMember(16)] public Ulegion ulegion;
            [ProtoMember(17)] public User user;
        }
    }

    /// <summary>
    /// LoginData is a flat record of six strings with no RequestBase or ResponseBase, unlike the
    /// request and response pairs around it. Every member defaults to "".
    /// </summary>
    [ProtoContract]
    public class LoginData
    {
        [ProtoMember(1)] public string accountId = "";
        [ProtoMember(2)] public string passwd = "";
        [ProtoMember(3)] public string pltName = "";
        [ProtoMember(4)] public string pltNickName = "";
        [ProtoMember(5)] public string pltTokenString = "";
        [ProtoMember(6)] public string userName = "";
    }

    /// <summary>
    /// The login request wraps RequestBase and a Params block of seventeen strings. Tag numbers
    /// follow the alphabetical order of the member names.
    /// </summary>
    [ProtoContract]
    public class LoginRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public LoginRequest.Params @params;

        /// <summary>
        /// Because tags follow alphabetical order, inserting a new member in the middle of the
        /// alphabet still needs a fresh tag after 17. Renumbering the existing ones would break
        /// decoding for any peer using the current numbers.
        /// </summary>
        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Every Params string starts as "". Credentials and device details sent as empty
            /// therefore look the same to the reader as details not sent at all.
            /// </summary>
            [ProtoMember(1)] public string accesstoken = "";
            [ProtoMember(2)] public string accountid = "";
            [ProtoMember(3)] public string country = "";
            [ProtoMember(4)] public string device = "";
            [ProtoMember(5)] public string deviceid = "";
            [ProtoMember(6)] public string email = "";
            [ProtoMember(7)] public string gv = "";
            [ProtoMember(8)] public string hardware = "";
            [ProtoMember(9)] public string invite = "";
            [ProtoMember(10)] public string language = "";
            [ProtoMember(11)] public string loginpt = "";
            [ProtoMember(12)] public string net = "";
            [ProtoMember(13)] public string os = "";
            [ProtoMember(14)] public string passwd = "";
            /// <summary>
            /// ptfrom is a plain string here, while User.ptfrom is optional with a presence flag.
            /// </summary>
            [ProtoMember(15)] public string ptfrom = "";
            [ProtoMember(16)] public string resourceversion = "";
            [ProtoMember(17)] public string username = "";
        }
    }

    /// <summary>
    /// LoginResponse returns a Data block with a plain int create, a host string, an int port and a
    /// token string. All are plain fields, so an omitted port reads as 0 and an omitted host or
    /// token as "".
    /// </summary>
    [ProtoContract]
    public class LoginResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public int create;
            /// <summary>
            /// logicip is kept as a string and logicport as a separate int. A caller builds an
            /// endpoint from the two fields itself, since this class does no parsing or validation.
            /// </summary>
            [ProtoMember(2)] public string logicip = "";
            [ProtoMember(3)] public int logicport;
            [ProtoMember(4)] public string token = "";
        }
    }

    /// <summary>
    /// NewFinishRequest sends a string index and an int reward. Its response carries only the
    /// status block.
    /// </summary>
    [ProtoContract]
    public class NewFinishRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public NewFinishRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string index = "";
            [ProtoMember(2)] public int reward;
        }
    }

    [ProtoContract]
    public class NewFinishResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// The reconnect request has no Params, only RequestBase. The response wraps a single User
    /// reference in Data, and that reference may be null when absent.
    /// </summary>
    [ProtoContract]
    public class ReconnectUserDataRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class ReconnectUserDataResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public User user;
        }
    }

    /// <summary>
    /// TermLvResponse carries only ResponseBase, so a handler learns success or failure from the
    /// status block alone.
    /// </summary>
    [ProtoContract]
    public class TermLvResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// User is the player record sent on enter-game and reconnect. id, lv, photo, nickname,
    /// country, vip and termscore are plain; every other member is optional with a Specified flag.
    /// Tags run in declaration order, unlike the alphabetical order in the other classes.
    /// </summary>
    [ProtoContract]
    public class User
    {
        [ProtoMember(1)] public long id;
        /// <summary>
        /// name is optional while nickname is plain. Code that needs to know whether the sender set
        /// name must check nameSpecified, because name itself reads "" either way.
        /// </summary>
        [ProtoMember(2)] public string name { get { return _name ?? ""; } set { _name = value; } }
        public bool nameSpecified { get { return _name != null; } set { if (!value) _name = null; else if (_name == null) _name = ""; } }
        private string _name;
        [ProtoMember(3)] public int lv;
        /// <summary>
        /// exp is a long. crystal, invite, dollar, logic, sid, queue, militaryrank and medal are
        /// also longs; the remaining numeric members are ints, so copying between them can need a
        /// cast.
        /// </summary>
        [ProtoMember(4)] public long exp { get { return _exp ?? 0; } set { _exp = value; } }
        public bool expSpecified { get { return _exp != null; } set { if (!value) _exp = null; else if (_exp == null) _exp = 0; } }
        private long? _exp;
        [ProtoMember(5)] public string photo = "";
        /// <summary>
        /// ptfrom is optional here but plain in LoginRequest.Params, so the same name carries
        /// presence information only in this class.
        /// </summary>
        [ProtoMember(6)] public string ptfrom { get { return _ptfrom ?? ""; } set { _ptfrom = value; } }
        public bool ptfromSpecified { get { return _ptfrom != null; } set { if (!value) _ptfrom = null; else if (_ptfrom == null) _ptfrom = ""; } }
        private string _ptfrom;
        [ProtoMember(7)] public string nickname = "";
        [ProtoMember(8)] public string country = "";
        [ProtoMember(9)] public int vip;
        [ProtoMember(10)] public int uright { get { return _uright ?? 0; } set { _uright = value; } }
        public bool urightSpecified { get { return _uright != null; } set { if (!value) _uright = null; else if (_uright == null) _uright = 0; } }
        private int? _uright;
        /// <summary>
        /// crystalSpecified seeds a long 0 when set to true on an empty field and clears to null
        /// when set to false. The getter therefore returns 0L whenever nothing is stored.
        /// </summary>
        [ProtoMember(11)] public long crystal { get { return _crystal ?? 0; } set { _crystal = value; } }
        public bool crystalSpecified { get { return _crystal != null; } set { if (!value) _crystal = null; else if (_crystal == null) _crystal = 0; } }
        private long? _crystal;
        /// <summary>
        /// Trace of the shared pattern on power: a new User has powerSpecified false and power 0.
        /// Setting power = 12 makes powerSpecified true. Setting powerSpecified = true again keeps
        /// 12. Setting powerSpecified = false drops the value, and power reads 0 again.
        /// </summary>
        [ProtoMember(12)] public int power { get { return _power ?? 0; } set { _power = value; } }
        public bool powerSpecified { get { return _power != null; } set { if (!value) _power = null; else if (_power == null) _power = 0; } }
        private int? _power;
        [ProtoMember(13)] public int powertime { get { return _powertime ?? 0; } set { _powertime = value; } }
        public bool powertimeSpecified { get { return _powertime != null; } set { if (!value) _powertime = null; else if (_powertime == null) _powertime = 0; } }
        private int? _powertime;
        [ProtoMember(14)] public int gender { get { return _gender ?? 0; } set { _gender = value; } }
        public bool genderSpecified { get { return _gender != null; } set { if (!value) _gender = null; else if (_gender == null) _gender = 0; } }
        private int? _gender;
        [ProtoMember(15)] public string gv { get { return _gv ?? ""; } set { _gv = value; } }
        public bool gvSpecified { get { return _gv != null; } set { if (!value) _gv = null; else if (_gv == null) _gv = ""; } }
        private string _gv;
        [ProtoMember(16)] public string email { get { return _email ?? ""; } set { _email = value; } }
        public bool emailSpecified { get { return _email != null; } set { if (!value) _email = null; else if (_email == null) _email = ""; } }
        private string _email;
        [ProtoMember(17)] public int guide { get { return _guide ?? 0; } set { _guide = value; } }
        public bool guideSpecified { get { return _guide != null; } set { if (!value) _guide = null; else if (_guide == null) _guide = 0; } }
        private int? _guide;
        [ProtoMember(18)] public int nochat { get { return _nochat ?? 0; } set { _nochat = value; } }
        public bool nochatSpecified { get { return _nochat != null; } set { if (!value) _nochat = null; else if (_nochat == null) _nochat = 0; } }
        private int? _nochat;
        /// <summary>
        /// invite is a long here, while the invite sent in LoginRequest.Params is a string.
        /// </summary>
        [ProtoMember(19)] public long invite { get { return _invite ?? 0; } set { _invite = value; } }
        public bool inviteSpecified { get { return _invite != null; } set { if (!value) _invite = null; else if (_invite == null) _invite = 0; } }
        private long? _invite;
        [ProtoMember(20)] public int phototime { get { return _phototime ?? 0; } set { _phototime = value; } }
        public bool phototimeSpecified { get { return _phototime != null; } set { if (!value) _phototime = null; else if (_phototime == null) _phototime = 0; } }
        private int? _phototime;
        /// <summary>
        /// roomid is an optional string. Reading it when absent gives "", so roomidSpecified is the
        /// only way to tell "no room sent" from an empty id.
        /// </summary>
        [ProtoMember(21)] public string roomid { get { return _roomid ?? ""; } set { _roomid = value; } }
        public bool roomidSpecified { get { return _roomid != null; } set { if (!value) _roomid = null; else if (_roomid == null) _roomid = ""; } }
        private string _roomid;
        [ProtoMember(22)] public int join { get { return _join ?? 0; } set { _join = value; } }
        public bool joinSpecified { get { return _join != null; } set { if (!value) _join = null; else if (_join == null) _join = 0; } }
        private int? _join;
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
        [ProtoMember(27)] public int die { get { return _die ?? 0; } set { _die = value; } }
        public bool dieSpecified { get { return _die != null; } set { if (!value) _die = null; else if (_die == null) _die = 0; } }
        private int? _die;
        [ProtoMember(28)] public int score { get { return _score ?? 0; } set { _score = value; } }
        public bool scoreSpecified { get { return _score != null; } set { if (!value) _score = null; else if (_score == null) _score = 0; } }
        private int? _score;
        [ProtoMember(29)] public long dollar { get { return _dollar ?? 0; } set { _dollar = value; } }
        public bool dollarSpecified { get { return _dollar != null; } set { if (!value) _dollar = null; else if (_dollar == null) _dollar = 0; } }
        private long? _dollar;
        /// <summary>
        /// termscore is one of the few plain members in User. Unlike termlv and the other
        /// term-related members, it has no presence flag, so 0 and absent look the same.
        /// </summary>
        [ProtoMember(30)] public int termscore;
        [ProtoMember(31)] public int prizetime { get { return _prizetime ?? 0; } set { _prizetime = value; } }
        public bool prizetimeSpecified { get { return _prizetime != null; } set { if (!value) _prizetime = null; else if (_prizetime == null) _prizetime = 0; } }
        private int? _prizetime;
        [ProtoMember(32)] public int hprizetime { get { return _hprizetime ?? 0; } set { _hprizetime = value; } }
        public bool hprizetimeSpecified { get { return _hprizetime != null; } set { if (!value) _hprizetime = null; else if (_hprizetime == null) _hprizetime = 0; } }
        private int? _hprizetime;
        [ProtoMember(33)] public int vipexp { get { return _vipexp ?? 0; } set { _vipexp = value; } }
        public bool vipexpSpecified { get { return _vipexp != null; } set { if (!value) _vipexp = null; else if (_vipexp == null) _vipexp = 0; } }
        private int? _vipexp;
        [ProtoMember(34)] public int buypower { get { return _buypower ?? 0; } set { _buypower = value; } }
        public bool buypowerSpecified { get { return _buypower != null; } set { if (!value) _buypower = null; else if (_buypower == null) _buypower = 0; } }
        private int? _buypower;
        [ProtoMember(35)] public int fight { get { return _fight ?? 0; } set { _fight = value; } }
        public bool fightSpecified { get { return _fight != null; } set { if (!value) _fight = null; else if (_fight == null) _fight = 0; } }
        private int? _fight;
        [ProtoMember(36)] public string team { get { return _team ?? ""; } set { _team = value; } }
        public bool teamSpecified { get { return _team != null; } set { if (!value) _team = null; else if (_team == null) _team = ""; } }
        private string _team;
        [ProtoMember(37)] public int viprelive { get { return _viprelive ?? 0; } set { _viprelive = value; } }
        public bool vipreliveSpecified { get { return _viprelive != null; } set { if (!value) _viprelive = null; else if (_viprelive == null) _viprelive = 0; } }
        private int? _viprelive;
        [ProtoMember(38)] public int online { get { return _online ?? 0; } set { _online = value; } }
        public bool onlineSpecified { get { return _online != null; } set { if (!value) _online = null; else if (_online == null) _online = 0; } }
        private int? _online;
        /// <summary>
        /// logic and sid are both optional longs. Each keeps its own presence flag, so one may be
        /// sent without the other.
        /// </summary>
        [ProtoMember(39)] public long logic { get { return _logic ?? 0; } set { _logic = value; } }
        public bool logicSpecified { get { return _logic != null; } set { if (!value) _logic = null; else if (_logic == null) _logic = 0; } }
        private long? _logic;
        [ProtoMember(40)] public long sid { get { return _sid ?? 0; } set { _sid = value; } }
        public bool sidSpecified { get { return _sid != null; } set { if (!value) _sid = null; else if (_sid == null) _sid = 0; } }
        private long? _sid;
        [ProtoMember(41)] public int mvp { get { return _mvp ?? 0; } set { _mvp = value; } }
        public bool mvpSpecified { get { return _mvp != null; } set { if (!value) _mvp = null; else if (_mvp == null) _mvp = 0; } }
        private int? _mvp;
        [ProtoMember(42)] public int critical { get { return _critical ?? 0; } set { _critical = value; } }
        public bool criticalSpecified { get { return _critical != null; } set { if (!value) _critical = null; else if (_critical == null) _critical = 0; } }
        private int? _critical;
        [ProtoMember(43)] public int userposition { get { return _userposition ?? 0; } set { _userposition = value; } }
        public bool userpositionSpecified { get { return _userposition != null; } set { if (!value) _userposition = null; else if (_userposition == null) _userposition = 0; } }
        private int? _userposition;
        [ProtoMember(44)] public string sign { get { return _sign ?? ""; } set { _sign = value; } }
        public bool signSpecified { get { return _sign != null; } set { if (!value) _sign = null; else if (_sign == null) _sign = ""; } }
        private string _sign;
        [ProtoMember(45)] public int viptime { get { return _viptime ?? 0; } set { _viptime = value; } }
        public bool viptimeSpecified { get { return _viptime != null; } set { if (!value) _viptime = null; else if (_viptime == null) _viptime = 0; } }
        private int? _viptime;
        [ProtoMember(46)] public int ace { get { return _ace ?? 0; } set { _ace = value; } }
        public bool aceSpecified { get { return _ace != null; } set { if (!value) _ace = null; else if (_ace == null) _ace = 0; } }
        private int? _ace;
        [ProtoMember(47)] public int powerfree { get { return _powerfree ?? 0; } set { _powerfree = value; } }
        public bool powerfreeSpecified { get { return _powerfree != null; } set { if (!value) _powerfree = null; else if (_powerfree == null) _powerfree = 0; } }
        private int? _powerfree;
        [ProtoMember(48)] public int matchday { get { return _matchday ?? 0; } set { _matchday = value; } }
        public bool matchdaySpecified { get { return _matchday != null; } set { if (!value) _matchday = null; else if (_matchday == null) _matchday = 0; } }
        private int? _matchday;
        [ProtoMember(49)] public int matchweek { get { return _matchweek ?? 0; } set { _matchweek = value; } }
        public bool matchweekSpecified { get { return _matchweek != null; } set { if (!value) _matchweek = null; else if (_matchweek == null) _matchweek = 0; } }
        private int? _matchweek;
        [ProtoMember(50)] public int matchmonth { get { return _matchmonth ?? 0; } set { _matchmonth = value; } }
        public bool matchmonthSpecified { get { return _matchmonth != null; } set { if (!value) _matchmonth = null; else if (_matchmonth == null) _matchmonth = 0; } }
        private int? _matchmonth;
        /// <summary>
        /// queue is an optional long. Its Specified flag, not its value, shows whether the sender
        /// set it.
        /// </summary>
        [ProtoMember(51)] public long queue { get { return _queue ?? 0; } set { _queue = value; } }
        public bool queueSpecified { get { return _queue != null; } set { if (!value) _queue = null; else if (_queue == null) _queue = 0; } }
        private long? _queue;
        /// <summary>
        /// militaryrank is an optional long, with the same type as LegionMember.militaryrank, so
        /// values copy across without conversion.
        /// </summary>
        [ProtoMember(52)] public long militaryrank { get { return _militaryrank ?? 0; } set { _militaryrank = value; } }
        public bool militaryrankSpecified { get { return _militaryrank != null; } set { if (!value) _militaryrank = null; else if (_militaryrank == null) _militaryrank = 0; } }
        private long? _militaryrank;
        [ProtoMember(53)] public int termlv { get { return _termlv ?? 0; } set { _termlv = value; } }
        public bool termlvSpecified { get { return _termlv != null; } set { if (!value) _termlv = null; else if (_termlv == null) _termlv = 0; } }
        private int? _termlv;
        [ProtoMember(54)] public int goldcup { get { return _goldcup ?? 0; } set { _goldcup = value; } }
        public bool goldcupSpecified { get { return _goldcup != null; } set { if (!value) _goldcup = null; else if (_goldcup == null) _goldcup = 0; } }
        private int? _goldcup;
        [ProtoMember(55)] public int goldcuptime { get { return _goldcuptime ?? 0; } set { _goldcuptime = value; } }
        public bool goldcuptimeSpecified { get { return _goldcuptime != null; } set { if (!value) _goldcuptime = null; else if (_goldcuptime == null) _goldcuptime = 0; } }
        private int? _goldcuptime;
        [ProtoMember(56)] public int lgoldcup { get { return _lgoldcup ?? 0; } set { _lgoldcup = value; } }
        public bool lgoldcupSpecified { get { return _lgoldcup != null; } set { if (!value) _lgoldcup = null; else if (_lgoldcup == null) _lgoldcup = 0; } }
        private int? _lgoldcup;
        [ProtoMember(57)] public int lgoldcuptime { get { return _lgoldcuptime ?? 0; } set { _lgoldcuptime = value; } }
        public bool lgoldcuptimeSpecified { get { return _lgoldcuptime != null; } set { if (!value) _lgoldcuptime = null; else if (_lgoldcuptime == null) _lgoldcuptime = 0; } }
        private int? _lgoldcuptime;
        [ProtoMember(58)] public int invitenum { get { return _invitenum ?? 0; } set { _invitenum = value; } }
        public bool invitenumSpecified { get { return _invitenum != null; } set { if (!value) _invitenum = null; else if (_invitenum == null) _invitenum = 0; } }
        private int? _invitenum;
        [ProtoMember(59)] public int invitemilitarynum { get { return _invitemilitarynum ?? 0; } set { _invitemilitarynum = value; } }
        public bool invitemilitarynumSpecified { get { return _invitemilitarynum != null; } set { if (!value) _invitemilitarynum = null; else if (_invitemilitarynum == null) _invitemilitarynum = 0; } }
        private int? _invitemilitarynum;
        /// <summary>
        /// toltime, like the other time members in User, is an int with a presence flag and a 0
        /// fallback.
        /// </summary>
        [ProtoMember(60)] public int toltime { get { return _toltime ?? 0; } set { _toltime = value; } }
        public bool toltimeSpecified { get { return _toltime != null; } set { if (!value) _toltime = null; else if (_toltime == null) _toltime = 0; } }
        private int? _toltime;
        [ProtoMember(61)] public int powerlimit { get { return _powerlimit ?? 0; } set { _powerlimit = value; } }
        public bool powerlimitSpecified { get { return _powerlimit != null; } set { if (!value) _powerlimit = null; else if (_powerlimit == null) _powerlimit = 0; } }
        private int? _powerlimit;
        [ProtoMember(62)] public int maxtermlv { get { return _maxtermlv ?? 0; } set { _maxtermlv = value; } }
        public bool maxtermlvSpecified { get { return _maxtermlv != null; } set { if (!value) _maxtermlv = null; else if (_maxtermlv == null) _maxtermlv = 0; } }
        private int? _maxtermlv;
        [ProtoMember(63)] public int dscore { get { return _dscore ?? 0; } set { _dscore = value; } }
        public bool dscoreSpecified { get { return _dscore != null; } set { if (!value) _dscore = null; else if (_dscore == null) _dscore = 0; } }
        private int? _dscore;
        [ProtoMember(64)] public int logindate { get { return _logindate ?? 0; } set { _logindate = value; } }
        public bool logindateSpecified { get { return _logindate != null; } set { if (!value) _logindate = null; else if (_logindate == null) _logindate = 0; } }
        private int? _logindate;
        [ProtoMember(65)] public int calllv { get { return _calllv ?? 0; } set { _calllv = value; } }
        public bool calllvSpecified { get { return _calllv != null; } set { if (!value) _calllv = null; else if (_calllv == null) _calllv = 0; } }
        private int? _calllv;
        [ProtoMember(66)] public int nmaxtermlv { get { return _nmaxtermlv ?? 0; } set { _nmaxtermlv = value; } }
        public bool nmaxtermlvSpecified { get { return _nmaxtermlv != null; } set { if (!value) _nmaxtermlv = null; else if (_nmaxtermlv == null) _nmaxtermlv = 0; } }
        private int? _nmaxtermlv;
        [ProtoMember(67)] public int maxcalllv { get { return _maxcalllv ?? 0; } set { _maxcalllv = value; } }
        public bool maxcalllvSpecified { get { return _maxcalllv != null; } set { if (!value) _maxcalllv = null; else if (_maxcalllv == null) _maxcalllv = 0; } }
        private int? _maxcalllv;
        /// <summary>
        /// medal is a long while weekmedal, just below, is an int, so the two members have
        /// different ranges.
        /// </summary>
        [ProtoMember(68)] public long medal { get { return _medal ?? 0; } set { _medal = value; } }
        public bool medalSpecified { get { return _medal != null; } set { if (!value) _medal = null; else if (_medal == null) _medal = 0; } }
        private long? _medal;
        [ProtoMember(69)] public int weekmedal { get { return _weekmedal ?? 0; } set { _weekmedal = value; } }
        public bool weekmedalSpecified { get { return _weekmedal != null; } set { if (!value) _weekmedal = null; else if (_weekmedal == null) _weekmedal = 0; } }
        private int? _weekmedal;
        /// <summary>
        /// chestkey, chestkeytime and chestkeylimit are three independent optional ints. Nothing in
        /// this class relates or bounds them.
        /// </summary>
        [ProtoMember(70)] public int chestkey { get { return _chestkey ?? 0; } set { _chestkey = value; } }
        public bool chestkeySpecified { get { return _chestkey != null; } set { if (!value) _chestkey = null; else if (_chestkey == null) _chestkey = 0; } }
        private int? _chestkey;
        [ProtoMember(71)] public int chestkeytime { get { return _chestkeytime ?? 0; } set { _chestkeytime = value; } }
        public bool chestkeytimeSpecified { get { return _chestkeytime != null; } set { if (!value) _chestkeytime = null; else if (_chestkeytime == null) _chestkeytime = 0; } }
        private int? _chestkeytime;
        [ProtoMember(72)] public int chestkeylimit { get { return _chestkeylimit ?? 0; } set { _chestkeylimit = value; } }
        public bool chestkeylimitSpecified { get { return _chestkeylimit != null; } set { if (!value) _chestkeylimit = null; else if (_chestkeylimit == null) _chestkeylimit = 0; } }
        private int? _chestkeylimit;
        [ProtoMember(73)] public int dscorelimit { get { return _dscorelimit ?? 0; } set { _dscorelimit = value; } }
        public bool dscorelimitSpecified { get { return _dscorelimit != null; } set { if (!value) _dscorelimit = null; else if (_dscorelimit == null) _dscorelimit = 0; } }
        private int? _dscorelimit;
        /// <summary>
        /// dreward and drewardlimit close the record as optional ints. A new optional member would
        /// take the next free tag after 75 and follow the same three-part property, flag and
        /// backing-field shape.
        /// </summary>
        [ProtoMember(74)] public int dreward { get { return _dreward ?? 0; } set { _dreward = value; } }
        public bool drewardSpecified { get { return _dreward != null; } set { if (!value) _dreward = null; else if (_dreward == null) _dreward = 0; } }
        private int? _dreward;
        [ProtoMember(75)] public int drewardlimit { get { return _drewardlimit ?? 0; } set { _drewardlimit = value; } }
        public bool drewardlimitSpecified { get { return _drewardlimit != null; } set { if (!value) _drewardlimit = null; else if (_drewardlimit == null) _drewardlimit = 0; } }
        private int? _drewardlimit;
    }

    /// <summary>
    /// This request sends a single int open in Params. Its response carries only the status block.
    /// </summary>
    [ProtoContract]
    public class UserPositionOpenRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public UserPositionOpenRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int open;
        }
    }

    [ProtoContract]
    public class UserPositionOpenResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    /// <summary>
    /// The position request sends latitude and longitude as single-precision floats. Both are plain
    /// fields, so an omitted coordinate reads as 0.
    /// </summary>
    [ProtoContract]
    public class UserPositionRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public UserPositionRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public float lat;
            [ProtoMember(2)] public float lon;
        }
    }
}
