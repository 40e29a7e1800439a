using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Enums shared across the garage screens.
/// </summary>
public class GameGlobalEnum
{
    /// <summary>
    /// Slots of the current tank's equips, in the order of EquipCaster.eqcGetCurTankEquips.
    /// </summary>
    public enum GEE_GarageCurEquipIndex
    {
        CHASS = 0,
        TURRE = 1,
        PAINT = 2,
        COUNT = 3,
    }
}

/// <summary>
/// Item types as the item data names them.
/// </summary>
public class TankConstService
{
    public const string ITM_TYPE_PD_CHASSIS = ClientConfig.ITM_TYPE_PD_CHASSIS;
    public const string ITM_TYPE_PD_TURRET = ClientConfig.ITM_TYPE_PD_TURRET;
    public const string ITM_TYPE_COATING = ClientConfig.ITM_TYPE_PD_COATING;
    public const string ITM_TYPE_APPLIQUE = ClientConfig.ITM_TYPE_PD_APPLIQUE;
    public const string ITM_TYPE_PD_ACCESSORY = ClientConfig.ITM_TYPE_PD_ACCESSORY;
}

/// <summary>
/// Chat channels and legion event types. World, team and private chat are the server's channel
/// types (world is 100 and legion chat 99 in GaragePanel.SwtichChat). Legion event types are the
/// etype strings of LegionEvent ("chat" as LegionCaster and GaragePanel compare it).
/// </summary>
public class Constant
{
    public const int CHAT_TYPE_TOGETHER = ChatType.WORLD;
    public const int CHAT_TYPE_MAIL = 99;
    public const int CHAT_TYPE_TEAM = ChatType.TEAM;
    public const int CHAT_TYPE_PRIVATE = ChatType.PTP;

    public const string EVT_LEGEND_CHAT = "chat";
    public const string EVT_LEGEND_JOINAPPLY = "joinapply";
    public const string EVT_LEGEND_JOINAGREE = "joinagree";
    public const string EVT_LEGEND_JOINREFUSE = "joinrefuse";
    public const string EVT_LEGEND_JOIN = "join";
    public const string EVT_LEGEND_LEAVE = "leave";
    public const string EVT_LEGEND_KICKOUT = "kickout";
    public const string EVT_LEGEND_JOBCHANGEUP = "jobchangeup";
    public const string EVT_LEGEND_JOBCHANGEDOWN = "jobchangedown";
    public const string EVT_LEGEND_DONATE = "donate";
}

/// <summary>
/// Legion jobs, as the server sends them (HelperUtils.SwitchJobTypeKey).
/// </summary>
public enum LegJobType
{
    LJT_NONE = 0,
    LJT_SIGNIN = 5,
    LJT_SECRETARY = 8,
    LJT_SECONDHOST = 10,
    LJT_HOST = 100,
}

/// <summary>
/// The lowest legion job holding the leader's rights.
/// </summary>
public enum LegionJob
{
    TUANZHANG_QUANXIAN = (int)LegJobType.LJT_HOST,
}

public class ConstantData
{
    public const int TIME_SECOND_IN_DAY = 24 * 60 * 60;
}

/// <summary>
/// Paperdoll part ids (ClientConfig.PD_PART_*).
/// </summary>
public class PaperdollHandle
{
    public const int PD_TURRET = ClientConfig.PD_PART_TURRET;
    public const int PD_CHASSIS = ClientConfig.PD_PART_CHASSIS;
    public const int PD_PAINT = ClientConfig.PD_PART_COATING;
}

public enum TANK_PAPERDOLL_TYPE
{
    TPT_GUN = ClientConfig.PD_PART_TURRET,
    TPT_BODY = ClientConfig.PD_PART_CHASSIS,
}

/// <summary>
/// Turret operate types of TurretController.turretSetOperateType: 1 follows the camera, 2 and 3 aim
/// by themselves.
/// </summary>
public enum ENTURRETOPERATE
{
    TURRET_AI = 2,
    TURRET_AUTO = 3,
}

public class TurretControl
{
    public class OperateType
    {
        public const int PLAYER = 1;
        public const int AI = (int)ENTURRETOPERATE.TURRET_AI;
    }
}
