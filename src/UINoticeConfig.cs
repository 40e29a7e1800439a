/// <summary>
/// Holds the string keys that name individual notice states, one per field. They are public static
/// fields rather than constants, so any code can reassign them at run time and their values are
/// read when used, not compiled in.
/// </summary>
public class UINoticeConfig
{
    public static string SystemNotice = "systemnotice";
    public static string MailNotice = "mailnotice";
    public static string FriendMailNotice = "friendmailnotice";
    public static string UnReadSystemNotice = "unreadsystemnotice";

    public static string ApplyFriendNotice = "applyfriendnotice";
	/// <summary>
	/// 签到活动
	/// </summary>
	public static string ActiveSignInDayNotice = "activesignindaynotice";
    public static string ActiveSignInNotice = "activesigninnotice";
    public static string ActiveLvUpNotice = "activelvupnotice";
    public static string ActivecollectNotice = "activecollectnotice";
    public static string ActiveweekcardNotice = "activeweekcardnotice";
    public static string ActiveonlineNotice = "activeonlinenotice";
    public static string ActivecostNotice = "activecostnotice";
    public static string QuestNotice = "questnotice";
    public static string AchieveNotice = "achievenotice";

}
