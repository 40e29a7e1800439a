// The game's protocol (friends, mail, notices, chat and ranks), written from its callers.
using System.Collections.Generic;
using ProtoBuf;

namespace com.yd.server.app.crazytank.protocol
{
    /// <summary>
    /// Declares protobuf-net message contracts for the social side of the game: account binding,
    /// profile edits, chat, friends, mail, GM notices, platform actions and score rankings. Most
    /// exchanges pair a request holding RequestBase at tag 1 and a nested Params at tag 2 with a
    /// response holding ResponseBase at tag 1 and a nested Data at tag 2. Shared payloads such as
    /// Chat, Mail, GmNotice, Rank and Relation are embedded by tag. Broadcast and notice classes
    /// carry neither base. The classes hold no logic, so their tag numbers are the whole wire
    /// format: renumbering a tag, or reusing one for another type, breaks any peer still reading
    /// the old layout.
    /// </summary>
    [ProtoContract]
    public class BindFaceBookRequest
    {
        /// <summary>
        /// Stays null after deserialization when the sender leaves it unset, because a null nested
        /// message is not written at all.
        /// </summary>
        [ProtoMember(1)] public RequestBase requestBase;
        /// <summary>
        /// The @ only escapes the C# keyword. protobuf-net matches fields by tag 2, so renaming
        /// this field leaves the wire format unchanged.
        /// </summary>
        [ProtoMember(2)] public BindFaceBookRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// These five strings start as "", so after deserialization an unset field reads as an
            /// empty string rather than null.
            /// </summary>
            [ProtoMember(1)] public string accesstoken = "";
            [ProtoMember(2)] public string accountid = "";
            [ProtoMember(3)] public string name = "";
            [ProtoMember(4)] public string newpwd = "";
            [ProtoMember(5)] public string platform = "";
        }
    }

    [ProtoContract]
    public class BindFaceBookResponse
    {
        /// <summary>
        /// ResponseBase sits at tag 1 here, as in every response in this file.
        /// </summary>
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// The response returns only platform, so the caller must keep any other binding
            /// details from its own request.
            /// </summary>
            [ProtoMember(1)] public string platform = "";
        }
    }

    [ProtoContract]
    public class ChangeNameRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public ChangeNameRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Both country and name travel in one request, so a single call changes them together.
            /// </summary>
            [ProtoMember(1)] public string country = "";
            [ProtoMember(2)] public string name = "";
        }
    }

    [ProtoContract]
    public class ChangeNameResponse
    {
        /// <summary>
        /// The outcome is carried entirely by ResponseBase. Tag 2 is unused, so a Data member could
        /// be added later at that tag without disturbing older readers.
        /// </summary>
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class ChangePhotoRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public ChangePhotoRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string photo = "";
        }
    }

    [ProtoContract]
    public class ChangePhotoResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class ChangeSignInfoRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public ChangeSignInfoRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string sign = "";
        }
    }

    [ProtoContract]
    public class ChangeSignInfoResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class Chat
    {
        /// <summary>
        /// Chat is the payload that ChatReceiveResponse.Data wraps at tag 1.
        /// </summary>
        [ProtoMember(1)] public string country = "";
        /// <summary>
        /// guid is an int here, while Rank.guid and FriendExamineNotice.guid are long. Any value
        /// sent in this field must fit in Int32.
        /// </summary>
        [ProtoMember(2)] public int guid;
        [ProtoMember(3)] public string message = "";
        [ProtoMember(4)] public long militaryrank;
        [ProtoMember(5)] public string name = "";
        /// <summary>
        /// targetid and targetname come back as 0 and "" when the sender leaves them unset.
        /// </summary>
        [ProtoMember(6)] public long targetid;
        [ProtoMember(7)] public string targetname = "";
        [ProtoMember(8)] public int termlv;
        [ProtoMember(9)] public int time;
        /// <summary>
        /// DefaultValue must match the initializer. protobuf-net skips writing a value equal to the
        /// declared default, and on read the field keeps its initializer. So a WORLD message omits
        /// tag 10 and still reads back as WORLD. If DefaultValue were dropped, protobuf-net would
        /// fall back to treating 0 as the default: a type of 0 would then go unwritten, and the
        /// reader's initializer would turn it into WORLD.
        /// </summary>
        [ProtoMember(10), System.ComponentModel.DefaultValue(ChatType.WORLD)] public int type = ChatType.WORLD;
        [ProtoMember(11)] public int vip;
    }

    [ProtoContract]
    public class ChatChannelRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public ChatChannelRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Unlike Chat.type, this type has no DefaultValue. A 0 is skipped on write and reads
            /// back as 0, not as ChatType.WORLD.
            /// </summary>
            [ProtoMember(1)] public string extra = "";
            [ProtoMember(2)] public string message = "";
            [ProtoMember(3)] public int type;
        }
    }

    [ProtoContract]
    public class ChatReceiveResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Null when tag 1 is absent, so a reader must check it before touching the Chat
            /// fields.
            /// </summary>
            [ProtoMember(1)] public Chat chat;
        }
    }

    [ProtoContract]
    public class ChatReportRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public ChatReportRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string content = "";
            /// <summary>
            /// target is a long id, and content is free text.
            /// </summary>
            [ProtoMember(2)] public long target;
            [ProtoMember(3)] public int type;
        }
    }

    [ProtoContract]
    public class CheckHadBindRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public CheckHadBindRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Lookup is keyed by accountid and platform together. The response returns bindid as a
            /// long, which reads as 0 when the server omits it.
            /// </summary>
            [ProtoMember(1)] public string accountid = "";
            [ProtoMember(2)] public string platform = "";
        }
    }

    [ProtoContract]
    public class CheckHadBindResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public long bindid;
            [ProtoMember(2)] public string platform = "";
        }
    }

    [ProtoContract]
    public class CleanupMailRequest
    {
        /// <summary>
        /// The request carries only RequestBase, so the server works out which mail to clear
        /// without any parameters.
        /// </summary>
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class CleanupMailResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class DealFriendApplyResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class FocusListRequest
    {
        /// <summary>
        /// Paged request: page goes out here, and FocusListResponse.Data returns page and totalpage
        /// at tags 2 and 3.
        /// </summary>
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public FocusListRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public int page;
        }
    }

    [ProtoContract]
    public class FocusListResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// protobuf-net adds decoded items to this list. A new instance starts empty, so an
            /// omitted tag leaves focus empty rather than null.
            /// </summary>
            [ProtoMember(1)] public List<User> focus = new List<User>();
            [ProtoMember(2)] public int page;
            [ProtoMember(3)] public int totalpage;
        }
    }

    [ProtoContract]
    public class FriendAddResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// The only thing returned is target, as a long.
            /// </summary>
            [ProtoMember(1)] public long target;
        }
    }

    [ProtoContract]
    public class FriendApplyRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public FriendApplyRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// target is a single long id, while FriendExamineRequest and FriendGiftRequest take
            /// lists of ids.
            /// </summary>
            [ProtoMember(1)] public long target;
        }
    }

    [ProtoContract]
    public class FriendApplyResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Returns target at tag 1 with the same long type as the request's target.
            /// </summary>
            [ProtoMember(1)] public long target;
        }
    }

    [ProtoContract]
    public class FriendExamineNotice
    {
        /// <summary>
        /// A bare notice with only guid, a long, and no ResponseBase.
        /// </summary>
        [ProtoMember(1)] public long guid;
    }

    [ProtoContract]
    public class FriendExamineRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public FriendExamineRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// One request applies a single int type to every id in target. An empty list is simply
            /// not written.
            /// </summary>
            [ProtoMember(1)] public List<long> target = new List<long>();
            [ProtoMember(2)] public int type;
        }
    }

    [ProtoContract]
    public class FriendExamineResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class FriendGiftRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public FriendGiftRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// targets is a list, so one request covers several friends. FriendGiftResponse returns
            /// only ResponseBase, with no result for each target.
            /// </summary>
            [ProtoMember(1)] public List<long> targets = new List<long>();
        }
    }

    [ProtoContract]
    public class FriendGiftResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class FriendRankRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public FriendRankRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// The search name, page and platform all travel together. The response returns name
            /// and totalpage, but not page.
            /// </summary>
            [ProtoMember(1)] public string name = "";
            [ProtoMember(2)] public int page;
            [ProtoMember(3)] public string platform = "";
        }
    }

    [ProtoContract]
    public class FriendRankResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public string name = "";
            [ProtoMember(2)] public int totalpage;
            /// <summary>
            /// A list of User at tag 3, which is empty when the response carries none.
            /// </summary>
            [ProtoMember(3)] public List<User> user = new List<User>();
        }
    }

    [ProtoContract]
    public class FriendRemoveRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public FriendRemoveRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// Removal takes a single long id.
            /// </summary>
            [ProtoMember(1)] public long target;
        }
    }

    [ProtoContract]
    public class FriendRemoveResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GameNoticeBroadcast
    {
        /// <summary>
        /// notice is a list of strings sent with one noticeid string. The broadcast has no
        /// ResponseBase.
        /// </summary>
        [ProtoMember(1)] public List<string> notice = new List<string>();
        [ProtoMember(2)] public string noticeid = "";
    }

    [ProtoContract]
    public class GetGmNoticeListRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetGmNoticeListRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// language is the only filter. The response returns a list of GmNotice at tag 1.
            /// </summary>
            [ProtoMember(1)] public string language = "";
        }
    }

    [ProtoContract]
    public class GetGmNoticeListResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public List<GmNotice> notice = new List<GmNotice>();
        }
    }

    [ProtoContract]
    public class GetMailExtrRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetMailExtrRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// The request takes a list of mailids, but the response Data holds a single mailid
            /// string.
            /// </summary>
            [ProtoMember(1)] public List<string> mailids = new List<string>();
        }
    }

    [ProtoContract]
    public class GetMailExtrResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public string mailid = "";
        }
    }

    [ProtoContract]
    public class GetPlatformCodeRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetPlatformCodeRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// code is the only parameter, and the result comes back through ResponseBase alone.
            /// </summary>
            [ProtoMember(1)] public string code = "";
        }
    }

    [ProtoContract]
    public class GetPlatformCodeRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GetPlayformFriendIdsRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetPlayformFriendIdsRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// The response Data returns ptfriends as one string rather than a list.
            /// </summary>
            [ProtoMember(1)] public string platform = "";
        }
    }

    [ProtoContract]
    public class GetPlayformFriendIdsResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public string ptfriends = "";
        }
    }

    [ProtoContract]
    public class GetRewardJustOnceRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetRewardJustOnceRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// type is a string, and GetRewardJustOnceResponse.Data returns a string type at tag 1.
            /// </summary>
            [ProtoMember(1)] public string type = "";
        }
    }

    [ProtoContract]
    public class GetRewardJustOnceResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public string type = "";
        }
    }

    [ProtoContract]
    public class GetVipRewardRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public GetVipRewardRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// level is an int. A level of 0 is not written and reads back as 0.
            /// </summary>
            [ProtoMember(1)] public int level;
        }
    }

    [ProtoContract]
    public class GetVipRewardResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class GmNotice
    {
        /// <summary>
        /// GmNotice mixes int flags (hasdone, important) with the string fields content, rewards
        /// and title. time is an int, while Mail.stime is a long.
        /// </summary>
        [ProtoMember(1)] public string content = "";
        [ProtoMember(2)] public int hasdone;
        [ProtoMember(3)] public int id;
        [ProtoMember(4)] public int important;
        [ProtoMember(5)] public string rewards = "";
        [ProtoMember(6)] public int time;
        [ProtoMember(7)] public string title = "";
    }

    [ProtoContract]
    public class Mail
    {
        /// <summary>
        /// extr is a single string paired with its own extrstate, alongside the overall mailstate.
        /// </summary>
        [ProtoMember(1)] public string extr = "";
        [ProtoMember(2)] public int extrstate;
        [ProtoMember(3)] public string id = "";
        [ProtoMember(4)] public int mailstate;
        [ProtoMember(5)] public int mtype;
        [ProtoMember(6)] public long senderid;
        [ProtoMember(7)] public string sendername = "";
        [ProtoMember(8)] public long stime;
        /// <summary>
        /// title is a list of strings rather than one string, and it starts empty.
        /// </summary>
        [ProtoMember(9)] public List<string> title = new List<string>();
    }

    [ProtoContract]
    public class MailListRequest
    {
        /// <summary>
        /// MailListRequest, like CleanupMailRequest and ReadMailRequest, carries only RequestBase.
        /// </summary>
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class MailListResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Every mail arrives in this one list.
            /// </summary>
            [ProtoMember(1)] public List<Mail> mail = new List<Mail>();
        }
    }

    [ProtoContract]
    public class NewGmNoticeBroadcast
    {
        /// <summary>
        /// important is an int, and lang and ptfrom are strings that read as "" when unset. The
        /// broadcast has no ResponseBase.
        /// </summary>
        [ProtoMember(1)] public int important;
        [ProtoMember(2)] public string lang = "";
        [ProtoMember(3)] public string ptfrom = "";
    }

    [ProtoContract]
    public class NewMailResponse
    {
        /// <summary>
        /// IsRequired makes protobuf-net write mtype even when it is 0. Without it, a 0 would be
        /// skipped, and the reader would still see 0 only because int starts at zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int mtype;
    }

    [ProtoContract]
    public class PlatFormInviteRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public PlatFormInviteRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// platform is the only parameter. The same Params shape is repeated in
            /// PlatFormShareRequest.
            /// </summary>
            [ProtoMember(1)] public string platform = "";
        }
    }

    [ProtoContract]
    public class PlatFormInviteResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class PlatFormShareRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public PlatFormShareRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string platform = "";
        }
    }

    [ProtoContract]
    public class PlatFormShareResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class PlatFormSynchroRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public PlatFormSynchroRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// name and platform are sent together. No response type is declared for this request.
            /// </summary>
            [ProtoMember(1)] public string name = "";
            [ProtoMember(2)] public string platform = "";
        }
    }

    [ProtoContract]
    public class PlatformNoticeBroadcast
    {
        /// <summary>
        /// A single string at tag 1, with no id and no base.
        /// </summary>
        [ProtoMember(1)] public string notice = "";
    }

    [ProtoContract]
    public class Rank
    {
        /// <summary>
        /// Rank keeps value as a string, so non-numeric or large scores pass through unchanged.
        /// guid and tmp are longs, and the remaining numbers are ints.
        /// </summary>
        [ProtoMember(1)] public int calllv;
        [ProtoMember(2)] public string country = "";
        [ProtoMember(3)] public long guid;
        [ProtoMember(4)] public int lv;
        [ProtoMember(5)] public string name = "";
        [ProtoMember(6)] public int time;
        [ProtoMember(7)] public long tmp;
        [ProtoMember(8)] public string value = "";
        [ProtoMember(9)] public int vip;
    }

    [ProtoContract]
    public class ReadMailRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
    }

    [ProtoContract]
    public class ReadMailResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class Relation
    {
        /// <summary>
        /// apply is a single string, while friend and hassend are lists of strings. sendnum is a
        /// plain int.
        /// </summary>
        [ProtoMember(1)] public string apply = "";
        [ProtoMember(2)] public List<string> friend = new List<string>();
        [ProtoMember(3)] public List<string> hassend = new List<string>();
        [ProtoMember(4)] public int sendnum;
    }

    [ProtoContract]
    public class ScoreRankRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public ScoreRankRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// page, place, term and type are all returned in ScoreRankResponse.Data at tags 4, 5,
            /// 7 and 9.
            /// </summary>
            [ProtoMember(1)] public int page;
            [ProtoMember(2)] public int place;
            [ProtoMember(3)] public int term;
            [ProtoMember(4)] public string type = "";
        }
    }

    [ProtoContract]
    public class ScoreRankResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// Besides the returned query fields, Data adds end, my (an int) and myvalue (a
            /// string), together with the list of Rank entries and totalpage.
            /// </summary>
            [ProtoMember(1)] public int end;
            [ProtoMember(2)] public int my;
            [ProtoMember(3)] public string myvalue = "";
            [ProtoMember(4)] public int page;
            [ProtoMember(5)] public int place;
            [ProtoMember(6)] public List<Rank> rank = new List<Rank>();
            [ProtoMember(7)] public int term;
            [ProtoMember(8)] public int totalpage;
            [ProtoMember(9)] public string type = "";
        }
    }

    [ProtoContract]
    public class SomeUserRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public SomeUserRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// guids is a list of longs. The response Data has an int param at tag 1, named like
            /// this field, alongside the users list.
            /// </summary>
            [ProtoMember(1)] public List<long> guids = new List<long>();
            [ProtoMember(2)] public int param;
        }
    }

    [ProtoContract]
    public class SomeUserResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public int param;
            [ProtoMember(2)] public List<User> users = new List<User>();
        }
    }

    [ProtoContract]
    public class UpdatePlatformFriendRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public UpdatePlatformFriendRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// accountid is a list of strings, sent with single id and platform strings. The
            /// response returns ptfriends as one string.
            /// </summary>
            [ProtoMember(1)] public List<string> accountid = new List<string>();
            [ProtoMember(2)] public string id = "";
            [ProtoMember(3)] public string platform = "";
        }
    }

    [ProtoContract]
    public class UpdatePlatformFriendResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            [ProtoMember(1)] public string ptfriends = "";
        }
    }

    [ProtoContract]
    public class UploadBugRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public UploadBugRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            /// <summary>
            /// content is one free-text string, and the result comes back only through
            /// ResponseBase.
            /// </summary>
            [ProtoMember(1)] public string content = "";
        }
    }

    [ProtoContract]
    public class UploadBugResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
    }

    [ProtoContract]
    public class WatchUserRequest
    {
        [ProtoMember(1)] public RequestBase requestBase;
        [ProtoMember(2)] public WatchUserRequest.Params @params;

        [ProtoContract]
        public class Params
        {
            [ProtoMember(1)] public string name = "";
            /// <summary>
            /// The request carries both name and a long target.
            /// </summary>
            [ProtoMember(2)] public long target;
        }
    }

    [ProtoContract]
    public class WatchUserResponse
    {
        [ProtoMember(1)] public ResponseBase responseBase;
        [ProtoMember(2)] public Data data;

        [ProtoContract]
        public class Data
        {
            /// <summary>
            /// driver and equip are lists that start empty. legion, ulegion and user are nested
            /// messages that stay null when absent, so each needs a null check before use.
            /// </summary>
            [ProtoMember(1)] public List<Driver> driver = new List<Driver>();
            [ProtoMember(2)] public List<Equip> equip = new List<Equip>();
            [ProtoMember(3)] public int equipnum;
            [ProtoMember(4)] public Legion legion;
            [ProtoMember(5)] public string skin = "";
            [ProtoMember(6)] public int totalfight;
            [ProtoMember(7)] public Ulegion ulegion;
            [ProtoMember(8)] public User user;
        }
    }
}
