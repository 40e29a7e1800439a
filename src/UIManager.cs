/*
 * Keeps the scene's UI screens in four kinds: one current panel, a stack of windows whose last
 * entry is treated as the top, one loading screen and one network window. Show calls go through
 * UIMGetChild, which takes a cached instance from uiOpendObj or loads, instantiates and caches the
 * prefab, then hands it to a callback under the root for its WindowType. For stacked windows that
 * callback runs setWindowState, which adds the name to windowStack and tells the windows below how
 * to react, based on WindowLevel. Single-window closes remove the name from the stack and cache,
 * then walk the stack to re-show what lies beneath. Pending loads are checked against
 * currentPanel, currentLoading, currentNetWindow or lastRequestOpenWindowName when they finish, so
 * a screen closed or replaced meanwhile is dropped. Awake must run before any show call, because
 * those calls index the root transforms it fills.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 界面管理类
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Window name shared by UIMShowInformWindow and UIMShowNetWindow. UIMGetChild renames each
    /// instance to its window name, so comparing a GameObject's name with this constant tells
    /// whether that shared window is on top.
    /// </summary>
    public const string netWindowName = "InformWindow";

    public static int BASE_PANEL_DEPTH = 1;
    public static int BASE_WINDOW_DEPTH = 30;

    /// <summary>
    /// Name of the active panel, or null. UIMShowWindow passes it with each load, and the load is
    /// dropped if the value has changed by the time the asset arrives.
    /// </summary>
    public static string currentPanel = null;
    /// <summary>
    /// Name of the loading screen being shown or loaded. UIMCloseLoading clears it, so a load that
    /// finishes afterwards is destroyed instead of opened.
    /// </summary>
    public static string currentLoading = null;
    /// <summary>
    /// Plays the role of currentLoading for the network window. Only UIMShowNetWindow sets it and
    /// only UIMCloseNetWindow clears it.
    /// </summary>
    public static string currentNetWindow = null;

    /// <summary>
    /// Instantiated UI objects keyed by window name. UIMGetChild adds entries, UIMRemoveFromCache
    /// removes them, and UIMGetOpened and UIMIsOpened only read the map, so "opened" here means "in
    /// the map", not "visible".
    /// </summary>
    private static Dictionary<string, GameObject> uiOpendObj = new Dictionary<string, GameObject>();

    /// <summary>
    /// 用栈存当前show的window，以实现按返回键则先一个一个关满足条件（level】=4 && type != loading）的面板，再退出
    /// </summary>
    private static List<string> windowStack = new List<string>();

    //用于获取对应类型的UI层级对象
    private static Dictionary<WindowType, Transform> windowTypeToRootMaps_ = new Dictionary<WindowType, Transform>();

    /// <summary>
    /// Set by the first UIManager that runs Awake. Later instances leave it unchanged, but each
    /// Awake still overwrites the shared root transforms.
    /// </summary>
    public static UIManager instance;
    private static bool isUseWindowLevel = false;
    /// <summary>
    /// Single slot for the window whose load UIMShowWindow has started; a repeat request for that
    /// name is ignored until the load callback clears it. Because it holds only one name,
    /// requesting A, then B, then A again while both are loading starts a second load of A.
    /// </summary>
    private static string lastRequestOpenWindowName = null;

    /// <summary>
    /// GameObject.Find returns null for a missing path, so the scene must contain
    /// UIRoot/Canvas/&lt;enum name&gt; for each of the five canvas types and UIRoot/EffectCanvas,
    /// or reading .transform throws here.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        //在awake初始化所有的类型对于的transform对象容器
        windowTypeToRootMaps_[WindowType.WT_BG] = GameObject.Find("UIRoot/Canvas/" + WindowType.WT_BG.ToString()).transform;
        windowTypeToRootMaps_[WindowType.WT_PANEL] = GameObject.Find("UIRoot/Canvas/" + WindowType.WT_PANEL.ToString()).transform;
        windowTypeToRootMaps_[WindowType.WT_WINDOW] = GameObject.Find("UIRoot/Canvas/" + WindowType.WT_WINDOW.ToString()).transform;
        windowTypeToRootMaps_[WindowType.WT_TIP] = GameObject.Find("UIRoot/Canvas/" + WindowType.WT_TIP.ToString()).transform;
        windowTypeToRootMaps_[WindowType.WT_LOADING] = GameObject.Find("UIRoot/Canvas/" + WindowType.WT_LOADING.ToString()).transform;

        //UI和特效结构隔离
        windowTypeToRootMaps_[WindowType.WT_EFFECT] = GameObject.Find("UIRoot/EffectCanvas").transform;
    }

    /// <summary>
    /// On Escape release the stacked windows get the cancel first. triggerWindowCancel returns
    /// false only for an empty stack or a running tutorial, and the tutorial case is filtered again
    /// here, so the quit prompt appears only with no stacked window and no tutorial.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (triggerWindowCancel() == false)
            {
                if (!TurManger.instance.isTuring)
                {
                    // The quit prompt uses animation and a close button with uiOrder 99; its
                    // button quits the application.
                    UIMShowInformWindow(Localization.Get("ui_quit_tip", true), Localization.Get("ui_makesure", true), () =>
                    {
                        Application.Quit();
                    }, true, true, null, false, false, 0L, null, 99);
                }
            }
        }
    }

    public static void UIMEnableTutorial(string tutId, bool activeMask, bool enable)
    {
    }

    /// <summary>
    /// The entry is not checked against the cache, and setWindowState keeps alert-level windows
    /// last, so this is the last name in stack order, not always the most recently opened one.
    /// </summary>
    public static string UIMGetLastOpenWindowName()
    {
        if (windowStack.Count > 0)
        {
            return windowStack[windowStack.Count - 1];
        }
        return string.Empty;
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    /// <param name="windowName"></param>
    /// <param name="windowParams"></param>
    /// <param name="winType"></param>
    /// <param name="closeAll"></param>
    /// <param name="showMask"></param>
    /// <param name="needHidLastWindow"></param>
    /// <param name="updateIfExist"></param>
    /// <param name="openCallback"></param>
    public static void UIMShowWindow(string windowName,
        System.Collections.IDictionary windowParams = null,
         WindowType winType = WindowType.WT_WINDOW,
        TweenType tweenType = TweenType.ZOOM,
        bool closeAll = false,
        bool showMask = true,
        bool needHidLastWindow = true,
        int updateIfExist = 0,
        Callback<GameObject> openCallback = null,
        LuaInterface.LuaTable loadedLuaCtrl = null,
        bool Pointwhere = true,
        bool isTur = false,
        LuaInterface.LuaTable luaWindowParams = null)
    {
        // A name already on the stack is ignored when updateIfExist is 0, moved to the top and
        // re-layered when it is 1, and updated in place for any other value. A new name is loaded
        // through UIMGetChild and registered by setWindowState in the load callback. With
        // closeAll, every stacked window is closed first and the name is always treated as new.
        GameManager.instance.eventRecord.record("ShowWindow", windowName);

        // The tutorial overlays are torn down before any other check, so this happens even when
        // the call then returns early.
        if (isTur)
        {
            TurManger.instance.DestoryLastCanvas(false);
            TurManger.instance.DestoryALLNotice();
            TurManger.instance.DestoryALLHand();
            TurManger.instance.disEnableMask();
        }

        bool isExisted = false;
        // existIndex keeps the position from before any UIMCloseAllWindow call. After closeAll it
        // no longer matches the stack, but it is only compared with -1 below.
        int existIndex = windowStack.IndexOf(windowName);
        if (existIndex >= 0)
        {
            if (updateIfExist == 0)
            {
                return;
            }
            else
            {
                isExisted = true;
            }
        }

        if (closeAll)
        {
            //closeAll
            UIMCloseAllWindow();
            isExisted = false;
        }
        if (isExisted == true)
        {
            GameObject openedWin = UIMGetOpened(windowName);
            // A name can stay on windowStack after its cache entry was removed; in that case
            // nothing is shown.
            if (openedWin == null)
            {
                return;
            }
            Window openedWinComp = openedWin.GetComponent<Window>();
            if (updateIfExist == 1)
            {
                // The entry is removed before setWindowState runs, so that method sees the next
                // window as the top. The window is then re-added above it, and the windows beneath
                // are re-layered against its level.
                windowStack.RemoveAt(existIndex);
                setWindowState(windowName, openedWinComp, windowParams, tweenType, openCallback, loadedLuaCtrl);
                openedWinComp.justShow();
            }

            // Lua parameters take priority: windowParams is used only when luaWindowParams is
            // null. The new-window branch follows the same rule.
            if (luaWindowParams != null)
            {
                openedWinComp.updateLua(luaWindowParams);
            }
            else
            {
                openedWinComp.update(windowParams);
            }

            if (openCallback != null)
            {
                openCallback(openedWin);
            }
        }
        else
        {
            // Skips a second request for a window whose load is still pending. The existIndex
            // check limits this to names not on the stack, so after closeAll a stacked name still
            // reloads.
            if (lastRequestOpenWindowName == windowName && existIndex == -1)
            {
                //已经在加载了，不用再去加载
                return;
            }
            lastRequestOpenWindowName = windowName;

            // currentPanel is passed so that UIMGetChild can drop the result if the panel changes
            // during the load. The callback runs at once when the window is cached, or later after
            // loading.
            UIMGetChild(currentPanel, windowName, windowTypeToRootMaps_[winType], delegate (GameObject openedWin)
            {
                // Cleared on every callback run, including the null result of a dropped load, so
                // the window can be requested again.
                lastRequestOpenWindowName = string.Empty;
                if (openedWin == null)
                {
                    // A null result means the load was dropped. The Lua controller prepared for
                    // this window is passed to LuaUIManager.ClearLuaWindow.
                    if (loadedLuaCtrl != null)
                    {
                        LuaFramework.Util.CallMethodP("LuaUIManager.ClearLuaWindow", loadedLuaCtrl);
                    }
                    return;
                }

                Window openedWinComp = openedWin.GetComponent<Window>();
                // These flags are set before setWindowState because that method reads pointwhere
                // to decide whether to attach PointAnywhere to the mask.
                openedWinComp.CloseAll = closeAll;
                openedWinComp.ShowMask = showMask;
                openedWinComp.pointwhere = Pointwhere;
                openedWinComp.isTur = isTur;
                setWindowState(windowName, openedWinComp, windowParams, tweenType, openCallback, loadedLuaCtrl);

                if (luaWindowParams != null)
                {
                    openedWinComp.openLua(luaWindowParams);
                }
                else
                {
                    openedWinComp.open(windowParams);
                }
                if (openCallback != null)
                {
                    openCallback(openedWinComp.gameObject);
                }
            });
        }
        // Runs on every path that reaches here, including a pending load, so in that case it runs
        // before the new window is opened.
        GameManager.instance.gmmGC(true, true, 1f);
    }

    /// <summary>
    /// Returns the object of the topmost stack entry that is still cached, removing and logging
    /// each stale entry above it. If no entry is cached it returns null and leaves the stack empty.
    /// After the call, the last entry is the returned window.
    /// </summary>
    private static GameObject getTopOpend()
    {
        GameObject top = null;
        for (int i = windowStack.Count - 1; i >= 0; i--)
        {
            top = UIMGetOpened(windowStack[i]);
            if (top == null)
            {
                Debug.LogErrorFormat("remove from window stack i = {0}", i);
                windowStack.RemoveAt(i);
            }
            else
            {
                break;
            }
        }
        return top;
    }

    /// <summary>
    /// Same pruning walk as getTopOpend, but returns the name. UIMCloseWindow relies on this, so
    /// that RemoveAt(Count - 1) removes exactly the returned name.
    /// </summary>
    private static string getTopName()
    {
        string topName = null;
        for (int i = windowStack.Count - 1; i >= 0; i--)
        {
            GameObject top = UIMGetOpened(windowStack[i]);
            if (top == null)
            {
                Debug.LogErrorFormat("remove from window stack i = {0}", i);
                windowStack.RemoveAt(i);
            }
            else
            {
                topName = windowStack[i];
                break;
            }
        }
        return topName;
    }

    /// <summary>
    /// Adds a window to windowStack and tells the windows already shown how to react, by
    /// WindowLevel: lower windows get ChangeOpenOtherHigh, higher ones NochangeOpenOther and equal
    /// ones ChangeOpenOtherEqual. The window must not be on the stack yet, since this method adds
    /// it.
    /// </summary>
    private static void setWindowState(string windowName, Window openedWinComp,
        IDictionary windowParams = null,
        TweenType tweenType = TweenType.ZOOM,
        Callback<GameObject> openCallback = null,
        LuaInterface.LuaTable loadedLuaCtrl = null)
    {
        GameObject openedWin = openedWinComp.gameObject;
        // With loadedLuaCtrl, the component must be a LuaFramework.LuaWindow; otherwise the cast
        // below throws InvalidCastException.
        if (loadedLuaCtrl != null)
        {
            ((LuaFramework.LuaWindow)openedWinComp).SetLuaTable(loadedLuaCtrl);
        }
        // PointAnywhere is added only when the window has a mask and pointwhere is true. playAni
        // is set when the window names an out animation.
        if (openedWinComp.WindowMask != null && openedWinComp.pointwhere)
        {
            PointAnywhere mask_pointer = openedWinComp.WindowMask.gameObject.AddComponent<PointAnywhere>();
            if (!string.IsNullOrEmpty(openedWinComp.AnimatNameOut))
            {
                mask_pointer.playAni = true;
            }
        }
        openedWinComp.WindowTween = tweenType;

        // Also called for its pruning: stale entries above the live top are removed before the
        // level comparison and before the new name is inserted.
        GameObject windowTop = getTopOpend(); //待打开window之前上一个window
        if (windowStack.Count >= 1 && windowTop != null)//windowsetactive是false，FindGameObjects会找不到
        {
            Window windowTopWin = windowTop.GetComponent<Window>();
            // diff is positive when the new window ranks above the current top.
            int diff = openedWinComp.WindowLevel - windowTopWin.WindowLevel;
            // TutorialWindow changes no other window's state, but it is still added to windowStack
            // below.
            if (!windowName.Equals("TutorialWindow"))
            {
                // Walk down the stack: each window below the new level gets ChangeOpenOtherHigh,
                // and the walk stops at the first window of equal or higher level. Example: with
                // stack levels [1, 2, 3] and a new level 4, all three get ChangeOpenOtherHigh and
                // index ends at -1. With [4, 2] and a new level 3, the 2 gets ChangeOpenOtherHigh,
                // then the 4 gets NochangeOpenOther and the walk stops.
                if (diff > 0)
                {
                    int index = 0;
                    for (index = windowStack.Count - 1; index >= 0; index--)
                    {
                        if (windowStack[index] != null)
                        {
                            GameObject win_object = UIMGetOpened(windowStack[index]);
                            if (win_object != null)
                            {
                                Window win = win_object.GetComponent<Window>();
                                if (win.WindowLevel < openedWinComp.WindowLevel)
                                {
                                    win.ChangeOpenOtherHigh(openedWin);
                                }
                                else if (win.WindowLevel > openedWinComp.WindowLevel)
                                {
                                    win.NochangeOpenOther(openedWin);
                                    break;
                                }
                                else
                                {
                                    win.ChangeOpenOtherEqual(openedWin);
                                    break;
                                }
                            }
                        }
                    }
                    //windowStack之前的都没在这个范围内，则应该是currentPanel
                    if (index < 0 && UIMGetOpened(currentPanel) != null)
                    {
                        // Reached only when the walk passed every stack entry; the panel then gets
                        // the same three-way treatment.
                        GameObject bottom_win = UIMGetOpened(currentPanel);
                        Window win = bottom_win.GetComponent<Window>();
                        if (win.WindowLevel < openedWinComp.WindowLevel)
                        {
                            win.ChangeOpenOtherHigh(openedWin);
                        }
                        else if (win.WindowLevel > openedWinComp.WindowLevel)
                        {
                            win.NochangeOpenOther(openedWin);
                        }
                        else
                        {
                            win.ChangeOpenOtherEqual(openedWin);
                        }
                    }
                }
                else if (diff < 0)
                {
                    // The new window is lower than the top, so only the top is told; nothing
                    // beneath it changes.
                    windowTopWin.NochangeOpenOther(openedWin);
                }
                else
                {
                    // When both are at LEVEL_ALERT_5 the roles swap, because the new window is
                    // inserted below the existing alert and must yield to it. For any other equal
                    // pair, the top yields to the new window.
                    if (openedWinComp.WindowLevel == windowTopWin.WindowLevel && windowTopWin.WindowLevel == (int)WindowLevel.LEVEL_ALERT_5)
                    {
                        openedWinComp.ChangeOpenOtherEqual(windowTop);
                    }
                    else
                    {
                        windowTopWin.ChangeOpenOtherEqual(openedWin);
                    }
                }
            }
            // Both branches below test that the current top is at LEVEL_ALERT_5; in that case the
            // new name goes just below the last entry, so the alert stays last. Example: [A,
            // Alert] plus B gives [A, B, Alert]; with two alerts, [A, X, Y] plus B gives [A, X, B,
            // Y].
            if (openedWinComp.WindowLevel == windowTopWin.WindowLevel && windowTopWin.WindowLevel == (int)WindowLevel.LEVEL_ALERT_5)
            {
                windowStack.Insert(windowStack.Count - 1, windowName);
            }
            else if (openedWinComp.WindowLevel != windowTopWin.WindowLevel && windowTopWin.WindowLevel == (int)WindowLevel.LEVEL_ALERT_5)
            {
                windowStack.Insert(windowStack.Count - 1, windowName);
            }
            else
            {
                windowStack.Add(windowName);
            }
        }
        else
        {   //hide底层主UI
            // With no live stacked window, the panel is hidden behind the new window through
            // justHidden, whatever the levels.
            if (UIMGetOpened(currentPanel) != null)
            {
                UIMGetOpened(currentPanel).GetComponent<Window>().justHidden(openedWin);
            }
            windowStack.Add(windowName);
        }
    } //setWindowState


    public static void UIMShowHintWindow(string msg, List<HintWindowButtonObj> buttons = null, bool showCloseButton = true, bool IsHiddenLast = false, Callback<GameObject> overmethod = null, float delayCloseTime = 0F)
    {
    }

    /// <summary>
    /// 单按钮弹窗 仅区分是否动画
    /// </summary>
    /// <param name="msgText"></param>
    /// <param name="btnText"></param>
    /// <param name="btnMethod"></param>
    /// <param name="isUseAnimat"></param>
    public static void UIMShowInformWindow(string msgText, string btnText, Callback btnMethod = null, bool isUseAnimat = true, bool isCloseBtn = false, Callback closeMethod = null, bool isTur = false, bool isshowtime = false, long waittime = 0, string closeStr = null, int uiOrder = -1)
    {
        // Null or empty messages are ignored.
        if (string.IsNullOrEmpty(msgText)) return;
        //把最上层弹窗是网络弹窗的消息合并
        GameObject currentTopUIObj = UIMGetCurrentTopUI(true);
        if (currentTopUIObj != null && currentTopUIObj.name == netWindowName)
        {
            InformWindow netWindow = currentTopUIObj.GetComponent<InformWindow>();
            netWindow.UiRefresh(msgText, btnText, btnMethod, isUseAnimat, isCloseBtn, closeMethod, isshowtime, waittime, closeStr, uiOrder);
        }
        else
        {
            // Opens InformWindow under the WT_TIP root with updateIfExist 0. If InformWindow is
            // already on the stack but not last, UIMShowWindow returns early and this message is
            // not shown. The dictionary keys match those UIMShowNetWindow builds for the same
            // window.
            bool isturs = isTur;
            UIMShowWindow(netWindowName, new Dictionary<object, object>{
                    { "informtext", msgText }, { "btntext", btnText }, { "Method", btnMethod },{ "isUseAnimat", isUseAnimat },{ "IsCloseBtn", isCloseBtn },
                    { "closeMethod", closeMethod },{ "isshowtime", isshowtime },{ "waittime", waittime },{ "closeStr", closeStr },{ "uiOrder", uiOrder }
                }, WindowType.WT_TIP, TweenType.ZOOM, false, true, false, 0, null,null, true, isturs);
        }
    }

    public static void UIMShowShowContentWindow(string title, List<RewardBaseData> GetThings, string ButtonText, string ButtonCountStr = null, Sprite ButtonSprite = null, Callback method = null, bool IsUseCanel = false, bool IsKeepState=false)
    {
        // Does nothing for an empty list. GetThings must not be null, since Count is read first.
        if (GetThings.Count > 0)
        {
            GameObject currentTopUIObj = UIMGetCurrentTopUI(true);
            
            // Merges the same way as UIMShowInformWindow: when ShowContentWindow is the last
            // stacked window, it is refreshed with the new rewards.
            if (currentTopUIObj != null && currentTopUIObj.name == "ShowContentWindow")
            {
                ShowContentWindow scwindow = currentTopUIObj.GetComponent<ShowContentWindow>();
                scwindow.UIRefresh(title, GetThings, ButtonText, ButtonCountStr, ButtonSprite, method, IsUseCanel, IsKeepState);
            }
            else
            {
                UIMShowWindow("ShowContentWindow", new Dictionary<object, object> {
                        { "Title", title }, { "Rewards",GetThings }, { "ButtonName", ButtonText }, { "ButtonCountStr", ButtonCountStr },
                        { "ImageSprite", ButtonSprite },{ "Method", method },{ "IsUseCanel", IsUseCanel }, { "IsKeepState", IsKeepState }
                    }, WindowType.WT_TIP);
            }
        }
    }

    /// <summary>
    /// Ignores empty names and the panel already current. On a successful load it closes all
    /// stacked windows and the old panel, then opens the new one. An empty requestPanelName is
    /// passed, so this load is never dropped because of a panel change. If the load fails, the old
    /// panel and windows stay as they were.
    /// </summary>
    public static void UIMShowPanel(
        string panelName,
        System.Collections.IDictionary windowParams = null,
        bool mainUITop = true,
        bool mainUIBottom = false,
        LuaInterface.LuaTable luaWindowParams = null,
        Callback<GameObject> openCallback = null,
        LuaInterface.LuaTable loadedLuaCtrl = null)
    {
        if (string.IsNullOrEmpty(panelName) || panelName.Equals(currentPanel))
        {
            return;
        }

        UIMGetChild(string.Empty, panelName, windowTypeToRootMaps_[WindowType.WT_PANEL], delegate (GameObject panel)
        {
            if (panel != null)
            {
                // Must run before currentPanel is reassigned, because UIMClosePanel closes
                // whatever currentPanel names and would otherwise close the panel just loaded.
                UIMClosePanel();

                currentPanel = panelName;
                Window window = panel.GetComponent<Window>();
                if (loadedLuaCtrl != null)
                {
                    ((LuaFramework.LuaWindow)window).SetLuaTable(loadedLuaCtrl);
                }
                if (luaWindowParams != null)
                {
                    window.openLua(luaWindowParams);
                }
                else
                {
                    window.open(windowParams);
                }
                if (openCallback != null)
                {
                    openCallback(window.gameObject);
                }
            }
        });
    }

    public static void UIMShowLoading(string loadingName, IDictionary windowParams = null)
    {
        if (string.IsNullOrEmpty(loadingName))
        {
            return;
        }
        // Set before the load so that a UIMCloseLoading or another UIMShowLoading issued meanwhile
        // shows up in the callback. Example: UIMShowLoading("L") then UIMCloseLoading() before the
        // asset arrives leaves currentLoading null, so the loaded object is uncached and
        // destroyed. Loading screens never enter windowStack.
        currentLoading = loadingName;
        UIMGetChild(string.Empty, loadingName, windowTypeToRootMaps_[WindowType.WT_LOADING], delegate (GameObject panel)
        {
            if (panel != null)
            {
                // When the object was already cached, the callback runs at once and this check
                // always passes.
                if (currentLoading == loadingName)
                {
                    Window window = panel.GetComponent<Window>();
                    window.open(windowParams);
                }
                else // Loading已经关闭了
                {
                    UIMRemoveFromCache(loadingName);
                    Destroy(panel);
                }
            }
        });
    }

    /// <summary>
    /// 仅request网络弹窗调用！！！
    /// </summary>
    /// <param name="netState"></param>
    public static void UIMShowNetWindow(int netState, string buttonText = "", Callback btnMethod = null)
    {
        // Opens InformWindow directly instead of through UIMShowWindow, so the network window is
        // not added to windowStack or layered against other windows, and it skips the top-window
        // check of UIMShowInformWindow. netState selects the localization key from ClientConfig;
        // TryGetValue leaves the key null for an unmapped state.
        string connectStateStr = string.Empty;
        ClientConfig.SERVER_CONNECT_STATE_TO_STRING.TryGetValue(netState, out connectStateStr);
        // Always set to the same constant, so the check in the callback fails only when
        // UIMCloseNetWindow ran before the load finished.
        currentNetWindow = netWindowName;
        UIMGetChild(string.Empty, netWindowName, windowTypeToRootMaps_[WindowType.WT_TIP], delegate (GameObject netWindowObj)
        {
            if (netWindowObj != null)
            {
                if (currentNetWindow == netWindowName)
                {
                    Window window = netWindowObj.GetComponent<Window>();
                    window.WindowTween = TweenType.ZOOM;
                    // Besides the inform keys, this passes uiOrder 111, a netWindow entry of 1 and
                    // a fixed ZOOM tween.
                    window.open(new Dictionary<object, object>{
                    { "informtext", Localization.Get(connectStateStr) }, { "btntext", buttonText }, { "Method", btnMethod },{ "isUseAnimat", true },{ "IsCloseBtn", false },
                    { "closeMethod", null }, { "isshowtime", false }, { "waittime", 0L }, {"closeStr",null }, { "uiOrder", 111 }, { "netWindow", 1 }
                });
                }
                else // Loading已经关闭了
                {
                    // The object was loaded after UIMCloseNetWindow, so it is uncached and
                    // destroyed instead of opened.
                    UIMRemoveFromCache(netWindowName);
                    Destroy(netWindowObj);
                }
            }
        });
    }

    public static void UIMShowDisconnectWindow()
    {
        // Turns off the tutorial mask first. netState 0 selects the message, and the button quits
        // the application.
        TurManger.instance.disEnableMask();
        UIMShowNetWindow(0, Localization.Get("ui_makesure"), delegate ()
        {
            Application.Quit();
        });
    }

    /// <summary>
    /// 重连失败的时候会revert子状态，导致不进入登录页面
    /// </summary>
    public static void UIMShowReconnectWindow(int msg = 4)
    {
        // Does nothing while the current game frame is "gf_login". Otherwise the button closes the
        // network window and then restarts the game, in that order.
        if (GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey() != "gf_login")
        {
            TurManger.instance.disEnableMask();
            UIMShowNetWindow(msg, Localization.Get("ui_makesure"), delegate ()
            {
                UIMCloseNetWindow();
                GameManager.gmmRestartGame();
            });
        }
    }

    #region CLOSE WINDOW
    /// <summary>
    /// 按当前窗口打开的先后关闭窗口
    /// 栈为空时，则关闭currentPanel上对应的子对象
    /// </summary>
    /// <param name="closeAll"></param>
    /// <param name="playTween"></param>
    /// <returns></returns>
    public static void UIMCloseWindow(bool closeAll = false, bool playTween = true, bool closeonly = false)
    {
        // Closes the top stacked window, or all of them with closeAll. It then recomputes what the
        // new top, or the panel when the stack is empty, shows, unless closeonly is set or the
        // closed window is TutorialWindow. An empty stack does nothing.
        if (windowStack.Count != 0)
        {
            // getTopName prunes stale entries first, so the name it returns is the last entry and
            // RemoveAt(Count - 1) below removes exactly it. Null means every entry was stale.
            string windowName = getTopName();
            if (windowName == null)
            {
                return;
            }

            GameObject closingWin = UIMGetOpened(windowName);
            if (closingWin != null)
            {
                Window winComp = closingWin.GetComponent<Window>();
                // The level is saved before closing, because the restore step compares each window
                // against it.
                int closingWinLevel = winComp.WindowLevel;
                if (closeAll)
                {
                    // closeAll closes every stacked window without tween and keeps their cache
                    // entries; playTween is not used in this branch.
                    UIMCloseAllWindow();
                }
                else
                {
                    windowStack.RemoveAt(windowStack.Count - 1);
                    // The cache entry is removed before close, so the object can no longer be
                    // found by name.
                    UIMRemoveFromCache(windowName);

                    winComp.close(playTween);

                    if (winComp is LuaFramework.LuaWindow)
                    {
                        LuaFramework.Util.CallMethodP("LuaUIManager.ClearLuaWindow", windowName);
                    }
                }
                string topName = null;
                if (windowStack.Count > 0)
                    topName = getTopName();
                else
                    topName = currentPanel;
                // The restore target is the new live top, or the panel when the stack is now
                // empty. Nothing is restored if that object is not cached.
                GameObject topWin = UIMGetOpened(topName);

                if (topWin != null && !closeonly)
                {
                    Window winTopComp = topWin.GetComponent<Window>();
                    // Diff is positive when the restored window ranks above the closed one; a
                    // higher top only gets noChangeShow.
                    int Diff = winTopComp.WindowLevel - closingWinLevel;
                    if (winComp != null && winComp.name.Equals("TutorialWindow"))
                    {
                        //新手引导不需要从回退栈中移除
                    }
                    else
                    {
                        if (Diff > 0)  //top 比 close高 
                        {
                            winTopComp.noChangeShow();
                        }
                        else if (Diff < 0)//top 比 close低
                        {
                            // A lower top: first walk down to the nearest window at or above the
                            // closed level, where index -1 stands for the panel. Then walk back up
                            // to the top, re-showing each window by its level against the closed
                            // one. Example: after closing a level-3 window over stack levels [1,
                            // 2], index ends at -1; the two windows get ChangeShowHigh, and the
                            // panel gets the call matching its own level.
                            int index = 0;
                            for (index = windowStack.Count - 1; index >= 0; index--)
                            {
                                topWin = UIMGetOpened(windowStack[index]);
                                winTopComp = topWin.GetComponent<Window>();
                                if (winTopComp.WindowLevel >= closingWinLevel)
                                {
                                    break;
                                }
                            }
                            for (int move_i = index; move_i < windowStack.Count; move_i++)
                            {
                                if (move_i < 0)//windowStack之前的都没在这个范围内，则应该是currentPanel
                                {
                                    topWin = UIMGetOpened(currentPanel);
                                }
                                else
                                {
                                    topWin = UIMGetOpened(windowStack[move_i]);
                                }
                                winTopComp = topWin.GetComponent<Window>();
                                if (winTopComp.WindowLevel < closingWinLevel)
                                {
                                    winTopComp.ChangeShowHigh();
                                }
                                else if (winTopComp.WindowLevel > closingWinLevel)
                                {
                                    winTopComp.noChangeShow();
                                }
                                else
                                {
                                    winTopComp.ChangeShowEqual();
                                }
                            }
                        }
                        else
                        {
                            // Equal levels: the top gets ChangeShowEqual.
                            winTopComp.ChangeShowEqual();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 根据window名关闭窗口
    /// 底层的界面设置为Active
    /// </summary>
    /// <param name="windowName"></param>
    /// <param name="playTween"></param>
    /// <returns></returns>
    public static void UIMCloseWindow(string windowName, bool playTween = true, bool closeonly = false)
    {

        // Closes a named window wherever it sits in the stack. Returns without effect when the
        // stack is empty, the name is not cached, or the name is not stacked. Unlike the overload
        // above, the stack is not pruned before removal.
        if (windowStack.Count == 0)
        {
            return;
        }

        GameObject closingWin = UIMGetOpened(windowName);
        if (closingWin == null)
        {
            return;
        }
        int closingWinLevel = closingWin.GetComponent<Window>().WindowLevel;

        Window winComp = closingWin.GetComponent<Window>();

        int index = windowStack.IndexOf(windowName);
        if (index == -1)
        {
            return;
        }

        // Removal by position, so windows above the closed one keep their order.
        windowStack.RemoveAt(index);

        winComp.close(playTween);

        if (winComp is LuaFramework.LuaWindow)
        {
            LuaFramework.Util.CallMethodP("LuaUIManager.ClearLuaWindow", windowName);
        }

        // Here the cache entry is removed after close, the reverse of the other overload.
        UIMRemoveFromCache(windowName);

        // Restores with the same steps as the other overload, always against the closed window's
        // level, even when the closed window was not the top.
        string topName = null;
        if (windowStack.Count > 0)
            topName = getTopName();
        else
            topName = currentPanel;
        GameObject topWin = UIMGetOpened(topName);

        if (topWin != null && !closeonly)
        {
            Window winTopComp = topWin.GetComponent<Window>();
            int Diff = winTopComp.WindowLevel - closingWinLevel;
            if (winComp != null && winComp.name.Equals("TutorialWindow"))
            {
                //新手引导不需要从回退栈中移除
            }
            else
            {
                if (Diff > 0)  //top 比 close高 
                {
                    winTopComp.noChangeShow();
                }
                else if (Diff < 0)//top 比 close低
                {
                    int i = 0;
                    for (i = windowStack.Count - 1; i >= 0; i--)
                    {
                        topWin = UIMGetOpened(windowStack[i]);
                        winTopComp = topWin.GetComponent<Window>();
                        if (winTopComp.WindowLevel >= closingWinLevel)
                        {
                            break;
                        }
                    }
                    // As in the other overload, move_i of -1 stands for currentPanel.
                    for (int move_i = i; move_i < windowStack.Count; move_i++)
                    {
                        if (move_i < 0)//windowStack之前的都没在这个范围内，则应该是currentPanel
                        {
                            topWin = UIMGetOpened(currentPanel);
                        }
                        else
                        {
                            topWin = UIMGetOpened(windowStack[move_i]);
                        }
                        winTopComp = topWin.GetComponent<Window>();
                        if (winTopComp.WindowLevel < closingWinLevel)
                        {
                            winTopComp.ChangeShowHigh();
                        }
                        else if (winTopComp.WindowLevel > closingWinLevel)
                        {
                            winTopComp.noChangeShow();
                        }
                        else
                        {
                            winTopComp.ChangeShowEqual();
                        }
                    }
                }
                else
                {
                    winTopComp.ChangeShowEqual();
                }
            }

        }
    }

    /// <summary>
    /// 关闭当前panel界面
    /// </summary>
    /// <returns></returns>
    public static bool UIMClosePanel()
    {
        // Stacked windows are closed first. The panel is then closed without tween and
        // currentPanel cleared, but its cache entry is kept, so a later UIMShowPanel with the same
        // name reuses the object. Always returns true.
        UIMCloseAllWindow();
        if (!string.IsNullOrEmpty(currentPanel))
        {
            GameObject panelObj = UIMGetOpened(currentPanel);
            if (panelObj != null)
            {
                Window window = panelObj.GetComponent<Window>();
                window.close(false);
            }
            currentPanel = null;
        }

        return true;
    }

    /// <summary>
    /// 关闭loading界面
    /// </summary>
    /// <returns></returns>
    public static void UIMCloseLoading(bool isPlayAnimation = false)
    {
        // UIMGetOpened returns null for a null name, so with no loading screen only currentLoading
        // is reset. Clearing it even when nothing has loaded yet makes a pending UIMShowLoading
        // destroy its result.
        GameObject loadingObj = UIMGetOpened(currentLoading);
        if (loadingObj != null)
        {
            Window window = loadingObj.GetComponent<Window>();
            window.close(isPlayAnimation);
        }
        currentLoading = null;
    }

    /// <summary>
    /// 关闭net窗口
    /// </summary>
    /// <param name="isPlayAnimation"></param>
    public static void UIMCloseNetWindow(bool isPlayAnimation = false)
    {
        // Clearing currentNetWindow also makes a pending UIMShowNetWindow load destroy its result
        // instead of opening it.
        if (string.IsNullOrEmpty(currentNetWindow))
        {
            return;
        }
        GameObject netWindowObj = UIMGetOpened(currentNetWindow);
        if (netWindowObj != null)
        {
            Window window = netWindowObj.GetComponent<Window>();
            window.close(isPlayAnimation);
        }
        currentNetWindow = null;
    }

    /// <summary>
    /// 关闭所有弹框
    /// </summary>
    private static void UIMCloseAllWindow()
    {
        // Pops from the end, so windows close in reverse stack order. Each is closed without tween
        // and keeps its cache entry, and names with no cached object are simply dropped. Because
        // the entries stay, a later show of the same name reuses the object through UIMGetChild.
        while (windowStack.Count > 0)
        {
            string windowName = windowStack[windowStack.Count - 1];
            windowStack.RemoveAt(windowStack.Count - 1);
            GameObject windowObj = UIMGetOpened(windowName);
            if (windowObj != null)
            {
                Window window = windowObj.GetComponent<Window>();
                window.close(false);
                if (window is LuaFramework.LuaWindow)
                {
                    LuaFramework.Util.CallMethodP("LuaUIManager.ClearLuaWindow", windowName);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 创建或者获取已经创建的界面
    /// </summary>
    /// <param name="windowName">界面名称</param>
    /// <param name="parent">父物体transform</param>
    /// <returns></returns>
    private static void UIMGetChild(string requestPanelName, string windowName, Transform parent, Callback<GameObject> callback)
    {
        // A cached object is returned at once. Otherwise the asset is loaded, instantiated and
        // renamed to windowName, which drops the "(Clone)" suffix Instantiate adds so that name
        // checks elsewhere match. It is then cached and parented under parent. Empty names return
        // without calling back.
        if (string.IsNullOrEmpty(windowName))
        {
            return;
        }
        // 缓存中是否已经存在
        GameObject targetWindow = UIMGetOpened(windowName);
        if (targetWindow == null)
        {
            // Names starting with "luaui_" are loaded through TankUtils by their lowercased name;
            // other names use the path from HelperUtils.hlpGetUIPanelPath.
            if (windowName.StartsWith("luaui_"))
            {
                string assetName = windowName.ToLower();
                TankUtils.tkuGetObjectHolderRes<GameObject>(
                    assetName,
                    assetName,
                    delegate (GameObject obj)
                    {
                        // A non-empty requestPanelName that no longer equals currentPanel means
                        // the panel changed during the load. This branch reports null to the
                        // callback, while the branch below returns without calling it; in both
                        // cases nothing is instantiated.
                        if (!string.IsNullOrEmpty(requestPanelName) && requestPanelName != currentPanel)
                        {
                            callback(null);
                            return;
                        }
                        if (obj != null)
                        {
                            targetWindow = GameObject.Instantiate(obj);
                            targetWindow.name = windowName;
                            uiOpendObj[windowName] = targetWindow;
                            if (callback != null)
                            {
                                callback(UIMAddUI(targetWindow, parent));
                            }
                        }
                        else
                        {
                            // A failed load only logs; the callback is not invoked.
                            Logger.LogError(string.Format("[BUG]load window failure {0}", windowName), "red");
                        }
                    },
                    false
                );
            }
            else
            {
                // 加载方式
                string windowLoadPath = HelperUtils.hlpGetUIPanelPath(windowName);
                ResourceManager.Instance().GetSignleAsset(
                    windowLoadPath,
                    delegate (string bundleName, UnityEngine.Object obj)
                    {
                        if (!string.IsNullOrEmpty(requestPanelName) && requestPanelName != currentPanel)
                        {
                            return;
                        }
                        if (obj != null)
                        {
                            targetWindow = (GameObject)GameObject.Instantiate(obj);
                            targetWindow.name = windowName;
                            uiOpendObj[windowName] = targetWindow;
                            if (callback != null)
                            {
                                callback(UIMAddUI(targetWindow, parent));
                            }
                        }
                        else
                        {
                            Logger.LogError(string.Format("load window failure {0}", windowLoadPath), "red");
                        }
                    });
            }
        }
        else
        {
            if (callback != null)
            {
                // A cached object is reparented on every call, which moves it if it was under a
                // different root before.
                callback(UIMAddUI(targetWindow, parent));
            }
        }
    }

    private static GameObject UIMGetOpened(string uiObjectName)
    {

        // Returns null both for a null name and for a name that is not cached.
        if (uiObjectName != null && uiOpendObj.ContainsKey(uiObjectName))
        {
            return uiOpendObj[uiObjectName];
        }
        return null;
    }

    /// <summary>
    /// 添加界面
    /// </summary>
    /// <param name="uiObject"></param>
    /// <param name="windowType"></param>
    public static GameObject UIAddUI(GameObject uiObject, WindowType windowType)
    {
        // Parents an object under the root of a WindowType; it does not add the object to
        // uiOpendObj or windowStack.
        return UIMAddUI(uiObject, windowTypeToRootMaps_[windowType]);
    }

    private static GameObject UIMAddUI(GameObject uiObject, Transform parent)
    {
        if (uiObject != null)
        {
            Transform uiTransform = uiObject.transform;
            // worldPositionStays is false, so the object keeps its local position, rotation and
            // scale relative to the new parent.
            uiTransform.SetParent(parent, false);
        }
        return uiObject;
    }

    //根据UI名称获取对象，判断是否被打开
    public static bool UIMIsOpened(string uiObjectName)
    {
        // True whenever the name has a cache entry. Windows closed by UIMCloseAllWindow or
        // UIMClosePanel keep their entry and still count as opened.
        bool isOpened = false;
        if (uiObjectName != null && uiOpendObj.ContainsKey(uiObjectName))
        {
            isOpened = true;

        }
        return isOpened;
    }

    /// <summary>
    /// 获取当前窗口栈中的窗口数
    /// </summary>
    /// <returns></returns>
    public static int getCurWindowCount()
    {
        // The count includes stale entries that have not been pruned yet.
        return windowStack.Count;
    }

    /// <summary>
    /// 触发当前窗口的取消动作，切换到下一个窗口
    /// </summary>
    /// <returns></returns>
    public static bool triggerWindowCancel()
    {
        // Returns false only for an empty stack or a running tutorial; otherwise it returns true,
        // even if no window handled the cancel.
        if (windowStack.Count == 0)
        {
            return false;
        }
        if (TurManger.instance.isTuring)
        {
            return false;
        }
        for (int i = windowStack.Count - 1; i >= 0; i--)
        {
            // Stack entries that are no longer in uiOpendObj are skipped.
            string windowStr = windowStack[i];
            GameObject topWin = UIMGetOpened(windowStr);
            if (topWin != null)
            {
                Window win = topWin.GetComponent<Window>();
                if (win != null)
                {
                    // The first window whose onCancelTriggerFunc returns true ends the walk. A
                    // false passes the cancel to the next lower window.
                    if ((bool)win.onCancelTriggerFunc())
                    {
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        return true;
    }

    #region UTILS
    /// <summary>
    /// 返回Window
    /// 游戏一开始创建的物体
    /// </summary>
    /// 
    public static string[] getPrepareRes()
    {
        // Builds a new array of resource paths on every call.
        return new string[]{
                "Prefab/UI/Panel/MainUIPanel",
                "Prefab/UI/cloth_slot",
                "Prefab/UI/Achievement_slot",
                "Prefab/UI/Quest_slot",
                "Prefab/UI/Quest_slot_animation",
                "Prefab/UI/RewardItem",
                "Prefab/UI/store_slot",
                "Prefab/UI/Panel/DiaperPanel",
                "Prefab/UI/Panel/LoadingPanel",
                "Prefab/UI/Panel/LoginRewardWindow",
                "Prefab/UI/Panel/AnnouncementWindow",
                "Prefab/UI/Panel/WindowMaskSprite"
            };
    }
    /// <summary>
    /// 获取当前的界面Gameobject
    /// </summary>
    /// <param name="isOnlyWindow">忽略curpanel</param>
    /// <returns></returns>
    public static GameObject UIMGetCurrentTopUI(bool isOnlyWindow = false)
    {
        // Takes the last stack entry without pruning, so a stale name yields null. Falls back to
        // the panel only when the stack is empty and isOnlyWindow is false.
        GameObject target = null;
        if (windowStack.Count > 0)
        {
            string windowName = windowStack[windowStack.Count - 1];
            target = UIMGetOpened(windowName);
        }
        else if (!isOnlyWindow)
        {
            target = UIMGetOpened(currentPanel);
        }
        return target;
    }

    /// <summary>
    /// 从缓存中删除界面
    /// </summary>
    /// <param name="windowName"></param>
    public static void UIMRemoveFromCache(string windowName)
    {
        // Removes only the name-to-object mapping; the object is neither closed nor destroyed
        // here. windowName must not be null, since Dictionary.ContainsKey throws
        // ArgumentNullException for a null key.
        if (uiOpendObj.ContainsKey(windowName))
        {
            uiOpendObj.Remove(windowName);
        }
    }
    #endregion
}
