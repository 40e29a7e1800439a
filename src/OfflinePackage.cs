/*
 * Lazily created singleton that maps protocol commands to local handlers so commands can be
 * answered offline. Each Commands value holds at most one handler, and sendEvent calls it
 * synchronously or does nothing if none is registered. onInitModules and onFiniModules clear the
 * table around GameRoom's init and fini. Release drops the instance, so the next access creates a
 * fresh, empty one.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class OfflinePackage
{
    static OfflinePackage instance_ = null;
    private OfflinePackage() { }

    Dictionary<Commands, Callback<Object>> requestMap = new Dictionary<Commands, Callback<Object>>();

    public static string enterLocalRoomId = string.Empty;

    public static string focusSceneId = string.Empty;
    public static OfflinePackage instance
    {
        get
        {
            if(instance_ == null)
            {
                instance_ = new OfflinePackage();
            }
            return instance_;
        }
    }

    public static void Release()
    {
        instance_ = null;
    }


    public static void onInitModules()
    {
        // Clears only an existing instance and does not create one.
        if(instance_ != null)
        {
            instance_.requestMap.Clear();
        }
        GameRoom.instance.onInit();
    }

    public static void onFiniModules()
    {
        GameRoom.instance.onFini();
        if(instance_ != null)
        {
            instance_.requestMap.Clear();
        }
    }

    /// <summary>
    /// 注册离线命令执行函数
    /// </summary>
    /// <param name="cmd">协议命令</param>
    /// <param name="eventHandle">执行函数</param>
    public void registerEvent(Commands cmd, Callback<Object> eventHandle)
    {
        // Indexer assignment replaces any earlier handler, so the last registration for a command
        // wins.
        this.requestMap[cmd] = eventHandle;
    }

    /// <summary>
    /// 取消离线命令执行函数
    /// </summary>
    /// <param name="cmd">协议命令</param>
    public void unregisterEvent(Commands cmd)
    {
        this.requestMap.Remove(cmd);
    }

    /// <summary>
    /// 执行离线命令执行函数
    /// </summary>
    /// <param name="cmd">协议命令</param>
    /// <param name="obj">参数</param>
    public void sendEvent(Commands cmd, Object obj)
    {
        Callback<Object> handle = null;
        // Commands with no handler are silently ignored.
        if(requestMap.TryGetValue(cmd, out handle))
        {
            handle(obj);
        }
    }
}
