// The game's protocol (request and response frames), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    /// <summary>
    /// Sits in ResponseBase.change. The list fields start empty, so absent kinds read as empty
    /// lists, while mail, quest, relation, ulegion and user have no initializer and stay null when
    /// absent.
    /// </summary>
    [ProtoContract]
    public class ChangeData
    {
        [ProtoMember(1)] public List<Accessory> accessory = new List<Accessory>();
        [ProtoMember(2)] public List<Active> active = new List<Active>();
        [ProtoMember(3)] public List<Chest> chest = new List<Chest>();
        [ProtoMember(4)] public List<Driver> driver = new List<Driver>();
        [ProtoMember(5)] public List<Equip> equip = new List<Equip>();
        [ProtoMember(6)] public List<Item> item = new List<Item>();
        [ProtoMember(7)] public List<Mail> mail;
        [ProtoMember(8)] public Quest quest;
        [ProtoMember(9)] public Relation relation;
        [ProtoMember(10)] public List<Skin> skin = new List<Skin>();
        [ProtoMember(11)] public Ulegion ulegion;
        [ProtoMember(12)] public User user;
    }

    public static class ChatType
    {
        public const int WORLD = 100;
        public const int TEAM = 3;
        public const int PTP = 1;
    }

    public static class ProConfig
    {
        public const int SUCCEED_STATUS = 1;
    }

    /// <summary>
    /// Every request message in this protocol carries this at tag 1, with its Params, if any, at
    /// tag 2.
    /// </summary>
    [ProtoContract]
    public class RequestBase
    {
        [ProtoMember(1)] public Commands act;
        [ProtoMember(2)] public string report = "";
        [ProtoMember(3)] public int seq;
    }

    [ProtoContract]
    public class ResponseBase
    {
        /// <summary>
        /// The @ only escapes the C# keyword params; protobuf matches fields by tag, so the name
        /// never reaches the wire.
        /// </summary>
        [ProtoMember(1)] public List<string> @params = new List<string>();
        [ProtoMember(2)] public Commands act;
        /// <summary>
        /// Any response can carry a ChangeData here, and it is null when the response sent none.
        /// </summary>
        [ProtoMember(3)] public ChangeData change;
        [ProtoMember(4)] public int code;
        [ProtoMember(5)] public int seq;
        [ProtoMember(6)] public long time;
    }
}
