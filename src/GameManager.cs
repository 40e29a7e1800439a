/*
 * Keeps one persistent root object that boots the game, tracks the active game-play mode and tears
 * everything down on restart or exit. Awake clears font caches, sets the singleton, starts two
 * country lookups, registers the Lua and panel managers and runs gmmGameInit. gmmGameInit
 * registers the game frames that Start then uses to load the login frame. gmmLoadGamePlay and
 * gmmRelaseGamePlay switch the id in curGPTypeId_ through entries of gpMaps_; 0 means no mode, and
 * 6 is loaded after another mode is released. A restart runs gmmRelease and then gmmGameInit, and
 * both restart and destroy go through gmmSafeClean, which saves preferences before closing Lua.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using QEventRecord;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;
    /// <summary>
    /// Filled by whichever country lookup finishes last with a usable reply. It stays empty if both
    /// fail, and getCurCountry then falls back to the device setting.
    /// </summary>
    public string contryStr = string.Empty;

    #region 外部接口
    public bool doTestUpdateUser = true;
    /// <summary>
    /// Static, so it holds the latest pause state independent of any instance. It is set on every
    /// pause and resume callback.
    /// </summary>
    public static bool isApplicationPause = false;
	public int curGPTypeId_;
    public static long pauseTime;
	public bool triggerGC;
    public QEventRecord.EventRecord eventRecord;

    private bool isInit_ = false;
    public bool isInit
    {
        get { return isInit_; }
    }
    #endregion

    #region 内部变量
    // gameframe handle
    private GameFrameManager gfmHandle_;
    /// <summary>
    /// Maps a game-play type id to its entry. The load and release paths index it directly, so any
    /// non-zero id they receive must already be a key.
    /// </summary>
    private Dictionary<int, GamePlayEntry> gpMaps_ = new Dictionary<int, GamePlayEntry>();
    #endregion

    #region 内部方法
    void Awake()
    {
        // Destory ugui font info cache
        FontUpdateTracker.s_RedirectFontMap.Clear();
        FontUpdateTracker.s_CacheFontMap.Clear();
        TankUtils.tkuResetUIFont();

        // set instance, do not destory
        if (instance) {
            // A second manager removes its whole GameObject and stops here, leaving the first
            // instance's state untouched.
            Destroy(this.gameObject);
            return;
        } else {
            instance = this;
			// Unity carries only root objects across scene loads, so a manager placed under a
			// parent is not made persistent.
			if (this.transform.parent == null)
            	DontDestroyOnLoad(this.gameObject);
        }
        // With both loggers switched off, the Debug.Log calls that follow print nothing.
        Logger.logEnable = false;
        Debug.logger.logEnabled = false;
        eventRecord = new QEventRecord.EventRecord(TankLoader.getCacheFolder(), string.Empty, ChannelHelper.instance.ptName);

        Debug.Log("dev country:" + DeviceInterface.DevGetCountryName());
        // Runs after instance is set because the lookups write to its field. Their results arrive
        // on later frames, so nothing else in Awake sees them.
        instance.checkCountry();
        SettingUtil.Init();

        AppFacade.Instance.AddManager<LuaFramework.LuaManager>("LuaManager");
        AppFacade.Instance.AddManager<LuaFramework.PanelManager>("PanelManager");

        // Must run in Awake so the frame manager exists before Start asks it to load the login
        // frame.
        gmmGameInit();
    }

    void Start()
    {
        instance.gmmGetGameFrameMgr().gfmLoad("gf_login");
    }

    public void checkCountry()
    {
        StartCoroutine(getCountry());
        StartCoroutine(getCountry2());
    }

    IEnumerator getCountry()
    {
        var url = (Environment.GetEnvironmentVariable("TANK_GEOIP_HOST") ?? "https://freegeoip.net") + "/json/";
        using (WWW www = new WWW(url))
        {
            yield return www;

            if (string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(www.text))
            {
                SimpleJson.JsonObject jsObj = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(www.text);
                // Overwrites any value the other lookup has already stored.
                contryStr = jsObj["country_code"].ToString().ToLower();
                Debug.Log ("[***************country] contryStr: " + contryStr);
            }
            else
            {
                Debug.Log("[***************country] error = " + www.error + " txt = " + www.text);
            }
        }

    }

    IEnumerator getCountry2()
    {
        var url = (Environment.GetEnvironmentVariable("TANK_IPAPI_HOST") ?? "http://ip-api.com") + "/json";
        using (WWW www = new WWW(url))
        {
            yield return www;

            if (string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(www.text))
            {
                SimpleJson.JsonObject jsObj = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(www.text);
                // This service's reply uses the countryCode key. Whichever lookup completes later
                // decides contryStr.
                contryStr = jsObj["countryCode"].ToString().ToLower();
                Debug.Log ("[***************country2] contryStr: " + contryStr);
            }
            else
            {
                Debug.Log("[***************country2] error = " + www.error + " txt = " + www.text);
            }
        }

    }

    public string getCurCountry()
    {
        // Reads the singleton's field rather than this object's, and returns the device country
        // while no lookup has succeeded.
        return string.IsNullOrEmpty(GameManager.instance.contryStr) ? DeviceInterface.DevGetCountryName() : GameManager.instance.contryStr;
    }


    public string getVersion()
    {
        return DeviceInterface.DevGetBunbleVersion();
    }

    void Update()
    {
        GameRoom.instance.onUpdate();
    }

    void OnDestroy()
    {
        // Destory ugui font info cache
        FontUpdateTracker.s_RedirectFontMap.Clear();
        FontUpdateTracker.s_CacheFontMap.Clear();

        // The font caches above are cleared for every destroyed manager, but a duplicate stops
        // here so it cannot shut down the live instance's network, account and Lua state.
        if (instance != this)
            return;

        // current active net connect quit.
        NotifyManager.beforeQuit();

        StatisticsManager.OnEnd();
        Account.Release();
        gmmSafeClean();

        instance.eventRecord.record("Quit", string.Format("Destroy"), false);
        instance.eventRecord.save();
    }

    private float lastReleaseTime;
    public void gmmGC(bool unloadUnusedAssets, bool gc, float delayTime)
    {
        // Only back-dates a timestamp; nothing is freed here. Example: at Time.time 100 with
        // delayTime 5 it stores 45, which is 60 seconds before 105.
        lastReleaseTime = Time.time - 60 + delayTime;
    }

    private float lastGC;
    public void gmmGC(bool unloadUnusedAssets, bool gc = true)
    {
        // Allows one full pass per 20 seconds of game time. lastGC starts at 0, so a call at
        // Time.time 12 returns early, and only a call that passes this check updates lastGC.
        if (Time.time - lastGC < 20)
            return;

        // Asset bundles are unloaded before the unused-asset sweep. The Lua collection runs last,
        // after lastGC is updated.
        ResourceManager.Instance().UnloadAllAssetBundle();

        if (unloadUnusedAssets)
            Resources.UnloadUnusedAssets();
        if (gc)
            System.GC.Collect();
        lastGC = Time.time;

        LuaFramework.LuaManager luamanager = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaManager");
        if (luamanager != null)
        {
            luamanager.LuaGC();
        }
    }

    public bool testBool = false;
    public void gmmRelease()
    {
        UIManager.UIMCloseLoading(false);
        // The login frame keeps its panel open; any other frame has it closed.
        if (gmmGetGameFrameMgr().gfmGetCurFrameKey() != "gf_login")
            UIManager.UIMClosePanel();

        OfflinePackage.onFiniModules();
        Account.instance.accLogout();
        TimerManager.tmmPopAll();

        // scene release
        SceneManager.instance.scmReleaseScene();

        // game play release
        instance.gmmRelaseGamePlay(false);
        // The game play was unloaded just above with activeTouchBaby false, so no fallback mode is
        // loaded before the map is emptied.
        gpMaps_.Clear();

        // entity release
        EntityManager.instance.release();

        // ani release
        TurManger.instance.releseTur();

        // atlas memory mgr release
        GameAtlas.AtlasManager.instance.atlRelease();

        gmmSafeClean();
    }

    /// <summary>
    /// maybe has System.exception，when gmmSafeClean function can't call, PlayerProfile will be lost.
    /// </summary>
    public void gmmSafeClean()
    {
        // 目前的数据关键字存于PlayerPrefs中，必须首先保存
        PlayerPrefs.Save();

        // Preferences were saved first, so they persist even if closing Lua fails.
        LuaFramework.LuaManager luamanager = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaManager");
        if (luamanager != null)
            luamanager.Close();
    }

    public void gmmGameInit()
    {
        // Skipped when no network instance exists. Otherwise its offline-send flag is cleared on
        // every init, including restarts.
        if (GameNet.instance != null)
            GameNet.instance.userOfflineSend = false;

      	// offline
        OfflinePackage.onInitModules();

        // game frame
        _gmmInitGameFrame();

        // game play
        _gmmInitGamePlay();

        // Set only after frames and game play are initialised. gmmRestartGame does nothing until
        // it is true.
        isInit_ = true;
    }

    public static void gmmRestartGame()
    {
        // Does nothing before the first init or when no frame is current.
        if (!instance.isInit || string.IsNullOrEmpty(instance.gmmGetGameFrameMgr().gfmGetCurFrameKey()))
            return;

        TurManger.instance.DestoryTurWindow();
        Debug.Log("restart release...");
        instance.gmmRelease();

        Debug.Log("game init...");
        instance.gmmGameInit();

        // load login
        Debug.Log("load login...");
        instance.gmmGetGameFrameMgr().gfmLoad("gf_login");
    }

    void OnLevelWasLoaded(int levelId)
    {
        //关闭外接摄像机的剔除
        if (Camera.main != null)
        {
            // Applies a fixed culling mask to the camera tagged MainCamera after every level load.
            // The step is skipped when there is no such camera.
            Camera.main.cullingMask = -65569;
        }
    }
    #endregion

    #region 内部帧流程处理
    /// <summary>
    /// Creates the frame manager only once and keeps it across restarts. The frames are registered
    /// under the same keys on every call, including each restart.
    /// </summary>
    private void _gmmInitGameFrame()
    {
        // init
        if (gfmHandle_ == null)
            gfmHandle_ = new GameFrameManager();

        // set game frames
        gfmHandle_.gfmPushFrame("gf_login", new GFLogin());
        gfmHandle_.gfmPushFrame("gf_garage", new GFGarage());
        gfmHandle_.gfmPushFrame("gf_battleTeamFlag", new GFBattleTeamFlag());
        gfmHandle_.gfmPushFrame("gf_battleTeamFree", new GFBattleTeamFree());
        gfmHandle_.gfmPushFrame("gf_battleTeamCapture", new GFBattleCaptureTeam());
        gfmHandle_.gfmPushFrame("gf_battleCoin", new GFBattleCoin());
        gfmHandle_.gfmPushFrame("gf_battleFree", new GFBattleFree());
        gfmHandle_.gfmPushFrame("gf_battlePVP", new GFBattlePVP());
        gfmHandle_.gfmPushFrame("gf_battlePVEBoss", new GFBattlePVEBoss());
    }

    public GameFrameManager gmmGetGameFrameMgr()
    {
        return gfmHandle_;
    }
    #endregion

    #region 内部游戏玩法流程处理
    /// <summary>
    /// Gets the current game play.
    /// </summary>
    /// <returns>The current game play.</returns>
    public GamePlayEntry gmmGetCurGamePlay()
    {
        GamePlayEntry curGamePlay = null;
        // Returns null instead of throwing when the current id has no entry.
        var ret = gpMaps_.TryGetValue(curGPTypeId_, out curGamePlay);
        return curGamePlay;
    }

    /// <summary>
    /// Inits the game play.
    /// </summary>
    private void _gmmInitGamePlay()
    {
        if (gpMaps_.Count > 0)
            return;
    }

    /// <summary>
    /// Check the game on the performance or not
    /// </summary>
    /// <returns></returns>
    public bool gmmIsGamePlaying()
    {
        // traing, free game play not active ui
        if (((curGPTypeId_ != 6 && curGPTypeId_ != 0) && gpMaps_[curGPTypeId_].gpIsPlaying()))
            return true;

        // Ids 0 and 6 always reach this line. Any other id is looked up with the indexer above,
        // which throws if gpMaps_ has no entry for it.
        return false;
    }

    /// <summary>
    /// Releases the game play.
    /// </summary>
    /// <param name="activeTouchBaby">If set to <c>true</c> active touch baby.</param>
    public void gmmRelaseGamePlay(bool activeTouchBaby = true)
    {
        // With no current mode, nothing is unloaded and no fallback is loaded.
        if (curGPTypeId_ != 0)
        {
            // set touch baby
            int _lastPlayedId = curGPTypeId_;
            gpMaps_[curGPTypeId_].gpUnLoad();

            // Reset before the fallback load, so gmmLoadGamePlay(6) sees a different id and does
            // not return early.
            curGPTypeId_ = 0;
            Logger.Log("release game play cur game play Id = " + curGPTypeId_);

			// Example: releasing mode 3 unloads it, sets the id to 0 and then loads 6. Releasing 6
			// itself stops at 0, so the fallback never reloads the mode it just unloaded.
			if (activeTouchBaby && _lastPlayedId != 6) {
                instance.gmmLoadGamePlay(6);
            }
        }
    }

    /// <summary>
    /// Loads the game play.
    /// </summary>
    /// <param name="gpTypeId">Gp type identifier.</param>
    public void gmmLoadGamePlay(int gpTypeId)
    {
        // Requesting the current id does nothing. Otherwise the release below may load 6 before
        // the requested mode: going from 2 to 3 unloads 2, loads 6, then sets the id to 3 and
        // loads 3. Passing 0 from any mode other than 6 ends with 6 current.
        if (curGPTypeId_ == gpTypeId)
            return;

        // release game
        gmmRelaseGamePlay();

        // set
        if (gpTypeId != 0)
        {
            curGPTypeId_ = gpTypeId;
            gpMaps_[gpTypeId].gpLoad();
            Logger.Log("Load Game Play type id = " + curGPTypeId_);
        }
    }
    #endregion

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            //Pause时开关设置物理模拟屏幕休眠独立于Time.timeScale。
            pauseTime = HelperUtils.hlpGetMilliseconds();
            // The screen is kept from sleeping while paused, and resuming hands the timeout back
            // to the system setting.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

        isApplicationPause = pauseStatus;

        //app到后台会受到两次，暂时书屏幕锁定的设置统一放在这吧
        if (pauseStatus)
        {
        }
        else
        {
            //判断如果是离线就弹出重连
            long currentMiniSeconds = HelperUtils.hlpGetMilliseconds();
            // On resume, the reconnect window opens only in the garage frame with a dropped
            // logic-server connection. Other frames resume with no prompt.
            if (GameManager.instance.gmmGetGameFrameMgr() != null && GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey() == "gf_garage" && !GameNet.instance.isLogicServerConnect())
            {
                UIManager.UIMShowReconnectWindow(4);
            }
        }
    }

    void OnApplicationQuit()
    {
        // SettingUtil.Fini runs before the preferences save, so any preference it sets is
        // persisted.
        SettingUtil.Fini();
        PlayerPrefs.Save();
    }

    void RequestQuit()
    {
        Application.Quit();
    }
}
