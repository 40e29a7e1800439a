/*
 * Abstract base for game activities: subclasses supply init, teardown, push and update handlers,
 * and all of them share a time-window check.
 */
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 游戏demon活动的父类
/// </summary>
public abstract class GameActiveBase : IGameActive
{
    /// <summary>
    /// demon初始化
    /// </summary>
    public abstract void onInit();
    /// <summary>
    /// demon销毁
    /// </summary>
    public abstract void onFini();

    public abstract void actPushActive(ActiveInfo activeInfo, ClientActive clientActive);

    public abstract void actUpdateActive(Active active);
    /// <summary>
    /// 构造函数
    /// </summary>
    protected GameActiveBase()
    {

    }

    #region Inline Functions

    /// <summary>
    /// start and end are in seconds and are scaled by 1000 to compare with the server clock; end 0
    /// means no end. Example: start 100, end 0 and clock 150000 give true.
    /// </summary>
    public static bool isActivePlaying(long start, long end)
    {
        return Player.instance.plyGetCurSeverTime() >= start * 1000 && (Player.instance.plyGetCurSeverTime() <= end * 1000 || end == 0);
    }


    #endregion

}
